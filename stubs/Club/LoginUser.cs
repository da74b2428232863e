// Stand-in for the players' club web service (its sign-in and points-posting requests) and the session
// details it answers with. Plain and on this machine: any name with a password signs in; each name's
// posted points are kept in a small file (FilePath, "points name" a line), so a later login sees them.
// Replies are "key=value&..." texts: "success=1&user=NAME&points=TOTAL&cap=CAP&level=LEVEL", or
// "success=0". CAP is the most points one sign-in may earn (15); the level goes by the kept total: gold from
// 500 points, silver from 100, else regular. Points are posted for the name last signed in.
using System.Collections.Generic;
using System.IO;
using System.Linq;

public class LoginUser
{
	const int Cap = 15;
	public static string FilePath = "ClubPoints.txt";
	static string session;

	public int Points;
	public int PointsCap;
	public string Level = "";

	public static string PostLoginRequest(string user, string password)
	{
		if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password)) return "success=0";
		session = user;
		return Reply(user, Kept());
	}

	public static string PostStatsUpdate(int points)
	{
		if (session == null) return "success=0";
		Dictionary<string, int> kept = Kept();
		kept[session] = (kept.ContainsKey(session) ? kept[session] : 0) + points;
		File.WriteAllLines(FilePath, kept.Select(k => k.Value + " " + k.Key));
		return Reply(session, kept);
	}

	public static LoginUser AssignUserSessionDetails(string reply)
	{
		Dictionary<string, string> f = (reply ?? "").Split('&').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
		int points, cap;
		LoginUser u = new LoginUser();
		if (f.ContainsKey("points") && int.TryParse(f["points"], out points)) u.Points = points;
		u.PointsCap = f.ContainsKey("cap") && int.TryParse(f["cap"], out cap) ? cap : int.MaxValue;
		if (f.ContainsKey("level")) u.Level = f["level"];
		return u;
	}

	static Dictionary<string, int> Kept()
	{
		Dictionary<string, int> kept = new Dictionary<string, int>();
		if (File.Exists(FilePath))
			foreach (string[] l in File.ReadAllLines(FilePath).Select(l => l.Split(new[] { ' ' }, 2)).Where(l => l.Length == 2))
				kept[l[1]] = int.Parse(l[0]);
		return kept;
	}

	static string Reply(string user, Dictionary<string, int> kept)
	{
		int total = kept.ContainsKey(user) ? kept[user] : 0;
		return "success=1&user=" + user + "&points=" + total + "&cap=" + Cap + "&level=" + (total >= 500 ? "gold" : total >= 100 ? "silver" : "regular");
	}
}
