/*
 * Links the bet-one and bet-max buttons to the split-bet system and enables them according to the
 * player's cash. TestBetButtons also tells listeners whether credits are exhausted and whether the
 * current total bet can be dealt. StoreAllControls saves the button states for a later
 * RestoreAllControls.
 */
using UnityEngine;

public class SH_SplitBettingSystemInterfaceBehaviour : BettingSystemInterfaceBehaviour 
{
	public UIButton BetOneButton;
	public UIButton BetMaxButton;
	
	private bool BetOneButtonState;
	private bool BetMaxButtonState;
	
	/// <summary>
	/// Only the split-bet type hands its buttons to the betting system; other types leave them
	/// unlinked.
	/// </summary>
	protected override void ConnectBetButtons()
	{
		switch( BettingSystem.GetInstance().GetBetSystemType() )
		{
		case BettingSystem.BetSystemType.Hands_Bet:
			break;
		case BettingSystem.BetSystemType.Lines_Hands_Bet:
			break;
		case BettingSystem.BetSystemType.SplitBet:
			BettingSystem.GetInstance().BetOneButtonAnnounced( this.BetOneButton );
			BettingSystem.GetInstance().BetMaxButtonAnnounced( this.BetMaxButton );
			break;
		}
	}
	
	public override void DeactivateAllBetButtons(float f)
    {
        BetOneButton.controlIsEnabled = false;
		BetMaxButton.controlIsEnabled = false;
    }
	
	public override void ActivateAllBetButtons(float f)
    {
        BetOneButton.controlIsEnabled = true; // must test if valid but there is no meaningful testing here.
		BetMaxButton.controlIsEnabled = true;
    }
	
	/// <summary>
	/// Bet one needs at least 1 in cash; bet max needs the available hands times the maximum bet
	/// per hand, e.g. 3 hands at 5 need 15. CreditsAreZero is true only for split-bet with cash
	/// below 1. Returns whether cash covers the total bet and sets the deal button to match.
	/// </summary>
	protected override bool TestBetButtons()
	{
		bool credits = false;
		int Cash = GameStateManagerBehaviour.GetCash();
		Debug.Log("Cash:" + Cash);
		switch( BettingSystem.GetInstance().GetBetSystemType() )
		{
		case BettingSystem.BetSystemType.Hands_Bet:
			break;
		case BettingSystem.BetSystemType.Lines_Hands_Bet:
			break;
		case BettingSystem.BetSystemType.SplitBet:
			if( Cash < 1 )
			{
				Debug.Log("Cannot bet 1");
				BetOneButton.controlIsEnabled = false;
				credits = true;
			}
			else
			{
				BetOneButton.controlIsEnabled = true;
			}
			if( Cash < GameStateManagerBehaviour.GetHandsAvailable() * BettingSystem.GetInstance().GetMaximumBetPerHand(true) )
			{
				BetMaxButton.controlIsEnabled = false;
			}
			else
			{
				BetMaxButton.controlIsEnabled = true;
			}
			break;
		}
		
		if( credits == false )
		{
			Messenger<bool>.Broadcast(MessengerMessageType.CreditsAreZero, false);
		}
		else
		{
			Messenger<bool>.Broadcast(MessengerMessageType.CreditsAreZero, true);
		}
		
		if( Cash < GameStateManagerBehaviour.GetTotalBet() )
		{
			Messenger<float>.Broadcast(MessengerMessageType.SetDealButtonDisabled, 0.0f );
			return false;	
		}
		else
		{
			Messenger<float>.Broadcast(MessengerMessageType.SetDealButtonEnabled, 0.0f );
			return true;
		}
	}
	
	protected override void DisableAllControls()
	{	
		BetOneButton.controlIsEnabled = false;
		BetMaxButton.controlIsEnabled = false;
	}
	
	/// <summary>
	/// Must run before RestoreAllControls; until it does, the saved states are false.
	/// </summary>
	protected override void StoreAllControls()
	{
		BetOneButtonState = BetOneButton.controlIsEnabled;
		BetMaxButtonState = BetMaxButton.controlIsEnabled;
	}
	
	protected override void RestoreAllControls()
	{
		BetOneButton.controlIsEnabled = BetOneButtonState;
		BetMaxButton.controlIsEnabled = BetMaxButtonState;
	}
}
