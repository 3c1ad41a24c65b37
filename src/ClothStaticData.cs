using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Where each figure part of the mini-games and of the customer's body is drawn, by cloth type and
/// id. There is no atlas here, so every UV rect below is a placeholder: one 96x96 cell per id, one
/// row per cloth type, so that a change of id is visible. Only the material indexes carry meaning.
///
/// Two numberings share the ids 0..9:
///  - the original figure (Cloth_Face_Big, Cloth_Neck_Big, Cloth_Hair_Ori, Body_Small_Ori) is
///    indexed by CustomerInfo.m_Index: 0..5 the six women, 6..9 the four men (ClothDisplay shows
///    the female face 0 and the male face 6);
///  - the new parts the mini-games and helpers put on (Cloth_Hair_Big, Cloth_Mask_Big,
///    Cloth_Body_Big, Body_Small_New) are chosen with a sex bias: 0..4 female, 5..9 male.
///
/// Material indexes (the scene builder makes 2 materials for each of these arrays):
///  - Prefabs.HairNew and GalleryResource.HairNew (Cloth_Hair_Big): 0 female ids 0..4, 1 male ids 5..9.
///  - Prefabs.HairOri (Cloth_Hair_Ori): 0 female ids 0..5, 1 male ids 6..9.
///  - Prefabs.BodyOri (Body_Small_Ori): 0 female ids 0..5, 1 male ids 6..9.
///  - Prefabs.BodyNew (Body_Small_New): 0 female ids 0..4, 1 male ids 5..9.
/// The other types report material 0, which no caller reads.
/// </summary>
public class ClothStaticData
{
	/// <summary>
	/// Ids 0..CLOTHNUM-1 exist for every type below.
	/// </summary>
	public static int CLOTHNUM = 10;

	private static float CELLSIZE = 96.0f;

	private Dictionary<ClothType, Vector4[]> m_ClothUVMap;
	private Dictionary<ClothType, int[]> m_ClothMaterialMap;

	private ClothStaticData()
	{
		m_ClothUVMap = new Dictionary<ClothType, Vector4[]>();
		m_ClothMaterialMap = new Dictionary<ClothType, int[]>();

		/********************原始形象 (0..5 女, 6..9 男)**********************/
		AddClothType(ClothType.Cloth_Face_Big, 0, 6);
		AddClothType(ClothType.Cloth_Neck_Big, 1, 6);
		AddClothType(ClothType.Cloth_Hair_Ori, 2, 6);
		AddClothType(ClothType.Body_Small_Ori, 3, 6);

		/********************换装 (0..4 女, 5..9 男)**********************/
		AddClothType(ClothType.Cloth_Hair_Big, 4, 5);
		AddClothType(ClothType.Cloth_Mask_Big, 5, 5);
		AddClothType(ClothType.Cloth_Body_Big, 6, 5);
		AddClothType(ClothType.Body_Small_New, 7, 5);
	}

	private static ClothStaticData m_pInstance = null;
	public static ClothStaticData GetSingleTon()
	{
		if (null == m_pInstance)
		{
			m_pInstance = new ClothStaticData();
		}
		return m_pInstance;
	}

	/// <summary>
	/// False, with a zero rect and material 0, for a type without a table or an id outside 0..9
	/// (e.g. Common.BodyNone, the mask of a customer who has none).
	/// </summary>
	public bool GetClothInfo(ClothType type, int id, out Vector4 uvRect, out int materialIndex)
	{
		uvRect = Vector4.zero;
		materialIndex = 0;

		if (!m_ClothUVMap.ContainsKey(type))
		{
			return false;
		}
		Vector4[] uvArray = m_ClothUVMap[type];
		if (id < 0 || id >= uvArray.Length)
		{
			return false;
		}

		uvRect = uvArray[id];
		materialIndex = m_ClothMaterialMap[type][id];
		return true;
	}

	/// <summary>
	/// One row of CLOTHNUM cells at y = row * CELLSIZE. Ids below femaleNum use material 0, the
	/// rest material 1.
	/// </summary>
	private void AddClothType(ClothType type, int row, int femaleNum)
	{
		Vector4[] uvArray = new Vector4[CLOTHNUM];
		int[] matArray = new int[CLOTHNUM];
		for (int id = 0; id < CLOTHNUM; id++)
		{
			uvArray[id] = new Vector4(id * CELLSIZE, row * CELLSIZE, CELLSIZE, CELLSIZE);
			matArray[id] = (id < femaleNum) ? 0 : 1;
		}
		m_ClothUVMap.Add(type, uvArray);
		m_ClothMaterialMap.Add(type, matArray);
	}
}
