/// <summary>
/// States of a dragged equipment piece: usable, being dragged, or in use.
/// </summary>
public enum DragEquipState
{
	State_CanUse,
	State_Drag,
	State_Use,
}
