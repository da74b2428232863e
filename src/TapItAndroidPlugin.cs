using UnityEngine;

/// <summary>
/// Android wrapper that pushes zone IDs, alignment and size to the current activity; the static
/// members let any script use the single instance.
/// </summary>
public class TapItAndroidPlugin : MonoBehaviour {
	
	public enum AdAlignment
    {
        /// <summary>
        /// Order matters: the integer value of each entry is what is sent to the Java side.
        /// </summary>
        TopLeft, Top, TopRight, MiddleLeft, Middle, MiddleRight, BottomLeft, Bottom, BottomRight
    }
    public enum BannerAdSize
    {
        Size_120x20, Size_168x28, Size_216x36, Size_300x50, Size_320x50, Size_300x250
    }
    public string m_bannerZoneID;
    public string m_promptZoneID;
    public string m_interstitialZoneID;
    public AdAlignment m_bannerAlignment;
    public BannerAdSize m_bannerAdSize;
		
    public bool m_hideAds;

    public static TapItAndroidPlugin m_staticAndroidPlugin;
	
	static bool m_enabled = false;
	

    // Awake function - replaces the constructor on Android Java game objects in Unity
    // Called immediately upon loading.  Should be considered a constructor.
    void Awake()
    {
        // Set before validation, so the static reference exists even when setup is abandoned.
        m_staticAndroidPlugin = this;
        if (m_bannerZoneID == null || m_bannerZoneID.Length < 1)
        {
            Debug.LogError("You must set the Banner Zone ID before using the TapIt plugin!");
            return; // Don't setup the plugin without a zone ID
        }
        if (m_promptZoneID == null || m_promptZoneID.Length < 1)
        {
            Debug.LogError("You must set the Alert Zone ID before using the TapIt plugin!");
            return; // Don't setup the plugin without a zone ID
        }
        if (m_interstitialZoneID == null || m_interstitialZoneID.Length < 1)
        {
            Debug.LogError("You must set the Fullscreen/Interstitial Zone ID before using the TapIt plugin!");
            return; // Don't setup the plugin without a zone ID
        }

        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // Every static call goes through this object; it stays null unless all three zone IDs were
        // set.
        m_customActivityJavaObject = activity;
        m_customActivityJavaObject.Call("setZoneIDs", m_bannerZoneID, m_promptZoneID, m_interstitialZoneID);
        m_customActivityJavaObject.Call("setBannerAdAlignment", (int)m_bannerAlignment);
        m_customActivityJavaObject.Call("setBannerAdSize", (int)m_bannerAdSize);

        m_customActivityJavaObject.Call("setUnityCallback", this.name); // Pass a reference to this game object
		
		// Set only after all calls succeed, so IsEnabled stays false on any missing zone ID.
		m_enabled = true;
    }

    // Show the Ad during loading - replaces the "Start" function in Unity C# scripts
    // Called once before Update()
    void Start()
    {
		// Runs after Awake, so a failed setup only logs through IsEnabled instead of calling Java.
		if( !m_hideAds )
		{
	        ShowBannerAd();
		}
		else
		{
			HideAllAds();
		}
    }

    /* Callback functions defined below.
     * Methods called from the plugin must either be static or public.
     * Callbacks are not supported on the iOS plugin */
    private void TestCallback(string payload)
    {
        Debug.Log("Received a callback from Android!  Payload: " + payload);
    }

    public static bool IsEnabled()
    {
        if (m_enabled)
            return true;
        else
        {
            Debug.LogError("Error: Attempting to use the TapIt plugin without setting a Zone ID!");
            return false;
        }
    }

    /// <summary>
    /// No IsEnabled check here, so calling this before a successful Awake hits a null object.
    /// </summary>
    public static void ChangeBannerAdAlignment(AdAlignment newAlignment)
    {
        m_staticAndroidPlugin.m_bannerAlignment = newAlignment;
        m_customActivityJavaObject.Call("setBannerAdAlignment", (int)newAlignment);
    }

    public static void ChangeBannerAdSize(BannerAdSize newSize)
    {
        m_staticAndroidPlugin.m_bannerAdSize = newSize;
        m_customActivityJavaObject.Call("setBannerAdSize", (int)newSize);
    }

    static AndroidJavaObject m_customActivityJavaObject; // Reference to the current Unity player activity

    public static void CreateAdPrompt()
    {
        if (IsEnabled())
            m_customActivityJavaObject.Call("displayAdPrompt");
    }

    public static void ShowBannerAd()
    {
 		Debug.Log("=======SHOWING ANDROID AD=========");
       if (IsEnabled())
            m_customActivityJavaObject.Call("displayBannerAd");
    }

    public static void ShowInterstitialAd()
    {
        if (IsEnabled())
            m_customActivityJavaObject.Call("displayInterstitialAd");
    }

    public static void ShowFullscreenAd()
    {
        if (IsEnabled())
            m_customActivityJavaObject.Call("displayFullscreenAd");
    }

    public static void HideAllAds()
    {
		Debug.Log("=======HIDING ANDROID AD========");
        if (IsEnabled())
            m_customActivityJavaObject.Call("hideAllAds");
    }
}
