/*
 * Specialises dealing so that hand 0's cards are reused by the other hands. BeginDealing resets
 * the deal counters and timing, deactivates the bet buttons, hides indicators and winnings, and
 * broadcasts DealEvaluationsBegin. It then asks hand 0 to pre-evaluate the cards it is about to
 * receive. FinishDealing copies hand 0's five cards into each other virtual hand unless a royal
 * flush is involved, and shuffles each of those hands' packs.
 */
using UnityEngine;

public class UltimateAcesDealingSystem : DealingSystem
{
    /// <summary>
    /// A sound plays only for hands below GetHandsBet() - 1, so with 3 hands bet, only indices 0
    /// and 1 play one. bCountUpWinSounds chooses between the result's win sound and the lose sound.
    /// </summary>
    public override void PlayWinSound (int iHandIndex, EvalManagerBehaviour.HandResultType result)
    {
        if (bCountUpWinSounds)
        {
            if (iHandIndex < GetHandsBet () - 1)
            {
                UltimateAcesAudioManagerBehaviour.PlayWinSoundFromResult (result);
            }
        }
        else
        {
            if (iHandIndex < GetHandsBet () - 1)
            {
                UltimateAcesAudioManagerBehaviour.PlayLooseSound ();
            }
        }
    }        
    
    public override void BeginDealing ()
    {
        NextCard = 0;
        NextHand = 0;
        AccumulatedTime = 0.0f;
        bSkipEnd = false;		
        bFinishingEarly = false;        
        bFinishingInstantly = false;
        Debug.Log ("BeginDealing");
        TimePerCard = GameStateManagerBehaviour.GetTimePerCard ();
        
        AudioManagerBehaviour.SkipRoyalFlushSound ();
        AudioManagerBehaviour.SkipRollUpSound ();
        
        BettingSystem.GetInstance().GetInterface ().DeactivateAllBetButtons (0.0f);
        
        
        Messenger<float>.Broadcast (MessengerMessageType.HideAllHeldIndicators, 0.0f);
        Messenger<float>.Broadcast (MessengerMessageType.HideAllHandIndicators, 0.0f);
        Messenger<float>.Broadcast (MessengerMessageType.CollectAllBets, 0.0f);
        Messenger<int>.Broadcast (MessengerMessageType.HideWinnings, 0);
        Messenger<float>.Broadcast (MessengerMessageType.HideStopLight, 0.0f);
        
        PublicMessenger<bool>.Broadcast (PublicMessengerMessageType.DealEvaluationsBegin, true);
        (Hands[0] as UltimateAcesHand).PreCheckDealCards ();
    }

    public override void FinishDealing()
    {
        // Starts at 1 because hand 0 is the source of the copied cards.
        for(int i = 1; i < BettingSystem.GetInstance().GetVirtualHands(); i ++)
        {
            // Copy hand 0's cards unless a royal was dealt (testing for results other than Nothing
            // copied no hand in the standard flow).
            if (bRoyalFlushesDealt == false && Hands[i].GetResult() != EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild && Hands[0].GetResult() != EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild)
            {
                for(int j = 0; j < 5; j ++)
                {
                    // When dealing to all hands, hands below GetHandsToDealTo() get SilentDeal's
                    // extra true argument; every other hand uses the three-argument form.
                    if (bDealToAllHands)
                    {
                        if (BettingSystem.GetInstance().GetHandsToDealTo() > i)
                        {
                            Hands[i].SilentDeal(j, Hands[0].GetCard(j), true, true);
                        }
                        else
                        {
                            Hands[i].SilentDeal(j, Hands[0].GetCard(j), true);
                        }
                    }
                    else
                    {
                        Hands[i].SilentDeal(j, Hands[0].GetCard(j), true);
                    }
                }
            }
            // Each of these hands' packs is shuffled whether or not cards were copied into it.
            Hands[i].GetPack().Shuffle();
        }
    }    
}
