// Stand-in for Prime31's Etcetera Android plug-in: the app-rater prompt and native alerts.
// Plain: nothing is shown; each call is recorded in EtceteraAndroid.Calls.
using System.Collections.Generic;

public static class EtceteraAndroid
{
	public static readonly List<string> Calls = new List<string>();

	public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool isAmazonAppStore)
	{
		Calls.Add("askForReview " + title);
	}

	public static void showAlert(string title, string message, string positiveButton) { Calls.Add("showAlert " + title + ": " + message); }
}
