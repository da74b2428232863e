using System.Linq;
using UnityEngine;
using Xunit;
public class ZzDebugTests
{
	static void O(string s) { System.IO.File.AppendAllText("/tmp/dbg/out.txt", s + "\n"); }
	[Fact]
	public void Dbg()
	{
		Play.Start("InitScene");
		GameMenuReturnToGameBehaviour.Instance.Clear();
		Shell.Wait(0.2f);
		Shell.Load("3510_All"); Shell.Wait(0.7f);
		Shell.Tap("MoreGamesButton"); Shell.Wait(0.1f);
		O(Shell.Show());
		O(string.Join("\n", Player.Errors));
	}
}
