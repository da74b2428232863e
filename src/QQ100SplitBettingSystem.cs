/*
 * Broadcasts EnableStopLight only when every available hand has the maximum regular bet while some
 * hand lacks the full bonus bet; the value sent tells whether hand 0's bonus bet is full.
 */
using UnityEngine;

public class QQ100SplitBettingSystem : SplitBetBettingSystem
{
		protected override void LookForNonBonusStopLight(bool b)
		{
				bool bkeeper = true;
				bool bkeeper2 = true;
				for (int i = 0; i < GetNumberOfHandsAvailable(); i++)
				{
						if (Bets[i] < MaximumBetPerHand)
						{
								bkeeper = false;
						}
						if (BonusBets[i] < BonusBetPerHand)
						{
								bkeeper2 = false;
						}
				}
				if (bkeeper && !bkeeper2)
				{
				// Enable Messaging
					Messenger<bool>.Broadcast(MessengerMessageType.EnableStopLight, (BonusBets[0] == BonusBetPerHand));
				}
		}
}
