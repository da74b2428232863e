/*
 * Starts every hand at the maximum bet, adding a bonus bet when one is set. It gives the dealing
 * system the combined amount, then broadcasts a preview refresh.
 */
using UnityEngine;

public class PocketPokerSingleHandBettingSystem : SH_SplitBetBettingSystem
{
	public override void SetInitialBet()
	{
		for (int i = 0; i < Bets.Length; i++)
		{

			Bets[i] = MaximumBetPerHand;

			if (BonusBetPerHand > 0)
			{
				BonusBets[i] = BonusBetPerHand;
			}
			DealingSystem.GetInstance().SetHandBet(i, MaximumBetPerHand + BonusBetPerHand);
		}
		Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0);

		Debug.Log("Set Initial Bet to max");
	}
}
