using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
public class ZzStpScratch
{
	[Fact]
	public void Seeds()
	{
		var sw = new StringWriter();
		for (int s = 1; s < 40; s++)
		{
			Stp.Open("Combo25");
			Stp.Pick("JackSpades", "JackHearts", "TwoDiamonds", "FiveClubs", "NineHearts");
			Stp.Tap("TurboButton");
			UnityEngine.Random.seed = s;
			Stp.Tap("BetMaxButton");
			Stp.Until(GameStateBehaviour.GameStateType.WaitingForDraw);
			Stp.Tap("Hand0/Card0", "Hand0/Card1", "DrawButton");
			Stp.Until(GameStateBehaviour.GameStateType.WaitingForDeal);
			int k = Play.Find<DealingSystem>().Hands.Select(h => h.GetResult()).Where(r => r != EvalManagerBehaviour.HandResultType.Nothing).Distinct().Count();
			sw.WriteLine("seed " + s + " kinds " + k);
		}
		File.WriteAllText("/tmp/stpscratch/seeds.txt", sw.ToString());
	}
}
