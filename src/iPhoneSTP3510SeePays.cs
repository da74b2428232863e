/*
 * See-pays screen that hides ads and disables the credit and paytable controls on open, re-enables
 * those controls on close, and labels the bet as "Bet " followed by its value.
 */
using UnityEngine;

public class iPhoneSTP3510SeePays : STPSeePaysScreen
{
		public iPhoneSTP3510SeePays()
	{
	}

	
	
	protected override void Open(float f)
		{
				base.Open(f);
		
				PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
				PublicMessenger<float>.Broadcast(PublicMessengerMessageType.DisableCreditPay, 0);
		}
		
	protected override void Close ()
		{
				base.Close();
				
				PublicMessenger<float>.Broadcast(PublicMessengerMessageType.EnableCreditPay, 0);
		}
	
					protected override void ShowBet()
			{
						BetLabel.Text ="Bet "+Bet;
			}
		
}
