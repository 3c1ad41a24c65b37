/*
 * Runs an eye-colour minigame by tinting pixels of the shared face texture. EnableGame(true)
 * dresses hair, neck and head from the customer's figure, snapshots the face region of m_Texture
 * into OrignalPixels, and rolls five liked or disliked choices. msg_ChooseType restores that
 * snapshot and blends one of five colours into the pixels marked by alpha near 0.7, then shows the
 * expression for that choice. msg_Confirm reports it. EnableGame(false) writes the snapshot back
 * so the texture leaves the game untinted.
 */
using UnityEngine;
using System.Collections;


public class ChangeEye : MonoBehaviour {

	public Texture2D m_Texture;
	public GameObject m_HeadObj;
	public GameObject m_HairObj;
	public GameObject m_NeckObj;

	private string m_CusID;

	/// <summary>
	/// Unmodified face pixels taken when the game opens; ModifyPic indexes it in step with the
	/// pixels of HeadRect, so both must cover the same rectangle.
	/// </summary>
	private Color[] OrignalPixels;
	private PixelRect HeadRect;
	private SexType m_Sex;

	private int m_Index;

	/// <summary>
	/// Only pixels whose alpha lies strictly between these bounds are tinted.
	/// </summary>
	private float AlphaThreholdMax = 0.71f;
	private float AlphaThreholdMin = 0.69f;

	/// <summary>
	/// Alpha written back to tinted pixels; it lies inside the bounds, so those pixels still match
	/// on the next choice.
	/// </summary>
	private float AlphaThrehold = 0.7f;

	/// <summary>
	/// Blend weights: each tinted pixel is 60% chosen colour plus 40% original.
	/// </summary>
	private float m_OriColor = 0.4f;
	private float m_NewColor = 0.6f;

	private ExpressionType[] m_ExpArray = new ExpressionType[5];

	/// <summary>
	/// Hiding waits one second, turns off the three renderers and restores the face pixels. Showing
	/// loads the sprites and takes the snapshot.
	/// </summary>
	public IEnumerator EnableGame(bool able)
	{
		if(!able)
		{
			yield return new WaitForSeconds(1f);
			m_HeadObj.renderer.enabled = able;
			m_HairObj.renderer.enabled = able;
			m_NeckObj.renderer.enabled = able;

			ResetPic(HeadRect,OrignalPixels);
		}
		else
		{
			m_HeadObj.renderer.enabled = able;
			m_HairObj.renderer.enabled = able;
			m_NeckObj.renderer.enabled = able;



			Customer cus = LevelManager.m_pIns.GetCustomer(m_CusID);
			if(null != cus)
			{
				CustomerFigure figure = cus.GetCusFigure();
				CustomerInfo info = cus.m_CusInfo;
				if(null != figure && null != info)
				{
					m_Sex = info.m_Sex;

					Vector4 uvInfo = Vector4.zero;
					int matIndex = 0;
					bool result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Hair_Ori,figure.m_HairID,out uvInfo, out matIndex);
					if(result)
					{
						MeshRenderer render= (MeshRenderer)m_HairObj.GetComponent(typeof(MeshRenderer));
						if(null != render)
						{
							
							render.sharedMaterial=Prefabs.m_pIns.HairOri[matIndex];
						}
						
						m_HairObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}

					result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Neck_Big,figure.m_NeckID,out uvInfo, out matIndex);
					if(result)
					{
						m_NeckObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}

					result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Face_Big,figure.m_HeadID,out uvInfo, out matIndex);
					if(result)
					{
						m_HeadObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}

					// The face region comes from the uvInfo of the face lookup just above,
					// converted to texture pixel coordinates.
					HeadRect = PixelRect.Vector4ToPicRect(uvInfo);
					// GetPixels needs the texture to be readable; the snapshot is taken before any
					// tint, so ResetPic can undo every choice.
					OrignalPixels = m_Texture.GetPixels(HeadRect.x,HeadRect.y,HeadRect.width,HeadRect.height);
					InitCustomerPrefer(info);

				}
			}
		}
	}

	public void SetCustomer(string cusID)
	{
		m_CusID = cusID;

	}

	/// <summary>
	/// Reads the rectangle and blends only marker-alpha pixels with the colour, using OrignalPixels
	/// rather than the current pixels. For example, with colour blue 0.4 over an original blue of
	/// 0.5, the result is 0.4*0.6 + 0.5*0.4 = 0.44. Apply uploads the edited pixels so the head
	/// sprite shows them.
	/// </summary>
	private void ModifyPic(PixelRect rect, Color clr)
	{
		Color[] pixels = m_Texture.GetPixels(rect.x,rect.y,rect.width,rect.height);
		for(int i=0; i<pixels.Length; ++i)
		{
			if(pixels[i].a < AlphaThreholdMax && pixels[i].a > AlphaThreholdMin)
			{
				pixels[i] = clr * m_NewColor + OrignalPixels[i] * m_OriColor;
				pixels[i].a = AlphaThrehold;
			}
			else
			{
				continue;
			}
		}
		
		m_Texture.SetPixels(rect.x,rect.y,rect.width,rect.height, pixels);

		m_Texture.Apply();
	}

	/// <summary>
	/// Writes the saved pixels back over the rectangle and uploads them with Apply.
	/// </summary>
	private void ResetPic(PixelRect pRect, Color[] pColor)
	{
		m_Texture.SetPixels(pRect.x,pRect.y,pRect.width,pRect.height, pColor);
		
		m_Texture.Apply();
	}

	/// <summary>
	/// Same preference roll as the outfit game: one random liked slot and a different disliked slot
	/// among five.
	/// </summary>
	private void InitCustomerPrefer(CustomerInfo info)
	{		
		for(int i=0; i<5; ++i)
		{
			m_ExpArray[i] = ExpressionType.Expression_Normal;
		}
		
		int preferIndex0 = Random.Range(0,5);
		
		m_ExpArray[preferIndex0] = ExpressionType.Expression_Happy;
		
		preferIndex0 += Random.Range(1,5);
		preferIndex0 = preferIndex0 % 5;
		
		m_ExpArray[preferIndex0] = ExpressionType.Expression_Angry;
	}

	/// <summary>
	/// Choices 1 to 5 each pick a colour. Restoring first makes every choice start from the
	/// untinted face, so tints do not build up.
	/// </summary>
	public void msg_ChooseType(int index)
	{
		Debug.Log("msg_ChooseType :" + index);

		switch(index)
		{
		case 1:
			Color eyeColor1 = new Color(0f,0f,0.4f,0.5f);
			ResetPic(HeadRect,OrignalPixels);
			ModifyPic(HeadRect,eyeColor1);
			break;

		case 2:
			Color eyeColor2 = new Color(0f,0.5f,0.1f,0.5f);
			ResetPic(HeadRect,OrignalPixels);
			ModifyPic(HeadRect,eyeColor2);
			break;

		case 3:
			Color eyeColor3 = new Color(0f,0.3f,0.2f,0.5f);
			ResetPic(HeadRect,OrignalPixels);
			ModifyPic(HeadRect,eyeColor3);
			break;

		case 4:
			Color eyeColor4 = new Color(0.3f,0f,0.3f,0.5f);
			ResetPic(HeadRect,OrignalPixels);
			ModifyPic(HeadRect,eyeColor4);
			break;

		case 5:
			Color eyeColor5 = new Color(0.4f,0f,0f,0.5f);
			ResetPic(HeadRect,OrignalPixels);
			ModifyPic(HeadRect,eyeColor5);
			break;
		default:
			Debug.Log("msg_ChooseType error: typeIndex" + index);
			break;
		}

		// Choices 1 to 5 map to expression slots 0 to 4; msg_Confirm reuses the last value.
		m_Index = index -1;

		GameManager.m_pIns.EnableExpression(true);
		GameManager.m_pIns.SetExpression(m_Sex, m_ExpArray[m_Index]);
	}

	public void msg_Confirm()
	{
		GameManager.m_pIns.FinishGame();
		GameManager.m_pIns.ChangeHeart(m_ExpArray[m_Index]);
	}
}
