// Stand-in for Prime31's AdMob Android plug-in (AdMobAndroid, AdMobAndroidAd, AdMobAdPlacement).
// Plain: no ad is shown; each call is recorded in AdMobAndroid.Calls.
using System.Collections.Generic;

public enum AdMobAndroidAd { BANNER, smartBanner }

public enum AdMobAdPlacement { BOTTOM_CENTER, TopCenter }

public static class AdMobAndroid
{
	public static readonly List<string> Calls = new List<string>();

	public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) { Calls.Add("createBanner " + type + " " + placement); }
	public static void hideBanner(bool hide) { Calls.Add("hideBanner " + hide); }
	public static void destroyBanner() { Calls.Add("destroyBanner"); }
	public static void setTestDevices(string[] devices) { Calls.Add("setTestDevices " + string.Join(",", devices)); }
}
