using UnityEngine;

/// <summary>
/// The players' club session: log in and off through the club service (LoginUser), a point per deal
/// kept locally and posted to the club, capped at the cap the club's reply names. The name, password,
/// last reply and points are kept in PlayerPrefs, so a kept login lasts to the next start (Relogin).
/// </summary>
public static class LoginSystem
{
	public delegate void LoginHandler(string serverResponse);
	public delegate void StatsHandler(string serverResponse);

	public static event LoginHandler OnLogin;
	public static event StatsHandler OnStatsUpdate;

	static bool Succeeded(string reply)
	{
		return reply != "success=0" && reply != string.Empty;
	}

	static LoginUser User()
	{
		return LoginUser.AssignUserSessionDetails(PlayerPrefs.GetString("login_reply"));
	}

	public static bool IsLoggedIn()
	{
		return PlayerPrefs.GetString("login_password") != string.Empty;
	}

	public static string GetLoginName()
	{
		return PlayerPrefs.GetString("login_username");
	}

	public static void PostLogin(string user, string password)
	{
		string reply = LoginUser.PostLoginRequest(user, password);
		if (Succeeded(reply))
		{
			PlayerPrefs.SetString("login_username", user);
			PlayerPrefs.SetString("login_password", password);
			PlayerPrefs.SetString("login_reply", reply);
		}
		if (OnLogin != null)
			OnLogin(reply);
	}

	public static void Relogin()
	{
		PostLogin(PlayerPrefs.GetString("login_username"), PlayerPrefs.GetString("login_password"));
	}

	// Points not posted yet are dropped.
	public static void LogOff()
	{
		PlayerPrefs.DeleteKey("login_password");
		PlayerPrefs.DeleteKey("login_reply");
		PlayerPrefs.DeleteKey("login_points");
		PlayerPrefs.DeleteKey("login_posted");
	}

	public static bool ShouldPostStats()
	{
		return IsLoggedIn() && GetLocalPoints() > GetLastPostedPoints();
	}

	/// <summary>
	/// Posts the points earned since the last post; false when none could be posted.
	/// </summary>
	public static bool PostStats()
	{
		if (!ShouldPostStats() || Application.internetReachability == NetworkReachability.NotReachable)
			return false;
		int points = GetLocalPoints();
		string reply = LoginUser.PostStatsUpdate(points - GetLastPostedPoints());
		if (Succeeded(reply))
		{
			PlayerPrefs.SetInt("login_posted", points);
			PlayerPrefs.SetString("login_reply", reply);
		}
		if (OnStatsUpdate != null)
			OnStatsUpdate(reply);
		return true;
	}

	public static int GetLocalPoints()
	{
		return PlayerPrefs.GetInt("login_points");
	}

	public static void SetLocalPoints(int points)
	{
		PlayerPrefs.SetInt("login_points", Mathf.Min(points, GetCap()));
	}

	public static int GetLastPostedPoints()
	{
		return PlayerPrefs.GetInt("login_posted");
	}

	public static int GetCap()
	{
		return User().PointsCap;
	}

	public static bool IsCapped()
	{
		return GetLocalPoints() >= GetCap();
	}

	/// <summary>
	/// The club's total plus the points not posted yet when logged in, else the points earned here.
	/// </summary>
	public static void GetPointsToShow(SpriteText text)
	{
		int points = GetLocalPoints();
		if (IsLoggedIn())
			points += User().Points - GetLastPostedPoints();
		text.Text = points.ToString();
		text.SetColor(Color.white);
	}

	public static bool ShowGoldBanner()
	{
		return User().Level == "gold";
	}

	public static bool ShowSilverBanner()
	{
		return User().Level == "silver";
	}
}
