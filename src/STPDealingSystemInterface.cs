/*
 * Recomputes the bet previews across all displayed hands. It sums each hand's bet with and without
 * bonus, adds the multiply bets to the displayed total, and sends the paytables either the min–max
 * range of the per-hand bets or a single value when all hands match.
 */
using UnityEngine;

public class STPDealingSystemInterface : DealingSystemInterfaceBehaviour
{
   public override void UpdateBetPreviews_Custom()
    {
        // The minimums start at 0x270f and the maximums at -1, so the first hand's bet replaces
        // both; with no hands these starting values go to the paytable unchanged.
        int totalMinBet = 0x270f;
        int totalMaxBet = -1;
        int individualMinBet = 0x270f;
        int individualMaxBet = -1;
        int totalBetIncludingBonus = 0;
        int totalBet = 0;
        int totalBonus = 0;
		
        foreach( HandInterfaceBehaviour hand in this.HandInterfaces )
        {
            int betIncludingBonus = BettingSystem.GetInstance().GetCurrentBetIncludingBonus(hand.GetHandIndex());
            int bet = BettingSystem.GetInstance().GetCurrentBet(hand.GetHandIndex());
            int bonus = betIncludingBonus - bet;
            totalBetIncludingBonus += betIncludingBonus;
            totalBet += bet;
            totalBonus += bonus;
            if (bet > individualMaxBet)
            {
                individualMaxBet = bet;
            }
            if (bet < individualMinBet)
            {
                individualMinBet = bet;
            }
            if (betIncludingBonus > totalMaxBet)
            {
                totalMaxBet = betIncludingBonus;
            }
            if (betIncludingBonus < totalMinBet)
            {
                totalMinBet = betIncludingBonus;
            }
        }
		
        // The total includes every hand's bonus plus all multiply bets, so it can exceed the sum
        // of the per-hand bets.
        Messenger<int>.Broadcast(MessengerMessageType.NewTotalBet, (totalBetIncludingBonus + ((STPHandBettingSystem)BettingSystem.GetInstance()).GetTotalMultiplyBets()));
        Messenger<string>.Broadcast(MessengerMessageType.NewTotalDisplayBet, (totalBetIncludingBonus + ((STPHandBettingSystem)BettingSystem.GetInstance()).GetTotalMultiplyBets()).ToString());
		
		// Per-hand bets of 5, 5 and 10 send [5, 10]; if every hand bets 5, only [5] is sent.
		if( totalMaxBet > totalMinBet ) {
            Messenger<int[]>.Broadcast( MessengerMessageType.UpdatePayTable, new int[] { totalMinBet, totalMaxBet });
		}
		else {
            Messenger<int[]>.Broadcast( MessengerMessageType.UpdatePayTable, new int[] { totalMinBet });
		}
        if( individualMaxBet > individualMinBet )
        {
            Messenger<int[]>.Broadcast(MessengerMessageType.UpdatePayTableWithoutBonus, new int[] { individualMinBet, individualMaxBet });
        }
        else
        {
            Messenger<int[]>.Broadcast(MessengerMessageType.UpdatePayTableWithoutBonus, new int[] { individualMinBet });
        }
    }
}
