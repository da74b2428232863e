/*
 * Adds hand-indicator display and gold and silver bet-indicator control to a split-hand interface.
 */
using UnityEngine;

public class SpinFeverHandInterfaceBehaviour : StandardSplitHandInterfaceBehaviour {


    public virtual void ShowHandIndicator() {
        // Everything stays hidden unless the win label exists. The deal button is optional.
        if (WinIndicatorLabel != null) {
            WinIndicatorLabel.Hide(false);
            HandIndicatorLabel.Hide(false);
            HandIndicatorButton.Hide(false);
            HandIndicatorButton.controlIsEnabled = true;
            if (DealHandIndicatorButton != null) {
                DealHandIndicatorButton.Hide(false);
                DealHandIndicatorButton.controlIsEnabled = true;
            }
        }
    }

    public override void SetCurrentBet(int iBet) {
        // The broadcast carries the raw bet, before any clamping.
        PublicMessenger<BetInfo>.Broadcast(PublicMessengerMessageType.PerHandBetSet, new BetInfo(HandIndex, iBet));

        this.BaseSetCurrentBet(iBet);
        // Only the displayed number is clamped. With a per-hand maximum of 5, a bet of 8 is
        // broadcast as 8 but shown as "5".
        int Bet = iBet > BettingSystem.GetInstance().MaximumBetPerHand ? BettingSystem.GetInstance().MaximumBetPerHand : iBet;
        GoldBetIndicator.spriteText.Text = Bet.ToString();
        SilverBetIndicator.spriteText.Text = Bet.ToString();
    }

    public void hideBetIndicators() {
        GoldBetIndicator.Hide(true);
        SilverBetIndicator.Hide(true);
    }

    public void showBetIndicators() {
        GoldBetIndicator.Hide(false);
        SilverBetIndicator.Hide(false);
    }
}
