// Registers every scene the host can build with the engine stand-in.
using UnityEngine;

static partial class Scenes
{
	public static void RegisterAll()
	{
		Engine.RegisterScene("Loading", Loading);
		Engine.RegisterScene("LoaderScene", LoaderScene);
		Engine.RegisterScene("MainMenu", MainMenu);
		Engine.RegisterScene("HowToPlay", HowToPlay);
		Engine.RegisterScene("StartStory", StartStory);
		RegisterGallery();
		RegisterLevels();
		RegisterMapAndShop();
		RegisterTutorial();
	}

	// Each scene group registers its own scenes in its own file.
	static partial void RegisterGallery();
	static partial void RegisterLevels();
	static partial void RegisterMapAndShop();
	static partial void RegisterTutorial();

	/// <summary>Every clip SoundController is asked for, by name.</summary>
	static readonly string[] Sounds =
	{
		"CreateNewUser", "CustomerEnter", "DrinkMachineStart", "DrinkReady", "Drinking", "DropBack", "EquipDrag",
		"F_AddHeart", "F_Drag", "F_DragBack", "F_LeaveScene", "F_SubHeart", "GetCash", "LoseBGM", "M_AddHeart",
		"M_Drag", "M_DragBack", "M_LeaveScene", "M_SubHeart", "Page", "Pickup", "TagetReached", "TapEquip",
		"ToyGet", "WinBGM", "ClothPerfume", "HairMake", "HairStyle", "WashFace",
	};
}
