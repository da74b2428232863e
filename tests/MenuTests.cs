// The menus of games and the moves between games, from the start (InitScene).
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	/// <summary>
	/// Shared by all tests and cleared on each Boot, so it holds only one test's scene requests.
	/// </summary>
	static readonly List<string> asked = new List<string>();

	// The first scene, then the menu named; scenes asked for that no builder makes are kept in asked.
	static void Boot(string menu = null, string init = "InitScene", bool keepPrefs = false)
	{
		Play.Start(init, keepPrefs);
		asked.Clear();
		// Installed after Play.Start, so scene requests made from then on are recorded.
		Player.MissingScene = s => asked.Add(s);
		Shell.Wait(0.2f);
		if (menu != null) { Shell.Load(menu); Shell.Wait(0.2f); }
	}

	/// <summary>
	/// A scene that is asked for but not built still counts as reached.
	/// </summary>
	static bool Reached(string scene) { return Application.loadedLevelName == scene || asked.Contains(scene); }

	[Fact]
	public void ThePhoneMenuShowsEachGameAndPlaysTheOneOnShowAndKeepsIt()
	{
		Boot();
		Assert.Equal("iMother", Application.loadedLevelName);
		Assert.Equal("Spin", Text("Title"));
		Shell.Tap("Right");
		// Right moves the phone menu from Spin to STP3510.
		Assert.Equal("STP3510", Text("Title"));
		Shell.Tap("Play");
		Assert.True(Reached("PocketSTP3510_Root"));
		Boot(keepPrefs: true);
		// Rebooting with prefs kept opens on the game last played.
		Assert.Equal("STP3510", Text("Title"));
	}

	[Fact]
	public void TheTabletMenuPagesThroughTheGamesAndPlaysOne()
	{
		Boot("Mother");
		// The tablet menu pages through 22 games, one per page.
		Assert.Equal("1 of 22", Text("PageNumber"));
		Shell.Tap("Right");
		Assert.Equal("VPSpin", Text("Title"));
		Shell.Tap("Left");
		Shell.Tap("Play");
		Shell.Wait(0.2f);
		// Left brings back the first page, whose Play loads 3510_Root.
		Assert.Equal("3510_Root", Application.loadedLevelName);
		Play.NoErrors();
	}

	[Fact]
	public void TheAndroidMenuOpensTheGameTappedInItsList()
	{
		Boot("iMotherAndroid");
		Shell.Tap("iPhoneKenoButton");
		Assert.Equal("iPhoneKeno", Text("Title"));
		Shell.Tap("iPhoneVP3510Button");
		Shell.Tap("Play");
		Shell.Wait(0.2f);
		Assert.Equal("iPhone3510_Root", Application.loadedLevelName);
		Play.NoErrors();
	}

	[Fact]
	public void ThePhoneMenusSoundButtonMutesAndKeepsIt()
	{
		Boot();
		Shell.Tap("Sound");
		Assert.Equal(0, PlayerPrefs.GetInt("AudioVolume"));
		Assert.Equal(0f, AudioManagerBehaviour.Instance.Source.volume);
		Shell.Tap("Sound");
		// A second tap turns the sound back on at level 2.
		Assert.Equal(2, PlayerPrefs.GetInt("AudioVolume"));
	}

	// Opens the play screen's in-game menu (More Games) once the game waits for a deal.
	static void OpenMenu()
	{
		Shell.Wait(0.6f);
		// Waits, at most 60 half-second polls, for WaitingForDeal before tapping More Games.
		for (int i = 0; i < 60 && GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal; i++) Shell.Wait(0.5f);
		Shell.Tap("MoreGamesButton");
		Shell.Wait(0.1f);
	}

	[Fact]
	public void TheAllInOneSceneDealsThreeFiveOrTenHandsAsTheMenuChooses()
	{
		Boot("Mother");
		// F2 loads the all-in-one 3510 scene.
		Shell.Key(KeyCode.F2);
		Assert.Equal("3510_All", Application.loadedLevelName);
		foreach (int hands in new[] { 5, 10, 3 })
		{
			OpenMenu();
			Shell.Tap("Hands" + hands + "Tab");
			Shell.Tap("Jacks" + hands);
			Shell.Wait(0.6f);
			Shell.Tap("BetMaxButton");
			Shell.Wait(3f);
			// The scene then holds exactly as many hands as the menu chose, each dealt five cards.
			Assert.Equal(hands, Object.FindObjectsOfType<Hand>().Length);
			Assert.All(Object.FindObjectsOfType<Hand>(), h => Assert.NotNull(h.Cards[4]));
			// The draw ends the round so the next OpenMenu finds WaitingForDeal.
			Shell.Tap("DrawButton");
		}
	}

	[Fact]
	public void TheInGameMenuReturnsToTheGameOrGoesBackToAllGames()
	{
		Boot("3510_All");
		OpenMenu();
		Assert.NotNull(GameObject.Find("GameMenuPanel"));
		Shell.Tap("ReturnToGame");
		Assert.Null(GameObject.Find("GameMenuPanel"));
		Shell.Tap("BetMaxButton");
		// BetMax on three hands takes 15.
		Assert.Equal(9985, GameStateManagerBehaviour.GetCash());
		Shell.Wait(3f);
		Shell.Tap("DrawButton");
		OpenMenu();
		Shell.Tap("AllGames");
		Assert.Equal("Mother", Application.loadedLevelName);
	}

	[Fact]
	public void TheInGameMenuSendsThePlayerThroughTheLoadingSceneToAnotherHandCount()
	{
		Boot("Mother");
		Shell.Tap("Play");
		OpenMenu();
		Shell.Tap("Hands5Tab");
		Shell.Tap("Jacks5");
		Assert.Equal("LoadingScreen", Application.loadedLevelName);
		Shell.Wait(1.2f);
		// The menu's choice loads through LoadingScreen, then 3510_Jacks_5 arrives 1.2 s later.
		Assert.Equal("3510_Jacks_5", Application.loadedLevelName);
		Shell.Wait(0.6f);
		Shell.Tap("BetMaxButton");
		// BetMax on five hands takes 25.
		Assert.Equal(10000 - 25, GameStateManagerBehaviour.GetCash());
		Play.NoErrors();
	}

	[Fact]
	public void TheBackKeyLeavesAGamesRootSceneForTheAndroidMenu()
	{
		Boot("Mother");
		Shell.Tap("Play");
		Shell.Wait(0.2f);
		Shell.Key(KeyCode.Escape);
		Assert.Equal("iMotherAndroid", Application.loadedLevelName);
		Shell.Key(KeyCode.Escape);
		// Escape in the Android menu asks to quit.
		Assert.True(Player.QuitRequested);
	}

	[Fact]
	public void TheCompilationSelectorOpensAGameWhoseMenuComesBackToItsChoice()
	{
		Boot(null, "SuperStarInit");
		Shell.Wait(0.6f);
		Shell.Tap("UltimateAces5");
		Shell.Wait(0.2f);
		Assert.Equal("UltimateAces_Jacks_5", Application.loadedLevelName);
		// Inside the game scene there is no compilation menu, and More Games returns to SuperStar.
		Assert.Null(Play.Find<CompilationGameMenuBehaviour>());
		OpenMenu();
		Assert.Equal("SuperStar", Application.loadedLevelName);
		Shell.Wait(0.6f);
		Shell.Tap("BonusTab");
		Shell.Tap("AcesTab");
		Assert.Equal(0, GameObject.Find("UltimateAces5").GetComponent<UIStateToggleBtn>().StateNum);
		// The five-hand game just played is state 0 and the three-hand one is state 1.
		Assert.Equal(1, GameObject.Find("UltimateAces3").GetComponent<UIStateToggleBtn>().StateNum);
		Play.NoErrors();
	}

	[Fact]
	public void AGameOpenedFromTheCompilationSelectorPlaysWithTheSelectorsCredits()
	{
		Boot(null, "SuperStarInit");
		Shell.Wait(0.6f);
		Shell.Tap("UltimateAces3");
		Shell.Wait(0.6f);
		Tap("BetMaxButton");
		Until(GameStateBehaviour.GameStateType.WaitingForDraw);
		Tap("DrawButton");
		// Taken after the draw so it includes the round's win.
		int cash = Cash;
		OpenMenu();
		Shell.Wait(0.6f);
		Assert.Equal(cash.ToString(), Text("Cash"));
		Play.NoErrors();
	}
}
