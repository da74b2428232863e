/*
 * Betting rules for a wheel poker variant: once the last hand reaches the per-hand maximum, one
 * more bet adds a fixed bonusAmount of coins. Button handlers act only in WaitingForDeal. The
 * first press of a round zeroes old bets; later presses add to them, each after checking that cash
 * covers the new total. bonusCoinsSet records whether the bonus coins are in play, and ZeroBet
 * clears it. CollectAllBets charges each hand's bet plus bonusAmount once when the flag is set,
 * and getBonusAmount reports the same amount.
 */
using UnityEngine;

public class BuildAWheel_BettingSystem : WheelPoker_SplitBetBettingSystem
{
	// private stuff
	private bool bonusCoinsSet = false;
	
	// public stuff
	public int bonusAmount = 5;
	
	//-----------------------------////////////////////////----------------------------
	
	public override void BetOneClicked()
	{	
		// Outside WaitingForDeal, a press only refreshes the bet numbers at the end.
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
			Messenger<float>.Broadcast(MessengerMessageType.DisableStopLight, 0.0f);
			// AnyBetButtonPressed tells a later press in this round from the first one, which
			// clears the previous round's bets.
			if (AnyBetButtonPressed)
			{						
				// Once the last hand's bonus bet slot is non-zero, Bet One adds nothing more.
				if( BonusBets[BonusBets.Length - 1] == 0)
				{						
					// With the last hand at maximum, Bet One buys the bonus coins through
					// BetAllHands. Example: 4 hands at 5 gives a total bet of 20, so with
					// bonusAmount 5 the cash must reach 25.
					if( Bets[ Bets.Length - 1 ] == MaximumBetPerHand )
					{												
						if (GameStateManagerBehaviour.GetCash() >= (bonusAmount + GameStateManagerBehaviour.GetTotalBet()))
						{	
							bonusCoinsSet = true;					
							AudioManagerBehaviour.PlayButtonClick();
							BetAllHands();
							Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
						}	
					}
					else 
					{	
						// Below maximum, only one more coin than the current total is needed.
						if (GameStateManagerBehaviour.GetCash() >= (1 + GameStateManagerBehaviour.GetTotalBet()))
						{							
							AudioManagerBehaviour.PlayButtonClick();
							BetOne();	
							Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);						
						}
					}
				} // bonus check			
			} // any butonn pressed
			else
			{
				Messenger<float>.Broadcast(MessengerMessageType.HideAllHeldIndicators, 0.0f);
				// A first press with at least one coin clears and places a single coin. With less,
				// it only clears. Both branches mark the round as started.
				if (GameStateManagerBehaviour.GetCash() >= 1)
				{
					AudioManagerBehaviour.PlayButtonClick();
					ZeroBet();
					Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
					BetOne();	
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
					SetAnyBetButtonPressed(true);
				}
				else
				{
					AudioManagerBehaviour.PlayButtonClick();
					ZeroBet();
					Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
					SetAnyBetButtonPressed(true);
				}
			}
		}
		UpdateBetNumbers();
	}
	
	
	//-----------------------------////////////////////////----------------------------	

	public override void BetAllHandsClicked()
	{
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
			Messenger<float>.Broadcast(MessengerMessageType.DisableStopLight, 0.0f);
			if (AnyBetButtonPressed)
			{				
				if( Bets[ Bets.Length - 1 ] == MaximumBetPerHand )
				{
					if (GameStateManagerBehaviour.GetCash() >= (bonusAmount + GameStateManagerBehaviour.GetTotalBet()))
					{
						AudioManagerBehaviour.PlayButtonClick();
						BetAllHands();
						Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
					}	
				}
				else
				{								
					// Below maximum, each hand may get one more coin. Example: 3 hands with a
					// total of 6 needs 9 in cash.
					if (GameStateManagerBehaviour.GetCash() >= (GameStateManagerBehaviour.GetHandsAvailable() + GameStateManagerBehaviour.GetTotalBet()))
					{		
						AudioManagerBehaviour.PlayButtonClick();
						BetAllHands();
						Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);										
					}
				}
			} // any button pressed
			else
			{
				Messenger<float>.Broadcast(MessengerMessageType.HideAllHeldIndicators, 0.0f);
				if (GameStateManagerBehaviour.GetCash() >= (GameStateManagerBehaviour.GetHandsAvailable()))
				{
					AudioManagerBehaviour.PlayButtonClick();
					ZeroBet();
					Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
					BetAllHands();
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
					SetAnyBetButtonPressed(true);
				}
				else
				{
					AudioManagerBehaviour.PlayButtonClick();
					ZeroBet();
					Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
					SetAnyBetButtonPressed(true);
				}
			}
		}
		UpdateBetNumbers();
	}
		
	//-----------------------------////////////////////////----------------------------
	
	public override void BetMaxClicked()
	{		
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
			if (AnyBetButtonPressed)
			{

				// Bet Max needs the full maximum for every hand. For example, 4 hands at 5 each
				// needs 20, plus the bonus coins.
				if (GameStateManagerBehaviour.GetCash() >=((GameStateManagerBehaviour.GetHandsAvailable() ) * MaximumBetPerHand + bonusAmount))
				{
					AudioManagerBehaviour.PlayButtonClick();
					BetMax();
					// Bet Max deals at once after the bets are placed.
					OnAutoDeal(0.0f);
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
				}
				
			}
			else
			{
				// ZeroBet clears bonusCoinsSet, and BetMax sets it again, so the first press still
				// buys the bonus coins.
				if (GameStateManagerBehaviour.GetCash() >= ((GameStateManagerBehaviour.GetHandsAvailable() ) * MaximumBetPerHand + bonusAmount))
				{ 
					AudioManagerBehaviour.PlayButtonClick();
					ZeroBet();
					Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
					BetMax();
					OnAutoDeal(0.0f);
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
					SetAnyBetButtonPressed(true);
				}
				else
				{
					AudioManagerBehaviour.PlayButtonClick();
					ZeroBet();
					Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
					SetAnyBetButtonPressed(true);
				}
			}
		}
		UpdateBetNumbers();
	}
			
	//-----------------------------////////////////////////----------------------------	

	protected override void BetOne()
	{
		Debug.Log("Bet One");
		bonusCoinsSet = false;
		// 999 lies above any bet. The strict < keeps the first index on a tie. Example: Bets
		// {2,1,1} picks index 1.
		int bestScore = 999;
		int bestBet = -1;
		
		if (Bets[ Bets.Length - 1 ] < MaximumBetPerHand )
		{
			Debug.Log("Not Maxxed yet");
			Debug.Log("Bonus Bet 0 :" + BonusBets[0]);
			
			// --- check contents of array and find lowest bet ---
			// lowest array hand takes precedence if tie
			for (int i = 0; i < Bets.Length; i++)
			{
				int currentScore = Bets[i];
				if (currentScore < bestScore)
				{
					bestScore = currentScore;
					bestBet = i;
				}
			}			

			if (bestBet < Bets.Length)
			{
				if (Bets[bestBet] < MaximumBetPerHand)
				{
					// Each raised bet is pushed to the dealer so the hand's stake matches Bets.
					Bets[bestBet]++;
					DealingSystem.GetInstance().SetHandBet(bestBet, Bets[bestBet]);
				}
			}
			else
			{
				if (Bets[0] < MaximumBetPerHand)
				{
					Bets[0]++;
					DealingSystem.GetInstance().SetHandBet(0, Bets[0]);
				}
			}
		}
	
		else
		{
			// must be maxed per hand already
			// max the bonus bet at all bets
			
			for (int i = 0; i < BonusBets.Length; i++)
			{
				// Every bonus slot is set to BonusBetPerHand, and the dealer gets bet plus bonus
				// for that hand. The change message is broadcast once per hand.
				BonusBets[i] = BonusBetPerHand;
				PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges,true);	
				DealingSystem.GetInstance().SetHandBet(i, Bets[i] + BonusBets[i]);
			}
			bonusCoinsSet = true;
			// Bonus coins set by Bet One start an automatic deal.
			Messenger<float>.Broadcast(MessengerMessageType.AutomaticallyDeal, 0);
		}
		Debug.Log("Final Bonus Bet 0:" + BonusBets[0]);
		checkStoplightStatus();
	}
	
	//-----------------------------////////////////////////----------------------------
	
	protected override void BetAllHands()
	{						
		// With the last hand maxed, per-hand bets stay as they are; only the flag is set and an
		// automatic deal is requested.
		if( Bets[ Bets.Length - 1 ] == MaximumBetPerHand )
		{			
			bonusCoinsSet= true;		
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges,true);		
			Messenger<float>.Broadcast(MessengerMessageType.AutomaticallyDeal, 0);
		}
		else
		{	
			bonusCoinsSet = false;
			bool allOnes = true; 
			// allOnes holds only for a pattern like {1,0,0}, left after a first Bet One. That
			// pattern becomes {1,1,1} instead of {2,1,1}.
			if (Bets[0] == 1)
			{
				for (int i = 1; i < Bets.Length; i++)
				{
					if (Bets[i] > 0)
						allOnes = false;
				}
			}
			else
				allOnes = false;

			if (allOnes)
			{
				for(int i = 1; i < Bets.Length; i++)
				{
					Bets[i] = 1;
					DealingSystem.GetInstance().SetHandBet(i,1);
				}
			}
			else
			{
				for (int i = 0; i < Bets.Length; i++)
				{
					// Otherwise every hand below maximum gains one. Example with maximum 5:
					// {2,2,1} becomes {3,3,2}.
					if( Bets[ i ] < MaximumBetPerHand )			
					{
						Bets[ i ]++;
						DealingSystem.GetInstance().SetHandBet(i,Bets[i]);				
					}
				}
			}
		}
		checkStoplightStatus();
	}

	//-----------------------------////////////////////////----------------------------	
		
	protected override void BetMax()
	{			
		// The dealer gets the maximum for each hand; the bonus coins are bonusAmount alone, as Bet
		// All Hands sets them, so CollectAllBets charges them once.
		bonusCoinsSet = true;
		AudioManagerBehaviour.PlayBetMaxSound();
		
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges,true);	
		
		for (int i = 0; i < Bets.Length; i++)
		{
			// Bonus slots aren't touched here; the bonus coins come only from bonusCoinsSet.
			Bets[i] = MaximumBetPerHand;
			
			DealingSystem.GetInstance().SetHandBet(i,MaximumBetPerHand);
		}
		checkStoplightStatus();
	}
	
	//-----------------------------////////////////////////----------------------------	
	
	protected void checkStoplightStatus()
	{
		// Looks at the hand at GetNumberOfHandsAvailable() - 1. The stop light is only ever
		// enabled here, never disabled.
		if( Bets[ GetNumberOfHandsAvailable() - 1 ] == MaximumBetPerHand )
		{
			Messenger<bool>.Broadcast(MessengerMessageType.EnableStopLight, true);			
		}			
	}
	
	//-----------------------------////////////////////////----------------------------
	
	public int getBonusAmount()
	{
		// The bonus counts only when the last hand is maxed and the flag is set. After BetMax with
		// maximum 5, this returns bonusAmount.
		if (Bets[ Bets.Length - 1 ] == MaximumBetPerHand && bonusCoinsSet)
			return bonusAmount;
		else
			return 0;
	}
	
	//-----------------------------////////////////////////----------------------------	
	
	protected override void ZeroBet()
	{
		// The flag is cleared so a fresh round starts without bonus coins.
		bonusCoinsSet = false;
		base.ZeroBet();
	}

	//-----------------------------////////////////////////----------------------------

	public override void CollectAllBets()
	{
		// collect bets--------
		for (int i = 0; i < GetNumberOfHandsAvailable(); i++)
		{
			// Each hand's charge includes its bonus bet slot. Example after BetMax with 4 hands at
			// 5 and empty bonus slots: four charges of 5, then bonusAmount 5 once, for 25.
			int amount = GetCurrentBetIncludingBonus(i);
			
			if (amount > 0)
				GameStateManagerBehaviour.CollectBet(amount);
		}
		
		if (bonusCoinsSet)
			GameStateManagerBehaviour.CollectBet( bonusAmount );
			
		
	} ////////////////////////////////////////////////////

} ////////////////////////////////////////////////////
