// The world map (MapMenu) and the shop (Shopping), with their half-texture twins. Positions of
// markers, panels and tips are placeholders (there is no art); the equipment and helper shelves
// are placed by UpgradeEquip from the static data.
using UnityEngine;
using static Build;

static partial class Scenes
{
	static partial void RegisterMapAndShop()
	{
		Engine.RegisterScene("MapMenu", Map);
		Engine.RegisterScene("MapMenu_512", Map);
		Engine.RegisterScene("Shopping", Shopping);
		Engine.RegisterScene("Shopping_512", Shopping);
	}

	/// <summary>Marker of level n (1..40): a row of ten a city.</summary>
	static Vector2 MarkPos(int n) { return new Vector2(100 + (n - 1) % 10 * 84, 130 + (n - 1) / 10 * 130); }

	static void Map()
	{
		Camera();
		Visual("Map", null, 480, 320, 10);
		// The owner is built before the controller, so its Start (Stand_front) runs before the
		// controller sends FinishLevel.
		Sprite role = Sprite("MainRole", null, MarkPos(1).x, MarkPos(1).y, -3);
		Add<WorldMapBehavior>(role.gameObject, w =>
		{
			w.RoleMaterials = new Material[4];
			for (int i = 0; i < 4; i++) w.RoleMaterials[i] = new Material("Role_" + Common.CityString[i]);
			w.MOVE_SPEED = 100f;	// world units are layout pixels here
		});
		MapMenuUIController ui = Add<MapMenuUIController>(Obj("MapMenuUIController"));
		ui.m_WorldMap = role.gameObject;
		ui.m_LevelMarkArray = new GameObject[Common.LevelNum];
		for (int n = 1; n <= Common.LevelNum; n++) ui.m_LevelMarkArray[n - 1] = Visual("Level" + n, null, MarkPos(n).x, MarkPos(n).y);
		Add<ShipFloat>(Sprite("Ship", null, 860, 600).gameObject);
		Add<FishSwim>(Sprite("Fish", null, 760, 610).gameObject, f =>
		{
			f.m_StartPos = World(760, 610);
			f.m_LeftPoint = World(620, 610);
			f.m_RightPoint = World(940, 610);
		});
		Button(ui.gameObject, ui, "Invoke_LoadShoppingScene", "Play");
		Button(ui.gameObject, ui, "Invoke_LoadMainMenuScene", "Back");
	}

	static void Shopping()
	{
		Camera();
		GameObject equipPrefab = Prefab(() => Sprite("Equip", null).gameObject);
		GameObject tipPrefab = Prefab(() => Sprite("BuyTip", null).gameObject);

		ShopScene shop = Add<ShopScene>(Obj("ShopScene"));
		shop.m_MaterialArray = new Material[4];
		for (int i = 0; i < 4; i++) shop.m_MaterialArray[i] = new Material("Shop_" + Common.CityString[i]);
		shop.m_StaticObjArray = new[] { Visual("ShopWall", null, 480, 160, 20), Visual("ShopFloor", null, 480, 480, 20) };

		ShoppingUIController ui = Add<ShoppingUIController>(Obj("ShoppingUIController"));
		UpgradeEquip upgrade = Add<UpgradeEquip>(Obj("UpgradeEquip"), u =>
		{
			u.m_PrefabEquip = equipPrefab;
			u.m_PrefabBuyTip = tipPrefab;
			u.m_UIController = ui.gameObject;
		});

		// Money and the four records' counts, each record with its back picture.
		ui.m_MoneyText = Text("Money", null);
		ui.m_ClickNumberArray = new GameObject[4];
		ui.m_DiskBackPicArray = new GameObject[4];
		float[] diskX = { 377, 445, 523, 590 };
		for (int i = 0; i < 4; i++)
		{
			ui.m_DiskBackPicArray[i] = Visual("DiskBack" + (i + 1), null, diskX[i], 505, 260);
			ui.m_ClickNumberArray[i] = Text("Disk" + (i + 1) + "Num", null).gameObject;
		}

		// The figurines: the list (one item a toy, Toy1..Toy16) and the cabinet's 16 slots.
		ui.m_ToyHelpInfo = Visual("ToyHelpInfo", null, 790, 120);
		ui.m_ModelList = Control<UIScrollList>(null, ui, "Invoke_SelectModel");
		ui.m_ModelList.name = "ModelList";
		ui.m_ModelItemArray = new GameObject[16];
		for (int i = 0; i < 16; i++)
		{
			UIListItem item = Control<UIListItem>(ui.m_ModelList.gameObject, null, "Toy" + (i + 1), ToyStaticData.GetSingleton().GetToyInfo("Toy" + (i + 1)).m_Name);
			item.list = ui.m_ModelList;
			item.Index = i;
			ui.m_ModelItemArray[i] = item.gameObject;
		}
		ui.m_ModelCabinet = Control<UIScrollList>(null, ui, "Invoke_TakeOutModel");
		ui.m_ModelCabinet.name = "ModelCabinet";
		ui.m_ModelCapArray = new UIListItem[16];
		for (int i = 0; i < 16; i++)
		{
			UIListItem slot = Control<UIListItem>(ui.m_ModelCabinet.gameObject, null, "ModelCap" + (i + 1));
			slot.list = ui.m_ModelCabinet;
			slot.Index = i;
			ui.m_ModelCapArray[i] = slot;
		}

		// The model panel: its clip's end is the event that loads the level.
		GameObject model = Visual("ModelPanel", null, 480, 320, -300);
		Add<ModelPanelScript>(model);
		Add<Animation>(model, a => a.AddClip(new AnimationClip("ModelPanelShow", 1.5f, "Event_ModelAnimFinish")));
		ui.m_ModelPanel = model;

		// Panels: main (start and back), can buy (price, confirm, cancel), cannot buy (price, OK).
		GameObject panels = Obj("UIPanelManager");
		Add<UIPanelManager>(panels, m => m.initialPanel = "MainPanel");
		ui.UIPanelManagerObj = panels;
		GameObject main = Panel("MainPanel", panels);
		UIButton ok = Button(main, ui, "Invoke_StartGame", "OK");
		UIButton back = Button(main, ui, "Invoke_LoadMapMenuScene", "Back");
		GameObject canBuy = Panel("CanBuyPanel", panels);
		ui.m_CanBuyPriceText = Text("CanBuyPrice", canBuy);
		Button(canBuy, ui, "Invoke_ConfirmBuy", "Buy");
		Button(canBuy, ui, "Invoke_ClosePanel", "Cancel");
		GameObject canNotBuy = Panel("CanNotBuyPanel", panels);
		ui.m_CanNotBuyPriceText = Text("CanNotBuyPrice", canNotBuy);
		Text("NotEnoughMoney", canNotBuy, "not enough money");
		Button(canNotBuy, ui, "Invoke_ClosePanel", "OK");

		// The shop tutorial of a profile's first visit: its back picture is the start button.
		TutorialEquip tutorial = Add<TutorialEquip>(Obj("TutorialEquip"));
		tutorial.m_UpgradeEquip = upgrade.gameObject;
		tutorial.m_BackPic = Button(tutorial.gameObject, ui, "Invoke_StartTutorial", "Start").gameObject;
		tutorial.m_BtnStart = tutorial.m_BackPic;
		tutorial.m_TipArray = new GameObject[6];
		for (int i = 0; i < 6; i++) tutorial.m_TipArray[i] = Visual("EquipTip" + (i + 1), tutorial.gameObject, 480, 560, -650);
		tutorial.m_ArrowOne = Sprite("ArrowOne", tutorial.gameObject).gameObject;
		tutorial.m_ArrowTwo = Sprite("ArrowTwo", tutorial.gameObject).gameObject;
		tutorial.m_ArrowThree = Sprite("ArrowThree", tutorial.gameObject).gameObject;
		tutorial.m_ArrowFour = Sprite("ArrowFour", tutorial.gameObject).gameObject;
		tutorial.m_BtnMenu = back.gameObject;
		tutorial.m_BtnBack = back.gameObject;
		tutorial.m_BtnOK = ok.gameObject;
		tutorial.m_BtnSelect = Button(tutorial.gameObject, tutorial, "Invoke_StartSelect", "Next").gameObject;
		tutorial.m_ArrayListItem = ui.m_ModelItemArray;

		// The buying tips of levels 3, 4 and 5.
		TutorialBuyItem buy = Add<TutorialBuyItem>(Obj("TutorialBuyItem"));
		buy.m_BuyTip = Visual("BuyTip", buy.gameObject, 480, 320, -650);
		buy.m_BuyCDTip = Visual("BuyCDTip", buy.gameObject, 480, 320, -650);
		buy.m_BuyMagazineTip = Visual("BuyMagazineTip", buy.gameObject, 480, 320, -650);
		buy.m_BuyJuiceTip = Visual("BuyJuiceTip", buy.gameObject, 480, 320, -650);
		buy.m_PleaseRatio = Visual("PleaseRatio", buy.gameObject, 480, 320, -650);
		buy.m_BtnOK = ok.gameObject;
		buy.m_BtnMenu = back.gameObject;
		buy.m_BtnBuyTutorialOK = Button(buy.gameObject, buy, "Invoke_ButTutorialOK", "OK").gameObject;
		buy.m_BtnBuyTutorialCancel = Button(buy.gameObject, buy, "Invoke_ButTutorialCancel", "Cancel").gameObject;

		// What the tutorials show only when their step comes.
		GameObject[] hidden = { tutorial.m_BackPic, tutorial.m_BtnSelect, buy.m_BuyTip, buy.m_BuyCDTip, buy.m_BuyMagazineTip,
			buy.m_BuyJuiceTip, buy.m_PleaseRatio, buy.m_BtnBuyTutorialOK, buy.m_BtnBuyTutorialCancel };
		foreach (GameObject go in hidden) go.active = false;
		foreach (GameObject go in tutorial.m_TipArray) go.active = false;
	}
}
