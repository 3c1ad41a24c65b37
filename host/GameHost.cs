// The start: loads "Loading" (and a named scene after it), then runs typed commands, one frame of
// 1/30 s at a time, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Drives the game from text: the constructor prepares the engine and loads scenes, Execute turns
/// one command into fed input and a few frames, and Screen prints what is visible, all to the
/// writer the engine shares.
/// </summary>
public class GameHost
{
	readonly TextWriter m_Out;

	public GameHost(TextWriter output, string scene = null, string prefs = null, int? seed = null, string platform = null)
	{
		// Reset comes first so the prefs file, random seed and platform below apply to a fresh
		// engine before any scene code runs.
		Engine.Reset();
		Engine.Out = m_Out = output;
		PlayerPrefs.UseFile(prefs);
		// Without a seed the tick count makes each run's random draws differ; a fixed seed repeats
		// them.
		UnityEngine.Random.seed = seed ?? Environment.TickCount;
		if (platform != null) Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), platform, true);
		Scenes.RegisterAll();
		Engine.LoadNow("Loading");
		if (scene != null) Engine.LoadNow(scene);
	}

	public bool Quit { get { return Engine.QuitRequested; } }

	public void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Frame();
	}

	/// <summary>
	/// Rounds up to whole frames; the small slack keeps an exact multiple from gaining a frame
	/// through float error. At 1/30 s a frame, Wait(1) runs 30 frames and Wait(0.05) runs 2.
	/// </summary>
	public void Wait(float seconds) { Frames((int)Math.Ceiling(seconds / Engine.FrameTime - 1e-4)); }

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Runs one command line; false once the host should stop.</summary>
	public bool Execute(string line)
	{
		// A null separator splits on any whitespace and empty entries are dropped, so runs of
		// spaces don't shift the arguments.
		string[] a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#")) return !Quit;
		m_Out.WriteLine("> " + line.Trim());
		switch (a[0])
		{
			case "wait": Wait(F(a[1])); break;
			case "press":
				// The name is the whole rest of the line after "press", so names with spaces work;
				// slide, by contrast, takes a single word.
				string name = line.Trim().Substring(5).Trim();
				UIControlBase control = FindControl(name);
				if (control == null) m_Out.WriteLine("no control " + name);
				else { control.Press(); Frames(1); }
				break;
			case "type":
				UITextField field = UIManager.instance.FocusObject as UITextField;
				if (field == null) m_Out.WriteLine("no field has the focus");
				else { field.Commit(line.Trim().Substring(4).Trim()); Frames(1); }
				break;
			case "slide":
				UISlider slider = FindControl(a[1]) as UISlider;
				if (slider == null) m_Out.WriteLine("no slider " + a[1]);
				else { slider.Slide(F(a[2])); Frames(1); }
				break;
			case "click": Click(F(a[1]), F(a[2])); break;
			case "drag": Drag(F(a[1]), F(a[2]), F(a[3]), F(a[4])); break;
			case "key":
				Input.FeedKey(a[1] == "escape" ? KeyCode.Escape : (KeyCode)Enum.Parse(typeof(KeyCode), a[1], true));
				Frames(1);
				break;
			case "screen": Screen(); break;
			case "prefs":
				foreach (KeyValuePair<string, object> kv in PlayerPrefs.All) m_Out.WriteLine(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
				break;
			case "quit": return false;
			default: m_Out.WriteLine("unknown command " + a[0]); break;
		}
		return !Quit;
	}

	public void Run(TextReader commands)
	{
		string line;
		while ((line = commands.ReadLine()) != null)
			if (!Execute(line)) break;
	}

	/// <summary>The active EZ GUI control of that name that takes a touch.</summary>
	public static UIControlBase FindControl(string name)
	{
		// Returns the first match in Engine.Objects order; objects that test false, inactive ones,
		// and controls that are disabled or untouchable are skipped, so a later usable object of
		// the same name can still be found.
		foreach (GameObject go in Engine.Objects)
		{
			if (!go || !go.active || go.name != name) continue;
			UIControlBase c = go.GetComponent<UIControlBase>();
			if (c != null && c.enabled && c.Touchable) return c;
		}
		return null;
	}

	/// <summary>
	/// Screen y grows upward from the bottom, so the layout y is flipped: if the screen is 640
	/// high, layout y 100 becomes 540.
	/// </summary>
	static Vector3 ScreenPos(float x, float y) { return new Vector3(x, UnityEngine.Screen.height - y, 0); }

	void Click(float x, float y)
	{
		// The touch goes down together with an immediate-mode GUI click at the same point, then
		// lifts a frame later, with one more frame after the release, so code sees press and
		// release in separate frames.
		Input.Feed(ScreenPos(x, y), true);
		GUI.FeedClick(new Vector2(x, y));
		Frames(1);
		Input.Feed(ScreenPos(x, y), false);
		Frames(1);
	}

	void Drag(float x1, float y1, float x2, float y2)
	{
		const int steps = 10;
		// Eleven samples, both ends included, one frame each: a drag from x 0 to 100 touches 0,
		// 10, ..., 100 before releasing at the end.
		for (int i = 0; i <= steps; i++)
		{
			Input.Feed(ScreenPos(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps), true);
			Frames(1);
		}
		Input.Feed(ScreenPos(x2, y2), false);
		Frames(1);
	}

	/// <summary>Layout pixels of a world position (the inverse of Common.ScreenToOrtho on the 960x640 screen).</summary>
	public static Vector2 Layout(Vector3 world) { return new Vector2(world.x + 480f, 320f - world.y); }

	public void Screen()
	{
		m_Out.WriteLine("scene " + Application.loadedLevelName);
		foreach (GameObject go in Engine.Objects.ToArray())
		{
			string line = Describe(go);
			if (line != null) m_Out.WriteLine("  " + line);
		}
		foreach (KeyValuePair<Rect, string> b in GUI.Drawn)
			m_Out.WriteLine("  button \"" + b.Value + "\" at " + b.Key);
	}

	public static string Describe(GameObject go)
	{
		if (!go || !go.active || UIPanel.Hidden(go)) return null;
		Renderer r = go.renderer;
		MonoBehaviour ez = (MonoBehaviour)go.GetComponent<UIControlBase>() ?? go.GetComponent<SpriteText>();
		bool shown = r != null && r.enabled;
		// Plain objects show only with an enabled renderer; EZ controls and texts are listed even
		// with it off, and are then marked hidden below.
		if (!shown && ez == null) return null;
		string s = go.name;
		if (ez == null)
		{
			Vector2 p = Layout(go.transform.position);
			s += " at (" + p.x.ToString("0") + ", " + p.y.ToString("0") + ")";
		}
		if (r != null && !r.enabled) s += " hidden";
		Sprite sp = go.GetComponent<Sprite>();
		if (sp != null)
		{
			if (sp.m_AnimName != string.Empty) s += " anim " + sp.m_AnimName + " frame " + sp.m_Frame + (sp.m_bPlaying ? "" : " stopped");
			else s += " uv " + sp.m_UV;
		}
		// The material is printed only when its name differs from the object's, so the default
		// material Build.Visual gives adds nothing.
		if (r != null && r.sharedMaterial != null && r.sharedMaterial.name != go.name) s += " material " + r.sharedMaterial.name;
		if (ez is UIControlBase c)
		{
			s += " [" + c.GetType().Name;
			if (c is UIRadioBtn rb) s += rb.Value ? " on" : " off";
			if (c is UISlider sl) s += " " + sl.Value.ToString("0.00");
			if (c is UIProgressBar pb) s += " " + pb.Value.ToString("0.00");
			if (c is UIStateToggleBtn tb) s += " state " + tb.StateNum;
			if (!c.Touchable) s += " off";
			s += "]";
		}
		string text = ez is SpriteText t ? t.Text : ez is UIControlBase cb ? cb.Text : go.guiText != null ? go.guiText.text : "";
		if (text != string.Empty) s += " \"" + text + "\"";
		return s;
	}
}
