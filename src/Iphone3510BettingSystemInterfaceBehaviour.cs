/*
 * Decides whether the player can deal: TestBetButtons compares current cash with the total bet and
 * broadcasts the outcome through Messenger, so listeners can enable or disable the deal button and
 * react to a zero-credit state.
 */
using UnityEngine;

public class Iphone3510BettingSystemInterfaceBehaviour : BettingSystemInterfaceBehaviour
{
	public override void DeactivateAllBetButtons(float f)
	{
	}
	public override void ActivateAllBetButtons(float f)
	{
	}
	protected override void ConnectBetButtons()
	{
	}
	protected override void DisableAllControls()
	{
	}
	protected override void StoreAllControls()
	{
	}
	protected override void RestoreAllControls()
	{
	}
	protected override bool TestBetButtons()
	{
		bool zero_bets = false;
		int cash = GameStateManagerBehaviour.GetCash();
		
		Debug.Log("Cash:" + cash);
		// Only the split-bet type can set the zero flag, and only when cash is below one. The hand
		// and line-hand types leave it false, so they always broadcast CreditsAreZero as false.
		switch (BettingSystem.GetInstance().GetBetSystemType())
		{
		case BettingSystem.BetSystemType.Hands_Bet:
			break;

		case BettingSystem.BetSystemType.Lines_Hands_Bet:
			break;
				
		case BettingSystem.BetSystemType.SplitBet:
			if(cash < 1)
			{
				Debug.Log("Cannot bet 1");
				zero_bets = true;
			}
			break;
		}
		
		if (!zero_bets)
		{
			Messenger<bool>.Broadcast(MessengerMessageType.CreditsAreZero, false);
		}
		else
		{
			Messenger<bool>.Broadcast(MessengerMessageType.CreditsAreZero, true);
		}
		
		
		// This check runs whatever the flag above is. With cash 3 and a total bet of 5, deal is
		// disabled and the method returns false; with cash 5 and a bet of 5, deal is enabled.
		if (cash < GameStateManagerBehaviour.GetTotalBet())
		{
			Messenger<float>.Broadcast(MessengerMessageType.SetDealButtonDisabled, 0.0f);
			return false;
		}
		
		Messenger<float>.Broadcast(MessengerMessageType.SetDealButtonEnabled, 0.0f);
		return true;
	}
}
