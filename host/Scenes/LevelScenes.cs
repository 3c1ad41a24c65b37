// The salon day: Scene_<City>_1024 and its _512 twin, one builder for all. It holds the level's
// managers, the owner, the HUD and its panels, the mini-games, the scene effects and the prefabs
// the code instantiates (customers, helpers, equipment, body parts).
using System.Linq;
using UnityEngine;
using static Build;

static partial class Scenes
{
	static partial void RegisterLevels()
	{
		// Both texture sizes of every city map to one builder, so Scene_X_1024 and Scene_X_512
		// build the same objects.
		foreach (string city in Common.CityString)
		{
			Engine.RegisterScene("Scene_" + city + "_1024", Level);
			Engine.RegisterScene("Scene_" + city + "_512", Level);
		}
	}

	static Material[] Materials(string name, int count)
	{
		// Numbers from zero: Materials("HairNew", 2) gives HairNew0 and HairNew1.
		return Enumerable.Range(0, count).Select(i => new Material(name + i)).ToArray();
	}

	/// <summary>A prefab object with the game's Sprite; hidden ones start with their renderer off.</summary>
	static GameObject SpritePrefab(string name, GameObject parent = null, bool shown = true)
	{
		// Unlike Build.Sprite this sets no layout position, and a hidden one still gets its Sprite
		// but starts with the renderer off.
		GameObject go = Obj(name, parent);
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material(name);
		go.renderer.enabled = shown;
		go.AddComponent<Sprite>();
		return go;
	}

	/// <summary>
	/// Fills one Prefabs object with the templates the level code instantiates, each built by a
	/// closure handed to Build.Prefab, plus five material sets of two numbered materials each.
	/// </summary>
	static void LevelPrefabs()
	{
		Prefabs p = Add<Prefabs>(Obj("Prefabs"));
		p.m_Customer = Prefab(() =>
		{
			GameObject cus = SpritePrefab("Customer");
			cus.AddComponent<Customer>();
			// A customer carries six shown sprite children, the first named by
			// HeartsManager.SpriteName, and a HeartAnim child that starts hidden.
			foreach (string child in new[] { HeartsManager.SpriteName, "Target", "AngryFace", "DragToEquipTip", "Read_Book", "Bag" })
				SpritePrefab(child, cus);
			SpritePrefab("HeartAnim", cus, false).AddComponent<HeartAnim>();
			return cus;
		});
		p.m_Assistant = Prefab(() =>
		{
			GameObject helper = SpritePrefab("Assistant");
			Assistant a = helper.AddComponent<Assistant>();
			// The helper's action sprite starts hidden and its ActionController points back at the
			// helper, the same pairing Level makes for the owner; the AssistantLevel sprite is
			// shown.
			a.m_ActionObject = SpritePrefab("AssistantAction", helper, false);
			a.m_ActionObject.AddComponent<ActionController>().MainRole = helper;
			a.m_LevelObject = SpritePrefab("AssistantLevel", helper);
			return helper;
		});
		p.m_Equip = Prefab(() => SpritePrefab("Equip"));
		p.m_EquipShineStar = Prefab(() => SpritePrefab("ShineStar"));
		p.m_HeartObj = Prefab(() => SpritePrefab("TaskLabel"));
		p.m_BodyPart = Prefab(() => SpritePrefab("BodyPart"));
		p.m_BodyHair = Prefab(() => SpritePrefab("BodyHair"));
		p.m_BodyMale = Prefab(() => SpritePrefab("Body"));
		// The figure template is a bare object with no renderer or Sprite.
		p.m_EmptyObj = Prefab(() => Obj("Figure"));
		p.HairNew = Materials("HairNew", 2);
		p.HairOri = Materials("HairOri", 2);
		p.BodyOri = Materials("BodyOri", 2);
		p.BodyNew = Materials("BodyNew", 2);
		p.Effect = Materials("Effect", 2);
	}

	static void Level()
	{
		// Prefabs come first; the UI must exist before InputManager, which receives its root
		// object.
		LevelPrefabs();
		Camera();
		GameObject musicObj = Obj("MusicController");
		musicObj.tag = "MusicController";
		// The music object plays LevelMusic from its own AudioSource, and four children
		// RecordTune1 to RecordTune4 each add one more, handed to MusicController in that order.
		Music(musicObj, "LevelMusic");
		MusicController music = Add<MusicController>(musicObj);
		music.m_audioSource = Enumerable.Range(1, 4).Select(i => Music(Obj("RecordTune" + i, music.gameObject), "RecordTune" + i)).ToArray();

		Add<LevelManager>(Obj("LevelManager"));
		GameUIController ui = LevelUI();
		Add<InputManager>(Obj("InputManager"), i => i.UIobj = ui.gameObject);
		// Nothing in the code sets m_state: the scene's value lets the owner walk.
		RoleMove role = Add<RoleMove>(Sprite("MainRole", null).gameObject, r => r.m_state = RoleMove.RoleState.MOVE);
		// The owner's action sprite is a hidden child whose ActionController points back to the
		// owner.
		role.m_ActionObject = Sprite("MainRoleAction", role.gameObject).gameObject;
		role.m_ActionObject.renderer.enabled = false;
		Add<ActionController>(role.m_ActionObject, a => a.MainRole = role.gameObject);

		// Scene effects start hidden in two ways: the coffee machine, toy purchase and money
		// animation keep an active object with the renderer off, while the closed mark and freeze
		// clock are deactivated whole; only the time clock starts visible, at layout (60, 60), a
		// spot the freeze clock shares.
		SceneEffectRender effects = Add<SceneEffectRender>(Obj("SceneEffectRender"));
		effects.m_CoffeeMachine = Sprite("CoffeeMachine", null, 880, 470).gameObject;
		effects.m_CoffeeMachine.renderer.enabled = false;
		Add<CoffeeMachine>(effects.m_CoffeeMachine);
		effects.m_TimeClock = Sprite("TimeClock", null, 60, 60).gameObject;
		Add<ClockTime>(effects.m_TimeClock);
		effects.m_ToyBuy = Sprite("ToyBuy", null).gameObject;
		effects.m_ToyBuy.renderer.enabled = false;
		effects.m_MoneyAnim = Sprite("MoneyAnim", null, 743, 460).gameObject;
		effects.m_MoneyAnim.renderer.enabled = false;
		Add<MoneyAnim>(effects.m_MoneyAnim);
		effects.m_ClosedMark = Visual("ClosedMark", null, 480, 100);
		effects.m_ClosedMark.active = false;
		effects.m_FreezeClock = Visual("FreezeClock", null, 60, 60);
		effects.m_FreezeClock.active = false;

		Add<EquipUseEffect>(Obj("EquipUseEffect"));
		// The gramophone starts with its renderer off and carries the GramophoneEffect tag along
		// with its script.
		GameObject gramophone = Sprite("Gramophone", null, 580, 600).gameObject;
		gramophone.renderer.enabled = false;
		gramophone.tag = "GramophoneEffect";
		Add<GramophoneEffect>(gramophone);
		Add<ToyNum>(Sprite("ToyNum", null, 140, 440).gameObject);
		// CustomerAttachDisplay is only a named, empty object.
		Obj("CustomerAttachDisplay");
		// LevelLabels goes in last; it only renames objects for the screen listing.
		Add<LevelLabels>(Obj("LevelLabels"));
	}

	/// <summary>Heart effects of the mini-games: each plays its sprite and a short animation, then hides.</summary>
	static GameObject[] HeartEffects(string name, int count)
	{
		// Each effect is named from zero and spaced 30 layout pixels apart from x 480 at y 200:
		// AddHeart0 sits at 480, AddHeart2 at 540; all share one 0.5 s clip name, such as
		// AddHeartRise, with no end event.
		return Enumerable.Range(0, count).Select(i =>
		{
			GameObject go = Sprite(name + i, null, 480 + 30 * i, 200).gameObject;
			go.renderer.enabled = false;
			Add<HeartEffectCallback>(go);
			Add<Animation>(go).AddClip(new AnimationClip(name + "Rise", 0.5f, null));
			return go;
		}).ToArray();
	}

	static GameUIController LevelUI()
	{
		// The UI root is tagged UIController; the HUD and the panel manager sit under it, while
		// the two heart effect controllers are separate scene-root objects.
		GameObject root = Obj("GameUIController");
		root.tag = "UIController";
		GameUIController ui = Add<GameUIController>(root);
		Add<AddHeartsEffectController>(Obj("AddHeartsEffectController"), c => c.AddHeartsEffects = HeartEffects("AddHeart", 3));
		Add<SubHeartsEffectController>(Obj("SubHeartsEffectController"), c => c.SubHeartsEffects = HeartEffects("SubHeart", 3));

		GameObject hud = Obj("HUD", root);
		Add<UIShakeController>(hud);
		ui.m_strTotalMoney = Text("TotalMoney", hud, "0");
		ui.m_strTargetMoney = Text("TargetMoney", hud);
		ui.m_strLeftTime = Text("LeftTime", hud);
		// Four record counters, Disk1Num to Disk4Num, the same names the shop uses.
		ui.m_ClickNumberArray = Enumerable.Range(1, 4).Select(i => Text("Disk" + i + "Num", hud).gameObject).ToArray();
		ui.m_ToyLevelUpTip = Visual("ToyLevelUpTip", hud);
		ui.m_ToyLevelUpTip.renderer.enabled = false;
		ui.m_Expression = Sprite("Expression", hud, 700, 200).gameObject;
		// The expression sprite starts inactive and is the same object GameManager later receives
		// as its expression.
		ui.m_Expression.active = false;

		GameObject panels = Obj("UIPanelManager", root);
		// GamePanel is the panel shown at start; it holds nothing itself, the HUD controls being
		// outside the panel manager.
		UIPanelManager manager = Add<UIPanelManager>(panels, m => m.initialPanel = "GamePanel");
		ui.UIPanelManagerObj = panels;
		Panel("GamePanel", panels);
		// ChangePanel labels the button with the panel name, so Text is set after it; the button
		// is named Invoke_Pause, both switching to PausePanel and calling that method.
		ChangePanel(hud, manager, "PausePanel", ui, "Invoke_Pause").Text = "Pause";
		Button(hud, ui, "Invoke_LoadHowToPlayScene", "How to play");

		GameObject pause = Panel("PausePanel", panels);
		// Continue returns to GamePanel and calls Invoke_Continue; the other pause buttons only
		// call their methods.
		ChangePanel(pause, manager, "GamePanel", ui, "Invoke_Continue").Text = "Continue";
		Button(pause, ui, "Invoke_ReplayLevel", "Replay");
		Button(pause, ui, "Invoke_LoadMapMenuScene", "Map");
		Button(pause, ui, "Invoke_LoadMainMenuScene", "Menu");

		GameObject finish = Panel("FinishPanel", panels);
		ui.m_strStandardMoney = Text("StandardMoney", finish);
		ui.m_strTipMoney = Text("TipMoney", finish);
		ui.m_strToyMoney = Text("ToyMoney", finish);
		ui.m_strFinishTotalMoney = Text("FinishTotalMoney", finish, "0");
		ui.m_RunAwayCustomerNum = Text("RunAwayCustomerNum", finish);
		ui.m_ServeredCustomerNum = Text("ServeredCustomerNum", finish);
		ui.m_SophiaHappyPic = Visual("SophiaHappy", finish);
		ui.m_SophiaCryPic = Visual("SophiaCry", finish);
		ui.m_Eva_Loss = Visual("Eva_Loss", finish);
		ui.m_Eva_Normal = Visual("Eva_Normal", finish);
		ui.m_Eva_Expert = Visual("Eva_Expert", finish);
		ui.m_Eva_Perfact = Visual("Eva_Perfect", finish);
		ui.m_Face_Lose = Visual("Face_Lose", finish);
		ui.m_Face_Normal = Visual("Face_Normal", finish);
		ui.m_Face_Expert = Visual("Face_Expert", finish);
		ui.m_Face_Perfact = Visual("Face_Perfect", finish);
		// The finish panel repeats Replay, Map and Menu with the pause panel's methods, adding
		// Continue through Invoke_FinishGame.
		Button(finish, ui, "Invoke_FinishGame", "Continue");
		Button(finish, ui, "Invoke_ReplayLevel", "Replay");
		Button(finish, ui, "Invoke_LoadMapMenuScene", "Map");
		Button(finish, ui, "Invoke_LoadMainMenuScene", "Menu");

		GameObject skin = Panel("ChooseSkinPanel", panels);
		// Each mini-game panel has its own Finish button back to GamePanel, all calling
		// Invoke_FinishMiniGame; the skin buttons call Invoke_ChooseType1 to 5 and the eye buttons
		// Invoke_ChooseEye1 to 5.
		ui.m_ChooseSkinButtons = ChoiceButtons(skin, ui, "Invoke_ChooseType");
		ui.m_ChooseSkinFinish = Visual("ChooseSkinFinish", skin);
		ChangePanel(skin, manager, "GamePanel", ui, "Invoke_FinishMiniGame").Text = "Finish";
		GameObject eye = Panel("ChooseEyePanel", panels);
		ui.m_ChooseEyeButtons = ChoiceButtons(eye, ui, "Invoke_ChooseEye");
		ui.m_ChooseEyeFinish = Visual("ChooseEyeFinish", eye);
		ChangePanel(eye, manager, "GamePanel", ui, "Invoke_FinishMiniGame").Text = "Finish";
		GameObject change = Panel("ChangeGamePanel", panels);
		Button(change, ui, "Invoke_LeftArray", "<");
		Button(change, ui, "Invoke_RightArray", ">");
		ui.m_ChangeGameFinish = Visual("ChangeGameFinish", change);
		ChangePanel(change, manager, "GamePanel", ui, "Invoke_FinishMiniGame").Text = "Finish";
		GameObject pick = Panel("PickGamePanel", panels);
		ui.m_PickGameFinish = Visual("PickGameFinish", pick);
		ChangePanel(pick, manager, "GamePanel", ui, "Invoke_FinishMiniGame").Text = "Finish";

		MiniGames(ui, skin, eye, change, pick);
		return ui;
	}

	/// <summary>Five buttons, each with its appear clip and its own (default) select clip.</summary>
	static GameObject[] ChoiceButtons(GameObject panel, GameUIController ui, string method)
	{
		return Enumerable.Range(1, 5).Select(i =>
		{
			// Buttons are numbered from 1 and carry no label; both clips last 0.3 s and have no
			// end event.
			UIButton b = Button(panel, ui, method + i);
			Animation anim = Add<Animation>(b.gameObject);
			anim.AddClip(new AnimationClip("Button" + i + "SelectAnim", 0.3f, null));
			anim.AddClip(new AnimationClip("Button" + i + "AppearAnim", 0.3f, null));
			return b.gameObject;
		}).ToArray();
	}

	/// <summary>A part of a mini-game's picture: hidden until its game shows it.</summary>
	static GameObject Part(string name, GameObject game)
	{
		// With Build.Sprite's default position the part sits at layout (480, 320), the world
		// origin, until something moves it.
		GameObject part = Sprite(name, game).gameObject;
		part.renderer.enabled = false;
		return part;
	}

	static void MiniGames(GameUIController ui, GameObject skin, GameObject eye, GameObject change, GameObject pick)
	{
		// GameManager gets the four mini-game panels and the six game objects; every game's parts
		// are its children, so deactivating the game at the end hides its parts too.
		GameManager gm = Add<GameManager>(Obj("GameManager"));
		gm.m_UIPanelChooseSkin = skin;
		gm.m_UIPanelChooseEye = eye;
		gm.m_UIPanelChange = change;
		gm.m_UIPanelPick = pick;
		gm.m_Expression = ui.m_Expression;
		GameObject root = gm.gameObject;

		ChangeMask mask = Add<ChangeMask>(Obj("ChangeMask", root));
		mask.m_HeadObj = Part("MaskGameHead", mask.gameObject);
		mask.m_HairObj = Part("MaskGameHair", mask.gameObject);
		mask.m_MaskObj = Part("MaskGameMask", mask.gameObject);
		mask.m_NeckObj = Part("MaskGameNeck", mask.gameObject);
		gm.m_ChangeMask = mask.gameObject;

		ChangeHair hair = Add<ChangeHair>(Obj("ChangeHair", root));
		hair.m_HeadObj = Part("HairGameHead", hair.gameObject);
		hair.m_HairObj = Part("HairGameHair", hair.gameObject);
		hair.m_MaskObj = Part("HairGameMask", hair.gameObject);
		hair.m_NeckObj = Part("HairGameNeck", hair.gameObject);
		gm.m_ChangeHair = hair.gameObject;

		ChangeCloth cloth = Add<ChangeCloth>(Obj("ChangeCloth", root));
		cloth.m_HeadObj = Part("ClothGameHead", cloth.gameObject);
		cloth.m_HairObj = Part("ClothGameHair", cloth.gameObject);
		cloth.m_MaskObj = Part("ClothGameMask", cloth.gameObject);
		cloth.m_BodyObj = Part("ClothGameBody", cloth.gameObject);
		gm.m_ChangeCloth = cloth.gameObject;

		// ChangeJewel reads its clicks in the camera's own coordinates (World of layout pixels) and
		// hits fixed colliders there: ear slots 0 and 1, the ring slot 2. Its pieces and the hand are
		// placed on them, the head between the ears. EnableGame moves this object under the panel at
		// GameManager's offset and 0.85 scale, so each part's local position undoes that.
		Vector3 gameOffset = new Vector3(7.464921f, -29.20635f, 0);
		GameObject JewelPart(string name, GameObject game, float x, float y)
		{
			GameObject part = Part(name, game);
			// Example: Earring0 at layout (493, 365) is world (13, -45); less the offset that is
			// about (5.535, -15.794), and over 0.85 a local position of about (6.512, -18.581),
			// which the parent's 0.85 scale and offset turn back into (13, -45).
			part.transform.localPosition = (World(x, y) - gameOffset) / 0.85f;
			return part;
		}
		ChangeJewel jewel = Add<ChangeJewel>(Obj("ChangeJewel", root));
		// Head, hair and mask share one point so they overlay; the ring shares the hands' point.
		jewel.m_HeadObj = JewelPart("JewelGameHead", jewel.gameObject, 431, 330);
		jewel.m_HairObj = JewelPart("JewelGameHair", jewel.gameObject, 431, 330);
		jewel.m_MaskObj = JewelPart("JewelGameMask", jewel.gameObject, 431, 330);
		jewel.m_BoyHand = JewelPart("BoyHand", jewel.gameObject, 636, 278);
		jewel.m_GirlHand = JewelPart("GirlHand", jewel.gameObject, 636, 278);
		jewel.JewelArray = new[] { JewelPart("Earring0", jewel.gameObject, 493, 365), JewelPart("Earring1", jewel.gameObject, 370, 361), JewelPart("Ring", jewel.gameObject, 636, 278) };
		gm.m_ChangeJewel = jewel.gameObject;

		// The head atlas the eye and skin games tint (placeholder art): in each face cell of
		// ClothStaticData, skin pixels marked by alpha 0.5 (ChangeFace tints those) and two eyes
		// marked by alpha 0.7 (ChangeEye); the cell's border stays white, unmarked.
		Texture2D head = new Texture2D(1024, 1024) { name = "HeadTexture" };
		// Each of the CLOTHNUM face cells is found by its atlas uv, turned into a pixel rectangle,
		// and painted by its fractions u across the width and v along the height.
		for (int id = 0; id < ClothStaticData.CLOTHNUM; id++)
		{
			ClothStaticData.GetSingleTon().GetClothInfo(ClothType.Cloth_Face_Big, id, out Vector4 uv, out int _);
			PixelRect cell = PixelRect.Vector4ToPicRect(uv);
			for (int j = 0; j < cell.height; j++)
				for (int i = 0; i < cell.width; i++)
				{
					float u = (float)i / cell.width, v = (float)j / cell.height;
					// The eye test comes first because the skin rectangle also covers the eye
					// bands. In a 100 by 100 cell the eyes are columns 30-44 and 55-69 of rows
					// 50-62, and skin fills columns 20-79 of rows 10-89 around them.
					if (v >= 0.5f && v < 0.625f && (u >= 0.3f && u < 0.45f || u >= 0.55f && u < 0.7f))
						head.SetPixel(cell.x + i, cell.y + j, new Color(0.3f, 0.2f, 0.1f, 0.7f));
					else if (u >= 0.2f && u < 0.8f && v >= 0.1f && v < 0.9f)
						head.SetPixel(cell.x + i, cell.y + j, new Color(1f, 0.8f, 0.6f, 0.5f));
				}
		}
		ChangeEye eyes = Add<ChangeEye>(Obj("ChangeEye", root));
		eyes.m_Texture = head;
		eyes.m_HeadObj = Part("EyeGameHead", eyes.gameObject);
		eyes.m_HeadObj.renderer.sharedMaterial = new Material("HeadTexture") { mainTexture = head };
		eyes.m_HairObj = Part("EyeGameHair", eyes.gameObject);
		eyes.m_NeckObj = Part("EyeGameNeck", eyes.gameObject);
		gm.m_ModifyEye = eyes.gameObject;

		ChangeFace face = Add<ChangeFace>(Obj("ChangeFace", root));
		face.m_Texture = head;
		face.m_HeadObj = Part("FaceGameHead", face.gameObject);
		// The face head reuses the eye head's Material, which wraps the shared texture, so both
		// heads and both scripts' m_Texture refer to one Texture2D.
		face.m_HeadObj.renderer.sharedMaterial = eyes.m_HeadObj.renderer.sharedMaterial;
		face.m_HairObj = Part("FaceGameHair", face.gameObject);
		face.m_NeckObj = Part("FaceGameNeck", face.gameObject);
		gm.m_ModifyPic = face.gameObject;

		// All six games start inactive along with their parts.
		foreach (GameObject game in new[] { gm.m_ChangeMask, gm.m_ChangeHair, gm.m_ChangeCloth, gm.m_ChangeJewel, gm.m_ModifyEye, gm.m_ModifyPic })
			game.SetActiveRecursively(false);
	}
}

/// <summary>
/// Host only: names the level's equipment sprites and customers after their IDs, so that `screen`
/// tells them apart (the code leaves every copy named after its prefab).
/// </summary>
class LevelLabels : MonoBehaviour
{
	/// <summary>
	/// Runs every frame, so equipment and customers created later in the day get named as soon as
	/// they exist.
	/// </summary>
	void Update()
	{
		LevelManager level = LevelManager.m_pIns;
		EquipManager equips = level.m_EquipManager;
		foreach (var map in new[] { equips.m_EquipMap, equips.m_DragEquipMap, equips.m_ClickEquipMap })
			foreach (var pair in map) Label(pair.Value, pair.Key);
		foreach (Equip chair in equips.m_ChairList) Label(chair, chair.m_ID);
		// The customer test skips entries whose object tests false.
		foreach (var pair in level.m_CustomerManager.m_CustomerMap) if (pair.Value) pair.Value.name = pair.Key;
	}

	static void Label(Equip equip, string id)
	{
		// A single sprite takes the bare ID; several take ID_0, ID_1 and so on. Missing arrays and
		// entries are skipped.
		if (equip == null || equip.m_SpriteArray == null) return;
		for (int i = 0; i < equip.m_SpriteArray.Length; i++)
			if (equip.m_SpriteArray[i]) equip.m_SpriteArray[i].name = equip.m_SpriteArray.Length == 1 ? id : id + "_" + i;
	}
}
