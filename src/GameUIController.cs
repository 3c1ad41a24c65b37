/*
 * Drives the in-level HUD and panels. Other scripts push score, time and money text through the
 * msg_ methods, and UI buttons call the Invoke_ methods. Mini-game buttons go through
 * GameManager.m_pIns, which reports the active mini-game type and holds the objects that receive
 * msg_ChooseType, msg_PageLeft, msg_PageRight and msg_Confirm by SendMessage. msg_ChangeEvaluation
 * stores the rating that msg_OpenFinishPanel shows and that TimeCallBackFinishGame passes to
 * GameRunningData.FinishLevel. Most scene changes first call Invoke_Continue to restore time
 * scale, sound and input, then load through GameRunningData.LoadScene.
 */
using UnityEngine;

public class GameUIController : MonoBehaviour {
	
	public SpriteText m_strTotalMoney;		//分数
	public SpriteText m_strTargetMoney;		//目标分数
	public SpriteText m_strLeftTime;		//时间

	public SpriteText m_strStandardMoney;	//标准服务费
	public SpriteText m_strTipMoney;		//小费
	public SpriteText m_strFinishTotalMoney;//通关时的总分数
	
	public SpriteText m_strToyMoney;
	
	public SpriteText m_RunAwayCustomerNum;	//没有服务的顾客
	public SpriteText m_ServeredCustomerNum;//服务过的顾客
	
	/// <summary>
	/// -1 means the level was not passed. msg_OpenFinishPanel maps 1 and 2 to the two middle grades
	/// and any other value, 0 included, to the top grade.
	/// </summary>
	public int m_ServerEvaluation = -1;	//服务等级
	
	//通关Lable
	public GameObject m_SophiaHappyPic;		//通关时的图片
	public GameObject m_SophiaCryPic;		//没有通关时的图片
	
	//尝试、商业、主播、明星
	public GameObject m_Eva_Loss;
	public GameObject m_Eva_Normal;
	public GameObject m_Eva_Expert;
	public GameObject m_Eva_Perfact;
	//表情动画
	public GameObject m_Face_Lose;
	public GameObject m_Face_Normal;
	public GameObject m_Face_Expert;
	public GameObject m_Face_Perfact;
	
	public GameObject[] m_ClickNumberArray;
	
	public GameObject m_ToyLevelUpTip;
	public GameObject m_ChangeGameFinish;
	public GameObject m_ChooseEyeFinish;
	public GameObject m_ChooseSkinFinish;
	public GameObject m_PickGameFinish;
	public GameObject m_Expression;
	
	public GameObject[] m_ChooseSkinButtons;
	public GameObject[] m_ChooseEyeButtons;
	
	public GameObject UIPanelManagerObj;

	#region Score time targetscore
	/// <summary>
	/// The HUD label and the finish-panel total get the same text. TimeCallBackFinishGame later
	/// parses the finish text with int.Parse, so it must be a plain integer.
	/// </summary>
	public void 	msg_ChangeTotalMoney(string strMoney)
	{
		m_strTotalMoney.Text = strMoney;
		m_strFinishTotalMoney.Text = strMoney;
	}

	public void 	msg_ChangeTargetMoney(string strMoney)
	{
		 m_strTargetMoney.Text = strMoney;
	}

	public void 	msg_ChangeTime(string strTime)
	{
		m_strLeftTime.Text = strTime;
	}
	
	public void msg_ChangeEvaluation(int Rate)
	{
		// Only stores the rate. Nothing is redrawn until msg_OpenFinishPanel runs.
		m_ServerEvaluation = Rate;//目标分数时采取实际分数不作调整，只是修改显示评级
	}
	
	public void msg_ChangeToExpert(string ExpertScoreString)
	{
		// Writes to the same label as msg_ChangeTargetMoney, replacing the target that was shown.
		m_strTargetMoney.Text = ExpertScoreString;
	}
	#endregion
	
	//通关机制
	public void msg_OpenFinishPanel(bool FinishState)
	{
		
		// Every rating and face object is hidden first, so exactly one rating and one face are
		// visible after the branch below.
		m_Eva_Loss.renderer.enabled = false;
		m_Eva_Normal.renderer.enabled = false;
		m_Eva_Expert.renderer.enabled = false;
		m_Eva_Perfact.renderer.enabled = false;
		m_Face_Lose.renderer.enabled = false;
		m_Face_Normal.renderer.enabled = false;
		m_Face_Expert.renderer.enabled = false;
		m_Face_Perfact.renderer.enabled = false;
		
		UIPanelManager panelManager = UIPanelManagerObj.GetComponent<UIPanelManager>();
		
		// The failing case shows the cry picture, and every other value shows the happy picture.
		if(m_ServerEvaluation == -1)
		{
			m_SophiaHappyPic.renderer.enabled = false;
			m_SophiaCryPic.renderer.enabled = true;
			
			m_Eva_Loss.renderer.enabled = true;
			m_Face_Lose.renderer.enabled = true;
		}else if(m_ServerEvaluation == 1)
		{
			m_SophiaHappyPic.renderer.enabled = true;
			m_SophiaCryPic.renderer.enabled = false;
			
			m_Eva_Normal.renderer.enabled = true;
			m_Face_Normal.renderer.enabled = true;
		}else if(m_ServerEvaluation == 2)
		{
			m_SophiaHappyPic.renderer.enabled = true;
			m_SophiaCryPic.renderer.enabled = false;
			
			m_Eva_Expert.renderer.enabled = true;
			m_Face_Expert.renderer.enabled = true;
		}else
		{
			m_SophiaHappyPic.renderer.enabled = true;
			m_SophiaCryPic.renderer.enabled = false;
			
			m_Eva_Perfact.renderer.enabled = true;
			m_Face_Perfact.renderer.enabled = true;
		}
		// FinishPanel is brought in only after the pictures are set.
		panelManager.BringIn("FinishPanel");
	}
	
	//---------小游戏-----------
	private void OpenPanel(string panelName)
	{
		 UIPanelManager panelManager = UIPanelManagerObj.GetComponent<UIPanelManager>();
		panelManager.BringIn(panelName);
	}

	public void msg_ShowMiniGameUI(int MiniGameType)
	{
		//切换换装小游戏时
		m_Expression.renderer.enabled = false;
		
		// Types 2, 3 and 5 share ChangeGamePanel, and the arrow handlers tell them apart later
		// through GameManager's current type. Type 1 opens the skin panel, type 6 the eye panel
		// and type 4 the pick panel. Each case also shows its finish object. The expression is
		// hidden for every type, including unknown ones.
		switch(MiniGameType)
		{
			case 1:
				OpenPanel("ChooseSkinPanel");
				m_ChooseSkinFinish.active = true;
				break;
			case 2:
				OpenPanel("ChangeGamePanel");
				m_ChangeGameFinish.active = true;
				break;
			case 3:
				OpenPanel("ChangeGamePanel");
				m_ChangeGameFinish.active = true;
				break;
			case 4:
				m_PickGameFinish.active = true;
				OpenPanel("PickGamePanel");
				break;
			case 5:
				m_ChangeGameFinish.active = true;
				OpenPanel("ChangeGamePanel");
				break;
			case 6:
				m_ChooseEyeFinish.active = true;
				OpenPanel("ChooseEyePanel");
				break;
			default:
				Debug.Log("msg_ShowMiniGameUI switch error type:" + MiniGameType);
				break;
		}
	}
	
	private void ChooseMiniGame(int index)
	{
		// Only types 6 and 1 take a choice, and the index is forwarded unchanged. The receiver is
		// chosen from GameManager's current type, not from which button row was pressed. Choosing
		// hides that game's finish object and shows the expression again.
		int curMiniType = (int)GameManager.m_pIns.GetCurrentMiniGameType();
		switch(curMiniType)
		{
		case 6:
			m_ChooseEyeFinish.active = false;
			m_Expression.renderer.enabled = true;
			GameManager.m_pIns.m_ModifyEye.SendMessage("msg_ChooseType",index);
			break;
		case 1:
			m_ChooseSkinFinish.active = false;
			m_Expression.renderer.enabled = true;
			GameManager.m_pIns.m_ModifyPic.SendMessage("msg_ChooseType",index);
			break;
		default:
			Debug.Log("ChooseMiniGame switch error type:" + curMiniType);
			break;
		}
	}
	
	//匹配面部图片
	public void Invoke_ChooseType1()
	{
		// AnimClear puts every skin button back to its appear clip before the pressed button plays
		// its default clip. The five handlers need at least five entries in m_ChooseSkinButtons.
		AnimClear();
		m_ChooseSkinButtons[0].animation.Play();
		ChooseMiniGame(1);
	}
	
	public void  Invoke_ChooseType2()
	{
		AnimClear();
		m_ChooseSkinButtons[1].animation.Play();
		ChooseMiniGame(2);
	}
	
	public void  Invoke_ChooseType3()
	{
		AnimClear();
		m_ChooseSkinButtons[2].animation.Play();
		ChooseMiniGame(3);
	}
	
	public void Invoke_ChooseType4()
	{
		AnimClear();
		m_ChooseSkinButtons[3].animation.Play();
		ChooseMiniGame(4);
	}
	
	public void Invoke_ChooseType5()
	{
		AnimClear();
		m_ChooseSkinButtons[4].animation.Play();
		ChooseMiniGame(5);
	}
	
	public void AnimClear()
	{
		for(int i = 0; i < m_ChooseSkinButtons.Length; i++)
		{
			// Clip names come from the 1-based position: entry 0 plays "Button1AppearAnim" and
			// entry 4 plays "Button5AppearAnim". Each button's Animation must hold a clip with
			// that name.
			m_ChooseSkinButtons[i].animation.Play("Button"+(i+1)+"AppearAnim");
		}
	}
	
	//匹配眼妆
	public void Invoke_ChooseEye1()
	{
		// Same pattern as the skin handlers, using m_ChooseEyeButtons, which needs five entries.
		AnimClearEye();
		m_ChooseEyeButtons[0].animation.Play();
		ChooseMiniGame(1);
	}
	
	public void Invoke_ChooseEye2()
	{
		AnimClearEye();
		m_ChooseEyeButtons[1].animation.Play();
		ChooseMiniGame(2);
	}
	
	public void Invoke_ChooseEye3()
	{
		AnimClearEye();
		m_ChooseEyeButtons[2].animation.Play();
		ChooseMiniGame(3);
	}
	
	public void Invoke_ChooseEye4()
	{
		AnimClearEye();
		m_ChooseEyeButtons[3].animation.Play();
		ChooseMiniGame(4);
	}
	
	public void Invoke_ChooseEye5()
	{
		AnimClearEye();
		m_ChooseEyeButtons[4].animation.Play();
		ChooseMiniGame(5);
	}
	
	public void AnimClearEye()
	{
		for(int i = 0; i < m_ChooseEyeButtons.Length; i++)
		{
			// Uses the same 1-based clip naming as AnimClear.
			m_ChooseEyeButtons[i].animation.Play("Button"+(i+1)+"AppearAnim");
		}
	}

	//换装小游戏左右箭头按钮
	public void Invoke_LeftArray()
	{
		int curMiniType = (int)GameManager.m_pIns.GetCurrentMiniGameType();
		// The finish object is hidden and the expression shown whatever the type, even when the
		// type is unknown.
		m_ChangeGameFinish.active = false;
		
		m_Expression.renderer.enabled = true;
		// Type 2 goes to the mask object, 3 to the cloth object and 5 to the hair object.
		switch(curMiniType)
		{
		case 2:
			GameManager.m_pIns.m_ChangeMask.SendMessage("msg_PageLeft");
			break;
		case 3:
			GameManager.m_pIns.m_ChangeCloth.SendMessage("msg_PageLeft");
			break;
		case 5:
			GameManager.m_pIns.m_ChangeHair.SendMessage("msg_PageLeft");
			break;
		default:
			Debug.Log("Invoke_LeftArray switch error type:" + curMiniType);
			break;
		}
	}
	
	public void Invoke_RightArray()
	{
		// Uses the same type mapping as Invoke_LeftArray but sends msg_PageRight.
		int curMiniType = (int)GameManager.m_pIns.GetCurrentMiniGameType();
		m_ChangeGameFinish.active = false;
		m_Expression.renderer.enabled = true;

		switch(curMiniType)
		{
		case 2:
			GameManager.m_pIns.m_ChangeMask.SendMessage("msg_PageRight");
			break;
		case 3:
			GameManager.m_pIns.m_ChangeCloth.SendMessage("msg_PageRight");
			break;
		case 5:
			GameManager.m_pIns.m_ChangeHair.SendMessage("msg_PageRight");
			break;
		default:
			Debug.Log("Invoke_LeftArray switch error type:" + curMiniType);
			break;
		}
	}
	
	public void msg_PickMiniGameClick()
	{
		m_PickGameFinish.active = false;
	}
	
	public void Invoke_FinishMiniGame()
	{
		int curMiniType = (int)GameManager.m_pIns.GetCurrentMiniGameType();
		// Sends msg_Confirm to the object for the current type. Types 1 and 6 first reset their
		// button animations, and type 4 goes to the jewel object.
		switch(curMiniType)
		{
		case 1:
			AnimClear();
			GameManager.m_pIns.m_ModifyPic.SendMessage("msg_Confirm");
			break;
		case 2:
			GameManager.m_pIns.m_ChangeMask.SendMessage("msg_Confirm");
			break;
		case 3:
			GameManager.m_pIns.m_ChangeCloth.SendMessage("msg_Confirm");
			break;
		case 4:
			GameManager.m_pIns.m_ChangeJewel.SendMessage("msg_Confirm");
			break;
		case 5:
			GameManager.m_pIns.m_ChangeHair.SendMessage("msg_Confirm");
			break;
		case 6:
			AnimClearEye();
			GameManager.m_pIns.m_ModifyEye.SendMessage("msg_Confirm");
			break;
		default:
			Debug.Log("Invoke_FinishMiniGame switch error type:" + curMiniType);
			break;
		}
	}
	
	#region money tip waiter toy toyMoney
	public void msg_ChangeStandardMoney(string strMoney)
	{
		m_strStandardMoney.Text = strMoney;
	}

	public void msg_ChangeTipMoney(string strMoney)
	{
		m_strTipMoney.Text = strMoney;
	}
	
	public void msg_ChangeToyMone(string toyMoney)
	{
		m_strToyMoney.Text = toyMoney;
	}
	
	public void msg_ChangeRunAwayCustomerNum(string strCustomerNum)
	{
		m_RunAwayCustomerNum.Text = strCustomerNum;
	}

	public void msg_ChangeServeredCustomerNum(string strCustomerNum)
	{
		m_ServeredCustomerNum.Text = strCustomerNum;
	}

	public void msg_EnableToyLevelUpTip(bool able)
	{
		m_ToyLevelUpTip.renderer.enabled = able;
	}
	#endregion
	
	private void Awake()
	{
		
		// All click counters start hidden, and HideEquipClickNumber turns one on.
		for(int i = 0;i < m_ClickNumberArray.Length; i++)
		{
			m_ClickNumberArray[i].renderer.enabled = false;
		}
	}

	public void Invoke_LoadHowToPlayScene()
	{
		// Restores time scale, sound and input before leaving, because the pause state set by
		// Invoke_Pause would otherwise still be active.
		Invoke_Continue();
		GameRunningData.m_pIns.LoadScene("HowToPlay");
	}

	public void Invoke_EnterProfileName()
	{
		print(Time.deltaTime+" EnterProfile");
	}
	
	public void Invoke_ReplayLevel()
	{
		Invoke_Continue();
		// Reloads the current scene by name through LoaderScene.
		GameRunningData.m_pIns.LoadScene(Application.loadedLevelName);
	}
	
	public void Invoke_LoadMapMenuScene()
	{
		Invoke_Continue();
		GameRunningData.m_pIns.LoadScene("MapMenu");
	}
	
	//通关后，点击继续游戏
	public void Invoke_FinishGame()
	{
		// MonoBehaviour.Invoke runs on scaled time, so this 0.65 s delay only elapses while
		// Time.timeScale is above 0.
		Invoke("TimeCallBackFinishGame",0.65f);
	}
	
	public void TimeCallBackFinishGame()
	{
		// Parses the finish label set by msg_ChangeTotalMoney. Text that is not an integer makes
		// int.Parse throw.
		int finalScore = int.Parse(m_strFinishTotalMoney.Text); 	//当前总得分
		
		// FinishLevel runs only when the total reaches the current level's target score. MapMenu
		// loads either way. Example: with target 500 and total 620, it calls FinishLevel(level,
		// 620, m_ServerEvaluation). With a total of 480, nothing is recorded.
		if(finalScore >= LevelStaticData.m_pInstance.GetLevelLogicInfo(GameRunningData.m_pIns.m_CurrentSelectLevel).m_TargetScore)
		{//更新分数/评级
			GameRunningData.m_pIns.FinishLevel(GameRunningData.m_pIns.m_CurrentSelectLevel, finalScore, m_ServerEvaluation);
		}
		GameRunningData.m_pIns.LoadScene("MapMenu");
	}

	public void Invoke_LoadMainMenuScene()
	{
		Invoke_Continue();
		GameRunningData.m_pIns.LoadScene("MainMenu");
	}	

	
	#region Pause Continue
	//暂停
	public void Invoke_Pause()
	{
		print("pause game");
		// Scale 0 stops time-driven updates. Sound is muted and input disabled until
		// Invoke_Continue reverses all three.
		Time.timeScale = 0;
		
		AudioManager.m_pIns.SetMute(true);
		InputManager.m_pIns.SetEnable(false);
	}

	//继续
	public void Invoke_Continue()
	{
		print("continue");
		Time.timeScale = 1;
		AudioManager.m_pIns.SetMute(false);
		InputManager.m_pIns.SetEnable(true);
	}
	#endregion

	void Start () 
	{}
	void Update () 
	{}
	//---------------------------------------体验机房script------------------------------------------
	//更新替代装备计数
	private void UpdateEquipClickNumber(string curProfile)
	{
		// Reads four disk counts, each 0 when absent, into the first four counters.
		// m_ClickNumberArray needs four entries, each with a SpriteText.
		int[] disks = new int[4];
		disks[0] = PlayerPrefs.GetInt(curProfile+"Disk1Num",0);
		disks[1] = PlayerPrefs.GetInt(curProfile+"Disk2Num",0);
		disks[2] = PlayerPrefs.GetInt(curProfile+"Disk3Num",0);
		disks[3] = PlayerPrefs.GetInt(curProfile+"Disk4Num",0);
		
		SpriteText s_1 = m_ClickNumberArray[0].GetComponent<SpriteText>();
		s_1.Text = disks[0].ToString();
		SpriteText s_2 = m_ClickNumberArray[1].GetComponent<SpriteText>();
		s_2.Text = disks[1].ToString();
		SpriteText s_3 = m_ClickNumberArray[2].GetComponent<SpriteText>();
		s_3.Text = disks[2].ToString();
		SpriteText s_4 = m_ClickNumberArray[3].GetComponent<SpriteText>();
		s_4.Text = disks[3].ToString();
	}

	//激活替代装备事件
	private void HideEquipClickNumber(string equip)
	{
		// The fifth character of equip must be a digit naming a 1-based counter. For "Disk3" it
		// reads 3 and enables counter index 2.
		int num = int.Parse(equip.Substring(4,1));
		m_ClickNumberArray[num-1].renderer.enabled = true;
	}
}
