// The tutorial day reached from the shop, then its branches; the public calls no
// screen makes; the decoration that plays on start.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static TutorialManager.TutorialState;

public class TutorialTests
{
	/// <summary>
	/// Read through on every use, so each assert sees the tutorial state as it is at that moment.
	/// </summary>
	static TutorialManager.TutorialState State { get { return LevelManager.m_pIns.m_TutorialManager.m_State; } }

	/// <summary>
	/// Index of the one tip word whose renderer is on, or -1 when none is, as Array.FindIndex
	/// returns.
	/// </summary>
	static int Tip() { return Array.FindIndex(TutorialGameTip.m_pIns.m_TipWordsArray, w => w.renderer.enabled); }

	/// <summary>The tutorial scene started straight away (the shop sets m_bIsTutorial otherwise).</summary>
	static Run Direct(params (string, object)[] prefs)
	{
		// The flag is set after the run is built but before any wait, so the scene starts as it
		// would when reached from the shop.
		Run r = Run.With("Tutorial_Game_1024", prefs);
		GameRunningData.m_pIns.m_bIsTutorial = true;
		return r;
	}

	/// <summary>Pages the mask until she smiles: five pages pass every mask, and after the smile the arrows are gone.</summary>
	static void Smile(Run r) { for (int i = 0; i < 5; i++) r.Do("press Invoke_RightArray"); }

	[Fact]
	public void ANewProfileIsWalkedThroughTheTutorialDayFromTheShopThenFinishGoesToTheFirstLevel()
	{
		Run r = new Run();
		// Creates the profile, takes Play through the story to the map, then the shop. It starts
		// the tutorial there, makes three selections, picks Toy1 and starts the game.
		r.Do("wait 1", "type Anna", "press Invoke_VerifyCreateProfile", "press Invoke_LoadMapMenuScene", "wait 2.5",
			"press Invoke_LoadTutorialScene", "wait 2.5", "press Invoke_LoadShoppingScene", "wait 2.5", "press Invoke_StartTutorial",
			"press Invoke_StartSelect", "press Invoke_StartSelect", "press Invoke_StartSelect", "press Toy1", "press Invoke_StartGame", "wait 5");
		Assert.Equal("Tutorial_Game_1024", Application.loadedLevelName);
		// The pause button must be off while the tutorial day runs.
		Assert.Contains("Invoke_Pause [UIBtnChangePanel off]", r.Do("wait 4", "screen"));
		Assert.Equal(Arrange, State);
		// Each move is checked against the state it must lead to. The drag of the first customer
		// gives StepTwo, the click StepThree, and the drag onto the mask station StepFour.
		r.Do("press Invoke_StartTutorial", "wait 6", "drag 893 170 520 150", "wait 0.1");
		Assert.Equal(StepTwo, State);
		r.Do("click 520 150", "wait 8");
		Assert.Equal(StepThree, State);
		r.Do("drag 521 180 288 200", "wait 0.1");
		Assert.Equal(StepFour, State);
		Assert.Contains("Invoke_RightArray", r.Do("click 288 200", "wait 6", "screen"));
		Assert.Equal(StepFive, State);
		Smile(r);
		Assert.Equal(StepSix, State);
		// Finishing the first mask game moves on to the second customer, whose mask game gives
		// StepEight.
		r.Do("press Invoke_FinishMiniGame", "wait 8");
		Assert.Equal(StepSeven, State);
		r.Do("drag 893 170 288 200", "click 288 200", "wait 6");
		Assert.Equal(StepEight, State);
		Smile(r);
		r.Do("press Invoke_FinishMiniGame", "wait 8");
		// After the second game, StepTen is expected. The click and twelve seconds then reach
		// StepEleven, with both customers counted as served.
		Assert.Equal(StepTen, State);
		Assert.Contains("Invoke_FinishTutorial [UIButton]", r.Do("click 743 480", "wait 12", "screen"));
		Assert.Equal(StepEleven, State);
		Assert.Equal(2, LevelManager.m_pIns.m_CustomerManager.m_ServedNum);
		// Finishing saves AnnaGameTutorial as 1, clears the tutorial flag and loads the first
		// level's scene.
		r.Do("press Invoke_FinishTutorial", "wait 3");
		Assert.Equal(1, Run.Pref("AnnaGameTutorial"));
		Assert.False(GameRunningData.m_pIns.m_bIsTutorial);
		Assert.Equal("Scene_NewYork_1024", Application.loadedLevelName);
	}

	[Fact]
	public void PickingTheFirstCustomerUpAndDroppingHerBackChangesTheTip()
	{
		Run r = Direct(LevelTests.Given);
		r.Do("wait 7", "press Invoke_StartTutorial", "wait 6");
		Assert.Equal(1, Tip());
		// Holds a press on the first customer for one frame, which must switch to tip 2. Dropping
		// her away from a station brings back tip 1 and StepOne.
		Input.Feed(new Vector3(893, 470), true);
		r.Host.Frames(1);
		Assert.Equal(2, Tip());
		r.Do("drag 893 170 300 300");
		Assert.Equal(1, Tip());
		Assert.Equal(StepOne, State);
	}

	[Fact]
	public void OnlyASmileMovesTheMaskStepsOnAndBringsBackTheFinishButton()
	{
		Direct(LevelTests.Given).Do("wait 1");
		TutorialGameTip tip = TutorialGameTip.m_pIns;
		// For both mask steps, an angry face leaves the state and the hidden finish button alone.
		// A happy face advances the step, shows finish and hides the right arrow.
		foreach ((var step, var next) in new[] { (StepFive, StepSix), (StepEight, StepNine) })
		{
			LevelManager.m_pIns.m_TutorialManager.ChangeState(step);
			LevelManager.m_pIns.TutorialExpression(ExpressionType.Expression_Angry);
			Assert.Equal(step, State);
			Assert.False(tip.m_BtnFinishBtn.active);
			LevelManager.m_pIns.TutorialExpression(ExpressionType.Expression_Happy);
			Assert.Equal(next, State);
			Assert.True(tip.m_BtnFinishBtn.active);
			Assert.False(tip.m_BtnRightBtn.active);
		}
	}

	[Fact]
	public void WithoutAProfileFinishingTheTutorialSavesNothingAndStays()
	{
		// With no prefs there is no profile. Finishing from a forced StepEleven must keep the
		// tutorial flag set and stay in the scene.
		Run r = Direct();
		r.Do("wait 1");
		LevelManager.m_pIns.m_TutorialManager.ChangeState(StepEleven);
		r.Do("press Invoke_FinishTutorial", "wait 3");
		Assert.True(GameRunningData.m_pIns.m_bIsTutorial);
		Assert.Equal("Tutorial_Game_1024", Application.loadedLevelName);
	}

	/// <summary>
	/// Unlike the menu tests' profile, this one starts with 1000 money.
	/// </summary>
	static readonly (string, object)[] Anna = { ("ProfileName0", "Anna"), ("CurProfileIndex", 0), ("AnnaFinalProgressLevel", 1), ("AnnaMoney", 1000) };

	[Fact]
	public void AddMoneySavesTheLoadedMoneyPlusTheSum()
	{
		// Play is pressed first so the profile's 1000 is loaded. AddMoney(500) then saves 1500,
		// and FinishLevel with 100 as its second argument brings it to 1600.
		Run.With(null, Anna).Do("wait 1", "press Invoke_LoadMapMenuScene");
		GameRunningData.m_pIns.AddMoney(500);
		Assert.Equal(1500, Run.Pref("AnnaMoney"));
		GameRunningData.m_pIns.FinishLevel(1, 100, 1);
		Assert.Equal(1600, Run.Pref("AnnaMoney"));
	}

	[Fact]
	public void UnlockAllLevelOpensEveryCityAndLevelAndSkipsTheTutorials()
	{
		// Level evaluation 3 is preset to -1, and unlocking must raise it to 1.
		Run.With(null, Anna.Append(("AnnaLevelEvaluation3", -1)).ToArray()).Do("wait 1");
		GameRunningData.m_pIns.UnlockAllLevel();
		Assert.Equal(1, Run.Pref("AnnaCity3"));
		Assert.Equal(40, Run.Pref("AnnaFinalProgressLevel"));
		Assert.Equal(1, Run.Pref("AnnaGameTutorial"));
		Assert.Equal(1, Run.Pref("AnnaEquipTutorial"));
		Assert.Equal(1, Run.Pref("AnnaLevelEvaluation3"));
		// Score key 3 must hold level 4's target score, while score key 4 must stay unwritten.
		Assert.Equal(LevelStaticData.GetSingleton().GetLevelLogicInfo(4).m_TargetScore, Run.Pref("AnnaLevelScore3"));
		Assert.False(PlayerPrefs.HasKey("AnnaLevelScore4"));
		Assert.Equal(40, GameRunningData.m_pIns.m_CurrentSelectLevel);
	}

	[Fact]
	public void DebugFuncRatesTheFirstCityAndGivesLevel11MoneyAndMarketing()
	{
		Run.With(null, Anna).Do("wait 1");
		// DebugFunc is expected to rate evaluation 2 at 3, move progress to level 11, set money to
		// 30000 and marketing to level 5.
		GameRunningData.m_pIns.DebugFunc();
		Assert.Equal(3, Run.Pref("AnnaLevelEvaluation2"));
		Assert.Equal(11, Run.Pref("AnnaFinalProgressLevel"));
		Assert.Equal(30000, Run.Pref("AnnaMoney"));
		Assert.Equal(5, Run.Pref("AnnaModelMarketingLevel"));
	}

	[Fact]
	public void TheMenusFlowerSpinsFromTheStart()
	{
		// The flower's rotation must already be playing one second after a bare start.
		Assert.Contains("Flower at (880, 580) anim RotateFlower", new Run().Do("wait 1", "screen"));
	}
}
