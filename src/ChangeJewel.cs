/*
 * Runs a jewellery mini game with two earring spots and one ring spot. Each activation rolls one
 * ring and one earring design, resets every jewel to a shared placeholder image, and draws the
 * customer's head, hair, mask and the hand for their sex. While enabled, Update maps each left
 * click to ortho coordinates, tests it against the collider map and swaps the hit jewel to the
 * rolled design once. Confirming ends the game with a Happy reaction only if every jewel was
 * swapped, and Angry otherwise. Collider keys, JewelArray indices and ChangedArray indices must
 * line up, with index 2 as the ring.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ChangeJewel : MonoBehaviour {


	public GameObject m_HeadObj;
	public GameObject m_HairObj;
	public GameObject m_MaskObj;
	public GameObject m_BoyHand;
	public GameObject m_GirlHand;

	public Dictionary<int,RectCollider> m_ColliderMap;
	public GameObject[] JewelArray;
	private bool[] ChangedArray;
	private string m_CusID;
	private bool m_bEnable;

	/// <summary>
	/// These hold the atlas rects for three ring designs as x, y, width and height; the width and
	/// height also set the on-screen scale.
	/// </summary>
	Vector4[] m_RingsData;
	Vector4[] m_EarringsData;

	int m_CurrentRandomRing;
	int m_CurrentRandomEarring;

	void Awake()
	{
		// The three rings sit side by side 90 apart, equal to their width. Earrings 0 and 1 sit
		// side by side 51 apart, and earring 2 sits 111 below earring 0.
		m_RingsData = new Vector4[3];
		m_RingsData[0].x = 353.0f;
		m_RingsData[0].y = 847.0f;
		m_RingsData[0].z = 90.0f;
		m_RingsData[0].w = 85.0f;

		m_RingsData[1].x = 443.0f;
		m_RingsData[1].y = 847.0f;
		m_RingsData[1].z = 90.0f;
		m_RingsData[1].w = 85.0f;

		m_RingsData[2].x = 533.0f;
		m_RingsData[2].y = 847.0f;
		m_RingsData[2].z = 90.0f;
		m_RingsData[2].w = 85.0f;


		m_EarringsData = new Vector4[3];
		m_EarringsData[0].x = 662.0f;
		m_EarringsData[0].y = 676.0f;
		m_EarringsData[0].z = 51.0f;
		m_EarringsData[0].w = 111.0f;

		m_EarringsData[1].x = 713.0f;
		m_EarringsData[1].y = 676.0f;
		m_EarringsData[1].z = 51.0f;
		m_EarringsData[1].w = 111.0f;

		m_EarringsData[2].x = 662.0f;
		m_EarringsData[2].y = 787.0f;
		m_EarringsData[2].z = 51.0f;
		m_EarringsData[2].w = 111.0f;


		// Keys 0 and 1 are the earring spots and key 2 is the ring spot, matching how
		// ChangeEarring treats index 2.
		m_ColliderMap = new Dictionary<int,RectCollider>();

		RectCollider rect = new RectCollider();
		rect.Init("Earing",new Vector2(13,-115),new Vector2(140,140));
		m_ColliderMap.Add(0,rect);

		rect = new RectCollider();
		rect.Init("Earing",new Vector2(-110,-111),new Vector2(140,140));
		m_ColliderMap.Add(1,rect);

		rect = new RectCollider();
		rect.Init("Ring",new Vector2(156,-28),new Vector2(140,140));
		m_ColliderMap.Add(2,rect);
		// The array is sized from JewelArray, so JewelArray must already be assigned when Awake
		// runs.
		ChangedArray = new bool[JewelArray.Length];
		for(int i = 0;i<ChangedArray.Length;++i)
		{
			ChangedArray[i] = false;
		}
	}
	public void RandomJewel()
	{
		// The integer Random.Range excludes its maximum, so each roll is 0 to 2. Both earring
		// spots use the same rolled earring.
		m_CurrentRandomRing = Random.Range(0,m_RingsData.Length);
		m_CurrentRandomEarring = Random.Range(0,m_EarringsData.Length);
	}
	IEnumerator EnableGame(bool able)
	{
		if(!able)
		{

			// The flag is cleared before the delay, so clicks stop at once while the sprites stay
			// visible for one more second.
			m_bEnable = able;
			yield return new WaitForSeconds(1.0f);
			m_HeadObj.renderer.enabled = able;
			m_HairObj.renderer.enabled = able;
			m_MaskObj.renderer.enabled = able;
			m_GirlHand.renderer.enabled = able;
			m_BoyHand.renderer.enabled = able;
			for(int num = 0;num < JewelArray.Length;++num)
			{
				JewelArray[num].renderer.enabled = able;
			}
		}
		else
		{
			for(int num = 0;num < JewelArray.Length;++num)
			{
				JewelArray[num].renderer.enabled = able;
			}
			RandomJewel();
			m_bEnable = able;
			m_HeadObj.renderer.enabled = able;
			m_HairObj.renderer.enabled = able;
			m_MaskObj.renderer.enabled = able;

			for(int num = 0;num < ChangedArray.Length;++num)
			{
				// Every jewel goes back to the 110 by 110 placeholder image and is marked
				// unchanged, so each activation starts a fresh round.
				JewelArray[num].SendMessage("Sprite_RebuildUV", new Vector4(395.0f,573.0f,110,110));
				JewelArray[num].transform.localScale = new Vector3(110.0f,110.0f,1.0f);
				ChangedArray[num] = false;
			}


			Customer cus = LevelManager.m_pIns.GetCustomer(m_CusID);
			if(cus != null)
			{

				CustomerFigure figure = cus.GetCusFigure();
				CustomerInfo info = cus.m_CusInfo;

				// Only the hand for the customer's sex is switched on; the other hand is left in
				// whatever state it had.
				if(info.m_Sex == SexType.Male)
				{
					m_BoyHand.renderer.enabled = true;
				}
				else
				{
					m_GirlHand.renderer.enabled = true;
				}
				if(null != figure && null != info)
				{
					Vector4 uvInfo = Vector4.zero;
					int matIndex = 0;
					bool result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Mask_Big,figure.m_MaskID,out uvInfo,out matIndex);	
					if( result && figure.m_MaskType == ClothType.Cloth_Mask_NEW)
					{
						m_MaskObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}
					else
					{
						m_MaskObj.active = false;
					}
					result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Hair_Big,figure.m_HairID,out uvInfo,out matIndex);	
					if(result)
					{
						MeshRenderer render = (MeshRenderer)m_HairObj.GetComponent(typeof(MeshRenderer));
						if(null != render)
						{
							render.sharedMaterial = Prefabs.m_pIns.HairNew[matIndex];
						}	
						m_HairObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}
					result = ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Face_Big,figure.m_HeadID,out uvInfo,out matIndex);	
					if(result)
					{
						m_HeadObj.SendMessage("Sprite_RebuildUV", uvInfo);
					}
				}
			}
		}
	}
	void SetCustomer(string cusID)
	{
		m_CusID = cusID;

	}
	void Update()
	{
		if(!m_bEnable)
			return;

		if( Input.GetMouseButtonDown(0) )
		{
			Vector2 newmousePos = Common.InputToOrtho(Input.mousePosition);
			foreach(KeyValuePair<int,RectCollider> pair in m_ColliderMap)
			{
				Debug.Log("LeftTop    "+pair.Value.LeftTop + "RightBottom     "+ pair.Value.RightBottom);
				// The first collider that is hit wins and ends the scan, so one click changes at
				// most one jewel.
				if( pair.Value.Hit(newmousePos) )
				{
					ChangeEarring(pair.Key);
					return;
				}
				else
				{
					MonoBehaviour.print("mousePos:"+  newmousePos);
				}
			}
		}
	}
	
	public void msg_Confirm()
	{
		GameManager.m_pIns.FinishGame();
		if(BFinishChange())
		{
			GameManager.m_pIns.ChangeHeart(ExpressionType.Expression_Happy);
		}
		else
		{
			GameManager.m_pIns.ChangeHeart(ExpressionType.Expression_Angry);
		}
		
	}
	bool BFinishChange()
	{
		// This returns true only when every spot is changed; an empty array also counts as
		// finished.
		for(int i=0;i<ChangedArray.Length;++i)
		{
			if(!ChangedArray[i])
			{
				return false;
			}
		}
		return true;
	}
	void ChangeEarring(int index)
	{
		// Indices outside ChangedArray's range and jewels already changed are ignored, so each
		// spot counts only once.
		if(index<0 || index >= ChangedArray.Length)
			return;

		if(ChangedArray[index])
			return;

		if(index == 2)
		{
			if(m_CurrentRandomRing>=0 && m_CurrentRandomRing < m_RingsData.Length)
			{
				JewelArray[index].SendMessage("Sprite_RebuildUV", m_RingsData[m_CurrentRandomRing]);
				// The jewel is shown at 0.8 of the design's atlas size. For example, a 90 by 85
				// ring becomes 72 by 68, and a 51 by 111 earring becomes 40.8 by 88.8.
				JewelArray[index].transform.localScale = 0.8f*new Vector3(m_RingsData[m_CurrentRandomRing].z,m_RingsData[m_CurrentRandomRing].w,1.0f);
			}
			else
			{
				Debug.LogError("m_CurrentRandomRing OutRange，Current:"+m_CurrentRandomRing);
			}

		}
		else
		{
			if(m_CurrentRandomEarring>=0 && m_CurrentRandomEarring < m_EarringsData.Length)
			{
				JewelArray[index].SendMessage("Sprite_RebuildUV", m_EarringsData[m_CurrentRandomEarring]);
				JewelArray[index].transform.localScale = 0.8f*new Vector3(m_EarringsData[m_CurrentRandomEarring].z,m_EarringsData[m_CurrentRandomEarring].w,1.0f);
			}
			else
			{
				Debug.LogError("m_CurrentRandomEarring OutRange，Current:"+m_CurrentRandomEarring);
			}
			
		}

		// The spot is marked changed even when the rolled index was out of range and only an error
		// was logged.
		ChangedArray[index] = true;
		GameObject canvasRoot = GameObject.FindWithTag("UIController");
		// Tells the object tagged UIController about the pick through SendMessage.
		canvasRoot.SendMessage("msg_PickMiniGameClick");
		SoundController.m_pIns.PlaySoundByName("TapEquip");
	}
}
