using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The owner ("MainRole") and the helpers the shop sells, keyed by name (m_Name equals the key; a
/// helper's name is also the animation set Sprite_BuildAnim gives it). There is no atlas here, so
/// every UV rect, shelf position and size below is a placeholder: shelves sit in the free band
/// x 670..890, y 385..455 of the 960x640 layout, clear of the equipment of EquipStaticData.
/// </summary>
public class AssistStaticData
{
	/// <summary>
	/// Helper names, used as map keys and as SpriteAnimStaticData animation sets.
	/// </summary>
	public static string COFFEEASSIST = "CoffeeAssist";
	public static string SERVICEASSIST = "ServiceAssist";

	/// <summary>
	/// The level badge drawn on an owned shelf and over a helper in the game.
	/// </summary>
	public static Vector4 AssistLevelOne = new Vector4(0, 928, 32, 32);
	public static Vector4 AssistLevelTwo = new Vector4(32, 928, 32, 32);
	public static Vector4 AssistLevelMax = new Vector4(64, 928, 32, 32);
	/// <summary>
	/// The badge's offset from the shelf position, and its size, in layout pixels.
	/// </summary>
	public static Vector2 LevelDeltaPos = new Vector2(20, -25);
	public static Vector2 LevelSize = new Vector2(32, 32);

	private Dictionary<string, AssistantInfo> m_AssistantInfoMap;

	private AssistStaticData()
	{
		m_AssistantInfoMap = new Dictionary<string, AssistantInfo>();
		InitAssistantInfo();
	}

	private static AssistStaticData m_pInstance = null;
	public static AssistStaticData GetSingleton()
	{
		if (null == m_pInstance)
		{
			m_pInstance = new AssistStaticData();
		}
		return m_pInstance;
	}

	/// <summary>
	/// The live map, not a copy.
	/// </summary>
	public Dictionary<string, AssistantInfo> GetAssistantMap()
	{
		return m_AssistantInfoMap;
	}

	/// <summary>
	/// Null for an unknown name.
	/// </summary>
	public AssistantInfo GetAssistInfo(string ID)
	{
		if (null == ID || !m_AssistantInfoMap.ContainsKey(ID))
		{
			return null;
		}
		return m_AssistantInfoMap[ID];
	}

	private void InitAssistantInfo()
	{
		AssistantInfo tmpInfo = null;

		/********************店主**********************/
		// Not a helper: AssistantManager reads its level (default 1 in the game) and indexes
		// Common's speed tables with level - 1, which hold three entries, so it tops out at 3.
		// The shop reads the same key with no default and sells the first level for m_Price[0];
		// the owner already has it, so it costs nothing.
		tmpInfo = new AssistantInfo();
		tmpInfo.m_Name = "MainRole";
		tmpInfo.m_MaxLevel = 3;
		tmpInfo.m_Price = new int[] { 0, 800, 1600 };
		tmpInfo.m_GivenLevel = 1;
		tmpInfo.m_Pos = new Vector2(700, 420);
		tmpInfo.m_Size = new Vector2(60, 70);
		tmpInfo.m_UVNone = new Vector4(0, 832, 64, 96);
		tmpInfo.m_UVinfo = new Vector4(64, 832, 64, 96);
		tmpInfo.m_PosID = Common.MAINROLEPOS;
		m_AssistantInfoMap.Add("MainRole", tmpInfo);

		/********************咖啡助手**********************/
		// It never walks to the machine: Assistant.Update plays Make_coffee where it stands, so it
		// waits at the owner's coffee spot. While it is hired Task_Coffee.BCanAdd refuses the
		// owner's coffee task, so the spot is free (GB1 is a dead end off GB2). Its level changes
		// nothing, so it has a single one.
		tmpInfo = new AssistantInfo();
		tmpInfo.m_Name = COFFEEASSIST;
		tmpInfo.m_MaxLevel = 1;
		tmpInfo.m_Price = new int[] { 300 };
		tmpInfo.m_GivenLevel = 1;
		tmpInfo.m_Pos = new Vector2(780, 420);
		tmpInfo.m_Size = new Vector2(60, 70);
		tmpInfo.m_UVNone = new Vector4(128, 832, 64, 96);
		tmpInfo.m_UVinfo = new Vector4(192, 832, 64, 96);
		tmpInfo.m_PosID = Common.COFFEEPOS;
		tmpInfo.m_ServiceType = ServiceType.Service_UseCoffeeMachine;
		m_AssistantInfoMap.Add(COFFEEASSIST, tmpInfo);

		/********************服务助手**********************/
		// Washes faces from level 1; level L adds m_ArrayServiceType[0..L-2] (hats at 2, clothes
		// at 3, the two services whose restyle Assistant.ChangeCustomerCloth draws). Waits at FB2,
		// a free node in the middle of the salon.
		tmpInfo = new AssistantInfo();
		tmpInfo.m_Name = SERVICEASSIST;
		tmpInfo.m_MaxLevel = 3;
		tmpInfo.m_Price = new int[] { 500, 1000, 2000 };
		tmpInfo.m_GivenLevel = 1;
		tmpInfo.m_Pos = new Vector2(860, 420);
		tmpInfo.m_Size = new Vector2(60, 70);
		tmpInfo.m_UVNone = new Vector4(256, 832, 64, 96);
		tmpInfo.m_UVinfo = new Vector4(320, 832, 64, 96);
		tmpInfo.m_PosID = "FB2";
		tmpInfo.m_ServiceType = ServiceType.Service_WashFace;
		tmpInfo.m_bMutiService = true;
		tmpInfo.m_ArrayServiceType = new ServiceType[] { ServiceType.Service_SelectHat, ServiceType.Service_SelectCloth };
		m_AssistantInfoMap.Add(SERVICEASSIST, tmpInfo);
	}
}
