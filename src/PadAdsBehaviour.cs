/*
 * Decides whether ads apply and announces it by broadcasting AdsShown true or false; it does not
 * draw ads itself. Ads apply only while gameType is not unlocked. Pause messages hide ads and
 * unpause shows them again, but only while ads are enabled. Buying gameType turns ads off for
 * good, and Ads points at the instance whose Awake ran last.
 */
using UnityEngine;


public class PadAdsBehaviour : MonoBehaviour
{
	public const string PUBLISHER_ID = "YOUR_PUBLISHER_ID";

	static PadAdsBehaviour Ads;
	
	protected bool bAdsEnabled;

	public InAppPurchasingBehaviour.GamePurchaseType gameType = InAppPurchasingBehaviour.GamePurchaseType.iPhoneVP3510;

	void Awake ()
	{
		Ads = this;
	}

	PadAdsBehaviour GetInstance()
	{
		return Ads;
	}
	
	
	protected virtual void Start ()
	{
		// Broadcasts hidden first, then shows only for an unlocked-free game, so bAdsEnabled stays
		// false for owners.
		hideAd();
		if(!isPurchased()) {
			bAdsEnabled = true;
			showAd();
		}
	}
	
	void OnEnable()
	{
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.HideAds, HideAds);
		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(PublicMessengerMessageType.GamePurchased, GamePurchased);
		Messenger<float>.AddListener(MessengerMessageType.PauseMainScreen, Pause);
		Messenger<float>.AddListener(MessengerMessageType.AltPauseMainScreen, Pause);
		Messenger<float>.AddListener(MessengerMessageType.UnpauseMainScreen, Resume);
		
	}
	
	void OnDisable()
	{
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.HideAds, HideAds);
		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(PublicMessengerMessageType.GamePurchased, GamePurchased);
		Messenger<float>.RemoveListener(MessengerMessageType.AltPauseMainScreen, Pause);
		Messenger<float>.RemoveListener(MessengerMessageType.PauseMainScreen, Pause);
		Messenger<float>.RemoveListener(MessengerMessageType.UnpauseMainScreen, Resume);
		
	}	
	
	void Pause(float f)
	{
		// After a purchase, or when the game is already unlocked, pause and resume leave ads
		// alone.
		if(bAdsEnabled)
		{
			HideAds(true);
		}
	}
	
	void Resume(float f)
	{
		if(bAdsEnabled)
		{
			HideAds(false);
		}
	}
	
	void GamePurchased(InAppPurchasingBehaviour.GamePurchaseType G)
	{
		// Purchases of other game types leave ads as they are.
		if (G == gameType) {
			bAdsEnabled = false;
			HideAds(true);
		}
	}
	
	/// <summary>
	/// True maps to hideAd and false to showAd; this runs from the pause handlers and directly from
	/// the HideAds message.
	/// </summary>
	void HideAds(bool b)
	{
		if(b)
		{
			hideAd();
		}else
		{
			showAd();
		}
		
		
	}	
	
	/// <summary>
	/// The ad callbacks only log.
	/// </summary>
	void adViewDidReceiveAdEvent()
	{
		Debug.Log(">>>>>>>>>>>>>>>>>>>>adViewDidReceiveAdEvent");
	}
	
	void adViewFailedToReceiveAdEvent(string error)
	{
		Debug.Log(">>>>>>>>>>>>>>>>>>>>adViewFailedToReceiveAdEvent: " + error);
	}
	
	void interstitialDidReceiveAdEvent()
	{
		Debug.Log(">>>>>>>>>>>>>>>>>>>>>interstitialDidReceiveAdEvent");
	}
	
	void interstitialFailedToReceiveAdEvent(string error)
	{
		Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>interstitialFailedToReceiveAdEvent: " + error);
	}
	
	void OnDestroy()
	{
	}

	protected virtual void shiftUp()
	{
	}

	
	public void hideAd()
	{
		Debug.Log ("Hide Ad");
		
		// Listeners such as PadGameScreenBehaviour shift the screen in response to this message.
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.AdsShown, false);
	}
	public void showAd()
	{
		Debug.Log ("Show Ad");
		
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.AdsShown, true);
	}

	public bool isPurchased() {
		return InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(gameType);
	}

	public void purchaseFromGame() {
		InAppPurchasingBehaviour.GetInstance().UnlockGame(gameType);
		// Reloading the scene makes Start run again, so isPurchased now sees the unlocked game and
		// ads stay off.
		Application.LoadLevel(Application.loadedLevelName);
	}
}
