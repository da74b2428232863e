/*
 * Evaluates a five-card hand in a deal-then-draw game, choosing win sounds, shown evaluations and
 * winnings from the game state. ReceiveEvaluation holds most of the logic. In Dealing it records
 * straight and royal flushes as a top award and may compute deal winnings. In Drawing it collects
 * final winnings, scaled by the hand multiplier when per-hand multipliers are permitted. In
 * Dealing or Drawing each result is broadcast under an Alt message type before this processing and
 * under the plain type after it.
 */
using UnityEngine;

public class DealDrawHand : Hand 
{
	/// <summary>
	/// Returning false means a flush found on deal is only recorded in TopResult and
	/// TopAwardAchieved, and HandleTopAward is not called from ReceiveEvaluation.
	/// </summary>
	protected override bool CanHandleTopAwardImmediately()
	{
		return false;
	}

	public override void ShowWinnings( EvalManagerBehaviour.HandResultType Result, bool bIgnoreDealWinnings )
	{
		if ( !bIgnoreDealWinnings )
		{
			// With deal winnings included, Winnings 50 and DealWinnings 10 are shown as 60.
			Interface.ShowWinnings( Result, Winnings + DealWinnings );
		}
		else
		{
			Interface.ShowWinnings( Result, Winnings );
		}
	}

	protected override void ReceiveEvaluation(EvalManagerBehaviour.HandResultType rResult)
	{
		// Only hand 0 clears the royal-flushes-dealt flag, so the reset is not repeated for every
		// hand.
		if(HandIndex == 0)
		{
			DealingSystem.GetInstance().SetRoyalFlushesDealt(false);
		}
		
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing)
		{
			PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.AltFinalEvaluationReceived, rResult);
		}
		
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing)
		{
			PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.AltDealEvaluationReceived, rResult);
		}

        bool canWeplay = GameStateManagerBehaviour.CanWePlayWinSounds();
		// Winnings is zeroed before anything else, so a Nothing result, or a deal result that is
		// not a flush, leaves no winnings; DealWinnings is not reset here and keeps its earlier
		// value.
		Winnings = 0;
		Result = rResult;
		
		if( Result != EvalManagerBehaviour.HandResultType.Nothing )
		{
			// If any of the five cards is not held, drawing plays this hand's win sound when
			// sounds are allowed, and dealing plays the deal sound for index 0. With all five
			// held, only a deal-state sound or hand 0's draw sound plays.
			if(!Cards[0].IsHeld() || !Cards[1].IsHeld() || !Cards[2].IsHeld() || !Cards[3].IsHeld() || !Cards[4].IsHeld())
			{
				if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing)
				{
                    if(canWeplay)
						DealingSystem.GetInstance().PlayWinSound(HandIndex, Result);
				}
				else
                {
					DealingSystem.GetInstance().PlayDealWinSound(0, Result);
                   
                }
			}
			else if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing)
			{
				DealingSystem.GetInstance().PlayDealWinSound(0, Result);
			}
			else if(HandIndex == 0)
			{
				DealingSystem.GetInstance().PlayWinSound(0, Result);
			}
			
			Debug.LogWarning("ReceiveEvaluation:" + HandIndex);
			Interface.ShowStandardEvaluation( Result );
			
			TopAwardAchieved = false;
			
			// This branch takes every result on draw, plus a straight or royal flush on deal;
			// other deal results go to the prospective branch below.
			if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing
				|| Result == EvalManagerBehaviour.HandResultType.StraightFlush || Result == EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild
				)
			{
				//always show evaluation on draw, as it won't change the cards
				if(Result == EvalManagerBehaviour.HandResultType.StraightFlush || Result == EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild)
				{
					if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing)
					{
						// On deal a flush becomes the recorded top award. Its deal winnings are
						// stored and shown as prospective only when win-on-deal is on and the deal
						// bet is positive.
						TopResult = rResult;
						
						if(CanHandleTopAwardImmediately())
						{
							HandleTopAward();
						}
						
						TopAwardAchieved = true;
						
						if( GameStateManagerBehaviour.GetWinOnDeal() )
						{
							int currentDealBet = BettingSystem.GetInstance().GetCurrentDealBet(HandIndex);
							
							if ( currentDealBet > 0 )
							{	
								DealWinnings = GameStateManagerBehaviour.CollectDealWinnings( Result, currentDealBet );
								
								Interface.ShowProspectiveEvaluation(DealWinnings);
							}
						}
					}
					else
					{
						Interface.ShowFinalEvaluation( Result );
						Winnings = GameStateManagerBehaviour.CollectWinnings( Result, BettingSystem.GetInstance().GetCurrentBet( HandIndex ), HandIndex, true );
						
						if(BettingSystem.GetInstance().bPermitPerHandMultipliers)
						{
							// Example: CollectWinnings returning 40 with Multiplier 3 gives
							// Winnings of 120; without bPermitPerHandMultipliers it stays 40.
							Winnings *= Multiplier;
						}
					}
				}
				else
				{
					Interface.ShowFinalEvaluation( Result );
					Winnings = GameStateManagerBehaviour.CollectWinnings( Result, BettingSystem.GetInstance().GetCurrentBet( HandIndex ), HandIndex, true );
					
					if(BettingSystem.GetInstance().bPermitPerHandMultipliers)
					{
						Winnings *= Multiplier;
					}
				}
			}
			//otherwise, show evaluation, but also show prospective win on deal (if there was no completion on deal)
			else
			{
				// Non-flush deal results never reach Winnings. With a positive deal bet they are
				// stored as DealWinnings; otherwise the regular-bet payout is only displayed as
				// prospective and Winnings stays 0.
				if( GameStateManagerBehaviour.GetWinOnDeal() )
				{
					if ( BettingSystem.GetInstance().GetCurrentDealBet( HandIndex ) > 0 )
					{
						DealWinnings = GameStateManagerBehaviour.CollectDealWinnings( Result, BettingSystem.GetInstance().GetCurrentDealBet( HandIndex ) );
						
						Interface.ShowProspectiveEvaluation(DealWinnings);
					}
					else
					{
						// If we're playing "win anywhere" with extra bet pays...
						int nUncompletedDealWinnings = GameStateManagerBehaviour.CollectWinnings( Result, BettingSystem.GetInstance().GetCurrentBet( HandIndex ), HandIndex, true );
						if (nUncompletedDealWinnings > 0)
							Interface.ShowProspectiveEvaluation( nUncompletedDealWinnings );
						
						Winnings = 0;
					}
				}
				else
				{
					// If we're playing "win anywhere" with extra bet pays...
					int nUncompletedDealWinnings = GameStateManagerBehaviour.CollectWinnings( Result, BettingSystem.GetInstance().GetCurrentBet( HandIndex ), HandIndex, true );
					if (nUncompletedDealWinnings > 0)
						Interface.ShowProspectiveEvaluation( nUncompletedDealWinnings );
					
					Winnings = 0;
				}
			}
		}
		else if(HandIndex < DealingSystem.GetInstance().GetHandsBet() && GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing)
		{
			if(canWeplay)
			{
				if(!Cards[0].IsHeld() || !Cards[1].IsHeld() || !Cards[2].IsHeld() || !Cards[3].IsHeld() || !Cards[4].IsHeld())
				{
					DealingSystem.GetInstance().PlayWinSound(HandIndex, Result);	
				}
				else if(HandIndex == 0)
				{
					DealingSystem.GetInstance().PlayWinSound(HandIndex, Result);	
				}
			}
            else
            {
                Debug.Log("No Sounds");
            }
		}

		//Broadcast Result
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing)
		{
			PublicMessenger<EvalManagerBehaviour.HandResultType >.Broadcast(PublicMessengerMessageType.FinalEvaluationReceived, rResult);
		}

		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing)
		{
			PublicMessenger<EvalManagerBehaviour.HandResultType >.Broadcast(PublicMessengerMessageType.DealEvaluationReceived, rResult);
		}
	}
}
