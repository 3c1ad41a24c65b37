// The gallery (the city picker, then the cloth display) and the EZ GUI sample scene of
// UIControllerScript.
using UnityEngine;
using static Build;

static partial class Scenes
{
	static partial void RegisterGallery()
	{
		Engine.RegisterScene("Gallery", Gallery);
		Engine.RegisterScene("UIControllerSample", UIControllerSample);
	}

	/// <summary>A city's button pictures: CitySelect shows element 0 for the open cities, element 1 (the locked one) for the others.</summary>
	static Texture[] CityPictures(string city) { return new[] { new Texture { name = city }, new Texture { name = city + "Locked" } }; }

	static void Gallery()
	{
		Camera();
		GalleryMain main = Add<GalleryMain>(Obj("GalleryMain"));
		Add<GalleryResource>(Obj("GalleryResource"), r => r.HairNew = new[] { new Material("HairNew0"), new Material("HairNew1") });

		main.m_CityDisplay = Add<CitySelect>(Obj("CityDisplay"), c =>
		{
			c.Tex_City_NewYork = CityPictures("NewYork");
			c.Tex_City_BeiJing = CityPictures("BeiJing");
			c.Tex_City_Paris = CityPictures("Paris");
			c.Tex_City_Venice = CityPictures("Venice");
		}).gameObject;

		GameObject cloth = Obj("ClothDisplay");
		Add<ClothDisplay>(cloth, d =>
		{
			d.m_Cloth = Sprite("Cloth", cloth, 480, 420, 0).gameObject;
			d.m_Head = Sprite("Head", cloth, 480, 230, -1).gameObject;
			d.m_Mask = Sprite("Mask", cloth, 480, 240, -2).gameObject;
			d.m_Hair = Sprite("Hair", cloth, 480, 200, -3).gameObject;
		});
		main.m_ClothDisplay = cloth;
		cloth.SetActiveRecursively(false);
	}

	static void UIControllerSample()
	{
		Camera();
		UIControllerScript ui = Add<UIControllerScript>(Obj("UIControllerScript"));
		GameObject root = ui.gameObject;
		ui.fuelMeter = Control<UIProgressBar>(root, null, "FuelMeter", "Fuel");
		// The toggle reaches RadioButtonSelected through the delegate Start gives it.
		ui.FireClick = Control<UIStateToggleBtn>(root, null, "RadioButtonSelected", "Fire");
		Button(root, ui, "InvokeButton", "Go");
		ui.list = Control<UIScrollList>(root, ui, "ListItemInvoke");
		ui.itemPrefab = Prefab(() =>
		{
			GameObject item = Obj("ListItem");
			item.AddComponent<MeshRenderer>();
			item.AddComponent<BoxCollider>();
			item.AddComponent<UIListItem>();
			return item;
		});
	}
}
