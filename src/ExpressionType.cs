/// <summary>
/// Face expressions with fixed values: 0 normal, 1 happy, 2 angry.
/// </summary>
public enum ExpressionType
{
	Expression_Normal = 0,
	Expression_Happy = 1,
	Expression_Angry = 2,
}
