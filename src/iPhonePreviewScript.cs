using UnityEngine;

public class iPhonePreviewScript : CorePreviewScript
{
	override protected void     BuyNow()
	{
		AudioManagerBehaviour.PlayButtonClick();
		InAppPurchasingBehaviour.GetInstance().UnlockGame(GameType);
		Messenger<bool>.Broadcast(MessengerMessageType.SetDemoMode, false);
		Application.LoadLevel(Application.loadedLevelName);
	}
}
