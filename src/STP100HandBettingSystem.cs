/*
 * Applies the chosen hand count and bet per hand to each hand slot and to the labels. SetBet first
 * announces that no bonus bet is active. It then gives each bet hand BetPerHand and each other
 * hand 0. A bet above the normal maximum is clamped to that maximum in Bets, the hand gets
 * BonusBetPerHand as its bonus bet, and the bonus bet is announced again as active. The dealing
 * system still receives the unclamped BetPerHand.
 */
using UnityEngine;

public class STP100HandBettingSystem : VP100_HandBettingSystem
{
    protected override void SetBet()
    {

        PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, false);
        bBonusBetActive = false;

        SelectHandsLabel.Text = HandsBet.ToString();
        BetPerHandLabel.Text = BetPerHand.ToString();

        for( int i = 0; i < Bets.Length; ++i )
        {
            if( i < HandsBet)
            {
                Bets[i] = BetPerHand;
                if (Bets[i] > GetMaximumBetPerHand(false))
                {
                    Bets[i] = GetMaximumBetPerHand(false);
                    BonusBets[i] = BonusBetPerHand;

                    PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);
                    bBonusBetActive = true;
                }

                DealingSystem.GetInstance().SetHandBet( i, BetPerHand );
            }
            else
            {
                Bets[i] = 0;
                DealingSystem.GetInstance().SetHandBet( i, 0 );
            }
        }

        if (BetPerHand == MaximumBetPerHand)
        {
            Messenger<bool>.Broadcast(MessengerMessageType.EnableStopLight, true);
        }

        Messenger< float >.Broadcast( MessengerMessageType.TestBetButtons, 0.0f );
    }
}
