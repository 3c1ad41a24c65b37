/*
 * Runs a mask-picking mini game laid out like the hair picker. Enabling it draws the customer's
 * current hair from the original hair set, plus the head and neck, then shows the first of five
 * masks with its rolled reaction. Paging cycles the five masks by rebuilding the mask UVs and
 * showing that mask's reaction. Confirming writes the chosen mask ID to the customer, ends the
 * game and passes the reaction to GameManager, while disabling waits a second and hides the four
 * sprites.
 */
using UnityEngine;
using System.Collections;
public class ChangeMask : MonoBehaviour {
	public GameObject m_HeadObj;
	public GameObject m_HairObj;
	public GameObject m_MaskObj;
	public GameObject m_NeckObj;
	private int m_iMaskIndex;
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
					// Hair uses the Cloth_Hair_Ori entry and HairOri materials, so the customer's
					// existing hairstyle is shown around the mask.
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
					
					// Mask IDs come in per-sex blocks: the slot plus 0 for non-male customers and
					// plus 5 for male ones. For example, slot 3 for a male customer is mask ID 8.
					if(info.m_Sex == SexType.Male)
					{
						m_IndexBias = 5;
					}
					else
					{
						m_IndexBias = 0;
					}
					m_iMaskIndex = 0;
					result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Mask_Big,m_iMaskIndex + m_IndexBias,out uvInfo,out matIndex);
					if(result)
					{
						m_MaskObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}
		
					// Reactions are rolled here, before SetExpression reads slot 0 just below.
					InitCustomerPrefer(info);

					GameManager.m_pIns.EnableExpression(true);
					GameManager.m_pIns.SetExpression(m_Sex,m_ExpArray[m_iMaskIndex]);
				}
			}
		}
	}
	public void SetCustomer(string cusID)
	{
		m_CusID = cusID;

	}
	/// <summary>
	/// One random slot turns Happy and a different slot turns Angry, using an offset of 1 to 4 mod
	/// 5; the rest stay Normal.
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
			// If the customer is gone, this returns without saving or finishing the game.
			return;
		}
		cus.ChangeBodyPart(BodyPart.BodyPart_Mask,m_iMaskIndex+m_IndexBias);
		GameManager.m_pIns.FinishGame();
		GameManager.m_pIns.ChangeHeart(m_ExpArray[m_iMaskIndex]);
	}
	
	public void msg_PageLeft()
	{
		// The slot wraps from 0 to 4 going left and from 4 to 0 going right, so it always stays a
		// valid m_ExpArray index.
		m_iMaskIndex--;
		if(m_iMaskIndex<0)
		{
			m_iMaskIndex = 4;
			
		}
		Vector4 uvInfo  = Vector4.zero;
		int mtlIndex = 0;
		bool success = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Mask_Big,m_iMaskIndex+m_IndexBias,out uvInfo,out mtlIndex);
		// If the lookup fails, m_iMaskIndex has moved but the mask image and expression stay on
		// the previous slot.
		if(!success)
		{
			return;
		}	
		
		m_MaskObj.SendMessage("Sprite_RebuildUV", uvInfo);
		GameManager.m_pIns.SetExpression(m_Sex,m_ExpArray[m_iMaskIndex]);
	}
	
	public void msg_PageRight()
	{
		m_iMaskIndex++;
		if(m_iMaskIndex>4)
		{
			m_iMaskIndex = 0;
		}
		Vector4 uvInfo = Vector4.zero;
		int mtlIndex = 0;
		bool success = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Mask_Big,m_iMaskIndex+m_IndexBias,out uvInfo,out mtlIndex);	
		if(!success)
		{
			return;
		}
		m_MaskObj.SendMessage("Sprite_RebuildUV", uvInfo);
		GameManager.m_pIns.SetExpression(m_Sex,m_ExpArray[m_iMaskIndex]);
	}
}
