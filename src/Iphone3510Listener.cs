/*
 * Links the game to in-app purchasing and ad visibility. While enabled it listens for the HideAds
 * public message and sends the flag to hideAd or showAd. It reports whether gameType is unlocked.
 * On a purchase request it asks the store to unlock the game, then leaves demo mode and reloads
 * the current level once the unlock is confirmed.
 */
using UnityEngine;

public class Iphone3510Listener : MonoBehaviour
{
	public InAppPurchasingBehaviour.GamePurchaseType gameType = InAppPurchasingBehaviour.GamePurchaseType.iPhoneVP3510;
	public const string PUBLISHER_ID = "YOUR_ADMOB_PUBLISHER_ID";
	
	// The distance the buttons are shifted up to accomodate the AdMob ad.
	
	public static float Y_POS_OFFSET = 88.0f;
	
	protected virtual void Start()
	{
		// The volume level is set on every Start, so each time this listener starts it overrides
		// any level stored earlier.
		GameStateManagerBehaviour.SetAudioVolume(2);
	}
	
	private void OnEnable()
	{
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.HideAds, new PublicCallback<bool>(HideAds));
	}
	
	private void OnDisable()
	{
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.HideAds, new PublicCallback<bool>(HideAds));
	}
	
	private void HideAds(bool b)
	{
		if (b)
		{
			hideAd();
		}
		else 
		{
			showAd();
		}
	}
	
	private void OnDestroy()
	{
	}
	
	protected virtual void shiftDown()
	{	
	} 

	public void hideAd()
	{
	}
	
	public void showAd()
	{
    }

    public bool isPurchased()
    {
        return InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(gameType);
    }

    public void purchaseFromGame()
    {
        Debug.Log("Purchase From Game:" + gameType);
        AudioManagerBehaviour.PlayButtonClick();
        InAppPurchasingBehaviour.GetInstance().UnlockGame(gameType);
        // The demo ends for a game the store unlocked; a failed purchase keeps the preview.
        if (InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(gameType))
        {
            Messenger<bool>.Broadcast(MessengerMessageType.SetDemoMode, false);
            // Reloading the active scene lets its objects start again with demo mode switched off.
            Application.LoadLevel(Application.loadedLevelName);
        }
    }
}
