// Stand-in for the Unity engine (not the engine): Application, Time, Screen, Input, PlayerPrefs,
// Debug, GUI, SystemInfo, iPhoneSettings and WWW, with the members src/ calls. The host feeds the
// input and the settings; PlayerPrefs live in memory and, when the host names a file, in that file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android = 11, LinuxPlayer = 13 }
	public enum iPhoneGeneration { Unknown, iPhone, iPhone3G, iPhone3GS, iPodTouch1Gen, iPodTouch2Gen, iPodTouch3Gen, iPad1Gen, iPhone4, iPodTouch4Gen, iPad2Gen, iPhone4S, iPad3Gen, iPodTouch, iPhoneUnknown, iPadUnknown, iPodTouchUnknown }
	public enum KeyCode { None = 0, Escape = 27 }

	public static class Application
	{
		internal static string s_LoadedLevelName = string.Empty;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get { return s_LoadedLevelName; } }
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.RequestLoad(name);
			return new AsyncOperation();
		}
		/// <summary>
		/// Only writes the URL to Engine.Out, unlike Unity, which opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Out.WriteLine("OpenURL: " + url); }
		/// <summary>
		/// Unity closes the player here; this stub writes a line, sets Engine.QuitRequested and
		/// returns.
		/// </summary>
		public static void Quit() { Engine.Out.WriteLine("Quit"); Engine.QuitRequested = true; }
		internal static void Reset() { s_LoadedLevelName = string.Empty; platform = RuntimePlatform.LinuxPlayer; }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		internal static void Advance(float frame)
		{
			deltaTime = frame * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { timeScale = 1f; deltaTime = 0; time = 0; }
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed, writable fields in this stub, while Unity's Screen.width and height are
		/// read-only properties giving the actual screen size.
		/// </summary>
		public static int width = 960;
		public static int height = 640;
	}

	public static class SystemInfo
	{
		public static string processorType = "ARMv7 VFPv3 NEON";
		public static int systemMemorySize = 512;
		public static int graphicsMemorySize = 128;
	}

	public static class iPhoneSettings
	{
		public static iPhoneGeneration generation = iPhoneGeneration.iPhone4;
		public static bool screenCanDarken = true;
	}

	/// <summary>One mouse (touch) and the keys, set by the host before a frame.</summary>
	public static class Input
	{
		public static bool multiTouchEnabled = true;
		static bool s_Down, s_WasDown;
		static Vector3 s_Position;
		static KeyCode s_Key, s_KeyThisFrame;
		public static Vector3 mousePosition { get { return s_Position; } }
		/// <summary>
		/// Only button 0 ever reads as pressed in this stub, unlike Unity, which also reports the
		/// right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && s_Down; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down && !s_WasDown; }
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && s_KeyThisFrame == key; }

		/// <summary>The mouse for the next frame: screen pixels, origin bottom-left.</summary>
		public static void Feed(Vector3 position, bool down) { s_Position = position; s_Down = down; }
		public static void FeedKey(KeyCode key) { s_Key = key; }
		internal static void BeginFrame()
		{
			s_KeyThisFrame = s_Key;
			s_Key = KeyCode.None;
		}
		internal static void EndFrame() { s_WasDown = s_Down; }
		internal static void Reset() { multiTouchEnabled = true; s_Down = s_WasDown = false; s_Position = Vector3.zero; s_Key = s_KeyThisFrame = KeyCode.None; }
	}

	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> s_Values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		static string s_File;

		/// <summary>Keeps the prefs in this file: read now, written on every change.</summary>
		public static void UseFile(string path)
		{
			s_File = path;
			s_Values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				if (p[1] == "int") s_Values[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
				else s_Values[p[0]] = p[2];
			}
		}
		static void Changed()
		{
			if (s_File == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in s_Values)
				lines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(s_File, lines);
		}
		public static IEnumerable<KeyValuePair<string, object>> All { get { return s_Values; } }
		public static bool HasKey(string key) { return s_Values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return s_Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { s_Values[key] = value; Changed(); }
		public static string GetString(string key) { return s_Values.TryGetValue(key, out object v) && v is string s ? s : string.Empty; }
		public static void SetString(string key, string value) { s_Values[key] = value; Changed(); }
		public static void DeleteKey(string key) { s_Values.Remove(key); Changed(); }
		internal static void Reset() { s_File = null; s_Values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Out.WriteLine(message); }
		public static void LogWarning(object message) { Engine.Out.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Engine.Out.WriteLine("Error: " + message); }
	}

	/// <summary>Immediate-mode buttons: true when this frame's click falls inside the rectangle.</summary>
	public static class GUI
	{
		static Vector2? s_Click;
		static Vector2? s_ClickThisFrame;
		/// <summary>The buttons drawn by the last OnGUI pass, for the host's screen command.</summary>
		public static readonly List<KeyValuePair<Rect, string>> Drawn = new List<KeyValuePair<Rect, string>>();
		public static void FeedClick(Vector2 guiPosition) { s_Click = guiPosition; }
		internal static void BeginFrame() { s_ClickThisFrame = s_Click; s_Click = null; Drawn.Clear(); }
		internal static void Reset() { s_Click = s_ClickThisFrame = null; Drawn.Clear(); }
		static bool Hit(Rect r, string label)
		{
			Drawn.Add(new KeyValuePair<Rect, string>(r, label));
			return s_ClickThisFrame.HasValue && r.Contains(s_ClickThisFrame.Value);
		}
		public static bool Button(Rect position, string text) { return Hit(position, text); }
		public static bool Button(Rect position, Texture image) { return Hit(position, image == null ? "(texture)" : image.name); }
	}

	/// <summary>A real HTTP GET. The proxy named by the WWW_PROXY environment variable is used when set, no other.</summary>
	public sealed class WWW
	{
		static HttpClient s_Client;
		static string s_Proxy;
		readonly Task<string> m_Task;
		public readonly string url;

		/// <summary>WWW_PROXY is read on every request; the client is made again when it changes.</summary>
		static HttpClient Client()
		{
			string proxy = Environment.GetEnvironmentVariable("WWW_PROXY");
			if (s_Client == null || proxy != s_Proxy) { s_Proxy = proxy; s_Client = Make(proxy); }
			return s_Client;
		}

		static HttpClient Make(string proxy)
		{
			HttpClientHandler handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
			if (handler.UseProxy) handler.Proxy = new WebProxy(proxy);
			return new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(5) };
		}

		public WWW(string url)
		{
			this.url = url;
			// The constructor waits up to five seconds for the GET to finish or fail, unlike
			// Unity's WWW, which returns at once and loads in the background.
			m_Task = Client().GetStringAsync(url);
			try { m_Task.Wait(); } catch (AggregateException) { }
		}
		public bool isDone { get { return m_Task.IsCompleted; } }
		public string text { get { return m_Task.IsCompletedSuccessfully ? m_Task.Result : string.Empty; } }
		public string error
		{
			get
			{
				if (!m_Task.IsCompleted || m_Task.IsCompletedSuccessfully) return null;
				Exception e = m_Task.Exception?.GetBaseException();
				return e == null ? "canceled" : e.Message;
			}
		}
	}
}
