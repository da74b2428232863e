/*
 * Binds the lines, hands and bet-per-line controls to the BettingSystem singleton and keeps their
 * enabled state in step with the player's cash. The base class connects the controls at Start,
 * re-tests them on each test message, and stores, disables and restores them around pauses.
 * Registration and the cash checks apply only when the system type is Lines_Hands_Bet. Unassigned
 * controls are skipped everywhere.
 */
using UnityEngine;

public class BasicBetLineHandBettingSystemInterfaceBehaviour : BettingSystemInterfaceBehaviour {
	
	public UIButton SelectLinesButton;
	public SpriteText SelectLinesLabel;
	public UIButton SelectHandsButton;
	public SpriteText SelectHandsLabel;
	public UIButton BetPerLineButton;
	public SpriteText BetPerLineLabel;
	public UIButton BetMaxButton;
	
	private bool SelectLinesButtonState;
	private bool SelectHandsButtonState;
	/// <summary>
	/// StoreAllControls and RestoreAllControls use this field for BetPerLineButton.
	/// </summary>
	private bool BetPerHandButtonState;
	private bool BetMaxButtonState;

	/// <summary>
	/// Registers each assigned button and label with the singleton. Under any other system type
	/// nothing is registered.
	/// </summary>
	protected override void ConnectBetButtons()
	{
		BettingSystem.BetSystemType mystem = BettingSystem.GetInstance().GetBetSystemType();
		switch (mystem)
		{
			case BettingSystem.BetSystemType.Lines_Hands_Bet:
				if (BetMaxButton != null)
					BettingSystem.GetInstance().BetMaxButtonAnnounced(BetMaxButton);

				if (BetPerLineButton != null)
					BettingSystem.GetInstance().BetPerLineButtonAnnounced(BetPerLineButton);

				if (BetPerLineLabel != null)
					BettingSystem.GetInstance().BetPerLineLabelAnnounced(BetPerLineLabel);

				if (SelectLinesButton != null)
					BettingSystem.GetInstance().SelectLinesButtonAnnounced(SelectLinesButton);
		
				if (SelectLinesLabel != null)
					BettingSystem.GetInstance().SelectLinesLabelAnnounced(SelectLinesLabel);

				if (SelectHandsButton != null)
					BettingSystem.GetInstance().SelectHandsButtonAnnounced(SelectHandsButton);

				if (SelectHandsLabel != null)
					BettingSystem.GetInstance().SelectHandsLabelAnnounced(SelectHandsLabel);
			
				break;	
		}
	}

	/// <summary>
	/// Turns off every assigned button without recording its previous state.
	/// </summary>
	public override void DeactivateAllBetButtons(float f)
	{
		if (SelectLinesButton != null)
			SelectLinesButton.controlIsEnabled = false;		
		if (SelectHandsButton != null)
			SelectHandsButton.controlIsEnabled = false;	
		if (BetPerLineButton != null)
			BetPerLineButton.controlIsEnabled = false;
		if (BetMaxButton != null)
			BetMaxButton.controlIsEnabled = false;	
	}

	/// <summary>
	/// Runs on the ActivateAllBetButtons message and ignores cash, so the cash limits only return
	/// with the next TestBetButtons call.
	/// </summary>
	public override void ActivateAllBetButtons(float f)
	{
		if (SelectLinesButton != null)
			SelectLinesButton.controlIsEnabled = true;
		if (SelectHandsButton != null)
			SelectHandsButton.controlIsEnabled = true;
		if (BetPerLineButton != null)
			BetPerLineButton.controlIsEnabled = true;
		if (BetMaxButton != null)
			BetMaxButton.controlIsEnabled = true;
	}
		
	/// <summary>
	/// Returns true when cash covers the total bet. It also sets each button's enabled state,
	/// broadcasts CreditsAreZero, and enables or disables the deal button.
	/// </summary>
	protected override bool TestBetButtons()
	{
		bool gameOver = false;
		
		int cash = GameStateManagerBehaviour.GetCash();
		BettingSystem.BetSystemType system = BettingSystem.GetInstance().GetBetSystemType();
		
		switch (system)
		{
			case BettingSystem.BetSystemType.Lines_Hands_Bet:
				if (cash < 1)
					gameOver = true;
			
				// Unlike the hands-only panel, hand selection here does not depend on the bet per
				// line. Lines, hands and bet-per-line are all enabled together once cash is at
				// least 1.
				if (cash < 1)
				{
					if (SelectHandsButton != null)
						SelectHandsButton.controlIsEnabled = false;
					
					if (SelectLinesButton != null)
						SelectLinesButton.controlIsEnabled = false;
					
					if (BetPerLineButton != null)
						BetPerLineButton.controlIsEnabled = false;
				}
				else
				{
					if (SelectHandsButton != null)
						SelectHandsButton.controlIsEnabled = true;
					
					if (SelectLinesButton != null)
						SelectLinesButton.controlIsEnabled = true;
					
					if (BetPerLineButton != null)
						BetPerLineButton.controlIsEnabled = true;
				}
			
				// A maximum bet costs lines times hands times the maximum per hand. For example, 9
				// lines, 2 hands and a maximum of 5 cost 90, so Bet Max is disabled below 90
				// credits.
				if (cash < BettingSystem.GetInstance().GetMaximumLinesPerHand() * GameStateManagerBehaviour.GetHandsAvailable() * BettingSystem.GetInstance().GetMaximumBetPerHand(true))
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

		// gameOver can become true only in the Lines_Hands_Bet case, but the message is broadcast
		// every time.
		if (!gameOver)
		{
			Messenger<bool>.Broadcast(MessengerMessageType.CreditsAreZero, false);
		}
		else
		{
			Messenger<bool>.Broadcast(MessengerMessageType.CreditsAreZero, true);
		}

		// The test is strictly less-than, so cash equal to the total bet enables the deal button.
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
		if (SelectLinesButton != null)
			SelectLinesButton.controlIsEnabled = false;
		if (SelectHandsButton != null)
			SelectHandsButton.controlIsEnabled = false;
		if (BetPerLineButton != null)
			BetPerLineButton.controlIsEnabled = false;
		if (BetMaxButton != null)
			BetMaxButton.controlIsEnabled = false;
	}

	/// <summary>
	/// Must run before DisableAllControls, or the stored flags would all be false.
	/// </summary>
	protected override void StoreAllControls()
	{
		if (SelectLinesButton != null)
			SelectLinesButtonState = SelectLinesButton.controlIsEnabled;	
		if (SelectHandsButton != null)
			SelectHandsButtonState = SelectHandsButton.controlIsEnabled;	
		if (BetPerLineButton != null)
			BetPerHandButtonState = BetPerLineButton.controlIsEnabled;	
		if (BetMaxButton != null)
			BetMaxButtonState = BetMaxButton.controlIsEnabled;
	}

	/// <summary>
	/// Writes back the flags from the last store; a control that is unassigned at store time keeps
	/// its earlier flag.
	/// </summary>
	protected override void RestoreAllControls()
	{
		if (SelectLinesButton != null)
			SelectLinesButton.controlIsEnabled = SelectLinesButtonState;	
		if (SelectHandsButton != null)
			SelectHandsButton.controlIsEnabled = SelectHandsButtonState;	
		if (BetPerLineButton != null)
			BetPerLineButton.controlIsEnabled = BetPerHandButtonState;	
		if (BetMaxButton != null)
			BetMaxButton.controlIsEnabled = BetMaxButtonState;
	}
}
