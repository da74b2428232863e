// The phone shell on "Pocket3510_Root", reached from the start: InitScene, iMother, VP 3510, Play.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Pocket.Start, Deals and LogIn call Shell.Tap directly and ignore its result, unlike Play.Tap, so
/// a missing tile or button fails only at the caller's later checks.
/// </summary>
public static class Pocket
{
	/// <summary>From the start to the phone's Triple/Five/Ten Play (or the game of iMother's tile "{game}Tile"), with a club
	/// that keeps no points (or the kept values of the last run, keep); the store sells nothing, or the product sold.</summary>
	public static void Start(bool keep = false, string sold = null, string game = "iPhoneVP3510")
	{
		// Deleting the login file leaves the club with no stored users; with keep, the last run's
		// file stays.
		if (!keep) File.Delete(LoginUser.FilePath);
		// The empty call first clears any product an earlier test left for sale, so the store
		// sells exactly sold or nothing.
		GoogleIAB.TestAddSellableSku(null, null);
		if (sold != null) GoogleIAB.TestAddSellableSku(sold, "$1.99");
		// A new run starts with the game's statics fresh: an earlier test may have left "Dealing" as the last asked state.
		GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.None);
		// keep is passed on as keepPrefs, so one flag keeps both the login file and the
		// PlayerPrefs of the last run.
		Play.Start("InitScene", keep);
		Shell.Wait(0.5f);
		Shell.Tap(game + "Tile");
		Shell.Tap("Play");
		Shell.Wait(1);
	}

	/// <summary>
	/// Plays n whole rounds. Each deal waits for WaitingForDraw and each draw for WaitingForDeal,
	/// and Until fails the test if a state has not come after 30 seconds of stepped time.
	/// </summary>
	public static void Deals(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Shell.Tap("DealButton");
			Until(GameStateBehaviour.GameStateType.WaitingForDraw);
			Shell.Tap("DrawButton");
			Until(GameStateBehaviour.GameStateType.WaitingForDeal);
		}
	}

	/// <summary>The club's login screen from the side menu's points panel; name and password typed in.</summary>
	public static void LogIn(string name, string password)
	{
		Shell.Tap("PointsLogin");
		Shell.Do("type LoginName " + name);
		Shell.Do("type LoginPassword " + password);
		Shell.Tap("LoginButton");
	}
}

public class PocketTests
{
	[Fact]
	public void SideMenuOpensEachScreenAndCloses()
	{
		Pocket.Start();
		// Hand0's depth is read first so the test can check that the open menu pushes the hand 200
		// units back and that closing it brings the hand back.
		float z = GameObject.Find("Hand0").transform.position.z;
		Shell.Tap("Options");
		Assert.True(Shown("PayTable1") && Shown("PaytableReturn"));
		Assert.Equal(z + 200, GameObject.Find("Hand0").transform.position.z);
		Shell.Tap("MenuCredits");
		Shell.Tap("Credits100Button");
		// Starting credits are 10000, so adding 100 shows 10100.
		Assert.Equal("10100", Text("CreditAmount"));
		Shell.Tap("CreditsResetButton");
		// After reset the label shows the current cash again, which is checked to differ from the
		// 10100 just shown.
		Assert.Equal(GameStateManagerBehaviour.GetCash().ToString(), Text("CreditAmount"));
		Assert.NotEqual("10100", Text("CreditAmount"));
		Shell.Tap("MenuHelp");
		Assert.Equal("About Jacks or Better", Text("AboutGameTitle"));
		Shell.Tap("AboutGameHelp");
		Shell.Tap("HelpNext0");
		Assert.True(GameObject.Find("HelpPage1") != null && GameObject.Find("HelpPage0") == null);
		Shell.Tap("HelpPrevious1");
		Assert.NotNull(GameObject.Find("HelpPage0"));
		Shell.Tap("HelpExit0");
		Shell.Tap("MenuAboutVP");
		Assert.True(Shown("AboutClubSignUp") && !Shown("AboutGameHelp"));
		Shell.Tap("MenuPlayerPoints");
		Assert.True(Shown("PointsSignIn") && !Shown("AboutClubSignUp"));
		Shell.Tap("MenuWhyBuy");
		Assert.True(Shown("WhyBuyBuy"));
		// Pocket.Start put nothing up for sale, so the why-buy page shows no price.
		Assert.Equal("Unlock Unavailable", Text("WhyBuyPrice"));
		Shell.Tap("Stats");
		Shell.Tap("ResetStatsYes");
		Assert.Null(GameObject.Find("ResetStatsWindow"));
		Assert.Equal("0", Text("LightHandsPlayed"));
		Shell.Tap("CloseMenu");
		Assert.False(Shown("MenuHelp") || Shown("WhyBuyBuy"));
		// Closing the menu puts Hand0 back at the depth read at the start.
		Assert.Equal(z, GameObject.Find("Hand0").transform.position.z);
		Play.NoErrors();
	}

	[Fact]
	public void AdsShowForTheUnpaidHideUnderTheMenuAndStopOnceBought()
	{
		// The finally clears the product put up for sale, so the next test's store sells nothing.
		try
		{
			// Cleared first so that Last reads only the banner calls of this run.
			AdMobAndroid.Calls.Clear();
			Pocket.Start(sold: "unlock.iphonevp3510");
			Assert.Equal("hideBanner False", AdMobAndroid.Calls.Last());
			Shell.Tap("Options");
			Assert.Equal("hideBanner True", AdMobAndroid.Calls.Last());
			Shell.Tap("CloseMenu");
			Assert.Equal("hideBanner False", AdMobAndroid.Calls.Last());
			Shell.Tap("Unlock");
			Shell.Tap("WhyBuyBuy");
			// The number of banner calls made up to the purchase; no call after it may show the
			// banner again, even when the menu closes.
			int bought = AdMobAndroid.Calls.Count;
			Shell.Wait(1);
			Assert.False(Shown("Unlock"));
			Shell.Tap("Options");
			Shell.Tap("CloseMenu");
			Assert.DoesNotContain("hideBanner False", AdMobAndroid.Calls.Skip(bought));
			Assert.Equal("hideBanner True", AdMobAndroid.Calls.Last());
			Play.NoErrors();
		}
		finally { GoogleIAB.TestAddSellableSku(null, null); }
	}

	[Fact]
	public void GoldBannerZoomsInAndOut()
	{
		Pocket.Start();
		// Pocket.Start deleted the login file, so it is written again here with the user Goldie
		// before the login.
		File.WriteAllText(LoginUser.FilePath, "600 Goldie\n");
		Pocket.LogIn("Goldie", "pw");
		Shell.Wait(1.5f);
		Assert.True(Shown("GoldBanner"));
		Shell.Tap("GoldBanner");
		Shell.Wait(0.5f);
		// A smaller orthographic size shows less of the scene, so 270 is the zoomed-in view and
		// 320 the normal one.
		Assert.Equal(270, Camera.main.orthographicSize);
		Shell.Tap("TapToReturn");
		Shell.Wait(0.5f);
		Assert.Equal(320, Camera.main.orthographicSize);
		Play.NoErrors();
	}

	[Fact]
	public void AnalyticsLogTheStartAGameAPayTableAndASceneLoad()
	{
		Playtomic.Calls.Clear();
		Pocket.Start();
		// Calls were cleared before the start, so these two are the first calls the start makes.
		Assert.Equal(new[] { "Initialize 0", "View" }, Playtomic.Calls.Take(2));
		Assert.Contains("LevelCounterMetric Play Game @iPhoneVP3510", Playtomic.Calls);
		Shell.Tap("Options");
		Shell.Tap("PayTable1");
		Assert.Contains("LevelCounterMetric Set Paytable:F0SF1 @iPhoneVP3510", Playtomic.Calls);
		Shell.Tap("CloseMenu");
		Shell.Tap("MoreGames");
		Shell.Tap("AllGames");
		Shell.Wait(2);
		Assert.Equal("iMother", Application.loadedLevelName);
		Assert.Contains(Playtomic.Calls, c => c.StartsWith("LevelRangedMetric Level Load Time: @iMother"));
		Play.NoErrors();
	}

	[Fact]
	public void RatingIsAskedOnStart()
	{
		EtceteraAndroid.Calls.Clear();
		// Calls Play.Start directly instead of Pocket.Start, so no game tile is tapped; the review
		// request must come from the start scene alone, and exactly once.
		Play.Start("InitScene");
		Shell.Wait(0.2f);
		Assert.Equal(new[] { "askForReview Rate VP Pocket" }, EtceteraAndroid.Calls);
		Play.NoErrors();
	}
}
