/*
 * Game menu that restores the saved audio volume, hides ads while it is open and shows them again
 * on close unless the game is unlocked.
 */
using UnityEngine;

public class PocketPokerGameMenuBehaviour : GameMenuBehaviour {

#region "Initialize"
	protected override void Start()
	{
		base.Start();
		if (PlayerPrefs.HasKey("AudioVolume")){ 
			int savedVolume = PlayerPrefs.GetInt("AudioVolume");
			AudioManagerBehaviour.SetVolume(savedVolume); 
		}else{
			// On the first run the volume is set to 2 and that value is saved.
			AudioManagerBehaviour.SetVolume(2);
			PlayerPrefs.SetInt("AudioVolume",2);
		}
	}

	protected override void Open(float f)
	{
		base.Open(f);
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
	}
	
	protected override void Close(float f)
	{
		base.Close(f);
		if (!InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(GameType))
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerShowAds, 0);
	}
#endregion

#region "Pockeprpoker Control Overrides"
	public override void BottomBannerClicked() {
		// The web page opens only when a network is reachable.
		if (Application.internetReachability!=NetworkReachability.NotReachable)
			Application.OpenURL("http://www.cardgames.example/ipad/bestofvp");	
	}

	protected override void AllGames() {
		Debug.Log("All Games");
		if (!bLoading && AllGamesButtonEnabled) {
			AudioManagerBehaviour.StopAll();
			AudioManagerBehaviour.PlayButtonClick();
			if (BottomBanner != null) BottomBanner.controlIsEnabled = false;
			// bLoading blocks re-entry while the loading request is broadcast and is cleared right
			// after it.
			bLoading = true;			
			Messenger<string>.Broadcast(MessengerMessageType.SetLoadingScreenScene, "iMother");
			bLoading = false;
		}
	}
#endregion
	
}
