/*
 * Keno version of the dealing system, which adds the keno prize to the end-of-hand total and
 * settles every hand when a royal flush is dealt. TotalWinnings sums the hand winnings and
 * announces the poker and keno parts separately. It then either pays a royal flush at once or
 * starts a timed credits rollup. RoyalFlushDealt passes hand 0's five cards to MatchOtherHands,
 * collects pay for each hand with a bet and broadcasts the final evaluation once per hand.
 */
using UnityEngine;

public class KenoDealingSystem : DealingSystem {
	protected override void TotalWinnings(float f) {
		int total = 0;
		// With line betting, each bet hand's winnings sit at index iHand*3, e.g. hand 2 reads
		// Hands[6].
		for(int iHand=0; iHand < BettingSystem.GetInstance().GetHandsBet(); iHand++)	{
			if(!LineBetting) {
				total += Hands[iHand].GetWinnings();
			}
			else {
				total += Hands[iHand*3].GetWinnings();
			}
		}
		// add the keno winnings as well
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.KenoSetPokerWinnings, total);
		// The keno part is broadcast before it is added, so listeners get both parts, e.g. poker
		// 40 and keno 25, while the total becomes 65.
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.KenoSetKenoWinnings, 
			GameStateManagerBehaviour.GetGameSpecificWinnings() );
		total += GameStateManagerBehaviour.GetGameSpecificWinnings();
		Debug.Log("Total Winnings " + total);
		// The duration comes from the combined total, so keno winnings lengthen the rollup.
		float duration = CalculateRollupDuration(total);

		if(total > 0) {
			bool bRF = bRoyalFlushesDealt;
			if(!bRF) {
				AudioManagerBehaviour.PlayCreditsRollupSound(duration);
				PublicMessenger<float>.Broadcast( PublicMessengerMessageType.AnnounceRollupDuration, duration );
			}
			else
				AudioManagerBehaviour.PlayRoyalFlushSound();

			// A royal flush skips the rollup: cash is added at once and RollUpFinished is sent
			// with 0. Otherwise RollUpWinnings carries the total and duration.
			if(bRF) {
				GameStateManagerBehaviour.AddCash(total);
				//Display bottom line winnings
				Messenger<int>.Broadcast( MessengerMessageType.ShowWinnings, total );
				Messenger<float>.Broadcast(MessengerMessageType.RollUpFinished, 0 );
			}
			else {
				Debug.Log("Standard Rollup");
				Messenger<WinningsInfo>.Broadcast( MessengerMessageType.RollUpWinnings, new WinningsInfo(total, duration) );
			}
		}
		else {
			// A zero total still broadcasts RollUpFinished, so it ends the same way as a royal
			// flush payout.
			Messenger<float>.Broadcast( MessengerMessageType.RollUpFinished, 0 );
		}
	}
	public override void RoyalFlushDealt(EvalManagerBehaviour.HandResultType HandResult) {
		MatchOtherHands(0, Hands[0].GetCard(0));
		MatchOtherHands(1, Hands[0].GetCard(1));
		MatchOtherHands(2, Hands[0].GetCard(2));
		MatchOtherHands(3, Hands[0].GetCard(3));
		MatchOtherHands(4, Hands[0].GetCard(4));
		
		Interface.ShowAllHeldIndicators();

		int currentBet = BettingSystem.GetInstance().GetCurrentBet(0);
		int dealBet = 0;
		if(bDealToAllHands)
		  dealBet = BettingSystem.GetInstance().GetDealHandsBet();
		// Hand 0 is paid at its current bet and then multiplied when per-hand multipliers are
		// allowed, e.g. 250 times 2 gives 500. Its deal winnings are added to totalWin but not
		// stored on the hand.
		int win = GameStateManagerBehaviour.CollectWinnings( HandResult, currentBet, 0, true);
		int dealWin = Hands[0].GetDealWinnings();
		if (BettingSystem.GetInstance().bPermitPerHandMultipliers)
			win *= Hands[0].GetMultiplier(); 
		Hands[0].SetWinnings(win);
		int totalWin = win + dealWin;
		Hands[0].ShowWinnings(HandResult, true);
        
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.EvaluationsBegin, true);
		PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.FinalEvaluationReceived, HandResult);
		PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.AltFinalEvaluationReceived, HandResult);
		
		// Runs over hands from index 1. Hands without a bet still get the two evaluation
		// broadcasts at the end of each pass.
		for(int iHand=1; iHand < BettingSystem.GetInstance().GetHandsBet(); iHand++) {
	
			dealBet = 0;
			if(bDealToAllHands)
				dealBet = BettingSystem.GetInstance().GetCurrentDealBet(iHand); 
			currentBet = BettingSystem.GetInstance().GetCurrentBet(iHand);
			if(currentBet > 0) {
				if(LineBetting) {
				 	int lineWin = 0;
					// Each bet hand owns three line slots, as in TotalWinnings and the core.
					int dealsHand = 3;

					// With line betting, a hand's pay is the sum over every line that has a bet,
					// multiplied once. For example, two lines paying 50 each with multiplier 3
					// give 300, stored on Hands[iHand*3].
					for(int iLine = 0; iLine < BettingSystem.GetInstance().GetLinesBet(); iLine++) {
						int lineBet = BettingSystem.GetInstance().GetCurrentBet(iHand, iLine);
						if(lineBet > 0) {
						    lineWin += GameStateManagerBehaviour.CollectWinnings(HandResult, lineBet, iHand, true);
						}
					}
					if (BettingSystem.GetInstance().bPermitPerHandMultipliers)
						lineWin *= Hands[iHand*dealsHand].GetMultiplier();
                    
					dealWin = Hands[iHand*dealsHand].GetDealWinnings();
					Hands[iHand * dealsHand].SetWinnings(lineWin);
					Debug.Log("Setting Winnings for Hand " + iHand + " Win:" + totalWin);
					Hands[iHand * dealsHand].ShowWinnings(HandResult, true);
					totalWin += lineWin + dealWin;
					Hands[iHand*dealsHand].ShowAllCards();
				}
				else {
					dealWin = Hands[iHand].GetDealWinnings();
					win = GameStateManagerBehaviour.CollectWinnings( HandResult, currentBet, iHand, true);
					
					if (BettingSystem.GetInstance().bPermitPerHandMultipliers)
						win *= Hands[iHand].GetMultiplier();
					Hands[iHand].SetWinnings(win);
					Hands[iHand].ShowWinnings(HandResult, true);
					totalWin += win + dealWin;
					Hands[iHand].ShowAllCards();
				}
			}
			PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.FinalEvaluationReceived, HandResult);
			PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.AltFinalEvaluationReceived, HandResult);
		}
	}
}
