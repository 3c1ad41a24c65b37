using UnityEngine;

/// <summary>
/// What one kind of equipment does and costs at each level. The arrays are indexed by level, so
/// they hold Common.EQUIPMAX slots.
/// </summary>
public class EquipLevelInfo
{
	public EquipType m_type = EquipType.Equip_NONE;
	public bool m_EffectHeart = false;
	public float[] m_HeartSpeed = new float[Common.EQUIPMAX];
	public int[] m_Prices = new int[Common.EQUIPMAX];
	public Vector4[] m_LevelDetailModify = new Vector4[Common.EQUIPMAX];
	public Vector4 m_LevelName;
	public Vector4 m_LevelDetail;
	public Vector4 m_DetailToBuyVec;
	public bool m_bDetailToBuy = false;
	public EquipNameType m_NameType = EquipNameType.SINGLE;
	public EquipDetailInfoType m_InfoType = EquipDetailInfoType.SINGLE;
}
