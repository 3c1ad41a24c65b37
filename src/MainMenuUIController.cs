/*
 * Drives the main menu: it restores saved music and sound volumes, fills three profile slot labels
 * from ProfileManager, and picks which slot is current. Selecting, creating, cancelling and
 * deleting profiles all go through ProfileManager. Afterwards the slot labels, radio buttons and
 * current-name label are brought back in line, mostly through SelectSlotIndex. Creating a profile
 * is split across two frames: the confirm handler shows a busy indicator and raises a flag, and
 * Update runs the creation on the next frame. Panels are switched by name through the
 * UIPanelManager component on UIPanelManagerObj.
 */
using System;
using UnityEngine;

public class MainMenuUIController : MonoBehaviour {
	public GameObject UIPanelManagerObj;
	public UITextField NewProfileName;
	public SpriteText CurrentProfileName;
	public SpriteText SaveProfileSlotText1;
	public SpriteText SaveProfileSlotText2;
	public SpriteText SaveProfileSlotText3;
	public UIRadioBtn[] SaveProfileBtnArray;
	public UIButton[] MessageBoxContents;
	public UIButton TestBtn;
	public UISlider MusicSlider;
	public UISlider SoundSlider;
	/// <summary>
	/// Set when the new-profile panel was opened from a slot button. On cancel it chooses between
	/// returning to the profile panel (true) or the main panel (false).
	/// </summary>
	private bool m_bNeedShowChoosePanel = false;
	public GameObject m_IsNameOk;
	public GameObject m_Creating ;
	/// <summary>
	/// Raised by Invoke_VerifyCreateProfile and consumed in the next Update, so the busy indicator
	/// is drawn before CreateProfile runs.
	/// </summary>
	private bool m_bCreateProfile = false;
	/// <summary>
	/// Index 0 to 2 of the slot being worked on. A value of -1 means none, and the delete handlers
	/// then do nothing.
	/// </summary>
	public int m_SelectedSlot = -1;
	// Use this for initialization
	void Start () {
		// Volumes are stored as integers from 0 to 100, so a stored 75 becomes 0.75 for both the
		// slider and the audio. Without a Music key, nothing here is applied.
		if(PlayerPrefs.HasKey("Music")){	
			int iMusic = PlayerPrefs.GetInt("Music",50);
			int iSound = PlayerPrefs.GetInt("Sound",50);
			float fMusic = iMusic/100.0f;
			float fSound = iSound/100.0f;
			MusicSlider.Value = fMusic;
			SoundSlider.Value = fSound;
			AudioManager.m_pIns.UpdateMusicVolume(fMusic);
			AudioManager.m_pIns.m_SoundVolume = fSound;
		}


		// Init must run before any slot name is read below.
		ProfileManager.GetSingleton().Init();
		
		// Each slot label is left unchanged when ProfileManager reports no name for that index.
		string strProfileName = String.Empty;
		if(ProfileManager.GetSingleton().GetProfileNameByIndex(0, out strProfileName)) {
			SaveProfileSlotText1.Text = strProfileName;
		}
		strProfileName = String.Empty;
		if(ProfileManager.GetSingleton().GetProfileNameByIndex(1, out strProfileName)) {
			SaveProfileSlotText2.Text = strProfileName;
		}
		strProfileName = String.Empty;
		if(ProfileManager.GetSingleton().GetProfileNameByIndex(2, out strProfileName)) {
			SaveProfileSlotText3.Text = strProfileName;
		}
		
		// When ProfileManager demands a profile, the new-profile panel opens with the name field
		// focused and slot 0 as the target. Cancelling then only shows a message.
		if(ProfileManager.GetSingleton().BForceCreate()) {
			OpenPanel("NewProfilePanel");
			UIManager.instance.FocusObject = NewProfileName;
			m_bNeedShowChoosePanel = false;
			m_SelectedSlot = 0;
			SelectSlotIndex(m_SelectedSlot);
		}
		else {
			int iCurProIndex = -1;
			if(ProfileManager.GetSingleton().GetCurProflieIndex(out iCurProIndex)) {
				m_SelectedSlot = iCurProIndex;
				SelectSlotIndex(m_SelectedSlot);
			}
			else {
				Debug.LogError("Error Current Profile can not use");
				// Fallback: take the lowest slot index whose profile exists. An error is logged
				// only if slots 0 to 2 all fail.
				for(int i = 0; i< 3;i++){
					if(ProfileManager.GetSingleton().ProfileExist(i)) {
						m_SelectedSlot = i;
						SelectSlotIndex(m_SelectedSlot);
						break;
					}
					if(i == 2) {
						Debug.LogError("Error can not find useful profile");
					}
				}
			}
			
			
			string strProflieName = String.Empty;
			if(ProfileManager.GetSingleton().GetProfileNameByIndex(m_SelectedSlot,out strProflieName)) {
				CurrentProfileName.Text = strProflieName;
			}	
		}	
	}
	
	// Update is called once per frame
	void Update () {
		// Clearing the flag first means one confirm gives exactly one creation attempt. The
		// indicator swap restores the name-ok sprite before the result is shown.
		if(m_bCreateProfile) {
			m_bCreateProfile = false;
			m_IsNameOk.renderer.enabled = true;
			m_Creating.renderer.enabled = false;
			CreateProfile();
		} 
		
		// The Android back key opens the exit confirmation panel.
		if (Application.platform == RuntimePlatform.Android &&
			Input.GetKeyDown(KeyCode.Escape)) {
			OpenPanel("ExitRemindPanel");
		}
	}
	
	
	
	public void Invoke_OpenExitRemindPanel() {
		OpenPanel("ExitRemindPanel");
	}
	
	
	public void SetMusicVolume() {
		if(AudioManager.m_pIns != null) {
			// Lerp from 0 to 1 with the slider value as t clamps it to that range. It is saved as
			// a truncated percent, so 0.567 is stored as 56.
			float fMusic = Mathf.Lerp(0.0f,1.0f,MusicSlider.Value);
			
			AudioManager.m_pIns.UpdateMusicVolume(fMusic);
			int iMusic = (int)(fMusic*100);
			PlayerPrefs.SetInt("Music",iMusic);
		}
	}
	
	public void SetSoundVolume(){
		if(AudioManager.m_pIns != null) {
			AudioManager.m_pIns.m_SoundVolume = Mathf.Lerp(0.0f,1.0f,SoundSlider.Value);
		}
		// Unlike music, the percent is saved even when no AudioManager exists, and it is taken
		// from the raw slider value.
		int iSound = (int)(SoundSlider.Value*100);
		PlayerPrefs.SetInt("Sound",iSound);
	}
	
	/// <summary>
	/// Makes kIndex current in ProfileManager, shows its name, and checks only that radio button. A
	/// failed select is only logged; the buttons are still updated.
	/// </summary>
	public void SelectSlotIndex(int kIndex) {
		if(!ProfileManager.GetSingleton().SelectProfile(kIndex)) {
			Debug.LogWarning("SelectSlotIndex error index:"+kIndex);
		}
		
		string strProflieName = String.Empty;
		if(ProfileManager.GetSingleton().GetProfileNameByIndex(kIndex,out strProflieName)) {
			CurrentProfileName.Text = strProflieName;
		}
		
		for(int i = 0; i < SaveProfileBtnArray.Length; i++) {
			if(i == kIndex) {
				SaveProfileBtnArray[i].Value = true;
			}
			else {
				SaveProfileBtnArray[i].Value = false;
			}
		}
	}
	
	public void Invoke_LoadHowToPlayScene() {
		GameRunningData.m_pIns.LoadScene("HowToPlay");
	}
	
	public void Invoke_EnterProfileName() {
		print(Time.deltaTime + " EnterProfile");
	}
	
	public void Invoke_Quit() {
		Debug.Log("Quit");
		Application.Quit();
	}
	
	
	public void Invoke_SelectProfileSlot1() {
		m_SelectedSlot = 0;
		ProfileManager.GetSingleton().SelectProfile(m_SelectedSlot);
		
		// An empty label marks an unused slot, so the user is sent to create a profile in it.
		if(SaveProfileSlotText1.Text == String.Empty ) {
			UIManager.instance.FocusObject = null;
			m_bNeedShowChoosePanel = true;
			OpenPanel("NewProfilePanel");
			UIManager.instance.FocusObject = NewProfileName;
		}
		else {
			CurrentProfileName.Text = SaveProfileSlotText1.Text;
		}
	}
	
	public void Invoke_SelectProfileSlot2() {
		m_SelectedSlot = 1;
		ProfileManager.GetSingleton().SelectProfile(m_SelectedSlot);
		
		if(SaveProfileSlotText2.Text == String.Empty ) {
			m_bNeedShowChoosePanel = true;
			OpenPanel("NewProfilePanel");
			UIManager.instance.FocusObject = NewProfileName;
		}
		else {
			CurrentProfileName.Text = SaveProfileSlotText2.Text;
		}
	}
	
	public void Invoke_SelectProfileSlot3() {
		m_SelectedSlot = 2;
		ProfileManager.GetSingleton().SelectProfile(m_SelectedSlot);
		
		if(SaveProfileSlotText3.Text == String.Empty ) {
			m_bNeedShowChoosePanel = true;
			OpenPanel("NewProfilePanel");
			UIManager.instance.FocusObject = NewProfileName;
		}
		else {
			CurrentProfileName.Text = SaveProfileSlotText3.Text;
		}
	}
	
	
	
	/// <summary>
	/// The UIPanelManager component is looked up on every call, and BringIn takes the panel by its
	/// name.
	/// </summary>
	private void OpenPanel(string strPanelName) {
		UIPanelManager uiManager = UIPanelManagerObj.GetComponent<UIPanelManager>();
		uiManager.BringIn(strPanelName);
	}
	
	/// <summary>
	/// Indices outside 0 to 2 are only printed, and no label changes.
	/// </summary>
	private void ChangeProfileName(int SlotIndex, string SlotName) {
		switch(SlotIndex) {
		case 0:
			SaveProfileSlotText1.Text = SlotName;
			break;
		case 1:
			SaveProfileSlotText2.Text = SlotName;
			break;
		case 2:
			SaveProfileSlotText3.Text = SlotName;
			break;
		default:
			print("ChangeProfileName error slot:"+SlotIndex+"  name:"+SlotName);
			break;
		}
	}
	
	public void Invoke_VerifyMessagePanel() {
		UIManager.instance.FocusObject = NewProfileName;
	}
	
	/// <summary>
	/// Hides all three message sprites, then shows the one whose text matches MsgStr exactly. An
	/// unmatched string leaves the panel open with no sprite visible.
	/// </summary>
	public void ShowMessageBox(string MsgStr) {
		OpenPanel("MessagePanel");
		MessageBoxContents[0].renderer.enabled = false;
		MessageBoxContents[1].renderer.enabled = false;
		MessageBoxContents[2].renderer.enabled = false;
		if(MsgStr == "name can not be none") {
			MessageBoxContents[0].renderer.enabled = true;
		}
		else if(MsgStr == "the name has been taken") {
			MessageBoxContents[1].renderer.enabled = true;
		}
		else if(MsgStr == "you need to create a profile first") {
			MessageBoxContents[2].renderer.enabled = true;
		}
		else {
			return;
		}
	}
	
	public void Invoke_VerifyCreateProfile() {
		m_IsNameOk.renderer.enabled = false;
		m_Creating.renderer.enabled = true;
		
		m_bCreateProfile = true;
	}
	private void CreateProfile() {
		//check the name can not be none
		//check the name has already existed
		if(NewProfileName.Text == String.Empty) {
			ShowMessageBox("name can not be none");
			return;
		}
		if(ProfileManager.GetSingleton().CreateProfile(m_SelectedSlot,NewProfileName.Text)) {	
			print("create success:" + NewProfileName.Text +" Slot:" + m_SelectedSlot);
			CurrentProfileName.Text = NewProfileName.Text;
			ChangeProfileName(m_SelectedSlot, NewProfileName.Text);
			
			OpenPanel("MainPanel");
			
			SoundController.m_pIns.PlaySoundByName("CreateNewUser");
		}
		else {
			ShowMessageBox("the name has been taken");
		}
		// The name field is cleared whether or not creation succeeded.
		NewProfileName.Text = String.Empty;
		
	}
	
	public void Invoke_CancelCreateProfile() {
		if(ProfileManager.GetSingleton().BForceCreate()) {
			ShowMessageBox("you need to create a profile first");
		}
		else {
			//Get a useful profile index
			for(int i = 0; i< 3;i++){
				if(ProfileManager.GetSingleton().ProfileExist(i)) {
					m_SelectedSlot = i;
					SelectSlotIndex(m_SelectedSlot);
					break;
				}
				if(i == 2) {
					Debug.LogError("Error can not find useful profile");
				}
			}
			// Return to whichever panel the new-profile panel was opened from.
			if(m_bNeedShowChoosePanel) {
				OpenPanel("ProfilePanel");
			}
			else {
				OpenPanel("MainPanel");
			}
		}
		NewProfileName.Text = String.Empty;
	}
	
	public void Invoke_DeleteProfile()	{
		if(m_SelectedSlot != -1) {
			OpenPanel("VerifyPanel");
		}
	}
	
	public void Invoke_VerifyDeleteProfile()	{
		if(m_SelectedSlot != -1) {
			// The deleted slot's label is emptied, so its slot button treats it as unused from
			// then on.
			ProfileManager.GetSingleton().DeleteProfile(m_SelectedSlot);
			switch(m_SelectedSlot) {
			case 0:
				SaveProfileSlotText1.Text = String.Empty;
				break;
			case 1:
				SaveProfileSlotText2.Text = String.Empty;
				break;
			case 2:
				SaveProfileSlotText3.Text = String.Empty;
				break;
			}
			// If the deletion leaves ProfileManager requiring a profile, the same forced-create
			// flow as at start runs.
			if(ProfileManager.GetSingleton().BForceCreate()) {
				OpenPanel("NewProfilePanel");
				UIManager.instance.FocusObject = NewProfileName;
				m_bNeedShowChoosePanel = false;
				m_SelectedSlot = 0;
				SelectSlotIndex(m_SelectedSlot);
			}
			else {
				for(int i = 0; i< 3;i++){
					if(ProfileManager.GetSingleton().ProfileExist(i)) {
						m_SelectedSlot = i;
						SelectSlotIndex(m_SelectedSlot);
						break;
					}
					if(i == 2) {
						Debug.LogError("Error can not find useful profile");
					}
				}
				OpenPanel("ProfilePanel");
			}
		}
	}
	
	public void Invoke_LoadMapMenuScene() {
		// Level info is updated before the profile check, so it runs even when no current profile
		// is returned.
		GameRunningData.m_pIns.UpdateLevelInfo();
		
		string  strCurProfile = String.Empty;
		if(!ProfileManager.GetSingleton().GetCurProflie(out strCurProfile)) {
			return;
		}

		// The progress key is the profile name followed by StoryTutorial. While it still equals
		// Common.ProfileINIT, which is also the default when the key is absent, the story scene is
		// loaded instead of the map.
		int iStoryTutorial =  PlayerPrefs.GetInt(strCurProfile+"StoryTutorial",Common.ProfileINIT);
		if(Common.ProfileINIT == iStoryTutorial) {
			GameRunningData.m_pIns.LoadScene("StartStory");
		}
		else {
			GameRunningData.m_pIns.LoadScene("MapMenu");
		}
	}

	public void Invoke_GalleryDisplay()
	{
		GameRunningData.m_pIns.LoadScene("Gallery");
	}
	public void Invoke_Support() {
		// Opens the support page in the system browser.
		Application.OpenURL("http://support.example/review/game.html");
	}

}
