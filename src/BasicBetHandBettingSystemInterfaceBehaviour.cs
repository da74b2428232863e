/*
 * Binds the hands and bet-per-hand controls to the BettingSystem singleton and keeps their enabled
 * state in step with the player's cash. The base class calls ConnectBetButtons at Start and
 * TestBetButtons on each test message. On pause it calls StoreAllControls and then
 * DisableAllControls, and on unpause it calls RestoreAllControls. Every method acts only on
 * controls that are assigned. Registration and the per-button cash checks apply only when the
 * system type is Hands_Bet.
 */
using UnityEngine;

public class BasicBetHandBettingSystemInterfaceBehaviour : BettingSystemInterfaceBehaviour {
	
	public UIButton SelectHandsButton;
	public SpriteText SelectHandsLabel;
	
	public UIButton BetPerHandButton;
	public SpriteText BetPerHandLabel;
	
	public UIButton BetMaxButton;
	
	/// <summary>
	/// These are the enabled flags captured by StoreAllControls during a pause and written back by
	/// RestoreAllControls. They only mean something after a store.
	/// </summary>
	protected bool SelectHandsButtonState;
	protected bool BetPerHandButtonState;
	protected bool BetMaxButtonState;

	/// <summary>
	/// Hands each assigned control and label to the singleton so the betting system can drive it.
	/// Under any other system type nothing is registered.
	/// </summary>
	protected override void ConnectBetButtons()
	{
		BettingSystem.BetSystemType mystem = BettingSystem.GetInstance().GetBetSystemType();
		switch (mystem)
		{
			case BettingSystem.BetSystemType.Hands_Bet:
				if (BetMaxButton != null)
					BettingSystem.GetInstance().BetMaxButtonAnnounced(BetMaxButton);

				if (BetPerHandButton != null)
					BettingSystem.GetInstance().BetPerHandButtonAnnounced(BetPerHandButton);	
			
				if (SelectHandsButton != null)
					BettingSystem.GetInstance().SelectHandsButtonAnnounced(SelectHandsButton);

				if (BetPerHandLabel != null)
					BettingSystem.GetInstance().BetPerHandLabelAnnounced(BetPerHandLabel);

				if (SelectHandsLabel != null)
					BettingSystem.GetInstance().SelectHandsLabelAnnounced(SelectHandsLabel);
			
				break;	
		}
	}

	/// <summary>
	/// Turns off every assigned bet button without recording its previous state, so it does not
	/// affect what RestoreAllControls later puts back.
	/// </summary>
	public override void DeactivateAllBetButtons(float f)
	{
		if (SelectHandsButton != null)
			SelectHandsButton.controlIsEnabled = false;	
		if (BetPerHandButton != null)
			BetPerHandButton.controlIsEnabled = false;
		if (BetMaxButton != null)
			BetMaxButton.controlIsEnabled = false;	
	}

	/// <summary>
	/// Runs on the ActivateAllBetButtons message. It enables every assigned button regardless of
	/// cash, so the cash limits only come back with the next TestBetButtons call.
	/// </summary>
	public override void ActivateAllBetButtons(float f)
	{
		if (SelectHandsButton != null)
			SelectHandsButton.controlIsEnabled = true;
		if (BetPerHandButton != null)
			BetPerHandButton.controlIsEnabled = true;
		if (BetMaxButton != null)
			BetMaxButton.controlIsEnabled = true;
	}
		
	/// <summary>
	/// Returns true when cash covers the current total bet. Along the way it broadcasts
	/// CreditsAreZero and enables or disables the deal button.
	/// </summary>
	protected override bool TestBetButtons()
	{
		Debug.Log("Test Bet Buttons");
		bool gameOver = false;
		
		int cash = GameStateManagerBehaviour.GetCash();
		BettingSystem.BetSystemType system = BettingSystem.GetInstance().GetBetSystemType();
		
		switch (system)
		{
			case BettingSystem.BetSystemType.Hands_Bet:
				if (cash < 1)
					gameOver = true;
			
				// Hand selection is enabled only when cash is at least 1 and the bet per hand is
				// exactly 1. For example, with a bet per hand of 2 it stays disabled however much
				// cash there is.
				if (cash < 1)
				{
					if (SelectHandsButton != null)
						SelectHandsButton.controlIsEnabled = false;
				}
				else if (BettingSystem.GetInstance().GetBetPerHand() == 1)
				{
					if (SelectHandsButton != null)
						SelectHandsButton.controlIsEnabled = true;				
				}
				else
				{
					if (SelectHandsButton != null)
						SelectHandsButton.controlIsEnabled = false;
				}
			
				if (cash < 1)
				{
					if (BetPerHandButton != null)
						BetPerHandButton.controlIsEnabled = false;
				}
				else
				{		
					if (BetPerHandButton != null)
						BetPerHandButton.controlIsEnabled = true;
				}
			
				// Bet Max needs enough cash to put the maximum on every available hand. For
				// example, 3 hands at a maximum of 5 needs 15 credits, so 14 disables the button.
				if (cash < GameStateManagerBehaviour.GetHandsAvailable() * BettingSystem.GetInstance().GetMaximumBetPerHand(true))
				{
					if (BetMaxButton != null)
						BetMaxButton.controlIsEnabled = false;
				}
				else
				{
					if (BetMaxButton != null)
						BetMaxButton.controlIsEnabled = true;
				}

				break;	
		}

		// This is broadcast under every system type, but gameOver can become true only in the
		// Hands_Bet case.
		if (!gameOver)
		{
			Messenger<bool>.Broadcast(MessengerMessageType.CreditsAreZero, false);
		}
		else
		{
			Messenger<bool>.Broadcast(MessengerMessageType.CreditsAreZero, true);
		}

		// The test is strictly less-than, so a total bet of 0 with 0 cash still enables the deal
		// button.
		if (cash < GameStateManagerBehaviour.GetTotalBet())
		{
			Messenger<float>.Broadcast(MessengerMessageType.SetDealButtonDisabled, 0);
			return false;
		}
		else
		{
			Messenger<float>.Broadcast(MessengerMessageType.SetDealButtonEnabled, 0);
			return true;
		}
	}

	protected override void DisableAllControls()
	{
		if (SelectHandsButton != null)
			SelectHandsButton.controlIsEnabled = false;
		
		if (BetPerHandButton != null)
			BetPerHandButton.controlIsEnabled = false;
		
		if (BetMaxButton != null)
			BetMaxButton.controlIsEnabled = false;
	}

	protected override void StoreAllControls()
	{
		if (SelectHandsButton != null)
			SelectHandsButtonState = SelectHandsButton.controlIsEnabled;		
		if (BetPerHandButton != null)
			BetPerHandButtonState = BetPerHandButton.controlIsEnabled;	
		if (BetMaxButton != null)
			BetMaxButtonState = BetMaxButton.controlIsEnabled;
	}

	protected override void RestoreAllControls()
	{
		if (SelectHandsButton != null)
			SelectHandsButton.controlIsEnabled = SelectHandsButtonState;	
		if (BetPerHandButton != null)
			BetPerHandButton.controlIsEnabled = BetPerHandButtonState;	
		if (BetMaxButton != null)
			BetMaxButton.controlIsEnabled = BetMaxButtonState;
	}
}
