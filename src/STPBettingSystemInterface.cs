/*
 * Keeps the bet controls of a hands-based betting screen in step with the player's cash and the
 * shared BettingSystem singleton. ConnectBetButtons passes each assigned button and label to the
 * betting system. TestBetButtons reads cash, hands available and bet limits to enable or disable
 * each button, then broadcasts whether credits are zero and whether dealing may start. The other
 * overrides switch all three buttons on or off together, or save their enabled flags into the
 * state fields and write them back later. Every method skips unassigned (null) controls, and the
 * two switch-based methods act only on the Hands_Bet system type.
 */
using UnityEngine;

public class STPBettingSystemInterface : BasicBetHandBettingSystemInterfaceBehaviour {
    #region Overrides

    /// <summary>
    /// Registers each assigned control with the betting system singleton so it can drive them; for
    /// any system type other than Hands_Bet nothing is registered.
    /// </summary>
    protected override void ConnectBetButtons()
    {
        BettingSystem.BetSystemType cbetSystemType_Connects = BettingSystem.GetInstance().GetBetSystemType();

        switch(cbetSystemType_Connects)
        {
            #region Hands_Bet
            case BettingSystem.BetSystemType.Hands_Bet:

                if(BetMaxButton != null)
                {
                    BettingSystem.GetInstance().BetMaxButtonAnnounced(BetMaxButton);
                }

                if(BetPerHandButton != null)
                {
                    BettingSystem.GetInstance().BetPerHandButtonAnnounced(BetPerHandButton);
                }

                if(SelectHandsButton != null)
                {
                    BettingSystem.GetInstance().SelectHandsButtonAnnounced(SelectHandsButton);
                }

                if(BetPerHandLabel != null)
                {
                    BettingSystem.GetInstance().BetPerHandLabelAnnounced(BetPerHandLabel);
                }

                if(SelectHandsLabel != null)
                {
                    BettingSystem.GetInstance().SelectHandsLabelAnnounced(SelectHandsLabel);
                }

                break;
            #endregion Hands_Bet
        }

    }

    /// <summary>
    /// Returns true when cash covers the current total bet, and enables or disables each bet button
    /// along the way; it broadcasts CreditsAreZero and a deal-button message on every call.
    /// </summary>
    protected override bool TestBetButtons()
    {
        bool bIsZero = false;

        int ccurrentCash_Tests = GameStateManagerBehaviour.GetCash();

        BettingSystem.BetSystemType cbetSystemType_Tests = BettingSystem.GetInstance().GetBetSystemType();

        switch(cbetSystemType_Tests)
        {
            #region Hands_Bet
            case BettingSystem.BetSystemType.Hands_Bet:

                // Cash below 1 (zero or negative) marks credits as zero and disables both the
                // select-hands and bet-per-hand buttons.
                if(ccurrentCash_Tests < 1)
                {
                    bIsZero = true;
                }

                if(ccurrentCash_Tests < 1)
                {
                    if(SelectHandsButton != null)
                    {
                        SelectHandsButton.controlIsEnabled = false;
                    }
                }
                else
                {
                    if(SelectHandsButton != null)
                    {
                        SelectHandsButton.controlIsEnabled = true;
                    }
                }
                if(ccurrentCash_Tests < 1)
                {
                    if(BetPerHandButton != null)
                    {
                        BetPerHandButton.controlIsEnabled = false;
                    }
                }
                else
                {
                    if(BetPerHandButton != null)
                    {
                        BetPerHandButton.controlIsEnabled = true;
                    }
                }
                // Bet Max stays enabled only if cash covers every available hand at the top bet
                // plus MultiplyMax, e.g. 3 hands with a maximum of 5 and MultiplyMax 1 need at
                // least 18 cash.
                if(ccurrentCash_Tests < ((GameStateManagerBehaviour.GetHandsAvailable()) * ((BettingSystem.GetInstance().GetMaximumBetPerHand(true) + ((STPHandBettingSystem)BettingSystem.GetInstance()).MultiplyMax))))
                {
                    if(BetMaxButton != null)
                    {
                        BetMaxButton.controlIsEnabled = false;
                    }
                }
                else
                {
                    if(BetMaxButton != null)
                    {
                        BetMaxButton.controlIsEnabled = true;
                    }
                }
                break;
            #endregion Hands_Bet
        }

        // bIsZero can only become true in the Hands_Bet case, so other system types always report
        // credits as not zero.
        if(bIsZero == false)
        {
            Messenger<bool>.Broadcast(MessengerMessageType.CreditsAreZero, false);
        }
        else
        {
            Messenger<bool>.Broadcast(MessengerMessageType.CreditsAreZero, true);
        }
        // Dealing is blocked when cash is 0 even if the total bet is also 0; e.g. cash 10 against
        // a total bet of 12 disables the deal button and returns false.
        if (ccurrentCash_Tests == 0 || ccurrentCash_Tests < GameStateManagerBehaviour.GetTotalBet())
        {
            Messenger<float>.Broadcast(MessengerMessageType.SetDealButtonDisabled, 0f);
            return false;
        }
        else
        {
            Messenger<float>.Broadcast(MessengerMessageType.SetDealButtonEnabled, 0f);
            return true;
        }

    }

    /// <summary>
    /// The float argument is ignored; all three buttons are switched on regardless of cash, so a
    /// later TestBetButtons call is what applies the cash limits again.
    /// </summary>
    public override void ActivateAllBetButtons( float f )
    {
        if( SelectHandsButton != null )
        {
            SelectHandsButton.controlIsEnabled = true;
        }
        if( BetPerHandButton != null )
        {
            BetPerHandButton.controlIsEnabled = true;
        }
        if( BetMaxButton != null )
        {
            BetMaxButton.controlIsEnabled = true;
        }
    }

    public override void DeactivateAllBetButtons( float f )
    {
        if( SelectHandsButton != null )
        {
            SelectHandsButton.controlIsEnabled = false;
        }
        if( BetPerHandButton != null )
        {
            BetPerHandButton.controlIsEnabled = false;
        }
        if( BetMaxButton != null )
        {
            BetMaxButton.controlIsEnabled = false;
        }
    }

    /// <summary>
    /// Disables the same three buttons as DeactivateAllBetButtons and touches no other control.
    /// </summary>
    protected override void DisableAllControls()
    {
        if( SelectHandsButton != null )
        {
            SelectHandsButton.controlIsEnabled = false;
        }
        if( BetPerHandButton != null )
        {
            BetPerHandButton.controlIsEnabled = false;
        }
        if( BetMaxButton != null )
        {
            BetMaxButton.controlIsEnabled = false;
        }
    }

    /// <summary>
    /// Saves each assigned button's enabled flag so RestoreAllControls can put it back after a
    /// temporary disable.
    /// </summary>
    protected override void StoreAllControls()
    {
        if( SelectHandsButton != null )
        {
            SelectHandsButtonState = SelectHandsButton.controlIsEnabled;
        }
        if( BetPerHandButton != null )
        {
            BetPerHandButtonState = BetPerHandButton.controlIsEnabled;
        }
        if( BetMaxButton != null )
        {
            BetMaxButtonState = BetMaxButton.controlIsEnabled;
        }
    }

    /// <summary>
    /// Call this after StoreAllControls; it writes back whatever the state fields hold, and a null
    /// button leaves its field unused.
    /// </summary>
    protected override void RestoreAllControls()
    {
        if( SelectHandsButton != null )
        {
            SelectHandsButton.controlIsEnabled = SelectHandsButtonState;
        }
        if( BetPerHandButton != null )
        {
            BetPerHandButton.controlIsEnabled = BetPerHandButtonState;
        }
        if( BetMaxButton != null )
        {
            BetMaxButton.controlIsEnabled = BetMaxButtonState;
        }
    }   
    #endregion Overrides

}
