// The players' club through the Pocket login screen and the side menu's points panel.
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

public class ClubTests
{
	[Fact]
	public void LogInShowsTheClubPointsAndAnEmptyPasswordFails()
	{
		Pocket.Start();
		// Each line of the file is points, then name, so Ann starts with 40 points, which
		// PlayerPoints shows after login.
		File.WriteAllText(LoginUser.FilePath, "40 Ann\n");
		// An empty password is rejected before any password is typed.
		Pocket.LogIn("Ann", "");
		Assert.Equal("Please enter a password", Text("LoginStatus"));
		Shell.Do("type LoginPassword secret");
		Shell.Tap("LoginButton");
		Assert.Equal("Login Success!", Text("LoginStatus"));
		Shell.Wait(1.5f);
		Assert.Null(GameObject.Find("LoginPanel"));
		Assert.True(Shown("PointsLoggedIn") && !Shown("PointsLogin"));
		Assert.Equal("40", Text("PlayerPoints"));
		Play.NoErrors();
	}

	[Fact]
	public void ThePhoneMenusLoginTakesTheTypedNameAndPassword()
	{
		// Removing the file starts the phone menu with no stored club points.
		File.Delete(LoginUser.FilePath);
		Play.Start("InitScene");
		Shell.Wait(1);
		// The first attempt leaves the password empty, so the login reports that both fields are
		// needed.
		foreach (string line in new[] { "tap LoginBanner", "type Username Ann", "type Password", "tap Login" }) Shell.Do(line);
		Assert.Equal("Please enter email address and password!", Text("LoginStatus"));
		foreach (string line in new[] { "type Username Ann", "type Password secret", "tap Login" }) Shell.Do(line);
		Shell.Wait(2.5f);
		Assert.True(Shown("LoggedInBanner") && !Shown("LoginBanner"));
		Assert.Equal("Ann", Text("LoggedInName"));
		Play.NoErrors();
	}

	[Fact]
	public void EachDealEarnsAPointPostedEveryTenthDealAndAtTheCap()
	{
		Pocket.Start();
		Pocket.LogIn("Bo", "pw");
		Shell.Wait(1.5f);
		// One point per deal: nine deals show 9, but nothing is posted until the tenth deal.
		Pocket.Deals(9);
		Assert.Equal("9", Text("PlayerPoints"));
		Assert.Equal(0, LoginSystem.GetLastPostedPoints());
		Pocket.Deals(1);
		Assert.Equal(10, LoginSystem.GetLastPostedPoints());
		Pocket.Deals(4);
		Assert.Equal(10, LoginSystem.GetLastPostedPoints());
		Assert.False(Shown("PointsLocked"));
		// Sixteen deals give only 15 points, so the cap is 15. Reaching it posts the points and
		// shows the locked panel.
		Pocket.Deals(2);
		Assert.Equal(15, LoginSystem.GetLastPostedPoints());
		Assert.Equal("15", Text("PlayerPoints"));
		Assert.True(Shown("PointsLocked"));
		Play.NoErrors();
	}

	[Fact]
	public void LogOffPostsThePointsFirstOrWarnsThatTheyWillBeLost()
	{
		Pocket.Start();
		Pocket.LogIn("Cy", "pw");
		Shell.Wait(1.5f);
		Pocket.Deals(3);
		Shell.Tap("Options");
		Shell.Tap("MenuPlayerPoints");
		Shell.Tap("PointsLogOff");
		// While the network is reachable, logging off posts the points first, so the next login
		// shows 3.
		Assert.True(Shown("PointsLogin") && !LoginSystem.IsLoggedIn());
		Pocket.LogIn("Cy", "pw");
		Shell.Wait(1.5f);
		Assert.Equal("3", Text("PlayerPoints"));
		Pocket.Deals(2);
		// Offline, logging off warns that the 2 unposted points will be lost. Confirming logs off
		// anyway.
		Application.internetReachability = NetworkReachability.NotReachable;
		Shell.Tap("Options");
		Shell.Tap("MenuPlayerPoints");
		Shell.Tap("PointsLogOff");
		Assert.EndsWith("your 2 point(s) will be lost.", Text("LogOffStatus"));
		Shell.Tap("LogOffConfirm");
		Assert.True(Shown("PointsLogin") && !LoginSystem.IsLoggedIn());
		Play.NoErrors();
	}

	[Fact]
	public void TheNextStartLogsInAgainWithTheKeptNameAndSeesTheClubsPoints()
	{
		Pocket.Start();
		Pocket.LogIn("Di", "pw");
		Shell.Wait(1.5f);
		Pocket.Deals(5);
		// Rewriting the file to 50 sets the club's stored points. After the restart, login shows
		// 50 plus the 5 unposted points, making 55.
		File.WriteAllText(LoginUser.FilePath, "50 Di\n");
		Pocket.Start(keep: true);
		Assert.True(Shown("PointsLoggedIn"));
		Assert.Equal("55", Text("PlayerPoints"));
		Pocket.Deals(5);
		// 10 is posted after five more deals, so the deal count carries across the restart.
		Assert.Equal(10, LoginSystem.GetLastPostedPoints());
		Play.NoErrors();
	}

	[Fact]
	public void TheTabletMenusClubPanelSignsInPostsPointsAndSlidesAside()
	{
		File.Delete(LoginUser.FilePath);
		Play.Start("InitScene");
		Shell.Wait(0.2f);
		Shell.Load("Mother");
		Shell.Tap("ClubSlide");
		// Signing in with empty fields fails.
		Shell.Tap("ClubSignIn");
		Assert.Equal("Incorrect username/password", Text("ClubMessage"));
		Shell.Do("type ClubName Eve");
		Shell.Do("type ClubPassword pw");
		Shell.Tap("ClubSignIn");
		Assert.Equal("Login success!", Text("ClubMessage"));
		// On success the name field is removed and the username is kept in PlayerPrefs.
		Assert.True(GameObject.Find("ClubName") == null && PlayerPrefs.GetString("login_username") == "Eve");
		Shell.Tap("ClubPostStats");
		Assert.Equal("Stats posted successfully", Text("ClubMessage"));
		// Posting stats writes 100 points for Eve to the file.
		Assert.Equal("100 Eve", File.ReadAllText(LoginUser.FilePath).Trim());
		Shell.Wait(3.5f);
		// After 3.5 seconds the panel has slid past x = -12.
		Assert.True(GameObject.Find("ClubPanel(Clone)").transform.position.x < -12);
		Play.NoErrors();
	}
}
