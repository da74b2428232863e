// Stand-in for the Playtomic analytics API (Playtomic.Initialize, SetSSL, Playtomic.Log.*).
// Plain: nothing is sent; each call is recorded in Playtomic.Calls.
using System.Collections.Generic;

public class Playtomic
{
	public static readonly List<string> Calls = new List<string>();

	public static void Initialize(long gameId, string guid, string apiKey) { Calls.Add("Initialize " + gameId); }
	public static void SetSSL() { Calls.Add("SetSSL"); }

	public static class Log
	{
		public static void View() { Calls.Add("View"); }
		public static void Play() { Calls.Add("Play"); }
		public static void LevelCounterMetric(string name, string level) { LevelCounterMetric(name, level, false); }
		public static void LevelCounterMetric(string name, string level, bool unique) { Calls.Add("LevelCounterMetric " + name + " @" + level); }
		public static void LevelRangedMetric(string name, string level, int value) { Calls.Add("LevelRangedMetric " + name + " @" + level + " = " + value); }
	}
}
