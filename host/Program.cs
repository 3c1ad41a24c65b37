// dotnet run --project host -- [--scene NAME] [--prefs FILE] [--seed N] [--platform NAME] [SCRIPT]
using System;
using System.IO;

static class Program
{
	static int Main(string[] args)
	{
		string scene = null, prefs = null, platform = null, script = null;
		int? seed = null;
		// Each option consumes the next argument as its value; any other argument is taken as the
		// script path, the last such winning, and without one commands come from standard input.
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--scene": scene = args[++i]; break;
				case "--prefs": prefs = args[++i]; break;
				case "--seed": seed = int.Parse(args[++i]); break;
				case "--platform": platform = args[++i]; break;
				default: script = args[i]; break;
			}
		}
		GameHost host = new GameHost(Console.Out, scene, prefs, seed, platform);
		using (TextReader input = script == null ? Console.In : new StreamReader(script))
			host.Run(input);
		return 0;
	}
}
