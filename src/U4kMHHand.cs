/*
 * Handles the top award by marking royal flushes dealt, clearing TopAwardAchieved, and showing the
 * top result and winnings on each of the first GetHandsBet() hands. With win-on-deal on, it also
 * collects this hand's deal winnings if a deal bet exists, or else its regular bet winnings, and
 * shows them as prospective.
 */
using UnityEngine;

public class U4kMHHand : Hand
{

public override void HandleTopAward()
{
DealingSystem.GetInstance().SetRoyalFlushesDealt(true);
TopAwardAchieved = false;

for(int j = 0; j < DealingSystem.GetInstance().GetHandsBet();j++)
{
DealingSystem.GetInstance().Hands[j].Interface.ShowFinalEvaluation(TopResult);
DealingSystem.GetInstance().Hands[j].Interface.ShowWinnings(TopResult, Winnings);
}

if(GameStateManagerBehaviour.GetWinOnDeal())
{
int CurrentBet = BettingSystem.GetInstance().GetCurrentDealBet(HandIndex);

if(CurrentBet > 0)
{
DealWinnings = GameStateManagerBehaviour.CollectDealWinnings(Result, CurrentBet);

Interface.ShowProspectiveEvaluation(DealWinnings);
}
else
{
int CurrentBet2 = BettingSystem.GetInstance().GetCurrentBet(HandIndex);
Winnings = GameStateManagerBehaviour.CollectWinnings(Result, CurrentBet2, HandIndex, true);
Interface.ShowProspectiveEvaluation(Winnings);
}
}
}


}
