/// <summary>
/// How equipment is used: sat on, static, dragged or clicked. EquipLogicInfo defaults to Sit.
/// </summary>
public enum EquipUseType
{
	EquipUse_Sit,
	EquipUse_Static,
	EquipUse_Drag,
	EquipUse_Click,
}
