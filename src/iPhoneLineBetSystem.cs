/*
 * Sets the opening bet to the maximum, then broadcasts a zero bet-preview update and switches the
 * stop light on.
 */
using UnityEngine;


public class iPhoneLineBetSystem : BasicBetLineHandBettingSystem
{
		public Iphone3510Listener listener;

		public override void SetInitialBet ()
		{
				BetMax();
				Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
				Messenger<bool>.Broadcast(MessengerMessageType.EnableStopLight, true);
		}
}
