/*
 * Tracks a base bet per hand plus a separate multiply bet, and steps through them as the
 * bet-per-hand and select-hands buttons are pressed during WaitingForDeal. Each press changes
 * BetPerHand, MultiplyBet or HandsBet. SetBet then copies those values into the Bets and
 * MultiplyBets arrays for the first HandsBet hands, clamps any overflow into BonusBets, and passes
 * the per-hand bet to the DealingSystem. CollectAllBets later charges each hand its bet including
 * bonus, plus its multiply bet. MultiplyBets is only created in SetNumberOfHandsAvailable, so that
 * call must come before anything reads it.
 */
using UnityEngine;

public class STPHandBettingSystem : BasicBetHandBettingSystem 
{
	/// <summary>
	/// Extra amount added on top of BetPerHand. It ranges from 0 to MultiplyMax, and the bet label
	/// shows it summed with BetPerHand.
	/// </summary>
	private int MultiplyBet;
	/// <summary>
	/// Per-hand copy of MultiplyBet, sized by SetNumberOfHandsAvailable. Hands beyond HandsBet hold
	/// 0.
	/// </summary>
	private int[] MultiplyBets; 
	
	public int MultiplyMax = 1;

	public int GetMultiplyBet()
	{
		return MultiplyBet;
	}

	/// <summary>
	/// Sums the multiply bet across every available hand. Unbet hands add 0 because SetBet zeroes
	/// them.
	/// </summary>
	public int GetTotalMultiplyBets()
	{
		int val = 0;

		for (int i = 0; i < MultiplyBets.Length; i++) 
		{
			val += MultiplyBets[i];
		}

		return val;
	}
	
	/// <summary>
	/// True only when every hand's base bet equals GetMaximumBetPerHand(true) and its multiply bet
	/// equals MultiplyMax. A single hand below either value makes it false.
	/// </summary>
	public bool IsMaxBet()
	{
		int maxBet = GetMaximumBetPerHand(true);
		
		for (int i = 0; i < Bets.Length; i++)
		{
			if (Bets[i] != maxBet)
			{
				return false;
			}
			
			if (MultiplyBets[i] != MultiplyMax)
			{
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Resets to one hand bet and allocates a fresh, zero-filled MultiplyBets array of iNum
	/// entries, discarding any earlier multiply bets.
	/// </summary>
	public override void SetNumberOfHandsAvailable(int iNum)
	{
		base.SetNumberOfHandsAvailable(iNum);
		
		HandsBet = 1;
		
		MultiplyBets = new int[iNum];
	}
	
	/// <summary>
	/// Cycles the bet per hand. With MaximumBetPerHand 5 and MultiplyMax 1, presses give 1, 2, 3,
	/// 4, 5, then MultiplyBet becomes 1 (the label shows 6), and the next press wraps back to 1 and
	/// 0. Presses outside WaitingForDeal are ignored.
	/// </summary>
	public void BetPerHandClicked() 
	{
		if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal) 
		{
			Messenger<float>.Broadcast(MessengerMessageType.HideAllHeldIndicators, 0.0f);
			Messenger<float>.Broadcast(MessengerMessageType.DisableStopLight, 0.0f);
			
			
			if(BetPerHand < MaximumBetPerHand)
			{
				// When cash cannot cover the hands bet on top of the total bet already placed, the
				// increase is refused with no sound and no change.
				if(GameStateManagerBehaviour.GetCash() >= (GetHandsBet() + GameStateManagerBehaviour.GetTotalBet()))
				{
					BetPerHand++;
					STPAudioManager.PlayBetPerHand(BetPerHand);
					SetBet();
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0);
				}
			}
			else if (MultiplyBet < MultiplyMax) 
			{
				if(GameStateManagerBehaviour.GetCash() >= (GetHandsBet() + GameStateManagerBehaviour.GetTotalBet()))
				{
					MultiplyBet ++;
					STPAudioManager.PlayBetPerHand(BetPerHand + MultiplyBet);
					SetBet();
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0);
				}
			}
			else
			{
				// Wrapping back down to the minimum needs no cash check.
				BetPerHand = 1;
				MultiplyBet = 0;
				STPAudioManager.PlayBetPerHand(BetPerHand);
				SetBet();
				Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0);
			}

			// Only the first bet button press after a round hides the previous winnings and cards.
			if(AnyBetButtonPressed == false)
			{
				Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
				DealingSystem.GetInstance().HideAllCards();
				SetAnyBetButtonPressed(true);
			}
		}
	}
	
	/// <summary>
	/// Cycles the number of hands bet from 1 up to NumberOfHandsAvailable, then wraps back to 1.
	/// </summary>
	public void SelectHandsClicked() 
	{
		if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal) 
		{
			Messenger<float>.Broadcast(MessengerMessageType.HideAllHeldIndicators, 0.0f);
			Messenger<float>.Broadcast(MessengerMessageType.DisableStopLight, 0.0f);
			
			if(HandsBet < NumberOfHandsAvailable)
			{
				
				// Cash must cover one more hand at the current stake on top of the total bet. With
				// BetPerHand 2 and MultiplyBet 1 that needs 2 + 1 + 2 * 1 = 5 above GetTotalBet().
				if(GameStateManagerBehaviour.GetCash() >= (BetPerHand + MultiplyBet + GameStateManagerBehaviour.GetTotalBet() + BetPerHand * MultiplyBet))
				{
					HandsBet++;
					STPAudioManager.PlaySelectHands(HandsBet);
					SetBet();
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0);
				}
			}
			else
			{
				HandsBet = 1;
				STPAudioManager.PlaySelectHands(HandsBet);
				SetBet();
				Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0);
			}
			
			if(AnyBetButtonPressed == false)
			{
				Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
				DealingSystem.GetInstance().HideAllCards();
				SetAnyBetButtonPressed(true);
			}
		}
	}
	
	/// <summary>
	/// Charges each available hand its bet including bonus, plus its multiply bet. Hands whose
	/// total is 0 are skipped.
	/// </summary>
	public override void CollectAllBets() 
	{
		// this takes the bet from the total
		for(int i=0;i<GetNumberOfHandsAvailable();i++)
		{
			int amount = this.GetCurrentBetIncludingBonus(i);
			amount += this.MultiplyBets[i];
			if(amount >0)
			{
				GameStateManagerBehaviour.CollectBet(amount);
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the per-hand arrays from BetPerHand, MultiplyBet and HandsBet. The bonus bet flag
	/// is cleared and broadcast as false first, so it ends true only if some hand is clamped in
	/// this pass.
	/// </summary>
	protected void SetBet() 
	{
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, false);
		this.bBonusBetActive = false;
		
		if (SelectHandsLabel != null)
		{
			SelectHandsLabel.Text = HandsBet.ToString();
		}
		if (BetPerHandLabel != null)
		{
			BetPerHandLabel.Text = (BetPerHand + MultiplyBet).ToString();
		}
		for (int i = 0; i < Bets.Length; i++) 
		{
			if (i < HandsBet) 
			{
				Bets[i] = BetPerHand;
				MultiplyBets[i] = MultiplyBet;
				
				// A stake above the unclamped maximum is cut down to it, and that hand records
				// BonusBetPerHand in BonusBets.
				if(Bets[i] > this.GetMaximumBetPerHand(false))
				{
					// Constrain the actual bet per hand
					Bets[i] = GetMaximumBetPerHand(false);
					
					// Save the amount it wasnt actually bet.
					BonusBets[i] = this.BonusBetPerHand;
					
					// Show the banking UI
					PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);				
					this.bBonusBetActive = true;
				}

				// The dealing system receives the uncapped BetPerHand, not the clamped Bets entry
				// and not the multiply bet.
				DealingSystem.GetInstance().SetHandBet(i, BetPerHand);
			}
			else 
			{
				Bets[i] = 0;
				MultiplyBets[i] = 0;
				DealingSystem.GetInstance().SetHandBet(i, 0);
			}
		}
		
		// The stop light is enabled only when the base bet reaches MaximumBetPerHand, whatever the
		// multiply bet is.
		if (BetPerHand == MaximumBetPerHand)
		{
			Messenger<bool>.Broadcast(MessengerMessageType.EnableStopLight, true);
		}
		
		Messenger<float>.Broadcast(MessengerMessageType.TestBetButtons, 0f);
	}
	
	/// <summary>
	/// Puts every hand at the maximum base bet and at MultiplyMax, updating the labels and clamping
	/// into bonus bets the same way SetBet does. Unlike SetBet, it does not clear the bonus flag
	/// first.
	/// </summary>
	protected override void BetMax()
	{
		Debug.Log("STP Bet Max");
		
		int maxBet = GetMaximumBetPerHand(true);
		
		BetPerHand		= maxBet;
		HandsBet 		= Bets.Length;
		
		MultiplyBet		= MultiplyMax;
		
		if (SelectHandsLabel != null)
		{
			SelectHandsLabel.Text = HandsBet.ToString();
		}
		
		if (BetPerHandLabel != null)
		{
			BetPerHandLabel.Text = (BetPerHand + MultiplyBet).ToString();
		}
		
		for (int i = 0; i < Bets.Length; i++) 
		{
			Bets[i] = maxBet;
			
			MultiplyBets[i] = MultiplyBet;

			if(Bets[i] > this.GetMaximumBetPerHand(false))
			{
					// Constrain the actual bet per hand
					Bets[i] = GetMaximumBetPerHand(false);
					
					// Save the amount it wasnt actually bet.
					BonusBets[i] = this.BonusBetPerHand;
					
					// Show the banking UI
					PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);				
					this.bBonusBetActive = true;
			}

			DealingSystem.GetInstance().SetHandBet(i, MaximumBetPerHand);
		}
		
		Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0f);
	}
	
	/// <summary>
	/// Same steps as BetMax apart from the log line. SetInitialBet uses it.
	/// </summary>
	protected void BetMaxNoSound()
	{
		int maxBet = GetMaximumBetPerHand(true);
		
		BetPerHand = maxBet;
		HandsBet = Bets.Length;
		
		MultiplyBet		= MultiplyMax;
		
		if (SelectHandsLabel != null)
		{
			SelectHandsLabel.Text = HandsBet.ToString();
		}
		
		if (BetPerHandLabel != null)
		{
			BetPerHandLabel.Text = (BetPerHand + MultiplyBet).ToString();
		}
		
		for (int i = 0; i < Bets.Length; i++) 
		{
			Bets[i] = maxBet;
			
			MultiplyBets[i] = MultiplyBet;
			
			if(Bets[i] > this.GetMaximumBetPerHand(false))
			{
					// Constrain the actual bet per hand
					Bets[i] = GetMaximumBetPerHand(false);
					
					// Save the amount it wasnt actually bet.
					BonusBets[i] = this.BonusBetPerHand;
					
					// Show the banking UI
					PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);				
					this.bBonusBetActive = true;
			}
			
			DealingSystem.GetInstance().SetHandBet(i, MaximumBetPerHand);
		}
		
		Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0);
	}
	
	// Request to set the bet amount to be automatically populated in the user interface when the 
	// game is first entered or is reset.
	public override void SetInitialBet()
	{
		// Without a bet per hand button the game starts at the maximum bet
		if ((Interface as STPBettingSystemInterface).BetPerHandButton == null)
		{
			BetMaxNoSound();
		}
		
		// Runs in both cases, so the bonus flag is reset, the stop light and bet buttons are
		// refreshed, and the labels match the current values.
		SetBet();
	}
}
