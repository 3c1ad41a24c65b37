/// <summary>
/// Whether equipment is given or bought. EquipLogicInfo defaults to BUY.
/// </summary>
public enum EquipGivenType
{
	GIVEN,
	BUY,
}
