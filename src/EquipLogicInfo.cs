using UnityEngine;

/// <summary>
/// One piece of equipment as EquipStaticData.InitEquipLogicData writes it. Fields no entry sets keep
/// the defaults below: chairs and stations are sat on, take three levels, and show in shop and game.
/// </summary>
public class EquipLogicInfo
{
	public EquipType m_type = EquipType.Equip_NONE;
	public string m_Name = Common.NOSTRING;
	public Vector2 m_Pos;
	public string m_PosUse = Common.NOSTRING;
	public string m_PosServe = Common.NOSTRING;
	public EquipGivenType m_GivenType = EquipGivenType.BUY;
	public int m_GivenLevel = 1;
	public EquipUseType m_UseType = EquipUseType.EquipUse_Sit;
	public int m_MaxLevel = 3;
	public bool m_bBuyTip = true;
	public bool m_bChapterDepend = false;
	public bool m_bShineEffect = false;
	public bool m_bDisplayInShop = true;
	public bool m_bDisplayInGame = true;
	public string m_CusUseAnim = "Sit_front";
	public bool m_bUseReplaceKeyID = false;
	public string m_ReplaceKey = Common.NOSTRING;
	public bool m_bColliderRepalce = false;
	public Vector4 m_ColliderInfo;
}
