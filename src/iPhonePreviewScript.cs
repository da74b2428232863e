using UnityEngine;

public class iPhonePreviewScript : CorePreviewScript
{
	override protected void     BuyNow()
	{
		AudioManagerBehaviour.PlayButtonClick();
		InAppPurchasingBehaviour.GetInstance().UnlockGame(GameType);
		// The demo ends for a game the store unlocked; a failed purchase keeps the preview.
		if (InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(GameType))
		{
			Messenger<bool>.Broadcast(MessengerMessageType.SetDemoMode, false);
			// Reloading the current scene restarts it with demo mode already switched off.
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
}
