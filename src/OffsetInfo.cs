using System.Collections.Generic;

/// <summary>
/// How each customer body animation carries the head, hair and mask: its frame group (the
/// Sprite64StaticData rect the parts show: 0 front, 1 left, 2 right, 3 back) and the head's y offset
/// on each of its SpriteAnimStaticData.BODYFRAMENUM frames, male then female. One entry per name of
/// SpriteAnimStaticData.BodyAnimArray; FigureManager.NotifyFrameChange indexes the arrays by the
/// body's frame. The offsets are art, and with no atlas here they are placeholders: a seated head
/// sits lower, a walking head bobs on odd frames, a female head sits 2 lower.
/// </summary>
public class OffsetInfo
{
	private static float FEMALEBIAS = -2.0f;

	private Dictionary<string, SpriteOffset> m_SpriteOffsetMap;

	private OffsetInfo()
	{
		m_SpriteOffsetMap = new Dictionary<string, SpriteOffset>();

		/********************正面**********************/
		AddOffset("Stand_front", 0, 0.0f, 1.0f);
		AddOffset("Sit_front", 0, -12.0f, 1.0f);
		AddOffset("Walk_front", 0, 0.0f, 2.0f);

		/********************侧面、背面**********************/
		AddOffset("Walk_left", 1, 0.0f, 2.0f);
		AddOffset("Walk_right", 2, 0.0f, 2.0f);
		AddOffset("Walk_back", 3, 0.0f, 2.0f);
	}

	private static OffsetInfo m_pInstance = null;
	public static OffsetInfo GetSingleton()
	{
		if (null == m_pInstance)
		{
			m_pInstance = new OffsetInfo();
		}
		return m_pInstance;
	}

	/// <summary>
	/// Null for an animation without an entry (FigureManager then keeps the head where it was).
	/// </summary>
	public SpriteOffset GetSpriteOffset(string animName)
	{
		if (null == animName || !m_SpriteOffsetMap.ContainsKey(animName))
		{
			return null;
		}
		return m_SpriteOffsetMap[animName];
	}

	/// <summary>
	/// Frame i holds baseY, plus bob on odd frames.
	/// </summary>
	private void AddOffset(string animName, int frameGroup, float baseY, float bob)
	{
		SpriteOffset offset = new SpriteOffset();
		offset.index = frameGroup;
		offset.m_OffsetArray = new float[SpriteAnimStaticData.BODYFRAMENUM];
		offset.m_OffsetFemaleArray = new float[SpriteAnimStaticData.BODYFRAMENUM];
		for (int i = 0; i < SpriteAnimStaticData.BODYFRAMENUM; i++)
		{
			float y = baseY + ((i % 2 == 1) ? bob : 0.0f);
			offset.m_OffsetArray[i] = y;
			offset.m_OffsetFemaleArray[i] = y + FEMALEBIAS;
		}
		m_SpriteOffsetMap.Add(animName, offset);
	}
}
