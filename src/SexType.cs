/// <summary>
/// Two values: Male is 0, the default, and Female is 1.
/// </summary>
public enum SexType
{
	Male,
	Female,
}
