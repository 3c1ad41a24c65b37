/// <summary>
/// Equipment detail info kinds. EquipLevelInfo.m_InfoType defaults to SINGLE.
/// </summary>
public enum EquipDetailInfoType
{
	SINGLE,
	LEVEL_DIFF,
}
