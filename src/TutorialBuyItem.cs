/*
 * Shows a one-time purchase tutorial on the upgrade screen for certain levels, with a separate
 * done flag for each level stored in PlayerPrefs under the current profile path. Start decides
 * whether a tip applies and shows it. The next Update locks the OK and Menu buttons and
 * UpgradeEquip input. The OK or Cancel handler then writes the done flag, hides the tip and
 * restores input. m_bTutorial gates all of these steps, so nothing happens if Start found no
 * tutorial to show.
 */
using UnityEngine;

public class TutorialBuyItem : MonoBehaviour
{
	public GameObject m_BuyTip = null;
	public GameObject m_BuyCDTip = null;
	public GameObject m_BuyMagazineTip = null;
	public GameObject m_BuyJuiceTip = null;
	public GameObject m_PleaseRatio = null;
	
	public GameObject m_BtnOK = null;
	public GameObject m_BtnMenu = null;
	
	public GameObject m_BtnBuyTutorialOK = null;
	public GameObject m_BtnBuyTutorialCancel = null;
	
	/// <summary>
	/// Name of the PlayerPrefs key (without the profile prefix) that is marked done when this
	/// tutorial is closed.
	/// </summary>
	private string m_curTuturial;
	private GameObject m_curTipPic = null;
	
	private bool m_bTutorial = false;
	private bool m_bInit = false;
	/// <summary>
	/// Used only on level 3, where the first OK click swaps to a second tip instead of finishing.
	/// </summary>
	private bool m_bClickOnce = false;
	
	#region mono method
	
	/// <summary>
	/// Without a current profile, m_bTutorial stays false and the component stays inactive.
	/// </summary>
	void Start()
	{
		string kStrProfilePath = string.Empty;	
		if(!ProfileManager.GetSingleton().GetCurProflie(out kStrProfilePath))
		{
			return;
		}
		
		int iTutorialLevel3 = PlayerPrefs.GetInt(kStrProfilePath + "BuyTutorial_Level3",Common.ProfileINIT);
		int iTutorialLevel4 = PlayerPrefs.GetInt(kStrProfilePath + "BuyTutorial_Level4",Common.ProfileINIT);
		int iTutorialLevel5 = PlayerPrefs.GetInt(kStrProfilePath + "BuyTutorial_Level5",Common.ProfileINIT);
		int iTutorialLevel6 = PlayerPrefs.GetInt(kStrProfilePath + "BuyTutorial_Level6",Common.ProfileINIT);
		int iTutorialLevel15 = PlayerPrefs.GetInt(kStrProfilePath + "BuyTutorial_Level15",Common.ProfileINIT);
		// The first branch whose level matches and whose flag is still ProfileINIT wins. For
		// example, on level 4 with BuyTutorial_Level4 unset, the juice tip is chosen. Levels 6 and
		// 15 return just like the default case, so m_bTutorial stays false for them.
		if( Common.ProfileINIT == iTutorialLevel3 && 3 == GameRunningData.m_pIns.m_CurrentSelectLevel)
		{
			m_curTuturial = "BuyTutorial_Level3";
			m_curTipPic = m_BuyTip;
		}
		else if( Common.ProfileINIT == iTutorialLevel4 && 4 == GameRunningData.m_pIns.m_CurrentSelectLevel)
		{
			m_curTuturial = "BuyTutorial_Level4";
			m_curTipPic = m_BuyJuiceTip;
		}
		else if( Common.ProfileINIT == iTutorialLevel5 && 5 == GameRunningData.m_pIns.m_CurrentSelectLevel)
		{
			m_curTuturial = "BuyTutorial_Level5";
			m_curTipPic = m_BuyCDTip;
		}
		else if( Common.ProfileINIT == iTutorialLevel6 && 6 == GameRunningData.m_pIns.m_CurrentSelectLevel)
		{
			return;
		}
		else if( Common.ProfileINIT == iTutorialLevel15 && 15 == GameRunningData.m_pIns.m_CurrentSelectLevel)
		{
			return;
		}
		else
		{
			return;
		}
		

		m_curTipPic.active = true;
		m_BtnBuyTutorialOK.active = true;
		
		m_bTutorial = true;
	}
	
	/// <summary>
	/// Runs its body only once, on the first frame after Start enabled the tutorial. m_bInit
	/// prevents the buttons and input from being locked again.
	/// </summary>
	void Update()
	{
		if(!m_bTutorial)
		{
			return;
		}
		
		if(m_bInit)
		{
			return;
		}
		
		m_bInit = true;
		
		m_BtnOK.collider.enabled = false;
		m_BtnMenu.collider.enabled = false;
		UpgradeEquip.m_pIns.SetInputEnable(false);
	}
	#endregion //mono method
	
	#region other method
	
	/// <summary>
	/// On level 3, the first click replaces m_BuyTip with m_BuyMagazineTip and returns without
	/// saving. The second click falls through and saves the flag. On other levels, one click
	/// finishes the tutorial.
	/// </summary>
	public void Invoke_ButTutorialOK()
	{
		if(!m_bTutorial)
		{
			return;
		}
		
		//first show 
		//second hide first
		if(!m_bClickOnce && 3 == GameRunningData.m_pIns.m_CurrentSelectLevel)
		{
			//profile buy tutorial level 3.
			m_BuyTip.active = false;
			m_BuyMagazineTip.active = true;
			
			m_bClickOnce = true;
			m_curTipPic = m_BuyMagazineTip;
			return;
		}
		
		string kStrProfilePath = string.Empty;	
		// If no profile is found, the method returns before the tip is hidden or input is
		// re-enabled.
		if(!ProfileManager.GetSingleton().GetCurProflie(out kStrProfilePath))
		{
			return;
		}
		PlayerPrefs.SetInt(kStrProfilePath + m_curTuturial,Common.ProfileTRUE);
		
		m_curTipPic.active = false;
		m_BtnBuyTutorialOK.active = false;
		m_BtnBuyTutorialCancel.active = false;
		
		m_BtnOK.collider.enabled = true;
		m_BtnMenu.collider.enabled = true;
		
		UpgradeEquip.m_pIns.SetInputEnable(true);
		
		//show ratio.
		if(6 == GameRunningData.m_pIns.m_CurrentSelectLevel)
		{
			PlayerPrefs.SetInt(kStrProfilePath + "BuyTutorial_Level15",Common.ProfileTRUE);
			Application.OpenURL("http://games.example/igames/reviewteleport.html");
		}
		if(15 == GameRunningData.m_pIns.m_CurrentSelectLevel)
		{	
			Application.OpenURL("http://games.example/igames/reviewteleport.html");
		}
	}
	
	/// <summary>
	/// Cancel also writes ProfileTRUE, so dismissing the tutorial counts as done, and the tip is
	/// not shown again for this profile and level.
	/// </summary>
	public void Invoke_ButTutorialCancel()
	{
		if(!m_bTutorial)
		{
			return;
		}
		
		string kStrProfilePath = string.Empty;	
		if(!ProfileManager.GetSingleton().GetCurProflie(out kStrProfilePath))
		{
			return;
		}
		PlayerPrefs.SetInt(kStrProfilePath + m_curTuturial,Common.ProfileTRUE);
		
		m_curTipPic.active = false;
		m_BtnBuyTutorialOK.active = false;
		m_BtnBuyTutorialCancel.active = false;
		
		m_BtnOK.collider.enabled = true;
		m_BtnMenu.collider.enabled = true;
		
		UpgradeEquip.m_pIns.SetInputEnable(true);
	}
	#endregion //other method
	
}
