using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using RT = EvalManagerBehaviour.HandResultType;
public class ZzVp100Scratch
{
	readonly ITestOutputHelper o; public ZzVp100Scratch(ITestOutputHelper o) { this.o = o; }
	[Fact]
	public void Seeds()
	{
		foreach (int held in new[] { 2 })
		for (int seed = 1; seed < 12; seed++)
		{
			Play.Start("VP100_Deuces"); Shell.Wait(0.2f);
			for (int i = 0; i < 99; i++) Shell.Tap("SelectHandsButton");
			UnityEngine.Random.seed = seed;
			Shell.Tap("PickButton"); foreach (var c in new[] { "TwoSpades", "TwoHearts", "SevenClubs", "FiveDiamonds", "NineHearts" }) Shell.Tap("Pick" + c);
			Shell.Tap("TurboButton"); Shell.Tap("DealButton"); Shell.Wait(0.5f);
			for (int i = 0; i < held; i++) Shell.Tap("Hand0/Card" + i);
			Shell.Tap("DrawButton"); Shell.Wait(0.2f);
			var g = Play.Find<DealingSystem>().Hands.Where(h => h.GetResult() != RT.Nothing).GroupBy(h => h.GetResult()).ToList();
			o.WriteLine(held + " " + seed + " " + g.Count + " " + string.Join(",", g.Select(x => x.Key + ":" + x.Count())));
		}
	}
}
