/*
 * Awake publishes the instance and empties all 16 cabinet slots. Start then shows the money and
 * the cabinet, and only when a current profile exists does it show the Disk counts and the
 * unlocked figurines. UpgradeEquip's msg_ calls open a buy panel, which records the item and
 * whether it is a helper, and block UpgradeEquip's input until Invoke_ClosePanel, reached directly
 * or after Invoke_ConfirmBuy forwards the purchase. The cabinet's array of toy indexes, filled and
 * emptied by the two list handlers, is handed to GameRunningData when the level starts.
 */
using UnityEngine;

/// <summary>
/// The shop's UI: UpgradeEquip's m_UIController. Shows the money and the record counts, opens the
/// buy panels UpgradeEquip asks for and confirms their purchase, fills the toy cabinet's 16 slots
/// from the figurines the marketing level unlocks, and starts the level.
/// </summary>
public class ShoppingUIController : MonoBehaviour {
	public static ShoppingUIController m_pIns = null;

	public GameObject UIPanelManagerObj;
	public SpriteText m_MoneyText;				//金钱
	public SpriteText m_CanBuyPriceText;		//可购买面板的价格
	public SpriteText m_CanNotBuyPriceText;		//钱不够面板的价格
	public GameObject[] m_ClickNumberArray;		//Disk1..Disk4的次数
	public GameObject[] m_DiskBackPicArray;		//Disk1..Disk4的底图
	public GameObject m_ToyHelpInfo;

	public UIScrollList m_ModelList;			//手办列表
	public GameObject[] m_ModelItemArray;		//下标i为Toy(i+1)
	public UIScrollList m_ModelCabinet;			//手办柜
	public UIListItem[] m_ModelCapArray;		//手办柜的16格
	public GameObject m_ModelPanel;				//挂ModelPanelScript和开场动画

	/// <summary>
	/// Slot i holds a position in m_ModelItemArray, so 0 means "Toy1". m_ModelCapArray is walked by
	/// its own length against these 16 entries, so it must not have more than 16 items.
	/// </summary>
	private int[] m_ModelCapInfo;
	/// <summary>
	/// Together with m_bBuyAssist, this holds the open panel's item until Invoke_ConfirmBuy sends
	/// it on.
	/// </summary>
	private string m_CurItemID = string.Empty;
	private bool m_bBuyAssist = false;

	void Awake()
	{
		m_pIns = this;
		// -1 marks an empty slot, as GameRunningData.ClearToyDataArray does.
		m_ModelCapInfo = new int[16];
		for(int i = 0; i < 16; i++)
		{
			m_ModelCapInfo[i] = Common.MINUSONE;
		}
	}

	void Start () {
		// These two run before the profile check, so they update even when no profile is current.
		msg_UpdateMoneyInfo();
		UpdateModelCapDisplay();
		string curProfile = string.Empty;
		if(!ProfileManager.GetSingleton().GetCurProflie(out curProfile)){
			return;
		}
		UpdateEquipClickNumber(curProfile);
		// Only the figurines the marketing level has unlocked are offered.
		int marketingLevel = PlayerPrefs.GetInt(curProfile + "ModelMarketingLevel", Common.ProfileTRUE);
		for(int i = 0; i < m_ModelItemArray.Length; i++)
		{
			ToyInfo info = ToyStaticData.GetSingleton().GetToyInfo("Toy" + (i + 1));
			// Example: with a marketing level of 2, every figurine whose m_LockLevel is 2 or less
			// is active and the rest are hidden.
			m_ModelItemArray[i].active = info.m_LockLevel <= marketingLevel;
		}
	}

	private void OpenPanel(string panelName)
	{
		UIPanelManager panelManager = UIPanelManagerObj.GetComponent<UIPanelManager>();
		panelManager.BringIn(panelName);
	}

	#region UpgradeEquip messages
	public void msg_UpdateItemPriceInfo(string strPrice)
	{
		// Both texts get the price, since either panel may be the one opened next.
		m_CanBuyPriceText.Text = strPrice;
		m_CanNotBuyPriceText.Text = strPrice;
	}

	public void msg_OpenCanBuyEquipPanel(string equipID)
	{
		OpenBuyPanel("CanBuyPanel", equipID, false);
	}

	public void msg_OpenCanNotBuyEquipPanel(string equipID)
	{
		OpenBuyPanel("CanNotBuyPanel", equipID, false);
	}

	public void msg_OpenCanBuyAssistPanel(string assistID)
	{
		OpenBuyPanel("CanBuyPanel", assistID, true);
	}

	public void msg_OpenCanNotBuyAssistPanel(string assistID)
	{
		OpenBuyPanel("CanNotBuyPanel", assistID, true);
	}

	public void msg_UpdateMoneyInfo()
	{
		m_MoneyText.Text = string.Empty + GameRunningData.m_pIns.m_GlobleMoney;
	}

	//更新替代装备计数
	public void UpdateEquipClickNumber(string curProfile)
	{
		for(int i = 0; i < m_ClickNumberArray.Length; i++)
		{
			SpriteText numText = m_ClickNumberArray[i].GetComponent<SpriteText>();
			// Element 1 reads "<profile>Disk2Num", and a missing key shows 0.
			numText.Text = PlayerPrefs.GetInt(curProfile + "Disk" + (i + 1) + "Num", 0).ToString();
		}
	}

	//当前关还没有给出的Disk不显示次数
	public void HideClickNumGivenLevel(string equip)
	{
		// equip is a record key, "Disk1" to "Disk4".
		int num = int.Parse(equip.Substring(4,1));
		// Example: "Disk3" gives "3", which hides element 2.
		m_ClickNumberArray[num-1].renderer.enabled = false;
	}

	//没有给出的Disk也不显示底图
	public void HideDiskBackPic()
	{
		for(int i = 0; i < m_DiskBackPicArray.Length; i++)
		{
			// Relies on HideClickNumGivenLevel having already run for this level. The back
			// pictures must not outnumber the click numbers.
			if(!m_ClickNumberArray[i].renderer.enabled)
			{
				m_DiskBackPicArray[i].renderer.enabled = false;
			}
		}
	}
	#endregion

	#region buy panels
	private void OpenBuyPanel(string panelName, string itemID, bool bAssist)
	{
		m_CurItemID = itemID;
		m_bBuyAssist = bAssist;
		// Input stays off until Invoke_ClosePanel turns it back on, so every path out of a buy
		// panel has to go through it.
		UpgradeEquip.m_pIns.SetInputEnable(false);
		OpenPanel(panelName);
	}

	public void Invoke_ConfirmBuy()
	{
		// BuyEquip and BuyAssistant are private to UpgradeEquip.
		if(m_bBuyAssist){
			// The stored id is passed as the message's single argument.
			UpgradeEquip.m_pIns.SendMessage("BuyAssistant", m_CurItemID);
		}else{
			UpgradeEquip.m_pIns.SendMessage("BuyEquip", m_CurItemID);
		}
		Invoke_ClosePanel();
	}

	public void Invoke_ClosePanel()
	{
		OpenPanel("MainPanel");
		UpgradeEquip.m_pIns.SetInputEnable(true);
	}
	#endregion

	#region figurines
	//放入下一个空格
	public void Invoke_SelectModel()
	{
		GameObject item = m_ModelList.SelectedItem.gameObject;
		int toyIndex = System.Array.IndexOf(m_ModelItemArray, item);
		// Takes the first empty slot. The same toy may fill several slots, and when all 16 are
		// full nothing happens, including the tutorial step.
		int slot = System.Array.IndexOf(m_ModelCapInfo, Common.MINUSONE);
		if(Common.MINUSONE == slot){
			return;
		}
		m_ModelCapInfo[slot] = toyIndex;
		UpdateModelCapDisplay();
		TutorialEquip.m_pIns.SetState(TutorialEquip.TutorialState.StepSix);
	}

	//从手办柜取出
	public void Invoke_TakeOutModel()
	{
		// The slot is the selected item's position in m_ModelCapArray, which must match its
		// position in m_ModelCapInfo.
		int slot = System.Array.IndexOf(m_ModelCapArray, m_ModelCabinet.SelectedItem as UIListItem);
		m_ModelCapInfo[slot] = Common.MINUSONE;
		UpdateModelCapDisplay();
	}

	private void UpdateModelCapDisplay()
	{
		for(int i = 0; i < m_ModelCapArray.Length; i++)
		{
			if(Common.MINUSONE == m_ModelCapInfo[i]){
				m_ModelCapArray[i].Text = string.Empty;
			}else{
				// Example: a stored value of 4 shows the name of "Toy5".
				m_ModelCapArray[i].Text = ToyStaticData.GetSingleton().GetToyInfo("Toy" + (m_ModelCapInfo[i] + 1)).m_Name;
			}
		}
	}
	#endregion

	#region scenes
	public void Invoke_StartTutorial()
	{
		TutorialEquip.m_pIns.Invoke_StartTutorial();
		TutorialEquip.m_pIns.SetState(TutorialEquip.TutorialState.StepTwo);
	}

	public void Invoke_StartGame()
	{
		TutorialEquip.m_pIns.SetState(TutorialEquip.TutorialState.StepSeven);
		// The cabinet is handed over before the profile check, so it is sent even when no profile
		// is current.
		GameRunningData.m_pIns.msg_UpdateModelCapInfo(m_ModelCapInfo);
		string curProfile = string.Empty;
		if(!ProfileManager.GetSingleton().GetCurProflie(out curProfile)){
			return;
		}
		// Until the game tutorial is done, the tutorial level comes first.
		if(Common.ProfileINIT == PlayerPrefs.GetInt(curProfile + "GameTutorial", Common.ProfileINIT)){
			// The flag is set before LoadScene so that the loaded level sees it.
			GameRunningData.m_pIns.m_bIsTutorial = true;
			GameRunningData.m_pIns.LoadScene(Common.GetLevelID(Common.MINUSONE));
			return;
		}
		// The animation's end calls ModelPanelScript.Event_ModelAnimFinish, which loads the level.
		m_ModelPanel.animation.Play();
	}

	public void Invoke_LoadMapMenuScene()
	{
		GameRunningData.m_pIns.LoadScene("MapMenu");
	}
	#endregion
}
