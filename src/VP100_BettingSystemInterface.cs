/*
 * Sets which betting buttons are enabled from current credits and reports through Messenger
 * whether credits are zero and whether dealing is allowed. TestBetButtons returns true only when
 * credits cover the total bet.
 */
using UnityEngine;

//********************************************************
//  This is an example version of a betting interface
//********************************************************
public class VP100_BettingSystemInterface: BasicBetHandBettingSystemInterfaceBehaviour
{
    protected override bool TestBetButtons()
    {
		Debug.Log("Test Bet Buttons");
        bool            bTestSuccess            =   false;
        
        int             iCurrentCredits         =   GameStateManagerBehaviour.GetCash();
        BettingSystem.BetSystemType BetSystemType = BettingSystem.GetInstance().GetBetSystemType();
        
        // Buttons are only changed for the Hands_Bet system. For other systems bTestSuccess stays
        // false, so CreditsAreZero is always broadcast as false.
        if (BetSystemType ==BettingSystem.BetSystemType.Hands_Bet)
        {
        if ( iCurrentCredits < 1 )
        {
            bTestSuccess    =   true;
        }
        

        
        if ( iCurrentCredits < 1 )
        {
            SelectHandsButton.controlIsEnabled   =   false; 
        }
        else    
        {
            SelectHandsButton.controlIsEnabled   =   true;        
        }
                
        
        if ( iCurrentCredits < 1 )
        {
            BetPerHandButton.controlIsEnabled       =   false;
        }
        else
        {
            BetPerHandButton.controlIsEnabled       =   true;
        }

        // Bet Max needs credits for the maximum bet on every available hand: with 5 hands and a
        // maximum of 5 per hand, 24 credits disables it and 25 enables it.
        if ( iCurrentCredits < GameStateManagerBehaviour.GetHandsAvailable() * BettingSystem.GetInstance().GetMaximumBetPerHand( true ) )
        {
            BetMaxButton.controlIsEnabled           =   false;
        }
        else
        {
            BetMaxButton.controlIsEnabled           =   true;
        }
        }
        
        // bTestSuccess is true only when credits are below 1, so the broadcast value means
        // "credits are zero".
        if ( !bTestSuccess )
        {
            Messenger<bool>.Broadcast( MessengerMessageType.CreditsAreZero, false );
        }
        else
        {
            Messenger< bool>.Broadcast( MessengerMessageType.CreditsAreZero, true );    
        }
                
        // The deal button and the return value both depend on credits covering the total bet; the
        // return is false whenever dealing is disabled.
        if ( iCurrentCredits < GameStateManagerBehaviour.GetTotalBet() )
        {
            Messenger< float >.Broadcast( MessengerMessageType.SetDealButtonDisabled, 0.0f );
            return false;   
        }

        Messenger< float >.Broadcast( MessengerMessageType.SetDealButtonEnabled, 0.0f );

        return true;
    }
}
