/*
 * Opening help hides the listener's ad and disables credit pay. Leaving help shows the ad again
 * only for an unpurchased game, then re-enables credit pay.
 */
using UnityEngine;

public class iPhoneHelpScreen : HelpScreenInterfaceBehaviour 
{
	public Iphone3510Listener listener;
	
	override protected void ExitHelp()
	{
		base.ExitHelp();
		if(!listener.isPurchased())
			listener.showAd();
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.EnableCreditPay, 0f);
	}
	
	override protected void	Open(float f)
	{
		base.Open(f);
		listener.hideAd();
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.DisableCreditPay, 0f);
	}
}
