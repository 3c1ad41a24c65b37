/*
 * Runs a face-tint mini game on a customer's portrait. When enabled it draws the customer's hair,
 * neck and face sprites, snapshots the face region of m_Texture, and rolls a hidden reaction for
 * each of five tint choices. Each choice restores that snapshot, tints it and shows the rolled
 * expression, and confirming ends the game and passes the chosen reaction to GameManager.
 * Disabling waits a second, hides the sprites and writes the snapshot back, so the texture is left
 * as it was. EnableGame(true) must run before msg_ChooseType, since both the snapshot and the
 * reactions come from it.
 */
using UnityEngine;
using System.Collections;
public class ChangeFace : MonoBehaviour {
	public Texture2D m_Texture;
	public GameObject m_HeadObj;
	public GameObject m_HairObj;
	public GameObject m_NeckObj;
	private string m_CusID;
	/// <summary>
	/// Face pixels captured by EnableGame(true). ModifyPic reads them by the same index as the
	/// region it fetches, so they match only while HeadRect is unchanged.
	/// </summary>
	private Color[] OrignalPixels;
	private PixelRect HeadRect;
	private SexType m_Sex;
	private int m_Index;
	/// <summary>
	/// Only pixels whose alpha lies strictly between 0.49 and 0.51 are tinted. Tinted pixels are
	/// rewritten with alpha 0.5, so they stay inside that band.
	/// </summary>
	private float AlphaThreholdMax = 0.51f;
	private float AlphaThreholdMin = 0.49f;
	private float AlphaThrehold = 0.5f;
	/// <summary>
	/// These are blend weights: a tinted pixel is 0.4 of the tint plus 0.6 of the original colour.
	/// </summary>
	private float m_OriColor = 0.6f;
	private float m_NewColor = 0.4f;
	private ExpressionType[] m_ExpArray = new ExpressionType[5];
	public IEnumerator EnableGame(bool able)
	{
		if(!able)
		{
			yield return new WaitForSeconds(1.0f);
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
			if(null!=cus)
			{
				CustomerFigure figure = cus.GetCusFigure();
				CustomerInfo info = cus.m_CusInfo;
				if(null == figure || null == info)
				{
					yield return new WaitForSeconds(0.0f);
				}
				else
				{
					m_Sex = info.m_Sex;
					Vector4 uvInfo = Vector4.zero;
					int matIndex = 0;
					bool result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Hair_Ori,figure.m_HairID,out uvInfo,out matIndex);	
					if(result)
					{
						MeshRenderer render = (MeshRenderer)m_HairObj.GetComponent(typeof(MeshRenderer));
						if(null != render)
						{
							render.sharedMaterial = Prefabs.m_pIns.HairOri[matIndex];
						}	
						m_HairObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}
					result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Neck_Big,figure.m_NeckID,out uvInfo,out matIndex);
					if(result)
					{
						m_NeckObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}
					result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Face_Big,figure.m_HeadID,out uvInfo,out matIndex);
					if(result)
					{
						m_HeadObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}
					// The face region comes from the uvInfo written by the face lookup just above,
					// and the snapshot is taken from that region.
					HeadRect = PixelRect.Vector4ToPicRect(uvInfo);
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
	void ModifyPic(PixelRect rect,Color clr)
	{
		Color[] set;
		set = m_Texture.GetPixels(rect.x,rect.y,rect.width, rect.height);
		for(int i=0;i<set.Length;++i)
		{
			// Take tint (0,0,0.4) and an original pixel of (0.5,0.5,0.5,0.5): the result is
			// (0.3,0.3,0.46), with alpha reset to 0.5. Pixels outside the band are written back as
			// they were read.
			if(set[i].a < AlphaThreholdMax && set[i].a > AlphaThreholdMin)
			{
				set[i] = clr * m_NewColor + OrignalPixels[i]* m_OriColor;
				set[i].a = AlphaThrehold;
			}
			else
			{
				continue;
			}
		}
		m_Texture.SetPixels(rect.x,rect.y,rect.width,rect.height,set);
		m_Texture.Apply();


	}
	void ResetPic(PixelRect pRect,Color[] pColor)
	{
		m_Texture.SetPixels(pRect.x,pRect.y,pRect.width, pRect.height,pColor);
		m_Texture.Apply();
	}

	void InitCustomerPrefer(CustomerInfo info)
	{
			for(int i=0;i<5;++i)
			{
				m_ExpArray[i] = ExpressionType.Expression_Normal;
			}
			// All five slots start as Normal, then one random slot turns Happy and another turns
			// Angry. Because the integer Random.Range excludes its max, the offset is 1 to 4, so
			// after mod 5 Angry never lands on the Happy slot. For example, 3 + 4 = 7, which gives
			// slot 2.
			int ran = Random.Range(0,5);
			m_ExpArray[ran] = ExpressionType.Expression_Happy;
			ran = ran + Random.Range(1,5);
			ran = ran%5;
			m_ExpArray[ran] = ExpressionType.Expression_Angry;
	}
	public void msg_ChooseType(int index)
	{
		Debug.Log("msg_ChooseType :"+index);
		switch(index)
		{
		case 1:
			Color color1 = new Color(0.0f,0.0f,0.4f,0.5f);
			// Each case resets to the snapshot first, so tints never stack across choices.
			ResetPic(HeadRect,OrignalPixels);
			ModifyPic(HeadRect,color1);
			break;
		case 2:
			Color color2 = new Color(0.4f,0.0f,0.0f,0.5f);
			ResetPic(HeadRect,OrignalPixels);
			ModifyPic(HeadRect,color2);
			break;
		case 3:
			Color color3 = new Color(0.0f,0.3f,0.2f,0.5f);
			ResetPic(HeadRect,OrignalPixels);
			ModifyPic(HeadRect,color3);
			break;
		case 4:
			Color color4 = new Color(0.0f,0.2f,0.3f,0.5f);
			ResetPic(HeadRect,OrignalPixels);
			ModifyPic(HeadRect,color4);
			break;
		case 5:
			Color color5 = new Color(0.0f,0.5f,0.1f,0.5f);
			ResetPic(HeadRect,OrignalPixels);
			ModifyPic(HeadRect,color5);
			break;
		default:
			Debug.Log("msg_ChooseType error: typeIndex" + index);
			// Unknown indices return here, leaving m_Index and the expression as they were.
			return;
		}
		// Choices 1 to 5 map to reaction slots 0 to 4.
		m_Index = index - 1;
		
		//play expression
		GameManager.m_pIns.EnableExpression(true);
		GameManager.m_pIns.SetExpression(m_Sex,m_ExpArray[m_Index]);

	}
	public void msg_Confirm()
	{
		GameManager.m_pIns.FinishGame();
		// This uses the slot of the last valid choice; m_Index is 0 if no choice was made.
		GameManager.m_pIns.ChangeHeart(m_ExpArray[m_Index]);
		
	}
}
