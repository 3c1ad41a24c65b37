/*
 * Runs a hair-picking mini game. Enabling it draws the customer's head and neck, and the mask when
 * the figure wears a new-style one, then shows the first of five hair styles with its rolled
 * reaction. Paging left or right cycles the five styles, swapping hair material and UVs and
 * showing that style's reaction. Confirming writes the chosen hair ID to the customer, ends the
 * game and passes the reaction to GameManager, while disabling waits a second and hides all four
 * sprites. SetCustomer must run before EnableGame(true) so the customer lookup uses the right ID.
 */
using UnityEngine;
using System.Collections;
public class ChangeHair : MonoBehaviour {
	public GameObject m_HeadObj;
	public GameObject m_HairObj;
	public GameObject m_MaskObj;
	public GameObject m_NeckObj;
	private int m_HairIndex;
	private int m_IndexBias;
	private string m_CusID;
	
	private SexType m_Sex;
	private ExpressionType[] m_ExpArray = new ExpressionType[5];
	private IEnumerator EnableGame(bool able)
	{
		if(!able)
		{
			yield return new WaitForSeconds(1.0f);

			m_HeadObj.renderer.enabled = able;
			m_HairObj.renderer.enabled = able;
			m_MaskObj.renderer.enabled = able;
			m_NeckObj.renderer.enabled = able;
		}
		else
		{
			m_HeadObj.renderer.enabled = able;
			m_HairObj.renderer.enabled = able;
			m_MaskObj.renderer.enabled = able;
			m_NeckObj.renderer.enabled = able;
			


			Customer cus = LevelManager.m_pIns.GetCustomer(m_CusID);
			if(cus != null)
			{
				CustomerFigure figure = cus.GetCusFigure();
				CustomerInfo info = cus.m_CusInfo;
				if(null != figure && null != info)
				{
					m_Sex = info.m_Sex;
					Vector4 uvInfo = Vector4.zero;
					int matIndex = 0;
					bool result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Mask_Big,figure.m_MaskID,out uvInfo,out matIndex);	
					// The mask keeps showing only when its lookup succeeds and the figure's mask
					// type is Cloth_Mask_NEW. Otherwise the whole object is deactivated, not just
					// its renderer.
					if( result && figure.m_MaskType == ClothType.Cloth_Mask_NEW)
					{
						m_MaskObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}
					else
					{
						m_MaskObj.active = false;
					}

					result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Face_Big,figure.m_HeadID,out uvInfo,out matIndex);	
					if(result)
					{
						m_HeadObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}
					

					result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Neck_Big,figure.m_NeckID,out uvInfo,out matIndex);
					if(result)
					{
						m_NeckObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}
					
					// Styles come from a per-sex block of hair IDs: 0 to 4 for any non-male
					// customer and 5 to 9 for male ones. For example, slot 2 for a male customer
					// is hair ID 7.
					if(info.m_Sex == SexType.Male)
					{
						m_IndexBias = 5;
					}
					else
					{
						m_IndexBias = 0;
					}
					// Each game starts on the first style of the block.
					m_HairIndex = 0;
					result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Hair_Big,m_HairIndex + m_IndexBias,out uvInfo,out matIndex);
					if(result)
					{
						MeshRenderer render = (MeshRenderer)m_HairObj.GetComponent(typeof(MeshRenderer));
						if(null != render)
						{
							render.sharedMaterial = Prefabs.m_pIns.HairNew[matIndex];
						}	
						m_HairObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}
					InitCustomerPrefer(info);
					GameManager.m_pIns.EnableExpression(true);
					// The reaction array is indexed by the slot, not by the biased hair ID.
					GameManager.m_pIns.SetExpression(m_Sex,m_ExpArray[m_HairIndex]);
				}
			}
		}
	}
	void SetCustomer(string cusID)
	{
		m_CusID = cusID;
	}
	/// <summary>
	/// This is the same roll as the other pickers: one Happy slot, a different Angry slot, and the
	/// other three Normal.
	/// </summary>
	void InitCustomerPrefer(CustomerInfo info)
	{
			for(int i=0;i<5;++i)
			{
				m_ExpArray[i] = ExpressionType.Expression_Normal;
			}
			int ran = Random.Range(0,5);
			m_ExpArray[ran] = ExpressionType.Expression_Happy;
			ran = ran + Random.Range(1,5);
			ran = ran%5;
			m_ExpArray[ran] = ExpressionType.Expression_Angry;
	}
	public void msg_Confirm()
	{
		Customer cus = LevelManager.m_pIns.GetCustomer(m_CusID);
		if(null == cus)
		{
			// Without a customer, nothing is saved and the game is not finished.
			return;
		}
		cus.ChangeBodyPart(BodyPart.BodyPart_Hair,m_HairIndex+m_IndexBias);
		GameManager.m_pIns.FinishGame();
		GameManager.m_pIns.ChangeHeart(m_ExpArray[m_HairIndex]);
	}

	public void msg_PageLeft()
	{

		// Stepping left from slot 0 wraps to slot 4.
		m_HairIndex--;
		if(m_HairIndex<0)
		{
			m_HairIndex = 4;

		}
		Vector4 uvInfo  = Vector4.zero;
		int mtlIndex = 0;
		bool success = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Hair_Big,m_HairIndex+m_IndexBias,out uvInfo,out mtlIndex);
		// If the lookup fails, the slot has already moved, but the hair and expression stay on the
		// previous style.
		if(!success)
		{
			return;
		}	
	
		MeshRenderer render = (MeshRenderer)m_HairObj.GetComponent(typeof(MeshRenderer));
		if(null != render)
		{
			render.sharedMaterial = Prefabs.m_pIns.HairNew[mtlIndex];
		}	
		m_HairObj.SendMessage("Sprite_RebuildUV", uvInfo);
		GameManager.m_pIns.SetExpression(m_Sex,m_ExpArray[m_HairIndex]);
	}

	public void msg_PageRight()
	{
		m_HairIndex++;
		// Stepping right from slot 4 wraps back to slot 0.
		if(m_HairIndex>4)
		{
			m_HairIndex = 0;
		}
		Vector4 uvInfo = Vector4.zero;
		int mtlIndex = 0;
		bool success = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Hair_Big,m_HairIndex+m_IndexBias,out uvInfo,out mtlIndex);	
		if(!success)
		{
			return;
		}
		MeshRenderer render = (MeshRenderer)m_HairObj.GetComponent(typeof(MeshRenderer));
		if(null != render)
		{
			render.sharedMaterial = Prefabs.m_pIns.HairNew[mtlIndex];
		}	
		m_HairObj.SendMessage("Sprite_RebuildUV", uvInfo);
		GameManager.m_pIns.SetExpression(m_Sex,m_ExpArray[m_HairIndex]);
	}



}
