/*
 * Handles the select-hands, bet-per-hand and bet-max buttons, each active only in the
 * WaitingForDeal state. A click steps a counter, wrapping to 1 past its limit, checks that cash
 * covers the higher total, then SetBet fills the Bets and BonusBets arrays, hands each bet to the
 * dealing system and broadcasts the change. The first bet press hides the last winnings and cards
 * once, guarded by AnyBetButtonPressed, and the stop light turns on when bet plus bonus reaches
 * the maximum.
 */
using UnityEngine;


public class VP100_HandBettingSystem : BasicBetHandBettingSystem
{
	/// <summary>
	/// Recreates both arrays at the new hand count, dropping any stored bets, and resets to 1 hand
	/// at 1 credit.
	/// </summary>
	public override void SetNumberOfHandsAvailable(int iNum)
	{
		NumberOfHandsAvailable = iNum;
		Bets = new int[NumberOfHandsAvailable];
		BonusBets = new int[NumberOfHandsAvailable];		
		
		HandsBet = 1;
		BetPerHand = 1;
	}
	
	
	public override void SelectHandsClicked()
	{
     	if(GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal)
			return;
		
		Messenger<float>.Broadcast(MessengerMessageType.HideAllHeldIndicators, 0.0f);		
		Messenger<float>.Broadcast(MessengerMessageType.DisableStopLight, 0.0f);

		if(HandsBet < NumberOfHandsAvailable)
		{
			// Adding a hand costs one more BetPerHand, so cash must cover the current total plus
			// that; at the limit the count wraps to 1 with no cash check. ++HandsBet passes the
			// new count to the sound.
			if(GameStateManagerBehaviour.GetCash() >= BetPerHand + GameStateManagerBehaviour.GetTotalBet())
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
		if(!AnyBetButtonPressed)
		{
			Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
			DealingSystem.GetInstance().HideAllCards();
			SetAnyBetButtonPressed(true);
		}
		
		var iBetPerHand = GetBetPerHand();
		var iBonusPerHand = GetBonusBetPerHand();
		if (iBonusPerHand + iBetPerHand == GetMaximumBetPerHand(true))
		{
			Messenger<bool>.Broadcast(MessengerMessageType.EnableStopLight, true);
		}		
	}		
	
	
	public override void BetMaxClicked()
	{
		if(GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal)
			return;
		
		// The flag used to be set here before the test below, so the last win and cards were never
		// hidden; they are hidden here, before the deal starts.
		if(!AnyBetButtonPressed)
		{
			Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
			DealingSystem.GetInstance().HideAllCards();
			SetAnyBetButtonPressed(true);
		}		
		
		// Needs cash for every available hand at the maximum per-hand bet that BetMax sets.
		if(GameStateManagerBehaviour.GetCash() >= (GameStateManagerBehaviour.GetHandsAvailable() * GetMaximumBetPerHand(true)))
		{
			// BetMax is followed at once by OnAutoDeal, so this button both sets the bet and
			// starts the deal.
			AudioManagerBehaviour.PlayButtonClick();
			BetMax();
			OnAutoDeal(0.0f);
			Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
            PublicMessenger<int>.Broadcast(PublicMessengerMessageType.AllHandsBetSet, BetPerHand);
		}
	}
	
	
	public override void BetPerHandClicked()
	{
		if(GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal)
			return;		
		
		Messenger<float>.Broadcast(MessengerMessageType.HideAllHeldIndicators, 0.0f);		
		Messenger<float>.Broadcast(MessengerMessageType.DisableStopLight, 0.0f);
		// Three steps: below MaximumBetPerHand the bet rises by one and cash must cover one more
		// credit per bet hand; at the maximum it jumps to maximum plus bonus, needing
		// BonusBetPerHand more per hand; past that it wraps to 1. With a maximum of 5 and a bonus
		// of 5 the sequence is 1, 2, 3, 4, 5, 10, 1.
		if(BetPerHand < MaximumBetPerHand + BonusBetPerHand)
		{
			if(BetPerHand < MaximumBetPerHand)
			{
				if( (GameStateManagerBehaviour.GetCash() >= (HandsBet + GameStateManagerBehaviour.GetTotalBet())) )
				{
					VP100_AudioManagerBehaviour.PlayBetPerHand(++BetPerHand);
					SetBet();
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
			
				}			
			}
			else if(GameStateManagerBehaviour.GetCash() >= (HandsBet * BonusBetPerHand + GameStateManagerBehaviour.GetTotalBet()))
			{
				BetPerHand = MaximumBetPerHand + BonusBetPerHand;
				// BetPerHand already holds the bonus; adding it again picked no clip.
				VP100_AudioManagerBehaviour.PlayBetPerHand(BetPerHand);
				SetBet();
				Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
			}
		}
		else
		{
			VP100_AudioManagerBehaviour.PlayBetPerHand(1);
			BetPerHand = 1;
			SetBet();
			Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
		}
		if(!AnyBetButtonPressed)
		{
			Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
			DealingSystem.GetInstance().HideAllCards();
			SetAnyBetButtonPressed(true);
		}
		
		var iBetPerHand = GetBetPerHand();
		var iBonusPerHand = GetBonusBetPerHand();
		if (iBonusPerHand + iBetPerHand == GetMaximumBetPerHand(true))
		{
			Messenger<bool>.Broadcast(MessengerMessageType.EnableStopLight, true);
		}		
		
	}
	

	
	protected override void SetBet()
	{		
		// The bonus state is cleared first and set again only if some hand goes over the base
		// maximum, so it reflects this call alone.
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, false);
		bBonusBetActive = false;
		SelectHandsLabel.Text 	= HandsBet.ToString();
		BetPerHandLabel.Text 	= BetPerHand.ToString();
		
		
		for(int i = 0; i < Bets.Length; ++i)
		{
			if(i < HandsBet)
			{
				Bets[i] = BetPerHand; 
				// Credits above GetMaximumBetPerHand(false) move to the bonus: with a base maximum
				// of 5, BonusBetPerHand 5 and BetPerHand 10, Bets holds 5 and BonusBets 5.
				if(Bets[i] > GetMaximumBetPerHand(false))
				{
					Bets[i] = GetMaximumBetPerHand(false);
					BonusBets[i] = BonusBetPerHand;
					PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);
					bBonusBetActive = true;
				}
				else
				{
					BonusBets[i] = 0;
				}
				
				
				// The dealing system gets the full BetPerHand, bonus included, not the clamped
				// Bets value.
				DealingSystem.GetInstance().SetHandBet(i, BetPerHand);
			}
			else
			{
				Bets[i] = 0;
				BonusBets[i] = 0;
				DealingSystem.GetInstance().SetHandBet(i, 0);
			}
		}
		Messenger<float>.Broadcast(MessengerMessageType.TestBetButtons, 0.0f);
        PublicMessenger<int>.Broadcast(PublicMessengerMessageType.AllHandsBetSet, BetPerHand);

	}		
	
	
}
