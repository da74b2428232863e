/*
 * Turns bet-button presses into per-hand base and bonus bet amounts. It pushes each hand's total
 * to the dealing system and broadcasts AutomaticallyDeal once betting is complete. BetOne fills
 * hands one unit at a time, starting from the first hand still at zero. Once every hand holds at
 * least one unit, it hands off to BetAllHands, which raises the whole row together. When the last
 * hand is full, presses place bonus bets instead. OnAutoDeal broadcasts the deal messages, and
 * SetBetState mirrors a base and a split amount onto left and right bet labels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UltimateAcesBettingSystem : SplitBetBettingSystem
{
    /// <summary>
    /// Sets every hand straight to MaximumBetPerHand, and to the full BonusBetPerHand when a bonus
    /// exists. The value sent to the dealing system is the base bet alone, not base plus bonus. No
    /// AutomaticallyDeal is broadcast here.
    /// </summary>
    protected override void BetMax()
    {        
        PublicMessenger<bool>.Broadcast (PublicMessengerMessageType.BonusBetChanges, true);

        for (int x = 0; x < Bets.Length; x ++)
        {
            Bets[x] = MaximumBetPerHand;
            if (BonusBetPerHand > 0)
            {
                BonusBets[x] = BonusBetPerHand;
            }
            DealingSystem.GetInstance().SetHandBet (x, MaximumBetPerHand);
        }
    }

    /// <summary>
    /// Picks one of three phases from the last hand's base bet and BonusBetCanBeAppliedSeparately.
    /// While the last hand is under the maximum, it raises a zero hand or defers to BetAllHands.
    /// Once the last hand is full, it places bonus bets, either on all hands at once or on one hand
    /// per press.
    /// </summary>
    protected override void BetOne()
    { 
        bBonusBetActive = false;
        // Start value for the minimum scan. The scan uses a strict comparison, so it keeps the
        // first index holding the smallest value: Bets {1,0,0} gives index 1.
        int lowestBet = 999;
        int lowestBetIndex = -1;
        if (Bets[Bets.Length - 1] < MaximumBetPerHand)
        {
            for (int i = 0; i < Bets.Length; i++)
            {
                int nextBet = Bets[i];
                if (nextBet < lowestBet)
                {
                    lowestBet = nextBet;
                    lowestBetIndex = i;
                }
            }
            // Only a zero bet is raised here. Once every hand holds at least one unit, the whole
            // row is raised together by BetAllHands.
            if (lowestBet < 1)
            {
                Debug.Log("Lowest Bet:" + lowestBet);
                if (lowestBetIndex < Bets.Length)
                {
                    if (Bets[lowestBetIndex] < MaximumBetPerHand)
                    {
                        Bets[lowestBetIndex]++;
                        DealingSystem.GetInstance().SetHandBet(lowestBetIndex, Bets[lowestBetIndex]);
                        // With no bonus bet to place, filling the last hand finishes betting, so
                        // the deal is triggered at once.
                        if (Bets[lowestBetIndex] == MaximumBetPerHand && lowestBetIndex == Bets.Length - 1 && BonusBetPerHand == 0)
                        {
                            Messenger<float>.Broadcast (MessengerMessageType.AutomaticallyDeal, 0.0f);
                        }
                    }
                    
                    StartCoroutine(PlayLowBetSounds(lowestBetIndex));
                }
                else
                {
                    BetAllHands();
                }
            }
            else // all bets are at one, so we just advance bet for all hands
            {
                BetAllHands();
            }
        }
        else if (!BonusBetCanBeAppliedSeparately) //all bet spots being filled
        {
            for (int i = 0; i < BonusBets.Length; i++)
            {
                BonusBets[i] = BonusBetPerHand;
                PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);
                DealingSystem.GetInstance().SetHandBet(i, Bets[i] + BonusBets[i]);
            }
            Messenger<float>.Broadcast(MessengerMessageType.AutomaticallyDeal, 0.0f);
        }
        else //bonus bets
        {
            Debug.Log("Separate Bonus Bets");
            // Separate bonus bets go on one hand per press, lowest index first. The press that
            // fills the last hand triggers the deal, and if every bonus is already set nothing
            // happens.
            for(int i = 0; i < BonusBets.Length; i ++)
            {
                if (BonusBets[i] == 0)
                {
                    BonusBets[i] = BonusBetPerHand;
                    DealingSystem.GetInstance().SetHandBet(i, Bets[i]);
                    if (i == BonusBets.Length - 1)
                    {
                        Messenger<float>.Broadcast (MessengerMessageType.AutomaticallyDeal, 0.0f);
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// The sound call runs on the coroutine's first step; the yield then ends it after one frame.
    /// </summary>
    IEnumerator PlayLowBetSounds(int iIndex)
    {
        UltimateAcesAudioManagerBehaviour.PlayLowBetSound (iIndex);
        yield return 0;
    }

    public override void BetAllHands_PlayButtonClick ()
    {

    }

    public override void BetOne_PlayButtonClick ()
    {

    }

    /// <summary>
    /// Raises all hands together. The high-bet sound index comes from Bets[0] before this raise, so
    /// Bets {2,2,2} plays PlayHighBetSound(1). While the last hand is still unbet, low-bet sound 2
    /// plays instead.
    /// </summary>
    protected override void BetAllHands()
    {
        if (Bets[Bets.Length - 1] > 0)
        {
            UltimateAcesAudioManagerBehaviour.PlayHighBetSound (Bets[0] -1);
        }
        else
        {
            UltimateAcesAudioManagerBehaviour.PlayLowBetSound (2);
        }
        bBonusBetActive = false;
        // The last hand is already at maximum, so this press places the full bonus on every hand
        // and triggers the deal. The bet sent to the dealing system stays the base bet without the
        // bonus.
        if (Bets[Bets.Length - 1] == MaximumBetPerHand)
        {
            for (int i = 0; i < BonusBets.Length; i++)
            {
                BonusBets[i] = BonusBetPerHand;
                DealingSystem.GetInstance().SetHandBet(i, Bets[i]);
            }
            PublicMessenger<bool>.Broadcast (PublicMessengerMessageType.BonusBetChanges, true);
            Messenger<float>.Broadcast (MessengerMessageType.AutomaticallyDeal, 0.0f);
        }
        else
        {
            // bX is true only when hand 0 holds exactly 1 and every other hand holds 0, the state
            // after the first BetOne press. In that case the other hands are brought up to 1
            // instead of every hand gaining a unit, so {1,0,0} becomes {1,1,1}.
            bool bX = true;
            if (Bets[0] == 1)
            {
                for (int i = 1; i < Bets.Length; i ++)
                {
                    if (Bets[i] > 0)
                    {
                        bX = false;
                    }
                }
            }
            else
            {
                bX = false;
            }
            if (bX)
            {
                for (int i = 1; i < Bets.Length; i++)
                {
                    Bets[i] = 1;
                    DealingSystem.GetInstance().SetHandBet (i, 1);
                }
            }
            else
            {
                // Otherwise each hand below the maximum gains one unit; with a maximum of 5,
                // {4,4,5} becomes {5,5,5}.
                for (int i = 0; i < Bets.Length; i++)
                {
                    if (Bets[i] < MaximumBetPerHand)
                    {
                        Bets[i]++;
                        DealingSystem.GetInstance().SetHandBet(i, Bets[i]);
                    }
                }
            }
            // Betting counts as done only when every base bet is at maximum and, if a bonus
            // exists, every bonus bet is already full. Only then are BonusBetChanges and
            // AutomaticallyDeal broadcast.
            bool bDone = true;
            for (int i = 0; i < Bets.Length; i++)
            {
                if (Bets[i] < MaximumBetPerHand)
                {
                    bDone = false;
                }
            }
            if (BonusBetPerHand > 0)
            {
                for (int i = 0; i < Bets.Length; i ++)
                {
                    if (BonusBets[i] < BonusBetPerHand)
                    {
                        bDone = false;
                    }
                }
            }
            if (bDone)
            {
                PublicMessenger<bool>.Broadcast (PublicMessengerMessageType.BonusBetChanges, true);
                Messenger<float>.Broadcast (MessengerMessageType.AutomaticallyDeal, 0.0f);
            }
        }
    }

    /// <summary>
    /// Marks the bonus bet active and plays high-bet sound 5. It then broadcasts BetMax, Deal and
    /// EnableStopLight, in that order.
    /// </summary>
    protected override void OnAutoDeal (float f)
    {
        bBonusBetActive = true;
        UltimateAcesAudioManagerBehaviour.PlayHighBetSound (5);
        PublicMessenger<bool>.Broadcast (PublicMessengerMessageType.BetMax, true);
        Messenger<float>.Broadcast(MessengerMessageType.Deal, 0.0f);
        Messenger<bool>.Broadcast (MessengerMessageType.EnableStopLight, true);
    }

    /// <summary>
    /// Does nothing unless all ten label and background objects are assigned. isSplit shows the
    /// split labels and hides the single labels on both sides. The single labels and left split
    /// labels show betOne capped at 5, so a betOne of 7 displays "5"; the right split labels show
    /// betTwo uncapped.
    /// </summary>
    protected override void SetBetState(bool isSplit, int betOne, int betTwo)
    {
        if (SplitBackground_left == null || SplitBackground_right == null || SplitTextLeft_left == null || SplitTextLeft_right == null || SplitTextRight_left == null || SplitTextRight_right == null || NonSplitBackground_left == null || NonSplitBackground_right == null || NonSplitText_left == null || NonSplitText_right == null)
        {
            return;
        }
        SplitBackground_left.renderer.enabled = isSplit;
        SplitTextLeft_left.renderer.enabled = isSplit;
        SplitTextRight_left.renderer.enabled = isSplit;
        NonSplitBackground_left.renderer.enabled = !isSplit;
        NonSplitText_left.renderer.enabled = !isSplit;
        if (betOne > 5)
        {
            NonSplitText_left.Text = "5";
            NonSplitText_right.Text = "5";
            SplitTextLeft_left.Text = "5";
            SplitTextLeft_right.Text = "5";
        }
        else
        {
            NonSplitText_left.Text = betOne.ToString();
            NonSplitText_right.Text = betOne.ToString();
            SplitTextLeft_left.Text = betOne.ToString();
            SplitTextLeft_right.Text = betOne.ToString();
        }
        SplitTextRight_left.Text = betTwo.ToString();
        SplitBackground_right.renderer.enabled = isSplit;
        SplitTextLeft_right.renderer.enabled = isSplit;
        SplitTextRight_right.renderer.enabled = isSplit;
        NonSplitBackground_right.renderer.enabled = !isSplit;
        NonSplitText_right.renderer.enabled = !isSplit;
        SplitTextRight_right.Text = betTwo.ToString();
    }
}
