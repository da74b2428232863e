/*
 * Starts every hand at the system-wide maximum bet. Where that exceeds this system's own per-hand
 * limit, the hand is capped, given the bonus bet, and bonus mode is broadcast as active. The
 * dealing system still gets the uncapped maximum for each hand.
 */
using UnityEngine;

public class iPhoneComplexBettingSystem : ComplexBetHandBettingSystem 
{
	override public void SetInitialBet()
	{
		int Maximum = BettingSystem.GetInstance().GetMaximumBetPerHand(true);
		
		BetPerHand = Maximum;
		HandsBet = Bets.Length;
		for(int i = 0; i < Bets.Length; i++)
		{
			Bets[i] = Maximum;
			if(Bets[i] > GetMaximumBetPerHand(false))
			{
				Bets[i] = GetMaximumBetPerHand(false);
				BonusBets[i] = BonusBetPerHand;
				PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);
				bBonusBetActive = true;
			}
			
			DealingSystem.GetInstance().SetHandBet(i, Maximum);
		}
		
		Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
	}
		
}
