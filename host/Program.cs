// The start: the engine player's part. Loads the first scene (or the one named), then reads one command
// a line from standard input: tap NAME, type NAME TEXT, key KEY, wait SECONDS, show, load SCENE, scenes, quit.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		Shell.Out = Console.Out;
		Shell.Start(args.Length > 0 ? args[0] : Shell.FirstScene);
		Console.WriteLine("loaded " + UnityEngine.Application.loadedLevelName + " (type help for the commands)");
		string line;
		while ((line = Console.ReadLine()) != null && Shell.Do(line)) { }
		return 0;
	}
}
