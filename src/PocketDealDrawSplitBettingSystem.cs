/*
 * Starts every hand at the maximum per-hand bet, copies it into the dealing system's bet and deal
 * bet, then refreshes bet previews.
 */
using UnityEngine;

public class PocketDealDrawSplitBettingSystem : DealDrawSplitBetBettingSystem
{
	

	public override void SetInitialBet ()
	{
		for(int i=0;i<Bets.Length;i+=1)
		{
			Bets[i] = MaximumBetPerHand;
			DealBets[i] = MaximumBetPerHand;
			DealingSystem.GetInstance().SetHandBet(i,MaximumBetPerHand);
			DealingSystem.GetInstance().SetHandBetOnDeal(i,MaximumBetPerHand);
		}
		Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews,0);
	}

}
