/*
 * Handles the evaluation result for one poker hand on a deal or a draw: it records the result,
 * picks which win sound to play, shows the evaluation and works out the hand's winnings. Two
 * evaluation messages are broadcast for each call. An alternate one goes out before any state
 * changes, and the standard one goes out at the end. Whether the Dealing or Drawing variant is
 * sent depends on the current game state. Winnings come from the deal bet or the regular bet
 * through GameStateManagerBehaviour. A shared royal-flushes-dealt flag on the DealingSystem
 * singleton is cleared by hand 0 and set when certain results come on the deal.
 */
using UnityEngine;

public class EA_Hand : Hand
{
    protected override void ReceiveEvaluation(EvalManagerBehaviour.HandResultType rResult)
    {
        // Only hand 0 clears the shared flag, and any hand that gets a special result while
        // dealing sets it again below, so it stays true until hand 0 is next evaluated.
        if (this.HandIndex == 0)
            DealingSystem.GetInstance().SetRoyalFlushesDealt(false);

        // The Alt messages go out before Result and Winnings are updated. In a state other than
        // Dealing or Drawing, neither message is sent.
        if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing)
            PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.AltFinalEvaluationReceived, rResult);
        if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing)
            PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.AltDealEvaluationReceived, rResult);

        bool playWin = GameStateManagerBehaviour.CanWePlayWinSounds();

        // This is cleared first so that a Nothing result, and the deal paths that only preview an
        // amount, leave Winnings at zero.
        this.Winnings = 0;
        this.Result = rResult;
        if (this.Result == EvalManagerBehaviour.HandResultType.Nothing)
        {
            // A losing hand plays a sound only if its index is below the number of hands bet and
            // the state is Drawing. For example, with 3 hands bet, hands 0 to 2 qualify.
            if (this.HandIndex < DealingSystem.GetInstance().GetHandsBet() && GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing)
            {
                if (playWin)
                {
                    // When any card was not held, each hand plays its own sound. When all five
                    // were held, only hand 0 plays it.
                    if (!Cards[0].IsHeld() || !Cards[1].IsHeld() || !Cards[2].IsHeld() || !Cards[3].IsHeld() || !Cards[4].IsHeld())
                        DealingSystem.GetInstance().PlayWinSound(this.HandIndex, this.Result);
                    else if (this.HandIndex == 0)
                        DealingSystem.GetInstance().PlayWinSound(this.HandIndex, this.Result);
                }
                else
                    Debug.Log("No Sounds");
            }
        }
        else
        {
            // During Drawing, a winning hand with at least one unheld card plays the regular sound
            // if playWin allows it. In other states it plays the deal sound at index 0. With all
            // five held, Dealing plays the deal sound, and otherwise only hand 0 plays, without
            // checking playWin.
            if (!Cards[0].IsHeld() || !Cards[1].IsHeld() || !Cards[2].IsHeld() || !Cards[3].IsHeld() || !Cards[4].IsHeld())
            {
                if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing)
                {
                    if(playWin)
                        DealingSystem.GetInstance().PlayWinSound(this.HandIndex, this.Result);
                }
                else
                    DealingSystem.GetInstance().PlayDealWinSound(0, this.Result);
            }
            else if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing)
                DealingSystem.GetInstance().PlayDealWinSound(0, this.Result);
            else if (this.HandIndex == 0)
                DealingSystem.GetInstance().PlayWinSound(0, this.Result);

            Interface.ShowStandardEvaluation(this.Result);

            // Final payouts are made during Drawing, and for FourOfAKind_Aces, FourOfAKind_234 and
            // RoyalFlush_NoWild in any state. Every other result outside Drawing only previews an
            // amount.
            if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing || this.Result == EvalManagerBehaviour.HandResultType.FourOfAKind_Aces || this.Result == EvalManagerBehaviour.HandResultType.FourOfAKind_234 || this.Result == EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild)
            {
                if (this.Result == EvalManagerBehaviour.HandResultType.FourOfAKind_Aces || this.Result == EvalManagerBehaviour.HandResultType.FourOfAKind_234 || this.Result == EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild)
                {
                    if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing)
                    {
                        DealingSystem.GetInstance().SetRoyalFlushesDealt(true);

                        int iDealBet = BettingSystem.GetInstance().GetCurrentDealBet(this.HandIndex);
                        // A positive deal bet is paid into DealWinnings through
                        // CollectDealWinnings. Otherwise the regular bet is collected into
                        // Winnings. Both are shown as prospective, with no multiplier.
                        if (iDealBet > 0)
                        {
                            this.DealWinnings = GameStateManagerBehaviour.CollectDealWinnings(this.Result, iDealBet);
                            this.Interface.ShowProspectiveEvaluation(this.DealWinnings);
                        }
                        else
                        {
                            int iBet = BettingSystem.GetInstance().GetCurrentBet(this.HandIndex);
                            this.Winnings = GameStateManagerBehaviour.CollectWinnings(this.Result, iBet, this.HandIndex, true);
                            this.Interface.ShowProspectiveEvaluation(this.Winnings);
                        }
                    }
                    else
                    {
                        Interface.ShowFinalEvaluation(this.Result);
                        this.Winnings = GameStateManagerBehaviour.CollectWinnings(this.Result, BettingSystem.GetInstance().GetCurrentBet(this.HandIndex), this.HandIndex, true);
                        // The per-hand multiplier applies only to final payouts. For example, 50
                        // with Multiplier 2 becomes 100.
                        if (BettingSystem.GetInstance().bPermitPerHandMultipliers)
                            this.Winnings *= this.Multiplier;
                    }
                }
                else
                {
                    Interface.ShowFinalEvaluation(this.Result);
                    this.Winnings = GameStateManagerBehaviour.CollectWinnings(this.Result, BettingSystem.GetInstance().GetCurrentBet(this.HandIndex), this.HandIndex, true);
                    if (BettingSystem.GetInstance().bPermitPerHandMultipliers)
                        this.Winnings *= this.Multiplier;
                }
            }
            else
            {
                // In this preview branch the amount is displayed when it is positive, but Winnings
                // stays 0.
                if (GameStateManagerBehaviour.GetWinOnDeal())
                {
                    int iDealBet = BettingSystem.GetInstance().GetCurrentDealBet(this.HandIndex);
                    if (iDealBet > 0)
                    {
                        this.DealWinnings = GameStateManagerBehaviour.CollectDealWinnings(this.Result, iDealBet);
                        this.Interface.ShowProspectiveEvaluation(this.DealWinnings);
                    }
                    else
                    {
                        int wins = GameStateManagerBehaviour.CollectWinnings(this.Result, BettingSystem.GetInstance().GetCurrentBet(this.HandIndex), this.HandIndex, true);
                        if (wins > 0)
                            this.Interface.ShowProspectiveEvaluation(wins);
                        this.Winnings = 0;
                    }
                }
                else
                {
                    // This is the same preview without the deal bet check, and the amount is also
                    // logged.
                    int wins = GameStateManagerBehaviour.CollectWinnings(this.Result, BettingSystem.GetInstance().GetCurrentBet(this.HandIndex), this.HandIndex, true);
                    MonoBehaviour.print("PRETEND @@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@ " + wins.ToString());
                    if (wins > 0)
                        this.Interface.ShowProspectiveEvaluation(wins);
                    this.Winnings = 0;
                }
            }
        }

        // The standard messages are sent last, after Result and Winnings hold this evaluation's
        // values.
        if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing)
            PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.FinalEvaluationReceived, rResult);
        if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing)
            PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.DealEvaluationReceived, rResult);
    }
}
