// Stand-in for the Unity engine (not the engine): the player loop the host drives. It keeps the
// scene's objects, runs Awake, Start, Update, coroutines, Invoke, animations and OnGUI each frame,
// destroys at the end of the frame and switches scenes there, as Unity 3 does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<Object> s_DestroyQueue = new List<Object>();
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static readonly List<Routine> s_Routines = new List<Routine>();
		static readonly List<Invocation> s_Invokes = new List<Invocation>();
		static string s_PendingLevel;
		internal static bool s_Loading;
		internal static bool s_BuildingAssets;

		/// <summary>Where Debug, print and the engine's own lines go.</summary>
		public static TextWriter Out = Console.Out;
		public static float FrameTime = 1f / 30f;
		public static bool QuitRequested;

		class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public object wait; public float timer; public Coroutine handle; }
		class Invocation { public MonoBehaviour owner; public string method; public float time; }

		public static void RegisterScene(string name, Action builder) { s_Scenes[name] = builder; }

		/// <summary>A fresh engine: no objects, default time, input, screen, prefs and random seed.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_Objects) go.m_Destroyed = true;
			s_Objects.Clear(); s_DestroyQueue.Clear(); s_Routines.Clear(); s_Invokes.Clear();
			s_Scenes.Clear();
			s_PendingLevel = null; s_Loading = false; s_BuildingAssets = false; QuitRequested = false;
			Application.Reset(); Time.Reset(); Input.Reset(); PlayerPrefs.Reset(); GUI.Reset(); Random.seed = 0; global::UIManager.instance = new global::UIManager();
			Camera.s_Default = null; iPhoneSettings.generation = iPhoneGeneration.iPhone4; SystemInfo.processorType = "ARMv7 VFPv3 NEON";
		}

		/// <summary>Objects made inside this call are assets (prefabs): outside the scene, never awake.</summary>
		public static GameObject BuildAsset(Func<GameObject> build)
		{
			bool was = s_BuildingAssets;
			s_BuildingAssets = true;
			try { return build(); } finally { s_BuildingAssets = was; }
		}

		internal static void Register(GameObject go)
		{
			if (go.m_IsAsset) return;
			s_Objects.Add(go);
		}

		public static IList<GameObject> Objects { get { return s_Objects.AsReadOnly(); } }

		// ---- scenes ----
		internal static bool RequestLoad(string name)
		{
			if (!s_Scenes.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return false;
			}
			s_PendingLevel = name;
			return true;
		}

		/// <summary>Switches to the scene now: destroys what is not kept, runs its builder, then Awake.</summary>
		public static void LoadNow(string name)
		{
			if (!s_Scenes.ContainsKey(name)) { RequestLoad(name); return; }
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.transform.root.gameObject.m_Kept) DestroyNow(go);
			s_Objects.RemoveAll(o => o.m_Destroyed);
			Application.s_LoadedLevelName = name;
			Out.WriteLine("== scene " + name + " ==");
			int first = s_Objects.Count;
			s_Loading = true;
			try { s_Scenes[name](); } finally { s_Loading = false; }
			GameObject[] loaded = s_Objects.GetRange(first, s_Objects.Count - first).ToArray();
			foreach (GameObject go in loaded)
				foreach (Component c in go.m_Components) Deserialized(c);
			// No OnLevelWasLoaded message is sent after a load in this stub, unlike Unity 3, which
			// sends it to the scripts once the new scene is in.
			foreach (GameObject go in loaded)
				if (go.m_Active) AwakeObject(go);
		}

		// ---- life cycle ----
		internal static void AwakeObject(GameObject go)
		{
			if (go.m_IsAsset || s_Loading) return;
			foreach (Component c in go.m_Components.ToArray()) AwakeComponent(c);
		}

		internal static void AwakeComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.m_Awoken || mb.m_Destroyed) return;
			mb.m_Awoken = true;
			Call(mb, "Awake", null);
		}

		static bool Live(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_GameObject.m_Active && !mb.m_GameObject.m_Destroyed && !mb.m_GameObject.m_IsAsset; }

		/// <summary>Runs one frame of FrameTime seconds.</summary>
		public static void Frame()
		{
			Time.Advance(FrameTime);
			Input.BeginFrame();
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in s_Objects.ToArray())
				foreach (Component c in go.m_Components.ToArray())
					if (c is MonoBehaviour mb) behaviours.Add(mb);
			foreach (MonoBehaviour mb in behaviours)
			{
				if (!mb.m_Started && mb.m_Awoken && mb.enabled && Live(mb))
				{
					mb.m_Started = true;
					object r = Call(mb, "Start", null);
					if (r is IEnumerator e) StartCoroutine(mb, e);
				}
			}
			// No FixedUpdate or LateUpdate is ever called in this stub, unlike Unity, which runs
			// LateUpdate after every Update each frame.
			foreach (MonoBehaviour mb in behaviours)
				if (mb.m_Started && mb.enabled && Live(mb)) Call(mb, "Update", null);
			StepRoutines();
			StepInvokes();
			foreach (GameObject go in s_Objects.ToArray())
				if (go.m_Active && !go.m_Destroyed)
					foreach (Component c in go.m_Components.ToArray())
						if (c is Animation a) a.Step(Time.deltaTime);
						else if (c is AudioSource s) s.Step(Time.deltaTime);
			GUI.BeginFrame();
			foreach (MonoBehaviour mb in behaviours)
				if (mb.m_Started && mb.enabled && Live(mb)) Call(mb, "OnGUI", null);
			EndFrame();
		}

		static void EndFrame()
		{
			Input.EndFrame();
			while (s_DestroyQueue.Count > 0)
			{
				Object[] queue = s_DestroyQueue.ToArray();
				s_DestroyQueue.Clear();
				foreach (Object o in queue) DestroyNow(o);
			}
			s_Objects.RemoveAll(o => o.m_Destroyed);
			if (s_PendingLevel != null)
			{
				string level = s_PendingLevel;
				s_PendingLevel = null;
				LoadNow(level);
			}
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!ReferenceEquals(obj, null)) s_DestroyQueue.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			// No OnDisable or OnDestroy message reaches a destroyed script in this stub, unlike
			// Unity, which sends OnDestroy to the scripts it destroys.
			if (obj.m_Destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components) c.m_Destroyed = true;
				Transform parent = go.transform.m_Parent;
				if (parent != null) parent.m_Children.Remove(go.transform);
				StopCoroutinesOf(go);
			}
			else if (obj is Component c)
			{
				c.m_Destroyed = true;
				c.m_GameObject.m_Components.Remove(c);
				if (c is MonoBehaviour mb) StopCoroutines(mb);
			}
			else obj.m_Destroyed = true;
		}

		// ---- messages ----
		static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
		static MethodInfo Find(Type type, string name)
		{
			if (s_Methods.TryGetValue((type, name), out MethodInfo found)) return found;
			MethodInfo m = null;
			for (Type t = type; t != null && m == null && t != typeof(Object); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
			s_Methods[(type, name)] = m;
			return m;
		}

		/// <summary>Calls a method by name. Returns null when there is none (or it returns nothing).</summary>
		internal static object Call(MonoBehaviour target, string name, object value)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { Convert(value, m.GetParameters()[0].ParameterType) };
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		static object Convert(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type) && !type.IsEnum) return System.Convert.ChangeType(value, type);
			if (type.IsEnum) return Enum.ToObject(type, value);
			return value;
		}

		/// <summary>Calls a method by name now, as EZ GUI's controls and Invoke do; an IEnumerator starts as a coroutine.</summary>
		public static void Invoke(MonoBehaviour target, string method)
		{
			if (Find(target.GetType(), method) == null) { Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called."); return; }
			if (Call(target, method, null) is IEnumerator e) StartCoroutine(target, e);
		}

		internal static void Send(GameObject go, string name, object value)
		{
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.m_Destroyed || Find(mb.GetType(), name) == null) continue;
				received = true;
				object r = Call(mb, name, value);
				if (r is IEnumerator e) StartCoroutine(mb, e);
			}
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- coroutines and Invoke ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner, handle = new Coroutine() };
			r.stack.Push(routine);
			s_Routines.Add(r);
			Advance(r);
			return r.handle;
		}

		// Runs the routine until it yields something to wait for, or ends.
		static void Advance(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				if (!top.MoveNext()) { r.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
				r.wait = y;
				r.timer = 0;
				return;
			}
			r.handle.m_Done = true;
			s_Routines.Remove(r);
		}

		static void StepRoutines()
		{
			foreach (Routine r in s_Routines.ToArray())
			{
				if (!s_Routines.Contains(r)) continue;
				if (r.owner.m_Destroyed || r.owner.m_GameObject.m_Destroyed) { s_Routines.Remove(r); continue; }
				r.timer += Time.deltaTime;
				object w = r.wait;
				// A yielded AsyncOperation passes none of these tests, so its routine never
				// resumes in this stub, unlike Unity, where it resumes once the operation is done.
				bool ready = w == null
					|| (w is WaitForSeconds ws && r.timer >= ws.m_Seconds)
					|| (w is WWW www && www.isDone)
					|| (w is Coroutine co && co.m_Done)
					|| !(w is YieldInstruction || w is WWW);
				if (ready) Advance(r);
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner) { s_Routines.RemoveAll(r => r.owner == (object)owner); }
		internal static void StopCoroutinesOf(GameObject go) { s_Routines.RemoveAll(r => r.owner.m_GameObject == (object)go); }

		internal static void AddInvoke(MonoBehaviour owner, string method, float time) { s_Invokes.Add(new Invocation { owner = owner, method = method, time = time }); }

		static void StepInvokes()
		{
			foreach (Invocation inv in s_Invokes.ToArray())
			{
				inv.time -= Time.deltaTime;
				if (inv.time > 0) continue;
				s_Invokes.Remove(inv);
				if (!inv.owner.m_Destroyed) Invoke(inv.owner, inv.method);
			}
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// Anything but a GameObject, a component or a Material comes back as the very same
			// object in this stub, unlike Unity, whose Instantiate returns a copy.
			if (src == null) return original is Material m ? new Material(m) : original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			bool was = s_BuildingAssets;
			s_BuildingAssets = false;
			GameObject copy;
			try { copy = CopyTree(src, map); }
			finally { s_BuildingAssets = was; }
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component from) { CopyFields(from, (Component)pair.Value, map); Deserialized((Component)pair.Value); }
			copy.name = src.name + "(Clone)";
			copy.transform.m_Parent = null;
			copy.transform.localPosition = position ?? src.transform.position;
			copy.transform.localRotation = rotation ?? src.transform.rotation;
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Value is GameObject go && go.m_Active) AwakeObject(go);
			return original is Component ? (Object)map[original] : copy;
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(src.name) { tag = src.tag, m_Active = src.m_Active };
			map[src] = copy;
			map[src.transform] = copy.transform;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_GameObject = copy;
				copy.m_Components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform)
			{
				GameObject cc = CopyTree(child.gameObject, map);
				cc.transform.m_Parent = copy.transform;
				copy.transform.m_Children.Add(cc.transform);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only public fields of script types are copied in this stub, unlike Unity,
					// which also copies private fields marked SerializeField.
					if (!engineType && !f.IsPublic) continue;
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
		}

		/// <summary>
		/// As Unity's serialization leaves a scene or prefab script: a serialized string or array
		/// field is never null, but empty.
		/// </summary>
		static void Deserialized(Component c)
		{
			if (!(c is MonoBehaviour) || c.GetType().Assembly == typeof(Engine).Assembly) return;
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only public strings and arrays are filled in this stub; Unity also fills
					// private SerializeField fields and gives a null serialized List<T> an empty
					// list.
					if (!f.IsPublic || f.IsNotSerialized || f.IsInitOnly || f.GetValue(c) != null) continue;
					if (f.FieldType == typeof(string)) f.SetValue(c, string.Empty);
					else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				}
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue(value, out object mapped)) return mapped;
			if (value is Array arr && !(value is string))
			{
				Array n = (Array)arr.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Remap(arr.GetValue(i), map), i);
				return n;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(value.GetType());
				foreach (object o in list) n.Add(Remap(o, map));
				return n;
			}
			return value;
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction { internal bool m_Done; }
	public class AsyncOperation : YieldInstruction { }
}
