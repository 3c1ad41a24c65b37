// The start and menu scenes: Loading, LoaderScene, MainMenu, HowToPlay and StartStory.
using System.Linq;
using UnityEngine;
using static Build;

static partial class Scenes
{
	/// <summary>
	/// Builds the first scene: the running data, the daily time, and one audio object that carries
	/// AudioManager, SoundController and four AudioSources.
	/// </summary>
	static void Loading()
	{
		Camera();
		Add<GameRunningData>(Obj("GameRunningData"));
		Add<DailyTime>(Obj("DailyTime"));
		GameObject audio = Obj("AudioManager");
		Add<DonotDestroyOnAwakeScript>(audio);
		Add<AudioManager>(audio);
		// SoundController gets one clip per entry of Sounds, in the same order, so clip i is the
		// one named Sounds[i].
		Add<SoundController>(audio, s => s.m_SoundArray = Sounds.Select(n => new AudioClip(n)).ToArray());
		for (int i = 0; i < 4; i++) audio.AddComponent<AudioSource>();
	}

	/// <summary>
	/// Builds the loading screen: three role visuals share one point and four tips share another,
	/// and LoaderSceneUIController gets them by index.
	/// </summary>
	static void LoaderScene()
	{
		Camera();
		LoaderSceneUIController ui = Add<LoaderSceneUIController>(Obj("LoaderSceneUIController"));
		ui.m_RoleArray = new GameObject[3];
		for (int i = 0; i < 3; i++) ui.m_RoleArray[i] = Visual("Role" + i, null, 480, 320);
		ui.m_TipArray = new GameObject[4];
		for (int i = 0; i < 4; i++) ui.m_TipArray[i] = Visual("Tip" + i, null, 480, 560);
		ui.m_FlowerObj = Sprite("Flower", null, 880, 580).gameObject;
		ui.m_AlphaCover = Visual("AlphaCover", null, 480, 320, -10);
		// Alpha 0 starts the cover fully transparent. Setting sharedMaterial changes the material
		// itself, so any other renderer that shares it turns transparent too.
		ui.m_AlphaCover.renderer.sharedMaterial.color = new Color(1, 1, 1, 0);
	}

	static void MainMenu()
	{
		Camera();
		Music(Add<MusicController>(Obj("MusicController")).gameObject, "MainMenuMusic");
		Add<StartPlayAnim>(Sprite("Flower", null, 880, 580).gameObject, s => s.m_AnimName = "RotateFlower");
		MainMenuUIController ui = Add<MainMenuUIController>(Obj("MainMenuUIController"));
		GameObject panels = Obj("UIPanelManager");
		// initialPanel names the panel built next, so the string must equal that Panel's name.
		UIPanelManager manager = Add<UIPanelManager>(panels, m => m.initialPanel = "MainPanel");
		ui.UIPanelManagerObj = panels;

		GameObject main = Panel("MainPanel", panels);
		Button(main, ui, "Invoke_LoadMapMenuScene", "Play");
		Button(main, ui, "Invoke_LoadHowToPlayScene", "How to play");
		Button(main, ui, "Invoke_GalleryDisplay", "Gallery");
		Button(main, ui, "Invoke_Support", "Support");
		Button(main, ui, "Invoke_OpenExitRemindPanel", "Exit");
		// ChangePanel links panels by name, so ProfilePanel can be linked here before it is built
		// below.
		ChangePanel(main, manager, "ProfilePanel");
		ui.CurrentProfileName = Text("CurrentProfileName", main);
		ui.MusicSlider = Control<UISlider>(main, ui, "SetMusicVolume", "Music");
		ui.SoundSlider = Control<UISlider>(main, ui, "SetSoundVolume", "Sound");

		GameObject profile = Panel("ProfilePanel", panels);
		GameObject slots = Obj("SaveProfileSlots", profile);
		ui.SaveProfileBtnArray = new UIRadioBtn[Common.ProfileNUM];
		// Slot method names count from 1: index 0 gets Invoke_SelectProfileSlot1 and index 2 gets
		// Invoke_SelectProfileSlot3.
		for (int i = 0; i < Common.ProfileNUM; i++) ui.SaveProfileBtnArray[i] = Control<UIRadioBtn>(slots, ui, "Invoke_SelectProfileSlot" + (i + 1));
		ui.SaveProfileSlotText1 = Text("SaveProfileSlotText1", profile);
		ui.SaveProfileSlotText2 = Text("SaveProfileSlotText2", profile);
		ui.SaveProfileSlotText3 = Text("SaveProfileSlotText3", profile);
		Button(profile, ui, "Invoke_DeleteProfile", "Delete");
		ChangePanel(profile, manager, "MainPanel");

		GameObject create = Panel("NewProfilePanel", panels);
		ui.NewProfileName = Control<UITextField>(create, ui, "Invoke_EnterProfileName");
		ui.NewProfileName.name = "NewProfileName";
		// The text controller gets a reference to the field it sits on.
		Add<UITextController>(ui.NewProfileName.gameObject, t => t.txtField = ui.NewProfileName);
		Button(create, ui, "Invoke_VerifyCreateProfile", "OK");
		Button(create, ui, "Invoke_CancelCreateProfile", "Cancel");
		ui.m_IsNameOk = Visual("IsNameOk", create);
		ui.m_Creating = Visual("Creating", create);
		// The Creating visual starts hidden.
		ui.m_Creating.renderer.enabled = false;

		GameObject message = Panel("MessagePanel", panels);
		// The array order fixes each message's index: 0 empty name, 1 taken name, 2 no profile
		// yet. These buttons are built with no receiver.
		ui.MessageBoxContents = new[]
		{
			Button(message, null, "NameNone", "name can not be none"),
			Button(message, null, "NameTaken", "the name has been taken"),
			Button(message, null, "CreateFirst", "you need to create a profile first"),
		};
		// The OK button both returns to NewProfilePanel and calls Invoke_VerifyMessagePanel on ui.
		ChangePanel(message, manager, "NewProfilePanel", ui, "Invoke_VerifyMessagePanel").Text = "OK";

		GameObject verify = Panel("VerifyPanel", panels);
		Button(verify, ui, "Invoke_VerifyDeleteProfile", "Yes");
		// No goes back to ProfilePanel and makes no call on ui.
		ChangePanel(verify, manager, "ProfilePanel").Text = "No";

		GameObject exit = Panel("ExitRemindPanel", panels);
		Button(exit, ui, "Invoke_Quit", "Quit");
		ChangePanel(exit, manager, "MainPanel").Text = "Cancel";
	}

	/// <summary>
	/// Builds the help scene: three help pages, numbered from 1, and a Back button on
	/// HelpUIController's own object.
	/// </summary>
	static void HowToPlay()
	{
		Camera();
		HelpUIController ui = Add<HelpUIController>(Obj("HelpUIController"));
		for (int i = 1; i <= 3; i++) Visual("HelpPage" + i, null);
		Button(ui.gameObject, ui, "Invoke_LoadMainMenuScene", "Back");
	}

	/// <summary>
	/// Builds the story scene: one story visual, with Continue and Back buttons that call
	/// HowToPlayUIController.
	/// </summary>
	static void StartStory()
	{
		Camera();
		HowToPlayUIController ui = Add<HowToPlayUIController>(Obj("HowToPlayUIController"));
		Visual("Story", null);
		Button(ui.gameObject, ui, "Invoke_LoadTutorialScene", "Continue");
		Button(ui.gameObject, ui, "Invoke_LoadMainMenuScene", "Back");
	}
}
