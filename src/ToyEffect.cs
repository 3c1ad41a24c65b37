public enum ToyEffect
{
	/// <summary>
	/// Effect_NONE is 0, the value of an unset ToyEffect field.
	/// </summary>
	Effect_NONE,
	Effect_AddMoney,
	Effect_SlowHeart,
	Effect_AddHeart,
}
