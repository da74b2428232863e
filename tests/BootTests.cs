/*
 * Starts the boot scene and checks that it reaches the iMother menu, either loaded or requested
 * through Player.MissingScene, and keeps the listed objects.
 */
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void StartRunsTheBootSceneWhichAsksForTheMotherMenuAndKeepsItsObjects()
	{
		var asked = new System.Collections.Generic.List<string>();
		Play.Start("InitScene");
		System.Action<string> told = Player.MissingScene;
		// The previous handler is wrapped, so each requested name is recorded and still passed on.
		Player.MissingScene = s => { asked.Add(s); told(s); };
		Shell.Wait(0.2f);
		Assert.True(Application.loadedLevelName == "iMother" || asked.Contains("iMother"));
		Assert.NotNull(GameObject.Find("DemoMode"));
		Assert.NotNull(Play.Find<InAppPurchasingBehaviour>());
		Assert.NotNull(Play.Find<LoadingScreen>());
		Assert.NotNull(Play.Find<GameMenuReturnToGameBehaviour>());
		Play.NoErrors();
	}
}
