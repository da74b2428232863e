/*
 * Drives the split-bet controls (bet one, bet all hands and bet max) from the player's cash, using
 * the shared lifecycle of BettingSystemInterfaceBehaviour. ConnectBetButtons registers the three
 * buttons only when the system type is SplitBet. TestBetButtons sets each button's enabled state
 * from cash, then broadcasts whether credits are zero and whether dealing is allowed. The other
 * members toggle, store or restore the assigned buttons.
 */
using UnityEngine;

public class SplitBettingSystemInterfaceBehaviour : BettingSystemInterfaceBehaviour {
	
	public UIButton BetOneButton;
	public UIButton BetAllHandsButton;
	public UIButton BetMaxButton;
	
	/// <summary>
	/// Filled by StoreAllControls on pause and read by RestoreAllControls on unpause.
	/// </summary>
	private bool BetOneButtonState;
	private bool BetAllButtonState;
	private bool BetMaxButtonState;

	protected override void ConnectBetButtons()
	{
		switch (BettingSystem.GetInstance().GetBetSystemType())
		{
			case BettingSystem.BetSystemType.Hands_Bet:
				break;
			case BettingSystem.BetSystemType.Lines_Hands_Bet:
				break;
			// The buttons are passed exactly as assigned, with no null check, unlike the methods
			// that toggle them.
			case BettingSystem.BetSystemType.SplitBet:
				BettingSystem.GetInstance().BetOneButtonAnnounced(BetOneButton);
			
				BettingSystem.GetInstance().BetAllHandsButtonAnnounced(BetAllHandsButton);
			
				BettingSystem.GetInstance().BetMaxButtonAnnounced(BetMaxButton);
				break;
		}
	}

	public override void DeactivateAllBetButtons(float f)
	{
	    if (BetOneButton != null)
			BetOneButton.controlIsEnabled = false;	
		
		if (BetAllHandsButton != null)
			BetAllHandsButton.controlIsEnabled = false;
		
		if (BetMaxButton != null)
			BetMaxButton.controlIsEnabled = false;	
	}

	public override void ActivateAllBetButtons(float f)
	{
		if (BetOneButton != null)
			BetOneButton.controlIsEnabled = true;
		
		if (BetAllHandsButton != null)
			BetAllHandsButton.controlIsEnabled = true;
		
		if (BetMaxButton != null)
			BetMaxButton.controlIsEnabled = true;
	}
		
	/// <summary>
	/// Each button needs enough cash for its own bet: 1 for bet one, one per hand for bet all, and
	/// hands times the maximum per hand for bet max. For example, with 4 hands and a maximum of 5,
	/// cash of 3 enables only bet one, cash from 4 to 19 adds bet all, and 20 enables all three.
	/// </summary>
	protected override bool TestBetButtons()
	{
		bool gameOver = false;
		
		int cash = GameStateManagerBehaviour.GetCash();
		Debug.Log("Cash:" + cash);
		
		BettingSystem.BetSystemType system = BettingSystem.GetInstance().GetBetSystemType();

		switch (system)
		{
			case BettingSystem.BetSystemType.Hands_Bet:
				break;
			case BettingSystem.BetSystemType.Lines_Hands_Bet:
				break;
			case BettingSystem.BetSystemType.SplitBet:
				if (cash < 1)
				{
					Debug.Log("Cannot bet 1");
					if (BetOneButton != null)
						BetOneButton.controlIsEnabled = false;
					
					gameOver = true;	
				}
				else
				{
					if (BetOneButton != null)
						BetOneButton.controlIsEnabled = true;
				}

				if (cash < GameStateManagerBehaviour.GetHandsAvailable())
				{
					if (BetAllHandsButton != null)
						BetAllHandsButton.controlIsEnabled = false;
				}
				else
				{
					if (BetAllHandsButton != null)
						BetAllHandsButton.controlIsEnabled = true;
				}
				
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

		// gameOver is set only in the SplitBet case, so other system types always report non-zero
		// credits.
		if (!gameOver)
		{
			Messenger<bool>.Broadcast(MessengerMessageType.CreditsAreZero, false);
		}
		else
		{
			Messenger<bool>.Broadcast(MessengerMessageType.CreditsAreZero, true);
		}

		// The extra zero-cash test disables dealing even when the total bet is 0.
		if (cash == 0 || cash < GameStateManagerBehaviour.GetTotalBet())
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
		if (BetOneButton != null)
			BetOneButton.controlIsEnabled = false;
		
		if (BetAllHandsButton != null)
			BetAllHandsButton.controlIsEnabled = false;
		
		if (BetMaxButton != null)
			BetMaxButton.controlIsEnabled = false;
	}

	/// <summary>
	/// Must run before DisableAllControls, so the stored flags reflect the state before the pause.
	/// </summary>
	protected override void StoreAllControls()
	{
		if (BetOneButton != null)
			BetOneButtonState = BetOneButton.controlIsEnabled;
		
		if (BetAllHandsButton != null)
			BetAllButtonState = BetAllHandsButton.controlIsEnabled;
		
		if (BetMaxButton != null)
			BetMaxButtonState = BetMaxButton.controlIsEnabled;
	}

	protected override void RestoreAllControls()
	{
		if (BetOneButton != null)
			BetOneButton.controlIsEnabled = BetOneButtonState;
		
		if (BetAllHandsButton != null)
			BetAllHandsButton.controlIsEnabled = BetAllButtonState;
		
		if (BetMaxButton != null)
			BetMaxButton.controlIsEnabled = BetMaxButtonState;
	}
}
