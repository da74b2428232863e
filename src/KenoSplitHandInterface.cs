/*
 * Shows a split hand's final result: the hand indicator is enabled only when bGold is set, the win
 * label and indicator are unhidden, the hand's winnings are collected from the game state and the
 * amount is written into the label.
 */
using UnityEngine;

public class KenoSplitHandInterface : StandardSplitHandInterfaceBehaviour
{
    // Show WIN indicator
    public override void ShowFinalEvaluation(EvalManagerBehaviour.HandResultType Result)
    {
        if (bGold)
        {
            HandIndicatorButton.controlIsEnabled = true;
        }
        else
        {
            HandIndicatorButton.controlIsEnabled = false;
        }

        if (WinIndicatorLabel != null)
        {
            WinIndicatorLabel.Hide(false);
            
            HandIndicatorButton.Hide(false);
        }
        // collect winnings 
        Winnings = GameStateManagerBehaviour.CollectWinnings(Result, BettingSystem.GetInstance().GetCurrentBet(HandIndex), HandIndex, true);
        if (Winnings > 0 && WinIndicatorLabel != null)
        {
            if (BettingSystem.GetInstance().bPermitPerHandMultipliers)
            {
                int multiplier = DealingSystem.GetInstance().GetHandMultiplier(HandIndex);
                if (multiplier > 1)
                {
                    // With per-hand multipliers on, a multiplier of 3 on winnings of 20 reads "3 x
                    // 20 = 60"; a multiplier of 1 or less shows the plain amount.
                    WinIndicatorLabel.Text = multiplier + " x " + Winnings.ToString() + " = " + (multiplier * Winnings);
                }
                else
                {
                    WinIndicatorLabel.Text = Winnings.ToString();
                }
            }
            else
            {
                WinIndicatorLabel.Text = Winnings.ToString();
            }
        }
    }
}
