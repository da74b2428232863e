/*
 * Extends the in-game menu with ad control: opening it broadcasts a hide-ads message, and closing
 * shows ads again unless this game is unlocked. The all-games action loads the Android root scene.
 */
using UnityEngine;

public class AndroidGameMenuBehaviour : GameMenuBehaviour
{
	protected override void Open(float f)
	{
		base.Open(f);
		
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.HideAds,true);
	}
	
	protected override void Close(float f)
	{
		base.Close(f);
		
		if (!InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(GameType))
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.HideAds,false);
	}
	
	protected override void AllGames()
	{
		if (!bLoading && AllGamesButtonEnabled)
		{
			AudioManagerBehaviour.StopAll();
			AudioManagerBehaviour.PlayButtonClick();
			
			if (BottomBanner != null)
			{
				BottomBanner.controlIsEnabled = false;
			}
			bLoading = true;
			Application.LoadLevel("iMotherAndroid");
			bLoading = false;
		}
	}
}
