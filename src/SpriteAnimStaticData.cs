using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every sprite animation, by animation set and name. There is no atlas here, so frame counts and
/// times are placeholders; what the code relies on is which animations loop, which message a
/// one-shot one sends when it ends, and that a customer body clip has as many frames as its
/// OffsetInfo entry. A set other than COMMONSET (a helper's name) holds only what differs.
/// </summary>
public class SpriteAnimStaticData
{
	public static string COMMONSET = "Common";

	/// <summary>
	/// Frames of the body animations a figure plays, matched by OffsetInfo.
	/// </summary>
	public static int BODYFRAMENUM = 4;

	/// <summary>
	/// The customer body clips: each is played as its name plus the cloth id, e.g. "Sit_front3".
	/// </summary>
	public static string[] BodyAnimArray =
	{
		"Stand_front", "Sit_front", "Walk_front", "Walk_back", "Walk_left", "Walk_right"
	};

	private Dictionary<string, Dictionary<string, SpriteAnimInfo>> m_AnimSetMap;

	private SpriteAnimStaticData()
	{
		m_AnimSetMap = new Dictionary<string, Dictionary<string, SpriteAnimInfo>>();

		Dictionary<string, SpriteAnimInfo> common = new Dictionary<string, SpriteAnimInfo>();
		m_AnimSetMap.Add(COMMONSET, common);

		/********************循环**********************/
		common.Add("RotateFlower", new SpriteAnimInfo(8, 0.1f, true, Common.NOSTRING));
		common.Add("Operate_right", new SpriteAnimInfo(4, 0.15f, true, Common.NOSTRING));
		common.Add("ShineStar", new SpriteAnimInfo(6, 0.1f, true, Common.NOSTRING));
		common.Add("Arrow_shake", new SpriteAnimInfo(4, 0.1f, true, Common.NOSTRING));
		common.Add("ArrowTip", new SpriteAnimInfo(4, 0.1f, true, Common.NOSTRING));
		common.Add("Buy_tip", new SpriteAnimInfo(4, 0.15f, true, Common.NOSTRING));
		common.Add("Boat_flash", new SpriteAnimInfo(4, 0.2f, true, Common.NOSTRING));
		common.Add("Swim_left", new SpriteAnimInfo(4, 0.15f, true, Common.NOSTRING));
		common.Add("Swim_right", new SpriteAnimInfo(4, 0.15f, true, Common.NOSTRING));
		for (int i = 1; i <= 4; i++)
		{
			common.Add("DistMusic" + i, new SpriteAnimInfo(4, 0.15f, true, Common.NOSTRING));
		}

		/********************身体**********************/
		foreach (string body in BodyAnimArray)
		{
			float frameTime = body.StartsWith("Walk") ? 0.1f : 0.2f;
			common.Add(body, new SpriteAnimInfo(BODYFRAMENUM, frameTime, true, Common.NOSTRING));
			for (int cloth = 0; cloth < ClothStaticData.CLOTHNUM; cloth++)
			{
				common.Add(body + cloth, new SpriteAnimInfo(BODYFRAMENUM, frameTime, true, Common.NOSTRING));
			}
		}

		/********************主角**********************/
		common.Add("Say_hello", new SpriteAnimInfo(8, 0.1f, false, "Callback_SayHelloOver"));
		common.Add("Idle_bore", new SpriteAnimInfo(10, 0.1f, false, "Callback_Idle_boreOver"));
		common.Add("Operate_rightCallBack", new SpriteAnimInfo(6, 0.2f, false, "OperateFinish"));
		common.Add("Operate_frontCallBack", new SpriteAnimInfo(6, 0.2f, false, "OperateFinish"));

		/********************服务特效**********************/
		string[] actions = { "Action_Wash", "Action_ChangeSkin", "Action_ChangeEye", "Action_ChangeMask", "Action_Conditioner",
			"Action_ChangeHairStyle", "Action_ChangeCloth", "Action_Perfume", "Action_ChangeJewelry", "Action_CashRegister" };
		foreach (string action in actions)
		{
			common.Add(action, new SpriteAnimInfo(10, 0.2f, false, "ActionFinish"));
		}

		/********************场景特效**********************/
		common.Add("Coffee_make", new SpriteAnimInfo(10, 0.2f, false, "FinishCoffee"));
		// Lasts Common.TIMECLOCK seconds at speed 1, so a speed of TIMECLOCK / level time ends it with the day.
		common.Add("Clock_anim", new SpriteAnimInfo(10, Common.TIMECLOCK / 10, false, "TimeClockFinish"));
		common.Add("MoneyAnim", new SpriteAnimInfo(8, 0.1f, false, "MoneyFinish"));
		common.Add("Heart_add", new SpriteAnimInfo(6, 0.1f, false, "HeartAnimFinish"));
		common.Add("Heart_sub", new SpriteAnimInfo(6, 0.1f, false, "HeartAnimFinish"));
		common.Add("Heart_add_MiniGame", new SpriteAnimInfo(6, 0.1f, false, "Callback_AnimFinish"));
		common.Add("Heart_sub_MiniGame", new SpriteAnimInfo(6, 0.1f, false, "Callback_AnimFinish"));

		/********************助手**********************/
		Dictionary<string, SpriteAnimInfo> coffeeAssist = new Dictionary<string, SpriteAnimInfo>();
		coffeeAssist.Add("Idle_bore", new SpriteAnimInfo(10, 0.1f, false, "FinishIdle"));
		coffeeAssist.Add("Make_coffee", new SpriteAnimInfo(10, 0.2f, false, "FinishCoffee"));
		m_AnimSetMap.Add(AssistStaticData.COFFEEASSIST, coffeeAssist);

		Dictionary<string, SpriteAnimInfo> serviceAssist = new Dictionary<string, SpriteAnimInfo>();
		serviceAssist.Add("Idle_bore", new SpriteAnimInfo(10, 0.1f, false, "FinishIdle"));
		m_AnimSetMap.Add(AssistStaticData.SERVICEASSIST, serviceAssist);
	}

	static private SpriteAnimStaticData m_pInstance = null;
	static public SpriteAnimStaticData GetSingleton()
	{
		if (m_pInstance == null)
		{
			m_pInstance = new SpriteAnimStaticData();
		}
		return m_pInstance;
	}

	/// <summary>
	/// Looks in animSet first, then in the common set; null when neither has it.
	/// </summary>
	public SpriteAnimInfo GetAnimInfo(string animSet, string animName)
	{
		SpriteAnimInfo info = null;
		Dictionary<string, SpriteAnimInfo> set = null;
		if (animName != null && m_AnimSetMap.TryGetValue(animSet, out set) && set.TryGetValue(animName, out info))
		{
			return info;
		}
		if (animName != null && m_AnimSetMap[COMMONSET].TryGetValue(animName, out info))
		{
			return info;
		}
		return null;
	}
}
