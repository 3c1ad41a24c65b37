// The styling mini-games a styling service opens in the level scene, then their rules.
using UnityEngine;
using Xunit;

public class MiniGameTests
{
	/// <summary>
	/// Drags the first waiting customer onto the mask station. A click at the same point then
	/// starts her service.
	/// </summary>
	const string OnMask = "drag 893 170 288 200";

	static string Uv(string name) { return GameObject.Find(name).GetComponent<Sprite>().m_UV.ToString(); }
	static int Hearts() { return LevelTests.Cus().m_HeartsManager.m_Hearts; }
	/// <summary>
	/// Reads the input manager's non-public enable flag through reflection, to check that input is
	/// disabled while a mini-game is open.
	/// </summary>
	static bool InputOn() { return (bool)typeof(InputManager).GetField("m_bEnable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(InputManager.m_pIns); }

	[Fact]
	public void ServingAMaskOpensItsGameAndFinishPutsTheChosenMaskOn()
	{
		Run r = LevelTests.Day(1, 3);   // Woman2: SelectMask, then SelectCloth; she likes mask 1
		// Ten seconds let the customer arrive. The four seconds after the click let the mini-game
		// panel open.
		r.Do("wait 10", OnMask, "click 288 200", "wait 4");
		string open = r.Do("screen");
		Assert.Contains("Invoke_RightArray [UIButton]", open);
		Assert.Contains("MaskGameMask at (487, 349) uv (0.0, 480.0, 96.0, 96.0)", open);
		Assert.False(InputOn());
		// Each right press moves the mask's UV by one 96-wide cell, here from 0 to 96, which is
		// mask 1, the one she likes.
		string paged = r.Do("press Invoke_RightArray", "screen");
		Assert.Contains("MaskGameMask at (487, 349) uv (96.0, 480.0, 96.0, 96.0)", paged);
		Assert.Contains("Expression at (700, 200) uv (560.0, 289.0, 140.0, 140.0)", paged);
		int hearts = Hearts();
		// Finishing on the liked mask must put mask 1 on her, add one heart with its animation and
		// re-enable input. Five seconds later the game is gone and her next service, SelectCloth,
		// is current.
		r.Do("press Invoke_FinishMiniGame", "wait 0.1");
		Assert.Equal(1, LevelTests.Cus().GetCusFigure().m_MaskID);
		Assert.Equal(hearts + 1, Hearts());
		Assert.True(InputOn());
		Assert.Equal("Heart_add_MiniGame", GameObject.Find("AddHeart0").GetComponent<Sprite>().m_AnimName);
		Assert.DoesNotContain("MaskGameMask", r.Do("wait 5", "screen"));
		Assert.Equal(ServiceType.Service_SelectCloth, LevelTests.Cus().GetServiceType());
	}

	[Fact]
	public void ArrowsWrapAtBothEndsOverTheFiveOptionsOfHerSex()
	{
		// The bias is the first UV cell of her sex's five masks: 5 for Man2, 0 for Woman2. Left
		// from option 0 wraps to the last one, for example (4+5)*96 = 864 for Man2, and right
		// wraps back to the bias cell.
		foreach ((int seed, int bias) in new[] { (1, 5), (3, 0) })   // Man2, Woman2; both dislike option 0
		{
			Run r = LevelTests.Day(1, seed);
			r.Do("wait 10", OnMask, "click 288 200", "wait 4", "press Invoke_LeftArray");
			Assert.Equal(new Vector4((4 + bias) * 96, 480, 96, 96).ToString(), Uv("MaskGameMask"));
			r.Do("press Invoke_RightArray");
			Assert.Equal(new Vector4(bias * 96, 480, 96, 96).ToString(), Uv("MaskGameMask"));
			int hearts = Hearts();
			// Finishing on option 0, which both dislike, stores the bias as the mask ID and costs
			// one heart.
			r.Do("press Invoke_FinishMiniGame", "wait 0.1");
			Assert.Equal(bias, LevelTests.Cus().GetCusFigure().m_MaskID);
			Assert.Equal(hearts - 1, Hearts());
			Assert.Equal("Heart_sub_MiniGame", GameObject.Find("SubHeart0").GetComponent<Sprite>().m_AnimName);
		}
	}

	[Fact]
	public void JewelsPleaseOnlyWithAllThreeSlotsFilled()
	{
		// Woman5 at level 31: SelectMask, SelectHat, SelectCloth, then SelectJewels.
		Run r = LevelTests.Day(31, 37, ("AnnaHair1", 1), ("AnnaJewel1", 1));
		// Each stage drags her from the previous station to the next, clicks, waits for the game,
		// finishes on its default option and waits five seconds. The fourth stage opens the jewel
		// game.
		r.Do("wait 10", OnMask, "click 288 200", "wait 4", "press Invoke_FinishMiniGame", "wait 5",
			"drag 288 200 267 340", "click 267 340", "wait 4", "press Invoke_FinishMiniGame", "wait 5",
			"drag 281 370 295 520", "click 295 520", "wait 4", "press Invoke_FinishMiniGame", "wait 5",
			"drag 290 510 598 380", "click 598 380", "wait 4");
		CustomerFigure figure = LevelTests.Cus().GetCusFigure();
		Assert.Equal((0, 0), (figure.m_HairID, figure.m_ClothID));   // hat and cloth 0 put on; she came in 4
		Assert.Contains("PickGameFinish", r.Do("screen"));
		// Two clicks fill two of the three earring slots, so the first two earrings must show
		// different UVs.
		r.Do("click 493 365", "click 636 278");
		Assert.NotEqual(Uv("Earring0"), Uv("Earring1"));
		int hearts = Hearts();
		string empty = Uv("Earring1");
		// Finishing with a slot still empty costs a heart, and the click made after finishing must
		// not change the second earring.
		r.Do("press Invoke_FinishMiniGame", "click 370 361", "wait 1.1");
		Assert.Equal(empty, Uv("Earring1"));
		Assert.Equal(hearts - 1, Hearts());
		// Reopens the jewel game for the same customer directly. Filling all three slots before
		// finishing must then add a heart.
		GameManager.m_pIns.EnableGame(GameType.Game_ChangeJewel, LevelTests.Cus().m_ID);
		r.Do("click 493 365", "click 370 361", "click 636 278");
		hearts = Hearts();
		r.Do("press Invoke_FinishMiniGame");
		Assert.Equal(hearts + 1, Hearts());
	}

	[Fact]
	public void ATintColoursOnlyTheMarkedPixelsAndCloseUndoesIt()
	{
		Run r = LevelTests.Day(31, 11);   // Man4 (head 9): ColorFace, then ColorEye, on a mask station
		Texture2D head = GameManager.m_pIns.m_ModifyPic.GetComponent<ChangeFace>().m_Texture;
		// Both pixels sit at offsets inside the head's texture cell at (864, 928). The corner
		// pixel serves as an unmarked control.
		Color Skin() => head.GetPixel(864 + 48, 928 + 20);
		Color Eye() => head.GetPixel(864 + 35, 928 + 52);
		Color corner = head.GetPixel(864 + 2, 928 + 2), skin = Skin(), eye = Eye();
		r.Do("wait 10", OnMask, "click 288 200", "wait 4");
		Assert.Contains("Invoke_ChooseType1 [UIButton]", r.Do("screen"));
		// The skin tint must change only the skin pixel, leaving the eye and corner pixels as they
		// were.
		r.Do("press Invoke_ChooseType1");
		Assert.Equal(0.6f, Skin().r, 3);
		Assert.Equal(0.52f, Skin().b, 3);
		Assert.Equal(eye, Eye());
		Assert.Equal(corner, head.GetPixel(864 + 2, 928 + 2));
		// After finishing and 1.1 seconds, the skin pixel is back to its first colour, so the tint
		// lasts only while the game is open.
		r.Do("press Invoke_FinishMiniGame", "wait 1.1");
		Assert.Equal(skin, Skin());
		// The next service, ColorEye, opens on the same station. Its tint changes only the eye
		// pixel, and finishing undoes it in the same way.
		r.Do("wait 4", "click 288 200", "wait 4", "press Invoke_ChooseEye1");
		Assert.Equal(0.28f, Eye().b, 3);
		Assert.Equal(skin, Skin());
		r.Do("press Invoke_FinishMiniGame", "wait 1.1");
		Assert.Equal(eye, Eye());
	}

	[Fact]
	public void ChangeBodyPartRefusesBeforeTheFirstBodyFrame()
	{
		LevelTests.Day();
		// A figure built directly has no body frame yet, so the first hair change must leave ID 0.
		// Hair 3 sticks only after SetAnimName gives it a frame.
		FigureManager figure = new FigureManager();
		figure.InitSprite(0, SexType.Female, "none");
		figure.ChangeBodyPart(BodyPart.BodyPart_Hair, 3);
		Assert.Equal(0, figure.m_Figure.m_HairID);
		figure.SetAnimName("Stand_front");
		figure.ChangeBodyPart(BodyPart.BodyPart_Hair, 3);
		Assert.Equal(3, figure.m_Figure.m_HairID);
	}
}
