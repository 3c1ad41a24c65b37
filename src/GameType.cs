/// <summary>
/// Mini-game kinds with fixed values, from Game_NONE 0 to Game_ModifyEye 6.
/// </summary>
public enum GameType
{
	Game_NONE = 0,
	Game_SkinColor = 1,
	Game_ChangeMask = 2,
	Game_ChangeCloth = 3,
	Game_ChangeJewel = 4,
	Game_ChangeHair = 5,
	Game_ModifyEye = 6,
}
