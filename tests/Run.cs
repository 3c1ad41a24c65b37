// Drives the game through the host in process, as a user types commands, and reads back what it
// printed and saved. The game keeps static singletons, so tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

class Run
{
	readonly StringWriter m_Out = new StringWriter();
	public readonly GameHost Host;
	int m_Seen;

	public Run(string scene = null, int seed = 1, string platform = null)
	{
		Host = new GameHost(m_Out, scene, null, seed, platform);
	}

	/// <summary>A run that starts with these PlayerPrefs, as a prefs file written by hand holds them.</summary>
	public static Run With(string scene, params (string key, object value)[] prefs) { return WithSeed(1, scene, prefs); }

	public static Run WithSeed(int seed, string scene, params (string key, object value)[] prefs)
	{
		string file = Path.Combine(Path.GetTempPath(), "host-test-prefs.txt");
		using (StreamWriter w = new StreamWriter(file))
			foreach ((string key, object value) in prefs)
				w.WriteLine(key + "\t" + (value is int ? "int" : "string") + "\t" + value);
		StringWriter output = new StringWriter();
		return new Run(output, new GameHost(output, scene, file, seed));
	}
	Run(StringWriter output, GameHost host) { m_Out = output; Host = host; }

	/// <summary>Runs the commands and returns what they printed.</summary>
	public string Do(params string[] commands)
	{
		foreach (string c in commands) Host.Execute(c);
		string all = m_Out.ToString();
		string fresh = all.Substring(m_Seen);
		m_Seen = all.Length;
		return fresh;
	}

	public string All { get { return m_Out.ToString(); } }
	public static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	public static string Text(string name) { return GameObject.Find(name).GetComponent<SpriteText>().Text; }
}
