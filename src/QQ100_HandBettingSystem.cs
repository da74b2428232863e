/*
 * Handles the hand-count and bet-per-hand buttons while the game waits for a deal. Each click
 * hides the held indicators and the stop light, checks the player's cash against what the change
 * would add to the total bet, applies it through SetBet and broadcasts a bet preview update. The
 * first bet click of a round also hides the last winnings and all cards. Both clicks end by
 * re-evaluating the stop light.
 */
using UnityEngine;

public class QQ100_HandBettingSystem : VP100_HandBettingSystem
{

    public override void SelectHandsClicked()
    {

        if ( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
        {

            Messenger< float >.Broadcast( MessengerMessageType.HideAllHeldIndicators, 0.0f );
            Messenger< float >.Broadcast( MessengerMessageType.DisableStopLight, 0.0f );

            // Adding a hand costs one more BetPerHand, so cash must cover the current total bet
            // plus that amount; with too little cash the click does nothing. At the limit the
            // count wraps to one, with no cash check because the bet only shrinks.
            if (HandsBet < NumberOfHandsAvailable)
            {
                if (GameStateManagerBehaviour.GetCash() >= BetPerHand + GameStateManagerBehaviour.GetTotalBet())
                {
                    VP100_AudioManagerBehaviour.PlaySelectHands(++HandsBet);
                    SetBet();

                    Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
                }
            }
            else
            {
                VP100_AudioManagerBehaviour.PlaySelectHands(1);
                HandsBet = 1;
                SetBet();

                Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
            }

            // AnyBetButtonPressed makes this cleanup run only on the first bet click until the
            // flag is cleared again.
            if ( false == AnyBetButtonPressed )
            {
                Messenger< int >.Broadcast( MessengerMessageType.HideWinnings, 0 );
                DealingSystem.GetInstance().HideAllCards();
                SetAnyBetButtonPressed( true );
            }

            HandleStopLight();
        }

    }

    public override bool IsBonusBetActive( int iHandIndex )
    {
        Debug.Log("IsBonusBetActive:"+BetPerHand + "::" + GetMaximumBetPerHand(true));
        // True only at the bonus level; the hand index is not used, so every hand gets the same
        // answer.
        return BetPerHand == GetMaximumBetPerHand(true);
    }

    public override void BetPerHandClicked()
    {
        if ( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
        {

            Messenger< float >.Broadcast( MessengerMessageType.HideAllHeldIndicators, 0.0f );
            Messenger< float >.Broadcast( MessengerMessageType.DisableStopLight, 0.0f );

            // BetPerHand steps up by one to MaximumBetPerHand, then jumps to MaximumBetPerHand +
            // BonusBetPerHand, then wraps to 1. For example, with a maximum of 5 and a bonus of 1,
            // a bet of 5 becomes 6 and a bet of 6 becomes 1.
            if ( BetPerHand < MaximumBetPerHand + BonusBetPerHand )
            {
                if ( BetPerHand < MaximumBetPerHand )
                {
                    // One more unit on each hand adds HandsBet to the total bet, so cash must
                    // cover the current total plus HandsBet.
                    if ( GameStateManagerBehaviour.GetCash() >= HandsBet + GameStateManagerBehaviour.GetTotalBet() )
                    {
                        VP100_AudioManagerBehaviour.PlayBetPerHand( ++BetPerHand );
                        SetBet();

                        Messenger< float >.Broadcast( MessengerMessageType.UpdateBetPreviews, 0.0f );

                    }
                }
                else
                {

                    // The jump to the bonus bet is checked against the BonusBetPerHand units it
                    // adds to every hand.
                    if ( GameStateManagerBehaviour.GetCash() >= HandsBet * BonusBetPerHand + GameStateManagerBehaviour.GetTotalBet() )
                    {
                        BetPerHand = MaximumBetPerHand + BonusBetPerHand;
                        // BetPerHand already holds the bonus; adding it again played the clip of
                        // a bet one past the value just set.
                        VP100_AudioManagerBehaviour.PlayBetPerHand( BetPerHand );
                        SetBet();

                        Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);

                        // Reaching the bonus level also calls OnAutoDeal(0) right after the bet is
                        // applied.
                        OnAutoDeal(0);
                    }
                    
                }
            }
            else
            {
                // Wrapping back to 1 needs no cash check because the bet only shrinks.
                VP100_AudioManagerBehaviour.PlayBetPerHand( 1 );
                BetPerHand = 1;
                SetBet();

                Messenger< float >.Broadcast( MessengerMessageType.UpdateBetPreviews, 0.0f );
            }

            if ( false == AnyBetButtonPressed )
            {
                Messenger< int >.Broadcast( MessengerMessageType.HideWinnings, 0 );
                DealingSystem.GetInstance().HideAllCards();
                SetAnyBetButtonPressed( true );
            }

            HandleStopLight();
        }
    }

    private void HandleStopLight()
    {
        int betperhand = GetBetPerHand();
        // The stop light is re-enabled only at either maximum. Its flag is true when the first
        // hand's bonus bet equals BonusBetPerHand.
        if(betperhand == GetMaximumBetPerHand(true) || betperhand == GetMaximumBetPerHand(false))
        {
            Messenger<bool>.Broadcast(MessengerMessageType.EnableStopLight, BonusBets[0] == BonusBetPerHand);
        }
    }
}
