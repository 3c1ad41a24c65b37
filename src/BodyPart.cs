/// <summary>
/// Figure parts: head, hair, mask and body, plus NONE for no part.
/// </summary>
public enum BodyPart
{
	BodyPart_NONE,
	BodyPart_Head,
	BodyPart_Hair,
	BodyPart_Mask,
	BodyPart_Body,
}
