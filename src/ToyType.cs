public enum ToyType
{
	Type_Movie,
	Type_Game,
	Type_Comic,
}
