/// <summary>
/// Equipment name kind, with one member. EquipLevelInfo defaults to it.
/// </summary>
public enum EquipNameType
{
	SINGLE,
}
