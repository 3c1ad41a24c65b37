/// <summary>
/// How a body animation moves the head: index is the frame group of the 64-pixel parts, and the
/// arrays hold the head's y offset on each frame of the animation (male, then female).
/// </summary>
public class SpriteOffset
{
	public int index;
	public float[] m_OffsetArray;
	public float[] m_OffsetFemaleArray;
}
