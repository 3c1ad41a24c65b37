/// <summary>
/// A customer's mood: NORMAL is 0, and ANGRY follows as 1.
/// </summary>
public enum CustomerMood
{
	NORMAL = 0,
	ANGRY,
}
