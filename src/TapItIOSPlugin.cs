using UnityEngine;


/// <summary>
/// iOS counterpart holding the same inspector settings; its lifecycle methods do nothing.
/// </summary>
public class TapItIOSPlugin : MonoBehaviour {
	
	public enum AdAlignment
    {
		TopLeft,
		Top,
		TopRight,
		MiddleLeft,
		Middle,
		MiddleRight,
		BottomLeft,
		Bottom,
		BottomRight,
		/// <summary>
		/// Not present in the Android alignment enum, so alignment values do not match across
		/// platforms.
		/// </summary>
		CustomeTopCenter
    }
	
	public enum BannerAdSize
    {
		/// <summary>
		/// Size order differs from the Android enum, so the same integer means a different size on
		/// each platform.
		/// </summary>
		Size_320x50,
		Size_300x250,
		Size_720x90
    }

	public string m_bannerZoneID;
	public string m_promptZoneID;
	public string m_interstitialZoneID;


	/*
	 * Banner Ad Size: Three separate sizes may be used
	 * 
	 * - Size_320x50
	 * - Size_300x250
	 * - Size_720x90
	*/
	public BannerAdSize m_bannerAdSize;
	

	/*
	 * Banner alignment
	 */
	public AdAlignment m_bannerAlignment;

		
	public static TapItIOSPlugin m_staticIOSPlugin;
	
    // Awake function - replaces the constructor for Unity MonoBehaviours
    void Awake() {}

    // Show the Ad during loading - replaces the "Start" function in Unity C# scripts
    void Start() {}

    // Update is called once per frame
    void Update() {}
}
