// Stand-in for the Unity engine (not the engine): the built-in components and assets src/ uses.
// Nothing is drawn or heard; each keeps the state the game reads back, and the host prints it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material m_Shared;
		bool m_Instanced;
		public Material sharedMaterial { get { return m_Shared; } set { m_Shared = value; m_Instanced = false; } }
		/// <summary>As in Unity, the first read gives this renderer its own copy of the shared material.</summary>
		public Material material
		{
			get
			{
				if (!m_Instanced && m_Shared != null) { m_Shared = new Material(m_Shared); m_Instanced = true; }
				return m_Shared;
			}
			set { m_Shared = value; m_Instanced = true; }
		}
	}
	public class MeshRenderer : Renderer { }

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }

	public class AnimationClip : Object
	{
		public float length;
		/// <summary>The message sent to the animation's object when the clip ends (the clip's event).</summary>
		public string endMessage;
		public AnimationClip(string name, float length, string endMessage) { this.name = name; this.length = length; this.endMessage = endMessage; }
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		readonly Dictionary<string, AnimationClip> m_Clips = new Dictionary<string, AnimationClip>();
		AnimationClip m_Playing;
		float m_Time;
		public void AddClip(AnimationClip c) { m_Clips[c.name] = c; if (clip == null) clip = c; }
		public bool isPlaying { get { return m_Playing != null; } }
		public bool Play() { return Start(clip); }
		public bool Play(string name) { m_Clips.TryGetValue(name, out AnimationClip c); return Start(c); }
		public void Stop() { m_Playing = null; }
		bool Start(AnimationClip c)
		{
			if (c == null) return false;
			m_Playing = c;
			m_Time = 0;
			return true;
		}
		internal void Step(float dt)
		{
			if (m_Playing == null || !enabled) return;
			m_Time += dt;
			if (m_Time < m_Playing.length) return;
			AnimationClip ended = m_Playing;
			m_Playing = null;
			if (!string.IsNullOrEmpty(ended.endMessage)) gameObject.SendMessage(ended.endMessage);
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool mute;
		float m_Left;
		public bool isPlaying { get { return m_Left > 0; } }
		public void Play()
		{
			if (clip == null) return;
			m_Left = loop ? float.PositiveInfinity : clip.length;
			Engine.Out.WriteLine("sound: " + clip.name + (loop ? " (loop)" : "") + " volume " + volume.ToString("0.00") + (mute ? " muted" : ""));
		}
		public void Stop() { m_Left = 0; }
		internal void Step(float dt) { if (!float.IsInfinity(m_Left)) m_Left -= dt; }
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	/// <summary>Real pixels, rows from the bottom, as in Unity.</summary>
	public class Texture2D : Texture
	{
		Color[] m_Pixels;
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			m_Pixels = new Color[width * height];
			for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = Color.white;
		}
		void Check(int x, int y, int w, int h)
		{
			if (x < 0 || y < 0 || w < 0 || h < 0 || x + w > width || y + h > height)
				throw new ArgumentException("Texture rectangle is out of bounds (" + x + "," + y + "," + w + "," + h + ")");
		}
		/// <summary>
		/// Coordinates index the array directly. Unity clamps or repeats out-of-range pixels by
		/// wrap mode, while here they throw or read from another row.
		/// </summary>
		public Color GetPixel(int x, int y) { return m_Pixels[y * width + x]; }
		public void SetPixel(int x, int y, Color c) { m_Pixels[y * width + x] = c; }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Check(x, y, blockWidth, blockHeight);
			Color[] block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) block[j * blockWidth + i] = m_Pixels[(y + j) * width + x + i];
			return block;
		}
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			Check(x, y, blockWidth, blockHeight);
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) m_Pixels[(y + j) * width + x + i] = colors[j * blockWidth + i];
		}
		/// <summary>
		/// Empty here. Unity uploads the changed pixels to the GPU on Apply, but here the array is
		/// already what GetPixel reads.
		/// </summary>
		public void Apply() { }
	}

	public class GUIText : Behaviour { public string text = string.Empty; }

	public class Camera : Behaviour
	{
		internal static Camera s_Default;
		public float orthographicSize = 320f;
		/// <summary>
		/// A fixed field here, where Unity derives aspect from the screen or viewport.
		/// </summary>
		public float aspect = 1.5f;
		/// <summary>The first active camera tagged MainCamera (a default one when the scene has none).</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.s_Objects)
					if (go.m_Active && !go.m_Destroyed && go.tag == "MainCamera" && go.camera != null) return go.camera;
				// With no tagged camera, Unity gives null, but this stub builds and returns a
				// default camera.
				return s_Default ?? (s_Default = Engine.BuildAsset(() => new GameObject("Default Camera")).AddComponent<Camera>());
			}
		}
	}
}
