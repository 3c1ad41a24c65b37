/// <summary>
/// Two values: RANDOM_CASUAL is 0, the default, and RANDOM_ALL is 1.
/// </summary>
public enum ServiceRandomType
{
	RANDOM_CASUAL,
	RANDOM_ALL,
}
