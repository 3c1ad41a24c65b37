/// <summary>
/// Two states of a clicked equipment piece: usable, or already used.
/// </summary>
public enum ClickEquipState
{
	State_CanUse,
	State_Used,
}
