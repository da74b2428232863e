using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class SpinDebugTests
{
	readonly ITestOutputHelper o;
	public SpinDebugTests(ITestOutputHelper o) { this.o = o; }
	[Theory]
	[InlineData(0.2f)]
	[InlineData(0.6f)]
	[InlineData(1.1f)]
	public void Dbg(float t)
	{
		Player.Reset(); Play.Start("Spin_Root"); Shell.Wait(t);
		var p = Play.Find<SpinPlayScreenInterface>();
		Shell.Tap(p.DealButton.IsHidden() ? "DealFlashButton" : "DealButton");
		o.WriteLine(t + " " + GameStateManagerBehaviour.GetState() + " " + GameStateManagerBehaviour.GetCash()+ " " + GameStateManagerBehaviour.GetTotalBet());
		foreach (var e in Player.Errors) o.WriteLine(e.ToString());
	}
}
