/*
 * Runs an outfit-picking minigame for one customer. EnableGame(true) dresses the head, hair, mask
 * and body sprites from the customer's figure and rolls which of five outfits the customer likes
 * or dislikes. msg_PageLeft and msg_PageRight cycle the body sprite through those five outfits and
 * show the matching expression. msg_Confirm writes the chosen body to the customer and reports the
 * mood to GameManager. SetCustomer has to run before EnableGame, because every lookup uses
 * m_CusID.
 */
using UnityEngine;
using System.Collections;

public class ChangeCloth : MonoBehaviour {

	public GameObject m_HeadObj;
	public GameObject m_HairObj;
	public GameObject m_MaskObj;
	public GameObject m_BodyObj;

	private int m_ClothIndex;

	/// <summary>
	/// Offset added to m_ClothIndex to get the body cloth ID: 5 for male customers, 0 otherwise.
	/// </summary>
	private int m_IndexBias = 0;

	private string m_CusID;

	private SexType m_Sex;

	/// <summary>
	/// Expression shown for each of the five outfits, filled by InitCustomerPrefer and indexed by
	/// m_ClothIndex.
	/// </summary>
	private ExpressionType[] m_ExpArray = new ExpressionType[5];

	/// <summary>
	/// Hiding waits one second before turning the four renderers off. Showing turns them on, then
	/// loads the customer's sprites and preferences. If the customer, figure or info is missing,
	/// the sprites are shown unchanged.
	/// </summary>
	private IEnumerator EnableGame(bool able)
	{
		if(!able)
		{
			yield return new WaitForSeconds(1f);
			m_HeadObj.renderer.enabled = able;
			m_HairObj.renderer.enabled = able;
			m_MaskObj.renderer.enabled = able;
			m_BodyObj.renderer.enabled = able;

		}
		else
		{
			m_HeadObj.renderer.enabled = able;
			m_HairObj.renderer.enabled = able;
			m_MaskObj.renderer.enabled = able;
			m_BodyObj.renderer.enabled = able;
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
					bool result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Mask_Big,figure.m_MaskID,out uvInfo, out matIndex);
					// The mask is shown only when its lookup succeeds and the figure uses the new
					// mask type; otherwise the whole mask object is deactivated.
					if(result && figure.m_MaskType == ClothType.Cloth_Mask_NEW)
					{
						m_MaskObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}
					else
					{
						m_MaskObj.active = false;
					}

					// New-style small hair maps to the big-hair table and the HairNew materials;
					// all other hair uses the original table and HairOri, with matIndex choosing
					// the material.
					if(figure.m_HairType == ClothType.Hair_Small_New)
					{
						result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Hair_Big,figure.m_HairID,out uvInfo, out matIndex);
					}
					else
					{
						result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Hair_Ori,figure.m_HairID,out uvInfo, out matIndex);
					}


					if(result)
					{
						MeshRenderer render= (MeshRenderer)m_HairObj.GetComponent(typeof(MeshRenderer));
						if(null != render)
						{
						
							if(figure.m_HairType == ClothType.Hair_Small_New)
							{
								render.sharedMaterial=Prefabs.m_pIns.HairNew[matIndex];
							}
							else
							{
								render.sharedMaterial=Prefabs.m_pIns.HairOri[matIndex];
							}
						}

						m_HairObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}

					result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Face_Big,figure.m_HeadID,out uvInfo, out matIndex);
					if(result)
					{
						m_HeadObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}

					// Male outfits occupy body IDs 5 to 9 and the others 0 to 4; for example, a
					// male customer on outfit 2 looks up body ID 7.
					if(info.m_Sex == SexType.Male)
					{
						m_IndexBias = 5;
					}
					else
					{
						m_IndexBias = 0;
					}

					// Each session starts on the first outfit, and its expression is shown right
					// after the preferences are rolled.
					m_ClothIndex = 0;

					result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Body_Big,m_ClothIndex + m_IndexBias,out uvInfo, out matIndex);
					if(result)
					{
						m_BodyObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}

					InitCustomerPrefer(info);
					GameManager.m_pIns.EnableExpression(true);
					GameManager.m_pIns.SetExpression(m_Sex, m_ExpArray[m_ClothIndex]);
				}
			}
		}
	}

	private void SetCustomer(string cusID)
	{
		m_CusID = cusID;

	}

	/// <summary>
	/// Marks one random outfit of five as liked and a different one as disliked. Adding 1 to 4 and
	/// taking the result mod 5 can never land back on the liked slot. For example, liked at 3 plus
	/// 2 gives 5 % 5 = 0, so outfit 0 is disliked.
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

	public void msg_Confirm()
	{
		Customer cus = LevelManager.m_pIns.GetCustomer(m_CusID);
		if(null == cus)
		{
			return;
		}
		// Uses the same biased ID as the preview, so the customer keeps the outfit that was on
		// screen.
		cus.ChangeBodyPart(BodyPart.BodyPart_Body, m_ClothIndex + m_IndexBias);
		
		GameManager.m_pIns.FinishGame();
		GameManager.m_pIns.ChangeHeart(m_ExpArray[m_ClothIndex]);
	}

	/// <summary>
	/// Steps back through outfits 0 to 4, wrapping from 0 to 4. On a failed lookup it returns after
	/// the index has already moved.
	/// </summary>
	public void msg_PageLeft()
	{
		m_ClothIndex--;
		if(m_ClothIndex < 0)
		{
			m_ClothIndex = 4;
		}
		
		Vector4 uvInfo = Vector4.zero;
		int matIndex = 0;
		bool result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Body_Big,m_ClothIndex + m_IndexBias,out uvInfo,out matIndex);
		if(!result)
		{
			return;
		}
		
		m_BodyObj.SendMessage("Sprite_RebuildUV", uvInfo);
		GameManager.m_pIns.SetExpression(m_Sex, m_ExpArray[m_ClothIndex]);
	}

	/// <summary>
	/// Mirror of msg_PageLeft, wrapping from 4 to 0.
	/// </summary>
	public void msg_PageRight()
	{
		m_ClothIndex++;
		if(m_ClothIndex > 4)
		{
			m_ClothIndex = 0;
		}
		
		Vector4 uvInfo = Vector4.zero;
		int matIndex = 0;
		bool result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Body_Big,m_ClothIndex + m_IndexBias,out uvInfo, out matIndex);
		if(!result)
		{
			return;
		}
		
		m_BodyObj.SendMessage("Sprite_RebuildUV", uvInfo);
		GameManager.m_pIns.SetExpression(m_Sex, m_ExpArray[m_ClothIndex]);
	}
}
