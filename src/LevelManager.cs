/*
 * Runs one shop level as a scene singleton. Awake creates the customer, equipment, assistant,
 * collider, toy and tutorial managers; Start either starts the tutorial on level 1 or loads the
 * selected level, builds equipment and enters ARRANGE. Outside the tutorial, UpdateState advances
 * the phases each frame: just over eight seconds of arranging, then OPEN with a one-second
 * countdown and timed customer creation, then, once time is up and all customers are finished, the
 * end-of-level summary and scoring. Other scripts reach the managers through m_pIns's forwarding
 * methods, and AddMoney accumulates earnings; results go to the UI object by SendMessage.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour 
{
	/// <summary>
	/// ChangeState runs each phase's entry work and UpdateState its per-frame work.
	/// </summary>
	public enum LevelState
	{
		START = 1, 
		ARRANGE = 2,
		OPEN = 3,
		CLOSE = 4,
	};

	/// <summary>
	/// Set in Awake; other scripts reach the level through it, so the last LevelManager to wake is
	/// the one they see.
	/// </summary>
	public static LevelManager m_pIns;
	
	public CustomerManage m_CustomerManager;
	public EquipManager m_EquipManager;
	public AssistantManager m_AssistManager;
	public ColliderManager m_ColliderManager;
	public TutorialManager m_TutorialManager;
	public ToyManager m_ToyManager;
	
	public int m_LevelID;										// 当前关卡 ID
	/// <summary>
	/// Seconds between customer spawns during OPEN, computed in Start outside the tutorial.
	/// </summary>
	public float m_CreateInterval;								// 当前创建间隔
	public LevelLogicInfo m_LevelInfo;							// 当前关卡静态信息
	
	private GameObject m_UIObject;
	
	private LevelState m_LevelState;							// 当前关卡状态
	
	/// <summary>
	/// Whole seconds left as shown on the UI; starts at the level time and drops by one per second
	/// of OPEN.
	/// </summary>
	private int m_TimeInt;
	
	public int m_Money;											// 金钱
	public int m_Tips;											// 小费
	public int m_ToyMoney;										// 手办金钱
	
	public bool m_bPerfect = true;								// 是否完美过关
	public bool m_bNeedChangeUIToExpert = true;					// 是否需要改炫耀UI
	
	private float m_ArrangeTimer = 0f;							// 布置完成Timer
	private float m_OpenTimer = 0f;								// 开放营业时间计时
	private float m_OpenCreateTimer= 0f;						// 创建顾客时间计时

	/// <summary>
	/// Set by LevelTimeEnd; stops new customers and lets the level close once all customers are
	/// finished.
	/// </summary>
	private bool m_bTimeFinish = false;
	
	/// <summary>
	/// While false, SetUpdateEnable has paused UpdateState entirely, freezing every timer.
	/// </summary>
	private bool m_bEnableUpdate = true;

	// Use this for initialization
	void Awake () 
	{
		// Managers are created here so they exist before any Start method, this one's included,
		// uses them.
		m_pIns = this;
		
		m_ColliderManager = new ColliderManager();
		m_CustomerManager = new CustomerManage();
		m_EquipManager = new EquipManager();
		m_AssistManager = new AssistantManager();
		m_ToyManager = new ToyManager();
		m_TutorialManager = new TutorialManager();
		
		m_Money = 0;
		m_Tips = 0;
		m_ToyMoney = 0;
				
		m_bPerfect = true;
	}
	
	void Start ()
	{
		// Found by tag; every UI update in this class goes through this object.
		m_UIObject = GameObject.FindWithTag("UIController");
		if( m_UIObject == null)
		{
			Debug.LogWarning("UI GameObject can not Found");
		}
		
		// The tutorial uses level 1 data and toys only; no equipment is built and no state change
		// is made, so TutorialManager drives the scene.
		if(GameRunningData.m_pIns.m_bIsTutorial)
		{
			m_LevelID = 1;
			m_LevelInfo = LevelStaticData.GetSingleton().GetLevelLogicInfo(m_LevelID);
			m_ToyManager.InitAllToy();
			m_TutorialManager.Start();
		}
		else
		{
			m_LevelID = GameRunningData.m_pIns.m_CurrentSelectLevel;
			m_LevelInfo = LevelStaticData.GetSingleton().GetLevelLogicInfo(m_LevelID);
			if( m_LevelInfo == null)
			{
				Debug.LogWarning("Get Level Logic Info Failed!!");
			}
			// Keeps the last 10 seconds out of the spacing: a 130-second level with 12 customers
			// gives (130 - 10) / 12 = 10 seconds between customers.
			m_CreateInterval = ( m_LevelInfo.m_Time - 10f ) / m_LevelInfo.m_CustomerNum;
			
			// Entering ARRANGE sends the role walking to its post before equipment and assistants
			// are set up.
			ChangeState(LevelState.ARRANGE);
			m_EquipManager.BuildAllEquip();
			m_AssistManager.InitAllAssistant();
			m_ToyManager.InitAllToy();
			
			// Hides each click equip's counter, then, if a profile is current, asks the UI to show
			// that profile's counts.
			foreach(string name in m_EquipManager.m_ClickEquipMap.Keys)
			{
				m_UIObject.SendMessage("HideEquipClickNumber", name);
			}
			string profileName = string.Empty;
			if( ProfileManager.GetSingleton().GetCurProflie(out profileName) )
			{
				m_UIObject.SendMessage("UpdateEquipClickNumber", profileName);
			}
			
			// Truncated, so a 90.5-second level shows 90.
			m_TimeInt = (int)m_LevelInfo.m_Time;
			m_UIObject.SendMessage("msg_ChangeTargetMoney", ""+m_LevelInfo.m_TargetScore);
			m_UIObject.SendMessage("msg_ChangeTime", ""+m_LevelInfo.m_Time);
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameRunningData.m_pIns.m_bIsTutorial)
		{
			m_TutorialManager.Update();
		}
		else
		{
			UpdateState();
		}
	}
	
	void UpdateState()
	{
		if( m_bEnableUpdate == false ) return;
		
		if( m_LevelState == LevelState.START )
		{
		}
		else if( m_LevelState == LevelState.ARRANGE )
		{
			m_ArrangeTimer += Time.deltaTime;
			
			m_AssistManager.UpdateMove();
			// Only assistants move during arranging; the first frame past 8 seconds opens the
			// shop.
			if( m_ArrangeTimer > 8f )
			{
				ChangeState(LevelState.OPEN);
				Debug.LogWarning( "   开始营业！！   " );
			}
		}
		else if( m_LevelState == LevelManager.LevelState.OPEN )
		{
			// Counts a second each time the integer part of the open timer grows: 2.98 plus 0.05
			// moves it from 2 to 3, so one second is counted; a frame longer than a second still
			// counts one.
			int precount = (int)m_OpenTimer;
			m_OpenTimer += Time.deltaTime;
			
			// 倒计时 
			if( (int)(m_OpenTimer) > precount )
			{
				m_TimeInt--;
				// Clamped at zero; LevelTimeEnd is called again each later second, which only sets
				// the same flag.
				if( m_TimeInt <= 0 )
				{
					m_TimeInt = 0;
					LevelTimeEnd();
				}
				m_UIObject.SendMessage("msg_ChangeTime", ""+m_TimeInt);
			}
			
			m_OpenCreateTimer += Time.deltaTime;
			// The spawn timer resets only when a customer is added, so with no free chair it keeps
			// growing and a customer comes on the first frame a chair frees up.
			if( m_OpenCreateTimer > m_CreateInterval  && false == m_bTimeFinish)
			{
				bool hasChair = m_EquipManager.BHasEmptyChair();
				if( hasChair == true )
				{
					m_CustomerManager.AddCustomer();
					m_OpenCreateTimer = 0f;
				}
			}
			m_CustomerManager.Update();
			
			// Needs both the time flag and every customer finished; CLOSE then keeps this branch
			// from running again, so the summary below runs once.
			if( m_bTimeFinish && m_CustomerManager.BAllCustomerFinish() )
			{
				ChangeState(LevelState.CLOSE);
				
				// What remains of the total after tips and toy money, so any ratio scaling from
				// AddMoney stays in it.
				int standdardMoney = m_Money - m_Tips - m_ToyMoney;
				m_UIObject.SendMessage("msg_ChangeStandardMoney", ""+standdardMoney);
				m_UIObject.SendMessage("msg_ChangeTipMoney", ""+m_Tips);
				m_UIObject.SendMessage("msg_ChangeToyMone", ""+m_ToyMoney);
				m_UIObject.SendMessage("msg_ChangeRunAwayCustomerNum", ""+ m_CustomerManager.m_LeaveNum);
				m_UIObject.SendMessage("msg_ChangeServeredCustomerNum", ""+m_CustomerManager.m_ServedNum);
				
				// Strict comparisons: 3 for a perfect level above the expert score, 2 above
				// expert, 1 above target, otherwise -1; a total exactly at the target counts as
				// not reached.
				if( m_bPerfect && m_Money > this.m_LevelInfo.m_ExpertScore )
				{
				    m_UIObject.SendMessage("msg_ChangeEvaluation", 3);
				}
				else if( m_Money > this.m_LevelInfo.m_ExpertScore )
				{
					m_UIObject.SendMessage("msg_ChangeEvaluation", 2);
				}
				else if( m_Money > this.m_LevelInfo.m_TargetScore )
				{
					m_UIObject.SendMessage("msg_ChangeEvaluation", 1);
				}
				else
				{
					m_UIObject.SendMessage("msg_ChangeEvaluation", -1);
				}
				
				// 过关初显示
				if( m_Money > m_LevelInfo.m_TargetScore )
				{
					m_UIObject.SendMessage("msg_OpenFinishPanel", true);
					SoundController.m_pIns.PlaySoundByName("WinBGM");
				}
				else
				{
					m_UIObject.SendMessage("msg_OpenFinishPanel", false);
					SoundController.m_pIns.PlaySoundByName("LoseBGM");
				}
				
				m_CustomerManager.DisplayCusDoneServe();
				
				// Defaults when there is no current profile: level ProfileTRUE and no earlier
				// sales.
				int marketingLevel = Common.ProfileTRUE;
				int preMoney = 0;
				string profileName = string.Empty;
				if( ProfileManager.GetSingleton().GetCurProflie(out profileName) )
				{
					marketingLevel = PlayerPrefs.GetInt(profileName + "ModelMarketingLevel", Common.ProfileTRUE);
					preMoney = PlayerPrefs.GetInt(profileName+"ModelSellMoney", 0);
				}
				// 解锁功能
				m_UIObject.SendMessage("msg_EnableToyLevelUpTip", false);
				
				// 下一级条件： 这一级的金钱总数 > 50*n^2
				if( m_ToyMoney != 0 || Common.MAX_SELL_LEVEL != marketingLevel )
				{
					// Toy sales add up across levels in the profile's ModelSellMoney, capped at
					// MAX_SELL_MONEY.
					float curMoney = (float) preMoney + m_ToyMoney;
					// 最高计算 满级时的价格
					if( curMoney > Common.MAX_SELL_MONEY )
					{
						curMoney = Common.MAX_SELL_MONEY;
					}
					// A total of 1250 gives sqrt(25) = 5, and 1300 still gives 5; the stored level
					// only rises, and the level-up tip is shown only on a rise.
					int level = (int)(Mathf.Sqrt(curMoney/50));
					if( level > marketingLevel )
					{
						PlayerPrefs.SetInt(profileName + "ModelMarketingLevel", level);
						m_UIObject.SendMessage("msg_EnableToyLevelUpTip", true);
					}
					// Written even when the level does not change, keeping the capped running
					// total.
					PlayerPrefs.SetInt(profileName+"ModelSellMoney", (int)(curMoney) );
					
					Debug.LogWarning("本关卡 销售手办 金额  " + m_ToyMoney );
				}
			}
		}
		else if( m_LevelState == LevelManager.LevelState.CLOSE)
		{
		}
	}
	
	public void ChangeState(LevelState state)
	{
		// Entry work: ARRANGE walks the role in, OPEN adds the first customer at once, enables
		// input and starts the scene clock for the level time, and CLOSE disables input. No state
		// has exit work.
		m_LevelState = state;
		if( m_LevelState == LevelState.ARRANGE )
		{
			StartOpen();
		}
		else if( m_LevelState == LevelState.OPEN )
		{
			m_CustomerManager.AddCustomer();
			InputManager.m_pIns.SetEnable(true);
			SceneEffectRender.m_pIns.EnableTimeClock(m_LevelInfo.m_Time);
		}
		else if( m_LevelState == LevelState.CLOSE)
		{
			InputManager.m_pIns.SetEnable(false);
		}
	}
	
	// 角色动作回调
	public void StartOpen()
	{
		// Path from STARTPOS to MAINROLEPOS ending in Say_hello; if no path is found the role
		// stays where it is and gets no task.
		MoveTask task = new MoveTask();
		task.m_EndPos = Common.MAINROLEPOS;
		task.m_EndAnim = "Say_hello";
		bool resultSuccess = TestPath_new.GetSingleton().GetPath(Common.STARTPOS, task.m_EndPos, ref task.m_pointArray) ;
		if( !resultSuccess )
		{
			return;
		}
		RoleMove.m_pIns.SetMoveTask(task);
	}
	
	// 计时关卡结束
	public void LevelTimeEnd()
	{
		// Called by the countdown in UpdateState and by ClockTime when its clock animation ends;
		// whichever comes first stops spawning.
		m_bTimeFinish = true;
	}
	
	// 关卡管理模块计算金钱
	public void AddMoney(int baseMoney, int heartNum, float ratio, int toyMoney)
	{
		// Any payment with fewer than MaxHeartsNum hearts, like any customer leaving, loses the
		// perfect rating.
		if( heartNum != HeartsManager.MaxHeartsNum ) m_bPerfect = false;
		
		// Tip is (hearts - 1) times base, multiplied before the integer divide by TIPRATION, so
		// one heart gives none. The total adds base, toy money and that tip, then is scaled by
		// ratio and truncated, so m_Tips and m_ToyMoney hold unscaled amounts.
		m_Tips += (heartNum-1)*baseMoney/Common.TIPRATION;
		m_ToyMoney += toyMoney;
		float toalmoney = (baseMoney + toyMoney + (heartNum-1)*baseMoney/Common.TIPRATION) * ratio;
		m_Money += (int)toalmoney;
		m_UIObject.SendMessage("msg_ChangeTotalMoney", ""+m_Money);
		
		// Sent on each payment while the total is above target and m_bNeedChangeUIToExpert is
		// true.
		if( m_bNeedChangeUIToExpert && m_Money > m_LevelInfo.m_TargetScore)
		{
			m_UIObject.SendMessage("msg_ChangeToExpert", ""+m_LevelInfo.m_ExpertScore);
			SoundController.m_pIns.PlaySoundByName("TagetReached");
		}
		
		// Also writes the total to a GUIText on an object named Money, when both exist.
		GameObject money = GameObject.Find("Money");
		if( null == money )
		{
			return;
		}
		
		string str = "Money : " + m_Money + "$";
		GUIText text = (GUIText)money.GetComponent(typeof(GUIText));
		if( null == text)
		{
			return;
		}
		text.text = str;
	}
	
	/// <summary>
	/// This and the methods below forward to the owning manager so other scripts need only m_pIns.
	/// </summary>
	public Customer GetCustomer(string cusID)
	{
		return m_CustomerManager.GetCustomer(cusID);
	}
	
	public int GetCurLevelID()
	{
		return m_LevelID;
	}
	
	public LevelLogicInfo GetLevelInfo()
	{
		return m_LevelInfo;
	}
	
	public void SetUpdateEnable(bool able)
	{
		m_bEnableUpdate = able;
	}
	
	public bool BuyToy(string cusID)
	{
		return m_ToyManager.BuyToy(cusID);
	}
	// 获取设备对象
	public Equip GetEquip(string equipID)
	{
		return m_EquipManager.GetEquip(equipID);
	}
	
	public Equip GetEmptyChair(string cusID)
	{
		return m_EquipManager.GetEmptyChair(cusID);
	}
	
	public Equip GetTopPayPos(string cusID)
	{
		return m_EquipManager.GetTopPayPos(cusID);
	}
	
	public void GetPayCustomerList(List<string> list)
	{
		m_CustomerManager.GetPayCustomerList(list);
	}
	
	public string GetPayCustomerListTop()
	{
		return m_EquipManager.GetPayCustomerListTop();
	}
	
	public DragEquipControl GetDragControl(string ID)
	{
		return m_EquipManager.GetDragControl(ID);
	}
	
	public Equip GetClickEquip(string equipID)
	{
		return m_EquipManager.GetClickEquip(equipID);
	}
	
	// 服务完成回调
	public void AddServedNum()
	{
		m_CustomerManager.AddServedNum();
	}
	
	// 服务失败回调
	public void AddLeaveNum()
	{
		// A leaving customer also clears the perfect flag.
		m_bPerfect = false;
		m_CustomerManager.AddLeaveNum();
	}
	
	// trending event
	public void AllCustomerAddHeart()
	{
		m_CustomerManager.AllCustomerAddHeart();
	}
	public void AllCustomerHeartSpeedDelta(float deltaSpeed)
	{
		m_CustomerManager.AllCustomerHeartSpeedDelta(deltaSpeed);
	}
	
	// 助理服务
	public bool BServiceCanBeAssisted( ServiceType type)
	{
		return m_AssistManager.BServiceCanBeAssisted(type);
	}
	
	public Customer GetAssistServeCustomer(ServiceType type)
	{
		return m_CustomerManager.GetAssistServeCustomer(type);
	}
	
	// 引导 ======================================================================================================
	
	public void PickUpCus()
	{
		// The tutorial hooks do nothing outside tutorial mode.
		if( false == GameRunningData.m_pIns.m_bIsTutorial ) return;
		m_TutorialManager.PickUpCus();
	}
	
	public void DragBackCus()
	{
		if( false == GameRunningData.m_pIns.m_bIsTutorial ) return;
		m_TutorialManager.DragBackCus();
	}
	
	public void TutorialExpression(ExpressionType type)
	{
		if( false == GameRunningData.m_pIns.m_bIsTutorial ) return;
		m_TutorialManager.TutorialExpression(type);
	}
	
	public void Invoke_StartTutorial()
	{
		if( false == GameRunningData.m_pIns.m_bIsTutorial ) return;
		m_TutorialManager.ChangeState(TutorialManager.TutorialState.StepOne);
	}
	
	public void Invoke_FinishTutorial()
	{
		if( false == GameRunningData.m_pIns.m_bIsTutorial ) return;
		string profileName = string.Empty;
		// Without a current profile the tutorial is not marked done and the scene stays loaded.
		if( false == ProfileManager.GetSingleton().GetCurProflie(out profileName))
		{
			return;
		}
		// Stores completion per profile and leaves tutorial mode before loading the scene of the
		// currently selected level.
		PlayerPrefs.SetInt( profileName + "GameTutorial" ,Common.ProfileTRUE) ;
		GameRunningData.m_pIns.m_bIsTutorial = false;
		
		string level = Common.GetLevelID(GameRunningData.m_pIns.m_CurrentSelectLevel);
		GameRunningData.m_pIns.LoadScene(level);
	}
}
