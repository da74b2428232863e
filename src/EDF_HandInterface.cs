/*
 * Sets a hand's bet. The broadcast and the base setter get the raw value, but a bet of 6 shows as
 * 5 on both the gold and silver indicators.
 */
using UnityEngine;

public class EDF_HandInterface : StandardSplitHandInterfaceBehaviour
{
    public override void SetCurrentBet(int iBet)
    {
        PublicMessenger<BetInfo>.Broadcast(PublicMessengerMessageType.PerHandBetSet, new BetInfo(HandIndex, iBet) );

        BaseSetCurrentBet(iBet);

        if (iBet == 6)
            iBet = 5;

        GoldBetIndicator.spriteText.Text = iBet.ToString();
        SilverBetIndicator.spriteText.Text = iBet.ToString();
    }
}
