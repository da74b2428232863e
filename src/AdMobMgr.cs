/*
 * Creates an Android AdMob banner at the bottom centre when the object wakes and keeps the most
 * recently woken instance in a static field for GetInstance. It then shows or hides that banner on
 * request. The remaining public methods receive ad callback messages, and of those only a failed
 * banner load logs anything.
 */
using UnityEngine;

public class AdMobMgr : MonoBehaviour {

	public string publisherID = "YOUR_ADMOB_PUBLISHER_ID"; //your admob publisher id
	private string adUnitID = "YOUR_ADMOB_AD_UNIT_ID";
	public string[] testDevicesAndroid;
	public bool isTestingiPhone = false;

	private static AdMobMgr instance;
	public void Awake()
	{
		Debug.Log("Creating banner with " + adUnitID);
		// The banner is requested before the static instance is set, so GetInstance returns null
		// until the first Awake gets past this call.
		AdMobAndroid.createBanner(adUnitID, AdMobAndroidAd.BANNER, AdMobAdPlacement.BOTTOM_CENTER);
		instance = this;
		Debug.Log("Creating instance of AdMobMgr - " + instance);
	}
	
	public static AdMobMgr GetInstance() {
		return instance;
	}
	
	public void HideBanner()
	{
		// The same plugin call serves both methods: true hides the banner, false shows it again.
		AdMobAndroid.hideBanner(true);	
	}
	
	public void ShowBanner()
	{
		AdMobAndroid.hideBanner(false);	
	}
	
	public void adViewDidReceiveAd(string message){
       //optional
    }

    public void adViewFailedToReceiveAd(string error){
       Debug.Log("adViewFailedToReceiveAd error "+error);
    }

    /*interstitial*/
    public void interstitialDidReceiveAd(string message){
       //optional
    }

    public void interstitialFailedToReceiveAd(string message){
       //optional
    }
}
