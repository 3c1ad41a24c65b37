// A salon day in Scene_NewYork_1024, driven as a user drives the host,
// then the rules it rests on.
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>Anna owning the equipment given at level 1, with the coffee helper.</summary>
	public static readonly (string, object)[] Given =
	{
		("ProfileName0", "Anna"), ("CurProfileIndex", 0), ("AnnaFinalProgressLevel", 1), ("AnnaGameTutorial", 1),
		("AnnaChair1", 1), ("AnnaChair2", 1), ("AnnaWash1", 1), ("AnnaMask1", 1), ("AnnaMask2", 1), ("AnnaCloth1", 1),
		("AnnaCashier", 1), ("AnnaMagazineControl", 1), ("AnnaDiskPlayer", 1), ("AnnaCoffeeAssist", 1),
	};

	/// <summary>What a level-5 profile owns beyond that: magazine, cups, coffee machine, a record.</summary>
	public static readonly (string, object)[] Level5 =
	{
		("AnnaMagazine1", 1), ("AnnaCoffeeControl", 1), ("AnnaCoffee1", 1), ("AnnaCoffee2", 1), ("AnnaCoffee3", 1),
		("AnnaDisk1", 1), ("AnnaDisk1Num", 2),
	};

	/// <summary>The level scene started straight away at that level (the map selects it otherwise).</summary>
	internal static Run Day(int level = 1, int seed = 5, params (string, object)[] more)
	{
		// more comes after Given, so a key repeated in more follows Given's value in the list
		// Run.WithSeed receives.
		Run r = Run.WithSeed(seed, "Scene_NewYork_1024", Given.Concat(more).ToArray());
		GameRunningData.m_pIns.m_CurrentSelectLevel = level;
		return r;
	}

	/// <summary>
	/// ElementAt throws when m_CustomerMap holds fewer than i + 1 customers, so tests wait for an
	/// arrival, about 9 seconds in, before calling it.
	/// </summary>
	public static Customer Cus(int i = 0) { return LevelManager.m_pIns.m_CustomerManager.m_CustomerMap.Values.ElementAt(i); }

	/// <summary>Seed 5: the first customer wants WashFace, then SelectCloth. She is seated on Wash1.</summary>
	internal static Run Washing()
	{
		Run r = Day();
		// The first customer waits near 893 170, and dropping her at 520 150 seats her on Wash1,
		// which matches her WashFace request.
		r.Do("wait 10", "drag 893 170 520 150");
		return r;
	}

	[Fact]
	public void TheDayOpensAfterTheOwnerWalksIn()
	{
		Run r = Day();
		r.Do("wait 3");
		Assert.StartsWith("Walk", RoleMove.m_pIns.m_AnimName);
		Assert.Empty(LevelManager.m_pIns.m_CustomerManager.m_CustomerMap);
		// LeftTime reads 56 here and 54 at 10.5 seconds, so only two of the 7.5 seconds in between
		// are counted off.
		Assert.Equal("56", Run.Text("LeftTime"));
		Assert.Contains("Assistant(Clone)", r.Do("wait 5", "screen"));
		string open = r.Do("wait 0.5", "screen");
		Assert.Contains("Customer", open);
		Assert.Contains("Hearts at", open);
		Assert.Contains("TimeClock at (60, 60) anim Clock_anim", open);
		Assert.Equal("Chair1", Cus().m_EquipID);
		r.Do("wait 2");
		Assert.Equal("54", Run.Text("LeftTime"));
	}

	[Fact]
	public void ACustomerDroppedOnHerStationSitsThereAndElsewhereGoesBack()
	{
		Run r = Day();
		// 288 200 is Mask1, which does not match her WashFace request, so the drop is refused and
		// she goes back to Chair1's seat at (413, 96, 96).
		Assert.Contains("DragBack", r.Do("wait 10", "drag 893 170 288 200"));
		Assert.Equal("Chair1", Cus().m_EquipID);
		Assert.Equal(new Vector3(413, 96, 96), Cus().transform.position);
		r.Do("drag 893 170 520 150");
		Assert.Equal("Wash1", Cus().m_EquipID);
		Assert.True(LevelManager.m_pIns.GetEquip("Wash1").m_bHasCustomer);
		Assert.False(LevelManager.m_pIns.GetEquip("Chair1").m_bHasCustomer);
	}

	[Fact]
	public void TappingTheStationSendsTheOwnerWhoServes()
	{
		Run r = Washing();
		int hearts = Cus().m_HeartsManager.m_Hearts;
		// A tap on Wash1 queues the owner; within 8 seconds she has walked to BR1, served
		// WashFace, added one heart and moved the customer on to SelectCloth.
		Assert.Contains("WashFace", r.Do("click 520 150", "wait 8"));
		Assert.Equal("BR1", RoleMove.m_pIns.m_PosID);
		Assert.Equal(ServiceType.Service_SelectCloth, Cus().GetServiceType());
		Assert.Equal(50, Cus().m_Money);
		Assert.Equal(hearts + 1, Cus().m_HeartsManager.m_Hearts);
	}

	[Fact]
	public void TheCashierCollectsByTheMoneyFormula()
	{
		Run r = Washing();
		// Serves the wash, drags her to the cloth station at 295 520 and taps it, then ends the
		// mini game with Invoke_FinishMiniGame, which leaves her waiting to pay.
		r.Do("click 520 150", "wait 8", "drag 521 180 295 520", "click 295 520", "wait 5", "press Invoke_FinishMiniGame", "wait 5");
		Customer c = Cus();
		Assert.Equal(ServiceType.Service_PayMoney, c.GetServiceType());
		// Computed before paying, because paying moves her on to Leave; the int cast truncates the
		// product.
		int expected = (int)((c.m_Money + c.m_ToyMoney + (c.m_HeartsManager.m_Hearts - 1) * c.m_Money / Common.TIPRATION) * c.m_MoneyRatio);
		r.Do("click 743 480", "wait 8");
		// 743 480 is the cashier; the owner collects within 8 seconds, and the day's total shows
		// exactly the formula's amount.
		Assert.Equal(expected.ToString(), Run.Text("TotalMoney"));
		Assert.Equal(ServiceType.Service_Leave, c.GetServiceType());
	}

	[Fact]
	public void AMagazineAndACupGoOntoAWaitingCustomerAndTheMachineRefillsTheCups()
	{
		// Level5's AnnaCoffeeAssist of -1 follows Given's 1; the test expects the owner, not a
		// helper, to refill the cups, so she ends at GB1.
		Run r = Day(5, 5, Level5.Append(("AnnaCoffeeAssist", -1)).ToArray());
		r.Do("wait 10");
		// 819 260 is the magazine and 893 250 the waiting customer; the drop logs Page and marks
		// her as reading.
		Assert.Contains("Page", r.Do("drag 819 260 893 250"));
		Assert.True(Cus().m_UseEquipManager.m_bMagazine);
		int hearts = Cus().m_HeartsManager.m_Hearts;
		r.Do("drag 921 560 893 250");
		Assert.Equal(hearts + 1, Cus().m_HeartsManager.m_Hearts);
		Assert.False(GameObject.Find("Coffee1").renderer.enabled);
		// Three cups in all hide Coffee1 to Coffee3, so the tap on the machine at 921 560 starts a
		// refill that the owner runs from GB1.
		r.Do("drag 921 560 893 250", "drag 921 560 893 250");
		string refill = r.Do("click 921 560", "wait 10");
		Assert.Contains("DrinkMachineStart", refill);
		Assert.Contains("DrinkReady", refill);
		Assert.Equal("GB1", RoleMove.m_pIns.m_PosID);
		Assert.True(GameObject.Find("Coffee1").renderer.enabled);
	}

	[Fact]
	public void ARecordWithUsesLeftPlaysItsEffectAndItsCountDrops()
	{
		Run r = Day(5, 5, Level5);
		r.Do("wait 10");
		float ratio = RoleSpeedRatio();
		// Starting record 1 plays its tune, spends one of the two uses saved in AnnaDisk1Num,
		// updates the Disk1Num label and adds 1 to the owner's speed ratio.
		Assert.Contains("sound: RecordTune1", r.Do("click 580 600"));
		Assert.Equal(1, Run.Pref("AnnaDisk1Num"));
		Assert.Equal("1", Run.Text("Disk1Num"));
		Assert.Equal(ratio + 1, RoleSpeedRatio());
		Assert.Contains("Gramophone at (580, 600) anim DistMusic1", r.Do("screen"));
		r.Do("click 580 600");
		Assert.Equal(1, Run.Pref("AnnaDisk1Num"));
		// A second tap while the record plays spends no use; within 20 seconds the effect ends,
		// the level music returns and the ratio is back to where it was.
		Assert.Contains("sound: LevelMusic", r.Do("wait 20"));
		Assert.Equal(ratio, RoleSpeedRatio());
	}

	static float RoleSpeedRatio()
	{
		// m_move is private, so it is read by reflection; if the field is renamed, GetField
		// returns null and the test fails with a NullReferenceException.
		object move = typeof(RoleMove).GetField("m_move", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(RoleMove.m_pIns);
		return ((MoveUnit)move).m_fSpeedRatio;
	}

	[Fact]
	public void SeatedCustomersBuyTheFigurinesChosenInTheShop()
	{
		// Seed 19 and a null scene start at the menu, so the three Toy1 presses go through the
		// real shop into the level.
		Run r = Run.WithSeed(19, null, Given.Concat(new (string, object)[] { ("AnnaToyCabinet", 1), ("AnnaStoryTutorial", 1), ("AnnaEquipTutorial", 1) }).ToArray());
		r.Do("wait 1", "press Invoke_LoadMapMenuScene", "wait 2.5", "press Invoke_LoadShoppingScene", "wait 2.5", "press Toy1", "press Toy1", "press Toy1");
		GameRunningData.m_pIns.m_CurrentSelectLevel = 2;
		r.Do("press Invoke_StartGame", "wait 6");
		Assert.Equal("Scene_NewYork_1024", Application.loadedLevelName);
		ToyManager toys = LevelManager.m_pIns.m_ToyManager;
		Assert.Equal(3, toys.m_ToyNum);
		for (int i = 0; i < 60 && toys.m_ToyNum == 3; i++) r.Do("wait 1");
		Assert.False(LevelManager.m_pIns.m_EquipManager.BHasEmptyChair());   // seed 19 buys only once both chairs are taken
		Customer buyer = LevelManager.m_pIns.m_CustomerManager.m_CustomerMap.Values.Single(c => c.m_ToyMoney > 0);
		// The buyer pays 15 for the figurine and her money ratio becomes 1.1, and the level's
		// figurine total matches her 15.
		Assert.Equal(15, buyer.m_ToyMoney);
		Assert.Equal(1.1f, buyer.m_MoneyRatio);
		Assert.Equal(15, toys.m_ToyMoney);
	}

	[Fact]
	public void ACustomerLeftAloneTurnsAngryThenLeaves()
	{
		Run r = Day();
		r.Do("wait 9");
		Customer c = Cus();
		int hearts = c.m_HeartsManager.m_Hearts;
		// The waits are bounded: up to 120 seconds for the hearts to fall to 1, then 60 more for
		// 0, so a game that never drains them fails the asserts instead of hanging.
		for (int i = 0; i < 120 && c.m_HeartsManager.m_Hearts > 1; i++) r.Do("wait 1");
		Assert.Equal(CustomerMood.ANGRY, c.m_MoodState);
		Assert.Equal(0, LevelManager.m_pIns.m_CustomerManager.m_LeaveNum);
		for (int i = 0; i < 60 && c.m_HeartsManager.m_Hearts > 0; i++) r.Do("wait 1");
		Assert.True(c.m_bStartLeave);
		Assert.Equal(1, LevelManager.m_pIns.m_CustomerManager.m_LeaveNum);
		Assert.False(LevelManager.m_pIns.m_bPerfect);
	}

	[Fact]
	public void TheCoffeeHelperRefillsTheCups()
	{
		Run r = Day(5, 5, Level5);
		r.Do("wait 10", "drag 921 560 893 250", "drag 921 560 893 250", "drag 921 560 893 250");
		Assert.False(GameObject.Find("Coffee3").renderer.enabled);
		// With the helper owned, the cups come back within 10 seconds while the owner stays away
		// from the machine's GB1.
		Assert.Contains("DrinkReady", r.Do("wait 10"));
		Assert.True(GameObject.Find("Coffee3").renderer.enabled);
		Assert.NotEqual("GB1", RoleMove.m_pIns.m_PosID);
	}

	[Fact]
	public void PauseStopsTimeAndInputUntilContinueOrReplay()
	{
		Run r = Day();
		r.Do("wait 10", "press Invoke_Pause");
		string time = Run.Text("LeftTime");
		// While paused, the clock holds, the drag is ignored, the customer stays on Chair1 and the
		// screen offers Invoke_Continue.
		Assert.Contains("Invoke_Continue", r.Do("wait 3", "drag 893 170 520 150", "screen"));
		Assert.Equal(time, Run.Text("LeftTime"));
		Assert.Equal("Chair1", Cus().m_EquipID);
		// After Continue, 1.1 seconds pass before the drag, long enough for LeftTime to change,
		// and the same drag now seats her on Wash1.
		r.Do("press Invoke_Continue", "wait 1.1", "drag 893 170 520 150");
		Assert.NotEqual(time, Run.Text("LeftTime"));
		Assert.Equal("Wash1", Cus().m_EquipID);
		string replayed = r.Do("press Invoke_Pause", "press Invoke_ReplayLevel", "wait 5");
		Assert.Equal("Scene_NewYork_1024", Application.loadedLevelName);
		Assert.Contains("sound: LevelMusic (loop) volume 0.50", replayed);
		Assert.DoesNotContain("muted", replayed);
	}

	static void WaitForTheEnd(Run r)
	{
		// Waits up to 60 × 5 = 300 seconds for FinishPanel to show, and returns quietly if it
		// never does, so the failure is left to the assertions after it.
		for (int i = 0; i < 60 && !GameObject.Find("FinishPanel").GetComponent<UIPanel>().m_bShown; i++) r.Do("wait 5");
	}

	[Fact]
	public void ALostDayEndsWithTheFinishPanelAndReplayReloadsIt()
	{
		Run r = Day();
		WaitForTheEnd(r);
		string shown = r.Do("screen");
		// No customer was served, so every customer created ran away, and the losing pictures and
		// the closed mark are shown.
		Assert.Contains("RunAwayCustomerNum \"" + LevelManager.m_pIns.m_CustomerManager.m_CreateNum + "\"", shown);
		Assert.Contains("ServeredCustomerNum \"0\"", shown);
		Assert.Contains("SophiaCry at", shown);
		Assert.Contains("Eva_Loss at", shown);
		Assert.Contains("ClosedMark at", shown);
		r.Do("press Invoke_ReplayLevel", "wait 3");
		Assert.Equal("Scene_NewYork_1024", Application.loadedLevelName);
		Assert.Empty(LevelManager.m_pIns.m_CustomerManager.m_CustomerMap);
	}

	[Fact]
	public void ContinueAfterAWonDaySavesScoreRatingProgressAndMoney()
	{
		Run r = Day();
		r.Do("wait 9");
		// 300 at full hearts earns 60 in tips, so TotalMoney reads 360 and the finish panel splits
		// it into StandardMoney 300 and TipMoney 60.
		LevelManager.m_pIns.AddMoney(300, HeartsManager.MaxHeartsNum, 1f, 0);
		Assert.Equal(60, LevelManager.m_pIns.m_Tips);
		Assert.Equal("360", Run.Text("TotalMoney"));
		WaitForTheEnd(r);
		string shown = r.Do("screen");
		Assert.Contains("StandardMoney \"300\"", shown);
		Assert.Contains("TipMoney \"60\"", shown);
		Assert.Contains("Eva_Normal at", shown);
		r.Do("press Invoke_FinishGame", "wait 3");
		// Continue stores 360 as level 0's score with rating 1, raises the progress from 1 to 2,
		// saves the money as 360 and opens the map.
		Assert.Equal(360, Run.Pref("AnnaLevelScore0"));
		Assert.Equal(1, Run.Pref("AnnaLevelEvaluation0"));
		Assert.Equal(2, Run.Pref("AnnaFinalProgressLevel"));
		Assert.Equal(360, Run.Pref("AnnaMoney"));
		Assert.Equal("MapMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ThePayQueueFillsFromTheFrontAndMovesUpOneSlotAtATime()
	{
		Day().Do("wait 9");
		EquipManager equips = LevelManager.m_pIns.m_EquipManager;
		// Slots fill from the front: A gets PAY1, then B gets PAY2, and with both taken neither is
		// offered a slot; once A leaves PAY1, B is offered PAY1, one slot up.
		Equip first = equips.GetTopPayPos("A");
		Assert.Equal("PAY1", first.m_ID);
		first.SetCustomer(true, "A");
		Equip second = equips.GetTopPayPos("B");
		Assert.Equal("PAY2", second.m_ID);
		second.SetCustomer(true, "B");
		Assert.Null(equips.GetTopPayPos("A"));
		Assert.Null(equips.GetTopPayPos("B"));
		first.SetCustomer(false, "A");
		Assert.Equal("PAY1", equips.GetTopPayPos("B").m_ID);
	}

	[Fact]
	public void MoneyCountsTipsFigurinesAndRatioAndPassingExpertRatesTwo()
	{
		Run r = Day();
		r.Do("wait 9");
		LevelManager level = LevelManager.m_pIns;
		// 100 plus 15 in figurine money plus 10 in tips from 3 hearts gives 125; times 1.5 that is
		// 187.5, truncated to 187; m_bPerfect is already false.
		level.AddMoney(100, 3, 1.5f, 15);
		Assert.Equal(10, level.m_Tips);
		Assert.Equal(15, level.m_ToyMoney);
		Assert.Equal(187, level.m_Money);
		Assert.False(level.m_bPerfect);
		level.AddMoney(100, 1, 1f, 0);
		Assert.Equal(10, level.m_Tips);
		// Adding the expert score makes the target label show that score, and the day ends rated
		// Expert.
		level.AddMoney(level.m_LevelInfo.m_ExpertScore, HeartsManager.MaxHeartsNum, 1f, 0);
		Assert.Equal(level.m_LevelInfo.m_ExpertScore.ToString(), Run.Text("TargetMoney"));
		WaitForTheEnd(r);
		Assert.Contains("Eva_Expert at", r.Do("screen"));
	}

	[Fact]
	public void ACustomerTheOwnerIsAboutToServeKeepsWaitingInsteadOfLeaving()
	{
		Run r = Washing();
		r.Do("click 520 150");
		Customer c = Cus();
		// The customer is already queued for the owner after the tap, so losing a heart at 1
		// leaves her at 1, and she neither leaves nor counts as lost.
		c.m_HeartsManager.m_Hearts = 1;
		c.m_HeartsManager.SubHeart();
		Assert.Equal(1, c.m_HeartsManager.m_Hearts);
		Assert.False(c.m_bStartLeave);
		Assert.Equal(0, LevelManager.m_pIns.m_CustomerManager.m_LeaveNum);
	}

	[Fact]
	public void TheOwnerQueuesEachCustomerOnceAndWalksFreelyOnlyWhenIdle()
	{
		Run r = Washing();
		TaskManager tasks = RoleMove.m_pIns.m_taskManager;
		r.Do("click 520 150", "click 520 150");
		Assert.Single(tasks.m_taskList);
		// Two taps on Wash1 queued one task; a cashier tap while the owner is busy does not
		// redirect her current task.
		r.Do("click 743 480");
		Assert.NotEqual("Cashier", RoleMove.m_pIns.m_task.m_EndPos);
		// After the wash, tapping Mask1 at 288 200 sends her there; 5 seconds later the queue is
		// empty and she stands at Mask1's serving position.
		r.Do("wait 8", "click 288 200", "wait 5");
		Assert.Empty(tasks.m_taskList);
		Assert.Equal(LevelManager.m_pIns.GetEquip("Mask1").m_PosServe, RoleMove.m_pIns.m_PosID);
	}

	[Fact]
	public void ADraggedCustomerSnapsToAMatchingStationUntilPulledAway()
	{
		Run r = Day();
		r.Do("wait 10");
		Customer c = Cus();
		Vector3 seat = LevelManager.m_pIns.GetEquip("Wash1").GetEquipUsePos();
		// Input.Feed takes bottom-left coordinates: 893 470 and 520 490 are the drag command's 893
		// 170 and 520 150 with y flipped against the 640-pixel screen height.
		Input.Feed(new Vector3(893, 470), true);
		r.Host.Frames(1);
		Input.Feed(new Vector3(520, 490), true);
		r.Host.Frames(1);
		Assert.Equal((Vector2)seat, (Vector2)c.transform.position);
		// Held 40 pixels away, the customer stays snapped to Wash1's seat; at 180 pixels she
		// follows the pointer again, and released there she returns to Chair1.
		Input.Feed(new Vector3(560, 490), true);
		r.Host.Frames(1);
		Assert.Equal((Vector2)seat, (Vector2)c.transform.position);
		Input.Feed(new Vector3(700, 490), true);
		r.Host.Frames(1);
		Assert.NotEqual((Vector2)seat, (Vector2)c.transform.position);
		Input.Feed(new Vector3(700, 490), false);
		r.Host.Frames(1);
		Assert.Equal("Chair1", c.m_EquipID);
	}
}
