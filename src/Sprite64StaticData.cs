using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The 64-pixel head, hair and mask of a customer's figure: "Head0".."Head9", "OriHair0".."OriHair9"
/// (the hair a customer comes in with, by CustomerInfo.m_Index), "Hair0".."Hair9" and
/// "Mask0".."Mask9" (the ones put on, 0..4 female, 5..9 male). m_Array holds one UV rect per frame
/// group, FRAMEGROUPNUM of them, the SpriteOffset.index values OffsetInfo gives: 0 front, 1 left,
/// 2 right, 3 back. There is no atlas here, so every rect is a placeholder: 64x64 cells, four ids to
/// a row (one cell per frame group), three rows per part.
/// </summary>
public class Sprite64StaticData
{
	public static int FRAMEGROUPNUM = 4;
	public static int PARTIDNUM = 10;

	private static float CELLSIZE = 64.0f;

	private Dictionary<string, Sprite64RenderInfo> m_Sprite64InfoMap;

	private Sprite64StaticData()
	{
		m_Sprite64InfoMap = new Dictionary<string, Sprite64RenderInfo>();

		AddPart("Head", 0);
		AddPart("OriHair", 1);
		AddPart("Hair", 2);
		AddPart("Mask", 3);
	}

	private static Sprite64StaticData m_pInstance = null;
	public static Sprite64StaticData GetSingleton()
	{
		if (null == m_pInstance)
		{
			m_pInstance = new Sprite64StaticData();
		}
		return m_pInstance;
	}

	/// <summary>
	/// Null for an unknown key (e.g. "Mask-1").
	/// </summary>
	public Sprite64RenderInfo GetSpriteOffset(string ID)
	{
		if (null == ID || !m_Sprite64InfoMap.ContainsKey(ID))
		{
			return null;
		}
		return m_Sprite64InfoMap[ID];
	}

	/// <summary>
	/// Part band starts at y = band * 3 * 64; id sits at column block id % 4, row id / 4.
	/// </summary>
	private void AddPart(string partName, int band)
	{
		for (int id = 0; id < PARTIDNUM; id++)
		{
			Sprite64RenderInfo info = new Sprite64RenderInfo();
			info.m_Array = new Vector4[FRAMEGROUPNUM];
			for (int group = 0; group < FRAMEGROUPNUM; group++)
			{
				float x = ((id % 4) * FRAMEGROUPNUM + group) * CELLSIZE;
				float y = (band * 3 + id / 4) * CELLSIZE;
				info.m_Array[group] = new Vector4(x, y, CELLSIZE, CELLSIZE);
			}
			m_Sprite64InfoMap.Add(partName + id, info);
		}
	}
}
