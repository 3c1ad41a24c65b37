using UnityEngine;

/// <summary>
/// Where one piece of equipment is drawn from the atlas. A piece made of several sprites calls
/// BuildMutiSprite first, then fills each slot.
/// </summary>
public class EquipRenderInfo
{
	public Vector2 m_Size;
	public Vector2 m_uvOffset;
	public float m_DepthBias = 0;
	public int m_SpriteNum = 1;
	public Vector2[] m_SpritePosOffset;
	public Vector2[] m_SpriteSize;
	public Vector2[] m_SpriteUVOffset;

	public void BuildMutiSprite(int num)
	{
		m_SpriteNum = num;
		m_SpritePosOffset = new Vector2[num];
		m_SpriteSize = new Vector2[num];
		m_SpriteUVOffset = new Vector2[num];
	}
}
