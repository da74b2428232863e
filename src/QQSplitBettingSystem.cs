/*
 * Turns on the stop light once every available hand has reached its maximum bet while at least one
 * bonus bet is still short. The broadcast flag tells whether hand 0's bonus bet is full.
 */
using UnityEngine;

public class QQSplitBettingSystem : SplitBetBettingSystem {
	protected override void LookForNonBonusStopLight( bool b ) {
		bool AllIncremented = true;
		bool AllBonusesIncremented = true;
		for(int i=0; i<GetNumberOfHandsAvailable(); i++) {
			if(Bets[i] < MaximumBetPerHand) AllIncremented = false;
			if(BonusBets[i] < BonusBetPerHand) AllBonusesIncremented = false;
		}
		if(AllIncremented && !AllBonusesIncremented) {
			Messenger<bool>.Broadcast(MessengerMessageType.EnableStopLight, BonusBets[0] == BonusBetPerHand);
		}
	}
}
