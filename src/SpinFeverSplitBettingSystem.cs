/*
 * Clamps both split bets to the per-hand maximum and controls the split label graphics.
 */
using UnityEngine;

public class SpinFeverSplitBettingSystem : SplitBetBettingSystem {

    protected override void SetBetState(bool isSplit, int betOne, int betTwo) {
        // For example, with a maximum of 5, bets of 8 and 3 reach the base class as 5 and 3.
        betTwo = betTwo > MaximumBetPerHand ? MaximumBetPerHand : betTwo;
        betOne = betOne > MaximumBetPerHand ? MaximumBetPerHand : betOne;
        print("isSplit: " + isSplit + ", betTwo......... " + betTwo + ", betOne........" + betOne);
        base.SetBetState(isSplit, betOne, betTwo);
    }

    public void showBetLabels() {
        // Turns off both sides' split backgrounds and texts, then redraws the bet numbers.
        SplitBackground_left.renderer.enabled = false;
        SplitTextLeft_left.renderer.enabled = false;
        SplitTextRight_left.renderer.enabled = false; 
        SplitBackground_right.renderer.enabled = false;
        SplitTextLeft_right.renderer.enabled = false;
        SplitTextRight_right.renderer.enabled = false;
        UpdateBetNumbers();
    }
}
