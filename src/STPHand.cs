/*
 * Hand subclass that changes deal sounds for turbo speed and how a top award is shown and paid.
 */
using UnityEngine;

public class STPHand : Hand {

	/// <summary>
	/// In turbo mode one sound plays, only for the card at index 4 of the initial deal, and none
	/// during the draw; otherwise every card plays the normal deal sound.
	/// </summary>
	protected override void playDealCardSound(int iCardIndex, bool bInstant, bool bDraw)
	{
		if(GameStateManagerBehaviour.IsTurboSpeed())
		{
			if(iCardIndex==4 && !bDraw)
			{
				STPAudioManager.PlayTurboDeal();
			}
		}
		else
		{
			AudioManagerBehaviour.PlayDealCardSound();
		}
	}

	/// <summary>
	/// Shows this hand's TopResult and Winnings on every bet hand. With win-on-deal, a positive
	/// deal bet collects deal winnings; otherwise regular winnings are collected at the current
	/// bet.
	/// </summary>
	public override void HandleTopAward ()
	{
		DealingSystem.GetInstance().SetRoyalFlushesDealt(true);
		TopAwardAchieved = false;
		
		for(int i=0; i<DealingSystem.GetInstance().GetHandsBet(); i++)
		{
			DealingSystem.GetInstance().Hands[i].Interface.ShowFinalEvaluation(TopResult);
			DealingSystem.GetInstance().Hands[i].Interface.ShowWinnings(TopResult, Winnings);
		}
		
		if (GameStateManagerBehaviour.GetWinOnDeal())
		{
			int dealBet = BettingSystem.GetInstance().GetCurrentDealBet(HandIndex);
			if (dealBet > 0)
			{
				DealWinnings = GameStateManagerBehaviour.CollectDealWinnings(Result, dealBet);
				Interface.ShowProspectiveEvaluation(DealWinnings);
			}
			else
			{
				int bet = BettingSystem.GetInstance().GetCurrentBet(HandIndex);
				Winnings = GameStateManagerBehaviour.CollectWinnings(Result, bet, HandIndex, true);
				Interface.ShowProspectiveEvaluation(Winnings);
			}
		}
	}
}
