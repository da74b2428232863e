/*
 * Holds inspector-set banner type, screen position, ad unit and publisher IDs, and a testing flag,
 * with no behaviour.
 */
using UnityEngine;

public class AdAdMobiOS : MonoBehaviour
{
	public AdMobBannerType bannerType;
	public AdMobAdPosition adPosition = AdMobAdPosition.TopCenterSpecial;
	public string adUnitID = "YOUR_ADMOB_AD_UNIT_ID";
	public string publisherID = "YOUR_ADMOB_PUBLISHER_ID";
	public bool isTesting = true;

}
