// The map and the shop, driven from the main menu as a user drives the host.
using System.Linq;
using UnityEngine;
using Xunit;

public class MapShopTests
{
	/// <summary>Anna at that level with that money, both tutorials done, walked from the menu into the shop.</summary>
	static Run Shop(int level, int money, params (string, object)[] more)
	{
		(string, object)[] anna = { ("ProfileName0", "Anna"), ("CurProfileIndex", 0), ("AnnaFinalProgressLevel", level), ("AnnaMoney", money),
			("AnnaStoryTutorial", 1), ("AnnaEquipTutorial", 1), ("AnnaGameTutorial", 1) };
		Run r = Run.With(null, anna.Concat(more).ToArray());
		// Map, then shop, with 2.5 seconds for each load; the assert fails early if the walk stops
		// short of the shop.
		r.Do("wait 1", "press Invoke_LoadMapMenuScene", "wait 2.5", "press Invoke_LoadShoppingScene", "wait 2.5");
		Assert.Equal("Shopping", Application.loadedLevelName);
		return r;
	}

	/// <summary>A new profile: created, the story's continue, the map's play.</summary>
	static Run NewProfileShop()
	{
		Run r = new Run();
		// A new profile's path: type the name, confirm it, open the map, play the story tutorial
		// scene, then the shop, with no prefs seeded first.
		r.Do("wait 1", "type Anna", "press Invoke_VerifyCreateProfile", "press Invoke_LoadMapMenuScene", "wait 2.5",
			"press Invoke_LoadTutorialScene", "wait 2.5", "press Invoke_LoadShoppingScene", "wait 2.5");
		return r;
	}

	static string Role() { return GameHost.Describe(GameObject.Find("MainRole")); }

	[Fact]
	public void AfterAWonLevelTheOwnerWalksToTheNewMarkerInTheNewCityLook()
	{
		Run r = Run.With(null, ("ProfileName0", "Anna"), ("CurProfileIndex", 0), ("AnnaFinalProgressLevel", 10), ("AnnaStoryTutorial", 1));
		r.Do("wait 1", "press Invoke_LoadMapMenuScene", "wait 2.5");
		Assert.StartsWith("MainRole at (856, 130) anim Stand_front", Role());
		Assert.Contains("material Role_NewYork", Role());
		// Finishing level 10 and reloading the map starts the move to Paris: after 2.1 seconds she
		// greets in the Paris look and the pending flag is cleared.
		GameRunningData.m_pIns.FinishLevel(10, 100, 1);
		GameRunningData.m_pIns.LoadScene("MapMenu");
		r.Do("wait 2.1");
		Assert.StartsWith("MainRole at (856, 130) anim Say_hello", Role());
		Assert.Contains("material Role_Paris", Role());
		Assert.False(GameRunningData.m_pIns.m_bNeedPlayLevelFinish);
		r.Do("wait 1");
		Assert.Contains("anim Walk_left", Role());
		// The walk left to (100, 260) takes under 8 seconds; she then greets, stands, and after 9
		// idle seconds plays the bored idle.
		r.Do("wait 8");
		Assert.StartsWith("MainRole at (100, 260) anim Say_hello", Role());
		r.Do("wait 1");
		Assert.Contains("anim Stand_front", Role());
		r.Do("wait 9");
		Assert.Contains("anim Idle_bore", Role());
		r.Do("press Invoke_LoadMainMenuScene", "wait 2.5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TheFirstVisitSeedsTheGivenEquipmentAndShowsWhatTheLevelAllows()
	{
		string shown = Shop(1, 5000).Do("screen");
		// The first shop visit writes the given equipment, Chair1 and Cloth1 at level 1, while
		// Hair1 and Chair3 get no key.
		Assert.Equal(1, Run.Pref("AnnaChair1"));
		Assert.Equal(1, Run.Pref("AnnaCloth1"));
		Assert.False(PlayerPrefs.HasKey("AnnaHair1"));
		Assert.False(PlayerPrefs.HasKey("AnnaChair3"));
		Assert.Contains("Equip(Clone) at (891, 200) uv (69.0, 563.0", shown);
		Assert.Contains("Equip(Clone) at (780, 420) uv (128.0, 832.0", shown);
		Assert.DoesNotContain("(267, 388)", shown);
		Assert.Contains("Money \"5000\"", shown);
		Assert.Contains("Disk1Num hidden \"0\"", shown);
	}

	[Fact]
	public void UpgradingEquipmentChargesTheNextLevelsPriceUpToTheMax()
	{
		Run r = Shop(1, 7000);
		// 891 180 is Chair1; from level 1 the next level costs 2000 and the one after 4000, so
		// 7000 − 2000 − 4000 leaves 1000, and level 3 offers no further buy.
		Assert.Contains("CanBuyPrice \"2000\"", r.Do("click 891 180", "screen"));
		string bought = r.Do("press Invoke_ConfirmBuy", "screen");
		Assert.Equal(2, Run.Pref("AnnaChair1"));
		Assert.Equal(5000, Run.Pref("AnnaMoney"));
		Assert.Contains("Money \"5000\"", bought);
		Assert.Contains("Equip(Clone) at (891, 200) uv (134.0, 563.0", bought);
		Assert.Contains("CanBuyPrice \"4000\"", r.Do("click 891 180", "screen"));
		r.Do("press Invoke_ConfirmBuy");
		Assert.Equal(3, Run.Pref("AnnaChair1"));
		Assert.Equal(1000, Run.Pref("AnnaMoney"));
		Assert.DoesNotContain("Invoke_ConfirmBuy", r.Do("click 891 180", "screen"));
	}

	[Fact]
	public void WithoutEnoughMoneyTheCannotBuyPanelShowsThePrice()
	{
		Run r = Shop(1, 400);
		string chair = r.Do("click 891 180", "screen");
		Assert.Contains("CanNotBuyPrice \"2000\"", chair);
		Assert.Contains("NotEnoughMoney", chair);
		// With 400, the 500 item at 860 400 cannot be bought while the 300 coffee helper at 780
		// 400 can; nothing is confirmed, so the money stays 400.
		Assert.Contains("CanNotBuyPrice \"500\"", r.Do("press Invoke_ClosePanel", "click 860 400", "screen"));
		Assert.Contains("CanBuyPrice \"300\"", r.Do("press Invoke_ClosePanel", "click 780 400", "screen"));
		Assert.Equal(400, Run.Pref("AnnaMoney"));
	}

	[Fact]
	public void RecordsAdd3UsesEachTimeAndShowOnlyOnceGiven()
	{
		Run r = Shop(8, 4000);
		string shown = r.Do("screen");
		Assert.Contains("Disk2Num \"0\"", shown);
		Assert.Contains("Disk3Num hidden", shown);
		// At level 8 the second record is on sale and shown, while the third is still hidden and
		// has no back.
		Assert.Contains("DiskBack2 at", shown);
		Assert.DoesNotContain("DiskBack3", shown);
		// 377 490 is record 1 at 1500; each purchase adds three uses (0 → 3 → 6) and sets
		// AnnaDisk1 to 1, taking the money from 4000 to 2500 to 1000.
		Assert.Contains("CanBuyPrice \"1500\"", r.Do("click 891 180", "press Invoke_ClosePanel", "click 377 490", "screen"));
		r.Do("press Invoke_ConfirmBuy");
		Assert.Equal(3, Run.Pref("AnnaDisk1Num"));
		Assert.Equal(2500, Run.Pref("AnnaMoney"));
		Assert.Contains("Disk1Num \"6\"", r.Do("click 377 490", "press Invoke_ConfirmBuy", "screen"));
		Assert.Equal(1000, Run.Pref("AnnaMoney"));
		Assert.Equal(1, Run.Pref("AnnaDisk1"));
	}

	[Fact]
	public void HiringTheCoffeeHelperAndUpgradingTheOwnerFollowTheirPrices()
	{
		Run r = Shop(1, 3000);
		// The helper costs 300, leaving 2700, and can be bought only once, since its panel then
		// has no buy button.
		r.Do("click 780 400", "press Invoke_ConfirmBuy");
		Assert.Equal(1, Run.Pref("AnnaCoffeeAssist"));
		Assert.Equal(2700, Run.Pref("AnnaMoney"));
		string hired = r.Do("screen");
		Assert.Contains("Equip(Clone) at (780, 420) uv (192.0, 832.0", hired);
		Assert.Contains("uv (64.0, 928.0", hired);
		Assert.DoesNotContain("Invoke_ConfirmBuy", r.Do("click 780 400", "screen"));
		// Each pass reads the price before confirming: the owner's three upgrades cost 0, 800 and
		// 1600, leaving 2700 − 2400 = 300, with AnnaMainRole at 3.
		foreach (int price in new[] { 0, 800, 1600 })
			Assert.Contains("CanBuyPrice \"" + price + "\"", r.Do("click 700 400", "screen", "press Invoke_ConfirmBuy"));
		Assert.Equal(3, Run.Pref("AnnaMainRole"));
		Assert.Equal(300, Run.Pref("AnnaMoney"));
		string maxed = r.Do("click 700 400", "screen");
		Assert.DoesNotContain("Invoke_ConfirmBuy", maxed);
		Assert.DoesNotContain("uv (32.0, 928.0", maxed);   // the level-2 badge went with the upgrade
	}

	/// <summary>
	/// The labels of the 16 cabinet slots joined by commas, with an empty field for an empty slot.
	/// </summary>
	static string Caps() { return string.Join(",", Enumerable.Range(1, 16).Select(i => GameObject.Find("ModelCap" + i).GetComponent<UIListItem>().Text)); }

	[Fact]
	public void PickedFigurinesFillTheCabinetAndGoToTheLevel()
	{
		Run r = Shop(1, 0);
		r.Do("press Toy1", "press Toy11");
		Assert.StartsWith("Indigenous,BatCat,,", Caps());
		r.Do("press Invoke_StartGame");
		// StartGame hands the level each slot's figurine as a zero-based index, Toy1 as 0 and
		// Toy11 as 10, with -1 for an empty slot.
		Assert.Equal(new[] { 0, 10, -1 }, GameRunningData.m_pIns.m_ArrayModelCapsInfo.Take(3));
	}

	[Fact]
	public void TheMarketingLevelUnlocksFigurinesAndTheCabinetHolds16()
	{
		string shown = Shop(1, 0).Do("screen");
		// Without a marketing level, Toy12 is on offer and Toy7 is not; at marketing level 4, Toy3
		// appears but Toy4 does not.
		Assert.Contains("Toy12 [UIListItem]", shown);
		Assert.DoesNotContain("Toy7 [", shown);

		Run r = Shop(1, 0, ("AnnaModelMarketingLevel", 4));
		shown = r.Do("screen");
		Assert.Contains("Toy3 [UIListItem] \"Alloy Man\"", shown);
		Assert.DoesNotContain("Toy4 [", shown);
		// Seventeen presses fill all 16 slots, and the extra press adds nothing.
		for (int i = 0; i < 17; i++) r.Do("press Toy3");
		Assert.Equal(string.Join(",", Enumerable.Repeat("Alloy Man", 16)), Caps());
		// Pressing a filled slot and then a figurine replaces that slot, so the fifth becomes Egg
		// Dragon.
		r.Do("press ModelCap5", "press Toy13");
		Assert.Equal("Egg Dragon", Caps().Split(',')[4]);
	}

	[Fact]
	public void ANewPlayerIsWalkedThroughTheShopToTheTutorialLevel()
	{
		Run r = NewProfileShop();
		Assert.Equal("Shopping", Application.loadedLevelName);
		Assert.Equal(1, Run.Pref("AnnaChair1"));
		// The equipment tutorial steps from EquipTip1 to EquipTip6 as its buttons are pressed, and
		// picking a figurine turns StartGame into OK.
		Assert.Contains("EquipTip1 at", r.Do("screen"));
		Assert.Contains("EquipTip2 at", r.Do("press Invoke_StartTutorial", "screen"));
		Assert.Contains("EquipTip5 at", r.Do("press Invoke_StartSelect", "press Invoke_StartSelect", "press Invoke_StartSelect", "screen"));
		string picked = r.Do("press Toy1", "screen");
		Assert.Contains("EquipTip6 at", picked);
		Assert.Contains("Invoke_StartGame [UIButton] \"OK\"", picked);
		r.Do("press Invoke_StartGame");
		// Starting marks the equipment tutorial done and sends the game to the tutorial level
		// rather than one chosen on the map.
		Assert.Equal(1, Run.Pref("AnnaEquipTutorial"));
		Assert.True(GameRunningData.m_pIns.m_bIsTutorial);
		Assert.Equal("Tutorial_Game_1024", GameRunningData.m_pIns.m_WillBeLoadSceneName);
		Assert.Equal(0, GameRunningData.m_pIns.m_ArrayModelCapsInfo[0]);
	}

	[Fact]
	public void TheShopTutorialLocksEverythingButItsOwnStep()
	{
		Run r = NewProfileShop();
		// During the tutorial, a chair tap opens no buy panel, and the map button, the figurines
		// and StartGame answer no control until their step.
		Assert.DoesNotContain("NotEnoughMoney", r.Do("click 891 180", "screen"));
		Assert.Contains("no control Invoke_LoadMapMenuScene", r.Do("press Invoke_LoadMapMenuScene"));
		Assert.Contains("no control Toy1", r.Do("press Invoke_StartTutorial", "press Toy1"));
		Assert.Contains("no control Invoke_StartGame", r.Do("press Invoke_StartGame"));
	}

	[Fact]
	public void BuyingTipsShowOnLevels3To5OnceAndLockTheShopMeanwhile()
	{
		Run r = Shop(3, 5000);
		// From level 3 the first chair tap shows the buying tip instead of a price; two OKs close
		// it and save AnnaBuyTutorial_Level3, after which prices show and the tip stays away.
		string tip = r.Do("click 891 180", "screen");
		Assert.Contains("  BuyTip at", tip);
		Assert.DoesNotContain("CanBuyPrice", tip);
		Assert.Contains("BuyMagazineTip at", r.Do("press Invoke_ButTutorialOK", "screen"));
		r.Do("press Invoke_ButTutorialOK");
		Assert.Equal(1, Run.Pref("AnnaBuyTutorial_Level3"));
		Assert.Contains("CanBuyPrice", r.Do("click 891 180", "screen"));
		r.Do("press Invoke_ClosePanel", "press Invoke_LoadMapMenuScene", "wait 2.5", "press Invoke_LoadShoppingScene", "wait 2.5");
		Assert.DoesNotContain("  BuyTip at", r.Do("screen"));

		// Levels 4 and 5 have their own tips, for juice and for records.
		Assert.Contains("BuyJuiceTip at", Shop(4, 0).Do("screen"));
		Assert.Contains("BuyCDTip at", Shop(5, 0).Do("screen"));
	}

	[Fact]
	public void StartPlaysTheModelPanelThenLoadsTheLevelAndBackGoesToTheMap()
	{
		Run r = Shop(1, 0);
		r.Do("press Invoke_LoadMapMenuScene", "wait 2.5");
		Assert.Equal("MapMenu", Application.loadedLevelName);
		r.Do("press Invoke_LoadShoppingScene", "wait 2.5", "press Invoke_StartGame", "wait 1.3");
		// 1.3 seconds after StartGame the shop is still loaded while the model panel plays; 0.3
		// seconds later the level is the scene to load.
		Assert.Equal("Shopping", Application.loadedLevelName);
		r.Do("wait 0.3");
		Assert.Equal("Scene_NewYork_1024", GameRunningData.m_pIns.m_WillBeLoadSceneName);
		Assert.False(GameRunningData.m_pIns.m_bIsTutorial);
	}
}
