/*
 * Keeps game state that lives across scene changes. Awake stores the instance in the static m_pIns
 * and marks its object to survive scene loads, so other scripts reach it through that field. Start
 * seeds default volume prefs, creates the score, evaluation, welcome-level and model-cap arrays,
 * and jumps from the Loading scene to MainMenu. Level progress, scores, evaluations and money are
 * held in memory and mirrored to PlayerPrefs under keys prefixed with the current profile name.
 * CommitLevelInfo and SetMoneyAddcommit write them out, and UpdateLevelInfo reads them back.
 * LoadScene records the wanted scene and opens LoaderScene, which reads m_WillBeLoadSceneName to
 * decide what to load.
 */
using UnityEngine;

public class GameRunningData : MonoBehaviour {
	
	public int m_CurrentSelectLevel = 1;
	public int m_FinalProgressLevel = 1;
	
	/// <summary>
	/// Assigned in Awake. Other classes in this document read it directly, so none of them can use
	/// it before that Awake has run.
	/// </summary>
	public static GameRunningData m_pIns;

	/// <summary>
	/// Scene history that LoadScene shifts by one on each call. LoaderScene reads
	/// m_WillBeLoadSceneName and treats the value "LastLoadedScene" as a request to go back to
	/// m_LastLoadedSceneName.
	/// </summary>
	public string m_WillBeLoadSceneName		= string.Empty;
	public string m_CurrentLoadedSceneName	= string.Empty;
	public string m_LastLoadedSceneName		= string.Empty;

	/// <summary>
	/// Set by FinishLevel only when finishing a level unlocks the next one.
	/// </summary>
	public bool  m_bNeedPlayLevelFinish = false;

	/// <summary>
	/// Holds 16 entries. ClearToyDataArray fills them with Common.MINUSONE, and
	/// msg_UpdateModelCapInfo overwrites them.
	/// </summary>
	public int[] m_ArrayModelCapsInfo;		//模特造型

	public int[] m_TodayWelcomeLevels;
	
	/// <summary>
	/// Both arrays are indexed by level number minus one. They have 40 slots, and the loops in this
	/// class run to Common.LevelNum, so Common.LevelNum must not exceed 40.
	/// </summary>
	public int[] m_ArrayLevelScore;
	public int[] m_ArrayLevelEvaluation;
	
	public int	m_CurrentModelManagerLevel;		//模特经理等级
	public bool	m_bIsTutorial = false;			//StoryMode中的新手教学关
	/// <summary>
	/// Kept in step with the profile's "Money" pref by SetMoneyAddcommit and AddMoney.
	/// </summary>
	public int	m_GlobleMoney;					//获得奖励钱,对应PlayerPrefs中的信息
	public bool m_bIsFreeVersion = false;
	
	public Vector3 m_mousePosBuy;
	
	void Start ()
	{
		// Only the first run, when no Music key exists yet, seeds both volume keys at 50. After
		// that, the stored values are left as they are.
		if(!PlayerPrefs.HasKey("Music"))
		{
			PlayerPrefs.SetInt("Music",50);
			PlayerPrefs.SetInt("Sound",50);
		}
		
		iPhoneSettings.screenCanDarken = false;		//强制屏幕常亮
		
		Input.multiTouchEnabled = false;			//关闭多点触控
		
		// These arrays are created here in Start, not where they are declared, so any method that
		// indexes them needs this Start to have run first.
		m_ArrayLevelScore = new int[40];
		m_ArrayLevelEvaluation = new int[40];
		
		m_TodayWelcomeLevels = new int[3];
		
		m_ArrayModelCapsInfo = new int[16];	//更新模特造型信息
		
		// This call needs m_ArrayModelCapsInfo to be allocated, which is why it comes after the
		// line above.
		ClearToyDataArray();							//屏幕模特换装信息清空。策划表示，不要求数据保存，初始化为不换装即可
		
		// Loading is the boot scene and moves straight to MainMenu without going through
		// LoaderScene. When play starts in any other scene, that scene stays loaded.
		if(Application.loadedLevelName == "Loading")
		{
			Application.LoadLevel("MainMenu");
		}else
		{
			Debug.Log("Debuging scene");
		}
		
		// Writes into m_TodayWelcomeLevels, so it must run after that array is allocated.
		UpdateWelcomeLevels();
	}
		
	void Update () {}

	void Awake()
	{
		// If several instances wake, the last one to run Awake is the one stored here.
		m_pIns = this;
		DontDestroyOnLoad(gameObject);
		
		print("Current Level:" + m_CurrentSelectLevel);
		print("m_FinalProgressLevel:" + m_FinalProgressLevel);
	}

	/// <summary>
	/// Example: after LoadScene("MapMenu") and then LoadScene("HowToPlay"), a call to
	/// LoadScene("LastLoadedScene") leaves last = MapMenu, current = HowToPlay and will =
	/// "LastLoadedScene", so LoaderScene goes back to MapMenu.
	/// </summary>
	public void LoadScene(string sceneName)
	{
		m_LastLoadedSceneName		= m_CurrentLoadedSceneName;
		m_CurrentLoadedSceneName	= m_WillBeLoadSceneName;
		m_WillBeLoadSceneName		= sceneName;
		
		//跳转到LoaderScene场景，同时LoaderScene启动加载sceneName中的数据
		Application.LoadLevel("LoaderScene");
	}

	/// <summary>
	/// Gives the first ten levels fixed evaluations and sets both selection and progress to 11. It
	/// then saves the level data and sets money to 30000 in memory. Only when a profile exists does
	/// it also store 30000 money and ModelMarketingLevel 5 in prefs.
	/// </summary>
	public void DebugFunc()
	{
		m_ArrayLevelEvaluation[0] = 1;
		m_ArrayLevelEvaluation[1] = 2;
		m_ArrayLevelEvaluation[2] = 3;
		m_ArrayLevelEvaluation[3] = 2;
		m_ArrayLevelEvaluation[4] = 1;
		m_ArrayLevelEvaluation[5] = 2;
		m_ArrayLevelEvaluation[6] = 3;
		m_ArrayLevelEvaluation[7] = 2;
		m_ArrayLevelEvaluation[8] = 1;
		m_ArrayLevelEvaluation[9] = 2;
		
		m_CurrentSelectLevel = 11;
		m_FinalProgressLevel = 11;
		
		// The save runs before the profile check below. With no profile it only logs an error, but
		// the in-memory changes remain.
		CommitLevelInfo();
		
		m_GlobleMoney = 30000;
		string curProflie = string.Empty;
		if(ProfileManager.GetSingleton().GetCurProflie(out curProflie) == false)
		{//获取当前档
			return;
		}
		PlayerPrefs.SetInt(curProflie + "Money", 30000);
		PlayerPrefs.SetInt(curProflie + "ModelMarketingLevel", 5); 
	}
	//更新3家定时出现的欢迎客
	public void UpdateWelcomeLevels()
	{
		// Three random values are ranked, and each city gets its rank: largest 3, middle 2,
		// smallest 1. Example: A=2.5, B=1.2, C=3.1 matches C>=A>=B and gives {2,1,3}. Ties satisfy
		// several branches, and the first matching branch wins.
		float A,B,C;
		A = Random.Range(1f,3.999f);//city0
		
		B = Random.Range(1f,3.999f);//	city1
		
		C = Random.Range(1f,3.999f);//	city2
		//按随机值大小排列等级
		if(A>=B && B>=C)
		{
			m_TodayWelcomeLevels[0] = 3;
			m_TodayWelcomeLevels[1] = 2;
			m_TodayWelcomeLevels[2] = 1;
		}
		else if(A>=C && C>=B)
		{
			m_TodayWelcomeLevels[0] = 3;
			m_TodayWelcomeLevels[1] = 1;
			m_TodayWelcomeLevels[2] = 2;
		}
		else if(B>=A && A>=C)
		{
			m_TodayWelcomeLevels[0] = 2;
			m_TodayWelcomeLevels[1] = 3;
			m_TodayWelcomeLevels[2] = 1;
		}
		else if(B>=C && C>=A)	
		{
			m_TodayWelcomeLevels[0] = 1;
			m_TodayWelcomeLevels[1] = 3;
			m_TodayWelcomeLevels[2] = 2;
		}
		else if(C>=A && A>=B)
		{
			m_TodayWelcomeLevels[0] = 2;
			m_TodayWelcomeLevels[1] = 1;
			m_TodayWelcomeLevels[2] = 3;
		}
		else if(C>=B && B>=A)	
		{
			m_TodayWelcomeLevels[0] = 1;
			m_TodayWelcomeLevels[1] = 2;
			m_TodayWelcomeLevels[2] = 3;
		}
		else{	Debug.LogError("UpdateWelcomeLevels error");}
	}
	
	public void msg_UpdateModelCapInfo(int[] ModelCapInfo)
	{
		// Copies exactly 16 entries, so the input must hold at least 16.
		for(int i =0 ;i<16;i++)
		{
			m_ArrayModelCapsInfo[i] = ModelCapInfo[i];
		}
	}
	//更新等级分数和评级
	public void UpdateLevelInfo()
	{
		//从持久化缓存中获得当前记录
		string curProflie = string.Empty;
		// Reads the same keys that CommitLevelInfo writes. Keys that are absent read as 0, the
		// PlayerPrefs.GetInt default.
		if( ProfileManager.GetSingleton().GetCurProflie(out curProflie) == true)
		{
			for(int i = 0;i<Common.LevelNum;i++)
			{
				m_ArrayLevelScore[i] = PlayerPrefs.GetInt(curProflie + "LevelScore" + i );
			}
			for(int i = 0;i<Common.LevelNum;i++)
			{
				m_ArrayLevelEvaluation[i] = PlayerPrefs.GetInt(curProflie + "LevelEvaluation" +i);
			}
			
			m_FinalProgressLevel = PlayerPrefs.GetInt(curProflie + "FinalProgressLevel");
			// Selection jumps to the furthest unlocked level.
			m_CurrentSelectLevel = m_FinalProgressLevel;
				
			m_CurrentModelManagerLevel = PlayerPrefs.GetInt(curProflie + "ModelMarketingLevel");
		
			// Zeroes that level's evaluation in memory only, which hides the rating of the level
			// not yet cleared. FinalProgressLevel must be at least 1 here.
			m_ArrayLevelEvaluation[m_CurrentSelectLevel - 1] = 0;
			m_pIns.m_GlobleMoney = PlayerPrefs.GetInt(curProflie + "Money");	
		}else
		{
			Debug.LogError("UpdateLevelInfo error, can not get GetCurProflie");
		}
	}
	
	//完成一个关卡
	public void FinishLevel(int LevelNum,int LevelFinishScole,int LevelFinishEvaluation)
	{
		Debug.Log("FinishLevel, LevelNum:" + LevelNum + 
					" LevelFinishScole:" + LevelFinishScole  +
					"LevelFinishEvaluation:" + LevelFinishEvaluation);
		// LevelNum is 1-based, because the arrays below are indexed with LevelNum - 1.
		if(LevelNum < 0 || LevelNum > Common.LevelNum)
		{	Debug.LogError("FinishLevel error, LevelNum out of range: current:" + LevelNum);
			return;
		}
			
		//维护分数和评级
		if(m_ArrayLevelScore[LevelNum - 1] < LevelFinishScole)
		{
			// Score and evaluation are each kept as a best on their own, so a run can raise one
			// without the other, and a lower result never replaces a stored one.
			m_ArrayLevelScore[LevelNum -1] = LevelFinishScole;
		}
		if(m_ArrayLevelEvaluation[LevelNum - 1] < LevelFinishEvaluation)
		{
			m_ArrayLevelEvaluation[LevelNum -1] = LevelFinishEvaluation;
		}
		
		//进度未达到全通时，仅进度增加
		if(m_FinalProgressLevel < Common.LevelNum && LevelNum == m_FinalProgressLevel)
		{	
			// Progress moves only when the level just finished is the furthest unlocked one and
			// progress is below Common.LevelNum. Replaying an older level changes only its bests.
			// Example: at progress 5, finishing level 5 gives progress 6, and selection also moves
			// up by one.
			m_CurrentSelectLevel++;
			m_FinalProgressLevel ++;		
			
			//新开启的地图进度，隐藏地图评级
			m_ArrayLevelEvaluation[m_CurrentSelectLevel -1] = 0;
			
			m_bNeedPlayLevelFinish = true;
		}
			
		// Saves level data after the in-memory update, then adds the whole score to money, not
		// just the improvement, so replays still pay.
		CommitLevelInfo();

		SetMoneyAddcommit(m_GlobleMoney + LevelFinishScole);
		
		// A new set of welcome levels is rolled after every finished level.
		UpdateWelcomeLevels();

        ClearToyDataArray();//屏幕模特换装信息清空
	}
	
	//Commit某个等级的评估
	public void CommitLevelInfo()
	{
		string curProflie = string.Empty;
		// Writes Common.LevelNum scores and evaluations plus progress. Money is not written here.
		// With no current profile, nothing is written and only an error is logged.
		if( ProfileManager.GetSingleton().GetCurProflie(out curProflie) == true)
		{
			for(int i = 0;i<Common.LevelNum;i++)
			{//等级分数
				PlayerPrefs.SetInt(curProflie + "LevelScore" + i, m_ArrayLevelScore[i]);
			}
			for(int i = 0;i<Common.LevelNum;i++)
			{//评级
				PlayerPrefs.SetInt(curProflie + "LevelEvaluation" +i, m_ArrayLevelEvaluation[i]);
			}
			
			PlayerPrefs.SetInt(curProflie + "FinalProgressLevel",m_FinalProgressLevel);
		}else
		{
			Debug.LogError("CommitLevelInfo error, can not get GetCurProflie");
		}
	}
	
	//金钱，内存值改变时会commit持久化控件
	public void SetMoneyAddcommit(int InMoney)
	{
		// A negative total is ignored both in memory and in prefs.
		if(InMoney < 0)
		{
			return;
		}
		
		// Memory is updated even when no profile is found. In that case the pref stays unchanged.
		m_GlobleMoney = InMoney;
		string curProflie = string.Empty;
		if( ProfileManager.GetSingleton().GetCurProflie(out curProflie) == true)
		{
			PlayerPrefs.SetInt(curProflie + "Money", m_GlobleMoney);
			Debug.Log("PlayerPrefs.SetInt " + curProflie + "Money:" + m_GlobleMoney);
		}
	}

	public void ClearToyDataArray()//屏幕模特换装信息清空
	{
		for(int i=0; i<16; i++)
		{
			m_ArrayModelCapsInfo[i] = Common.MINUSONE;  //策划表示，不要求数据保存，初始化为不换装即可
		}
	}
	
	/// <summary>
	/// 当前档增加多少钱
	/// </summary>
	/// <param name="money"></param>
	public void AddMoney(int money)
	{
		string curProflie = string.Empty;
		// With no profile, nothing changes, not even the in-memory total.
		if( !ProfileManager.GetSingleton().GetCurProflie(out curProflie) )
		{//获取当前档
			return;
		}
		
		int totalMoney = m_pIns.m_GlobleMoney + money;
		m_pIns.m_GlobleMoney = totalMoney;
		PlayerPrefs.SetInt(curProflie + "Money", totalMoney);
	}
	
	/// <summary>
	/// 解锁所有关卡
	/// </summary>
	public void UnlockAllLevel()
	{
		string curProflie = string.Empty;
		if( !ProfileManager.GetSingleton().GetCurProflie(out curProflie) )
		{//获取当前档
			return;
		}
		
		//城市
		for(int cityIndex = 0; cityIndex < 4; ++cityIndex )
		{
			// Marks all four cities as unlocked.
			PlayerPrefs.SetInt (curProflie + "City" + cityIndex, Common.ProfileTRUE);
		}
		
		//等级
		for(int levelIndex=0; levelIndex<Common.LevelNum; levelIndex++)
		{
			// A level counts as unplayed when either its evaluation or its score equals
			// Common.ProfileINIT. Such a level gets evaluation 1 and a score equal to its target
			// score, or 1 when no level info exists. Levels already played keep their results. The
			// score read defaults to 1 when the key is absent.
			int evaluation			= PlayerPrefs.GetInt(curProflie + "LevelEvaluation" + levelIndex); 
			
			int score				= PlayerPrefs.GetInt(curProflie + "LevelScore" + levelIndex, 1);					//目标分数
			if(evaluation == Common.ProfileINIT || score == Common.ProfileINIT)
			{
				PlayerPrefs.SetInt(curProflie + "LevelEvaluation" + levelIndex, 1);			//难度级别
				// Level info is looked up by 1-based level number, hence index + 1.
				LevelLogicInfo levelInfo = LevelStaticData.GetSingleton().GetLevelLogicInfo(levelIndex+1);
				if(levelInfo == null)
				{//未获取到对应的目标分数，设置1
					PlayerPrefs.SetInt (curProflie + "LevelScore" + levelIndex, 1);
				}else
				{//获取到对对应的目标分数
					PlayerPrefs.SetInt (curProflie + "LevelScore" + levelIndex, levelInfo.m_TargetScore);
				}
			}
		}
		PlayerPrefs.SetInt (curProflie + "FinalProgressLevel", Common.LevelNum);	//所有关卡已解锁
	
		//体验馆教学
		PlayerPrefs.SetInt (curProflie + "GameTutorial", Common.ProfileTRUE);
		// After the flags are set, UpdateLevelInfo reloads every in-memory field from these prefs,
		// so memory matches what was just written.
		PlayerPrefs.SetInt (curProflie + "EquipTutorial", Common.ProfileTRUE);
		
		//从持久化控件中获取数据
		UpdateLevelInfo();
	}
}
