/*
 * A Hand subclass that changes which deal sound plays and what happens when a hand reaches the top
 * award. Sounds go through the shared audio managers. Award handling works on all hands that were
 * bet, through the DealingSystem and BettingSystem singletons.
 */
using UnityEngine;

public class UltimateXHand  :   Hand
{
    /// <summary>
    /// Deals, and draws at game speed below 2, play the normal sound for each card. A draw at speed
    /// 2 or higher plays one fast-deal sound instead, triggered only by the fifth card (index 4) of
    /// hand 0. Every other card of every hand is silent in that case.
    /// </summary>
    protected override void playDealCardSound( int iCardIndex, bool bInstant, bool bDraw )
    {
        if ( !bDraw || GameStateManagerBehaviour.GetGameSpeed() < 2 )
        {
            AudioManagerBehaviour.PlayDealCardSound();
        }
        else
        {
            if ( HandIndex == 0 && iCardIndex == 4 )
            {
                UltimateXAudioManagerBehaviour.PlayFastDealSound();
            }            
        }
    }

    public override void HandleTopAward()
    {
        // Records on the dealing system that a royal flush has been dealt before any hand display
        // is updated.
        DealingSystem.GetInstance().SetRoyalFlushesDealt( true );

		TopAwardAchieved                    =   false;
        
        // Only hands 0 to GetHandsBet()-1 are updated, and each shows this hand's TopResult and
        // Winnings, not its own result.
        for ( int i = 0; i < DealingSystem.GetInstance().GetHandsBet(); i++ )
        {
            DealingSystem.GetInstance().Hands[i].Interface.ShowFinalEvaluation( TopResult );
            DealingSystem.GetInstance().Hands[i].Interface.ShowWinnings( TopResult, Winnings );
        }

		if ( GameStateManagerBehaviour.GetWinOnDeal() )
        {
            //---------------------------------------------------------------------------------
            //  In a deal machine, show any potential wins before drawing
            //---------------------------------------------------------------------------------
            int iBidDeal    =   BettingSystem.GetInstance().GetCurrentDealBet( HandIndex );
            
            // A positive deal bet means the prospective amount comes from deal winnings. Otherwise
            // the regular bet is used to work out the amount shown.
            if ( iBidDeal > 0 )
            {
                DealWinnings            =   GameStateManagerBehaviour.CollectDealWinnings( Result, iBidDeal );
                Interface.ShowProspectiveEvaluation(  DealWinnings );
            }
            else
            {
                int iBid            =   BettingSystem.GetInstance().GetCurrentBet( HandIndex );

                //---------------------------------------------------------------------------------
                //  We need to collect winnings here so that we may display the prospective amount
                //  in the interface.
                //---------------------------------------------------------------------------------
                Winnings            =   GameStateManagerBehaviour.CollectWinnings( Result, iBid, HandIndex, true );
                Interface.ShowProspectiveEvaluation( Winnings );
            }    
        }
    }
}
