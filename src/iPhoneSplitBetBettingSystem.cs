/*
 * Sets every hand to the maximum bet, adds the bonus bet to each hand only when it is positive,
 * and gives the dealing system the sum of both.
 */
using UnityEngine;

public class iPhoneSplitBetBettingSystem : SplitBetBettingSystem
{
	override public void SetInitialBet()
	{
		for(int i = 0; i < Bets.Length; i++)
		{
			Bets[i] = MaximumBetPerHand;
			if(BonusBetPerHand > 0)
			{
				BonusBets[i] = BonusBetPerHand;
			}
			DealingSystem.GetInstance().SetHandBet(i, MaximumBetPerHand + BonusBetPerHand);
		}
		
		Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
	}
}
