// Builds scene objects in code, as a Unity scene file would hold them. Positions are layout
// pixels (960x640, origin top-left), turned into world units the way Common.ScreenToOrtho does.
using System;
using UnityEngine;

static class Build
{
	public static Vector3 World(float x, float y, float z = 0) { return new Vector3(x - 480f, 320f - y, z); }

	public static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>A drawn object: a renderer with a blank material of its own name, at a layout position.</summary>
	public static GameObject Visual(string name, GameObject parent, float x = 480, float y = 320, float z = 0)
	{
		GameObject go = Obj(name, parent);
		go.transform.position = World(x, y, z);
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material(name);
		return go;
	}

	/// <summary>A drawn object with the game's Sprite, showing uv.</summary>
	public static Sprite Sprite(string name, GameObject parent, float x = 480, float y = 320, float z = 0)
	{
		return Visual(name, parent, x, y, z).AddComponent<Sprite>();
	}

	public static T Add<T>(GameObject go, Action<T> init = null) where T : Component
	{
		T c = go.AddComponent<T>();
		if (init != null) init(c);
		return c;
	}

	public static SpriteText Text(string name, GameObject parent, string text = "")
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<MeshRenderer>();
		SpriteText t = go.AddComponent<SpriteText>();
		t.Text = text;
		return t;
	}

	/// <summary>An EZ GUI control named after the method it invokes on target.</summary>
	public static T Control<T>(GameObject parent, MonoBehaviour target, string method, string text = "") where T : UIControlBase
	{
		GameObject go = Obj(method, parent);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<BoxCollider>();
		T c = go.AddComponent<T>();
		c.scriptWithMethodToInvoke = target;
		c.methodToInvoke = method;
		c.Text = text;
		return c;
	}

	public static UIButton Button(GameObject parent, MonoBehaviour target, string method, string text = "")
	{
		return Control<UIButton>(parent, target, method, text);
	}

	/// <summary>A button that brings in a panel: named after that panel (ToMainPanel), or after its method when it has one too.</summary>
	public static UIBtnChangePanel ChangePanel(GameObject parent, UIPanelManager manager, string panel, MonoBehaviour target = null, string method = null)
	{
		UIBtnChangePanel b = Control<UIBtnChangePanel>(parent, target, method ?? "", panel);
		b.name = method ?? "To" + panel;
		b.panelManager = manager;
		b.panel = panel;
		return b;
	}

	public static GameObject Panel(string name, GameObject manager)
	{
		GameObject go = Obj(name, manager);
		go.AddComponent<UIPanel>();
		return go;
	}

	public static GameObject Camera()
	{
		GameObject go = Obj("Main Camera");
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0, 0, -500);
		go.AddComponent<Camera>();
		go.AddComponent<AndroidCamAspect>();
		return go;
	}

	public static AudioSource Music(GameObject go, string clip)
	{
		AudioSource s = go.AddComponent<AudioSource>();
		s.clip = new AudioClip(clip);
		return s;
	}

	public static GameObject Prefab(Func<GameObject> build) { return Engine.BuildAsset(build); }
}
