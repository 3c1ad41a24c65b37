// The start, the loader and the main menu, driven as a user drives the host.
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// One profile named Anna in slot 0, selected, at progress level 1 with both volumes at 50.
	/// Run.WithSeed writes the int values as int prefs and the rest as strings.
	/// </summary>
	static readonly (string, object)[] Anna = { ("ProfileName0", "Anna"), ("CurProfileIndex", 0), ("AnnaFinalProgressLevel", 1), ("Music", 50), ("Sound", 50) };

	/// <summary>
	/// Waits one second so the main menu is up before a test presses anything. Run.Do returns only
	/// the output printed since the previous Do, so later calls never see this wait's output.
	/// </summary>
	static Run Menu() { Run r = Run.With(null, Anna); r.Do("wait 1"); return r; }

	[Fact]
	public void StartSetsVolumesAndOpensTheForcedCreation()
	{
		// With no prefs file there is no profile, so the menu is expected to open straight onto
		// the name field of a forced creation.
		Run r = new Run();
		string shown = r.Do("wait 1", "screen");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(50, Run.Pref("Music"));
		Assert.Equal(50, Run.Pref("Sound"));
		Assert.Contains("NewProfileName [UITextField]", shown);
	}

	[Fact]
	public void CreatingAProfileRefusesAnEmptyNameThenCreatesIt()
	{
		Run r = new Run();
		// Verifying with nothing typed must show the "none" message and keep the "taken" message
		// hidden.
		string empty = r.Do("wait 1", "press Invoke_VerifyCreateProfile", "screen");
		Assert.Contains("NameNone [UIButton] \"name can not be none\"", empty);
		Assert.Contains("NameTaken hidden", empty);
		// Dismissing the message panel must lead back to the name field, not close the creation.
		Assert.Contains("NewProfileName", r.Do("press Invoke_VerifyMessagePanel", "screen"));
		string created = r.Do("type Anna", "press Invoke_VerifyCreateProfile", "screen");
		Assert.Contains("Here is what they typed: Anna", created);
		Assert.Contains("sound: CreateNewUser", created);
		Assert.Contains("CurrentProfileName \"Anna\"", created);
		// Creating writes the name under key suffix 0 and starts the profile at progress level 1.
		Assert.Equal("Anna", PlayerPrefs.GetString("ProfileName0"));
		Assert.Equal(1, Run.Pref("AnnaFinalProgressLevel"));
	}

	[Fact]
	public void ASecondProfileWithATakenNameIsRefused()
	{
		Run r = Menu();
		// The second slot button maps to key suffix 1, so the refused name must leave ProfileName1
		// unwritten.
		r.Do("press ToProfilePanel", "press Invoke_SelectProfileSlot2", "type Anna", "press Invoke_VerifyCreateProfile");
		Assert.Contains("NameTaken [UIButton] \"the name has been taken\"", r.Do("screen"));
		Assert.False(PlayerPrefs.HasKey("ProfileName1"));
	}

	[Fact]
	public void CancellingCreationDependsOnWhetherItWasForced()
	{
		Run forced = new Run();
		// Cancelling a forced creation must not close it; the CreateFirst notice appears instead.
		Assert.Contains("CreateFirst [UIButton]", forced.Do("wait 1", "press Invoke_CancelCreateProfile", "screen"));

		Run r = Menu();
		// An optional creation started from the third slot is simply dropped, and the first slot's
		// radio stays on.
		r.Do("press ToProfilePanel", "press Invoke_SelectProfileSlot3", "press Invoke_CancelCreateProfile");
		Assert.Contains("Invoke_SelectProfileSlot1 [UIRadioBtn on]", r.Do("screen"));
	}

	[Fact]
	public void SelectingAProfileMakesItCurrentWithOneRadioOn()
	{
		// Two profiles with Anna current; selecting the second slot must switch CurProfileIndex
		// from 0 to 1.
		Run r = Run.With(null, ("ProfileName0", "Anna"), ("ProfileName1", "Bea"), ("CurProfileIndex", 0), ("Music", 50));
		string shown = r.Do("wait 1", "press ToProfilePanel", "press Invoke_SelectProfileSlot2", "screen");
		Assert.Contains("Invoke_SelectProfileSlot1 [UIRadioBtn off]", shown);
		Assert.Contains("Invoke_SelectProfileSlot2 [UIRadioBtn on]", shown);
		Assert.Equal(1, Run.Pref("CurProfileIndex"));
		Assert.Contains("CurrentProfileName \"Bea\"", r.Do("press ToMainPanel", "screen"));
	}

	[Fact]
	public void DeletingTheLastProfileForcesCreationAgain()
	{
		Run r = Menu();
		// Delete only asks for confirmation; the profile is removed by the verify button that
		// follows.
		r.Do("press ToProfilePanel", "press Invoke_DeleteProfile");
		Assert.Contains("Invoke_VerifyDeleteProfile", r.Do("screen"));
		string shown = r.Do("press Invoke_VerifyDeleteProfile", "screen");
		Assert.False(PlayerPrefs.HasKey("ProfileName0"));
		Assert.Contains("NewProfileName [UITextField]", shown);
	}

	[Fact]
	public void VolumeSlidersAreSavedAsWholePercentsAndReadBack()
	{
		Run r = Menu();
		// The sliders give 0.567 and 0.25. They are saved as whole percents by dropping the
		// fraction: 56.7 becomes 56, while the audio manager keeps the exact 0.567.
		r.Do("slide SetMusicVolume 0.567", "slide SetSoundVolume 0.25");
		Assert.Equal(56, Run.Pref("Music"));
		Assert.Equal(25, Run.Pref("Sound"));
		Assert.Equal(0.567f, AudioManager.m_pIns.m_MusicVolume, 3);

		// A fresh run started from those saved percents must read them back as fractions: 56 shows
		// as slider 0.56, and 25 gives a sound volume of 0.25.
		Run again = Run.With(null, ("ProfileName0", "Anna"), ("CurProfileIndex", 0), ("Music", 56), ("Sound", 25));
		Assert.Contains("SetMusicVolume [UISlider 0.56]", again.Do("wait 1", "screen"));
		Assert.Equal(0.25f, AudioManager.m_pIns.m_SoundVolume, 3);
	}

	[Fact]
	public void PlayShowsTheStoryOnceThenTheMap()
	{
		Run r = Menu();
		// Play always passes through LoaderScene. Since AnnaStoryTutorial is unset, the loader
		// goes on to StartStory after a further 1.5 seconds.
		string story = r.Do("press Invoke_LoadMapMenuScene", "wait 1");
		Assert.Contains("== scene LoaderScene ==", story);
		Assert.Equal("LoaderScene", Application.loadedLevelName);
		r.Do("wait 1.5");
		Assert.Equal("StartStory", Application.loadedLevelName);
		// Leaving the story marks it seen under AnnaStoryTutorial and ends on MapMenu. A profile
		// with that flag set skips straight to the map.
		r.Do("press Invoke_LoadTutorialScene", "wait 2.5");
		Assert.Equal(1, Run.Pref("AnnaStoryTutorial"));
		Assert.Equal("MapMenu", Application.loadedLevelName);

		Run next = Run.With(null, ("ProfileName0", "Anna"), ("CurProfileIndex", 0), ("AnnaFinalProgressLevel", 1), ("AnnaStoryTutorial", 1));
		next.Do("wait 1", "press Invoke_LoadMapMenuScene", "wait 2.5");
		Assert.Equal("MapMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PlayDoesNothingWithoutAProfile()
	{
		Run r = new Run();
		r.Do("wait 1");
		// Calls the handler directly while the forced creation panel is up. With no profile the
		// scene must stay MainMenu.
		GameObject.Find("MainMenuUIController").GetComponent<MainMenuUIController>().Invoke_LoadMapMenuScene();
		r.Do("wait 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void HowToPlayReturnsToTheSceneBefore()
	{
		Run r = Menu();
		r.Do("press Invoke_LoadHowToPlayScene", "wait 2.5");
		Assert.Equal("HowToPlay", Application.loadedLevelName);
		r.Do("press Invoke_LoadMainMenuScene", "wait 2.5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ExitAsksThenQuitsAndSupportOpensItsPage()
	{
		Run r = Menu();
		// Support is expected to print an OpenURL line for the support page.
		Assert.Contains("OpenURL: http://support.example/review/game.html", r.Do("press Invoke_Support"));
		Assert.Contains("Invoke_Quit", r.Do("press Invoke_OpenExitRemindPanel", "screen"));
		r.Do("press Invoke_Quit");
		Assert.True(r.Host.Quit);

		Run android = Run.With(null, Anna);
		// The platform is switched after the run is built but before its first wait, so the escape
		// key is handled as on Android and opens the exit panel.
		Application.platform = RuntimePlatform.Android;
		Assert.Contains("Invoke_Quit", android.Do("wait 1", "key escape", "screen"));
	}

	[Fact]
	public void TheLoaderReturnsToTheLastSceneOrTheMenuAndPicksHalfTextures()
	{
		Run r = Menu();
		GameRunningData data = GameRunningData.m_pIns;
		// With no earlier scene recorded, LastLoadedScene falls back to MainMenu.
		data.LoadScene("LastLoadedScene");
		r.Do("wait 2.5");
		Assert.Equal("MainMenu", Application.loadedLevelName);

		// LastLoadedScene loads the recorded current scene, MapMenu, not the pending HowToPlay. On
		// an iPhone 3G the loader picks the half-texture variant of that scene, MapMenu_512.
		data.m_CurrentLoadedSceneName = "MapMenu";
		data.m_WillBeLoadSceneName = "HowToPlay";
		data.LoadScene("LastLoadedScene");
		Application.platform = RuntimePlatform.IPhonePlayer;
		iPhoneSettings.generation = iPhoneGeneration.iPhone3G;
		r.Do("wait 2.5");
		Assert.Equal("MapMenu_512", Application.loadedLevelName);

		// An Android processor name with no digit at index 4 leaves the choice to the memory sizes.
		Application.platform = RuntimePlatform.Android;
		SystemInfo.processorType = "x86";
		data.LoadScene("Shopping");
		r.Do("wait 2.5");
		Assert.Equal("Shopping", Application.loadedLevelName);
	}

	[Fact]
	public void ProfileSlotsRefuseInvalidSlotsAndTakenNames()
	{
		// The run only sets up the host; the profile singleton is then driven directly.
		new Run();
		ProfileManager profiles = ProfileManager.GetSingleton();
		Assert.True(profiles.BForceCreate());
		// Slot 3 is refused. Slot 1 takes Anna. Slot 2 is refused because the name is taken. Slot
		// 1 accepts Anna again because the name is its own.
		Assert.False(profiles.CreateProfile(3, "Anna"));
		Assert.True(profiles.CreateProfile(1, "Anna"));
		Assert.False(profiles.CreateProfile(2, "Anna"));
		Assert.True(profiles.CreateProfile(1, "Anna"));
		// Selecting empty slot 0 fails. Creating in slot 1 already made Anna current, and deleting
		// that slot leaves no current profile, so creation is forced again.
		Assert.False(profiles.SelectProfile(0));
		string name;
		Assert.True(profiles.GetCurProflie(out name));
		Assert.Equal("Anna", name);
		profiles.DeleteProfile(1);
		Assert.False(profiles.GetCurProflie(out name));
		Assert.True(profiles.BForceCreate());
	}
}
