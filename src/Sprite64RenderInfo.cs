using UnityEngine;

/// <summary>
/// A 64-pixel body part: one UV rect a frame group.
/// </summary>
public class Sprite64RenderInfo
{
	public Vector4[] m_Array;
}
