/*
 * Two Android-side helpers. One is an ad manager that registers test devices set in the inspector
 * on Awake, then creates or destroys a banner from its fields. The other is an app rater that, on
 * Start, asks for a review only when the network is reachable.
 */
using UnityEngine;


public class AndroidAdMobMgr : AdMobMgrBase
{
	public string[] testDevices;
	
	public AdMobAndroidAd bannerType = AdMobAndroidAd.smartBanner;
	public AdMobAdPlacement adPosition = AdMobAdPlacement.TopCenter;

	public string adUnitID = "YOUR_AD_UNIT_ID";
	public string publisherID = "YOUR_PUBLISHER_ID";
	
	public override void Awake()
	{
		if(testDevices != null && testDevices.Length > 0)
			AdMobAndroid.setTestDevices( testDevices );
	}
	
	public override void HideBanner ()
	{
		AdMobAndroid.destroyBanner();
	}
	
	
	public override void ShowBanner ()
	{
		AdMobAndroid.createBanner(adUnitID, bannerType, adPosition);
	}
}

public class AndroidAppRaterBehaviour : AppRaterBase
{
	public bool IsAmazonAppStore = false;
	public int HoursUntilFirstPrompt = 1;
	public string PackageName = "com.velbenex.bestofvp";

	void Start()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			// LaunchCount, HoursBetweenPrompts, Title and Message come from AppRaterBase.
			EtceteraAndroid.askForReview(LaunchCount, HoursUntilFirstPrompt, HoursBetweenPrompts, Title, Message, IsAmazonAppStore);
		}
	}
}
