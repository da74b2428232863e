/*
 * While the pays screen is open, ads are hidden and credit pay is disabled by broadcast. Closing
 * re-enables credit pay but sends no ad message.
 */
using UnityEngine;

public class iPhoneDSTPSeePays : DSTPSeePaysScreen 
{
	override protected void Open(float f)
	{
		base.Open(f);
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.DisableCreditPay, 0f);
	}
	
	override protected void Close()
	{
		base.Close();
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.EnableCreditPay, 0f);
	}
}
