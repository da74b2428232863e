/*
 * Adapts the base dealing system to a deal-and-draw game. It filters per-hand sounds by hand
 * index, and it hides unheld cards on the extra hands before the base draw starts. When a royal
 * flush is dealt on the first hand, it copies hand 0's cards onto the other hands and pays every
 * bet hand for that result. It then broadcasts evaluation messages once per bet hand and credits
 * the total to cash only when line betting is off.
 */
using UnityEngine;

public class DealDraw_DealingSystem : DealingSystem
{
    /// <summary>
    /// Sounds play only for hand indexes below GetHandsBet() - 1. For example, with three hands
    /// bet, indexes 0 and 1 play a win or loss clip and index 2 stays silent.
    /// </summary>
    public override void PlayWinSound(int iHandIndex, EvalManagerBehaviour.HandResultType result)
    {
        if (iHandIndex < GetHandsBet() - 1)
        {
            if (result != EvalManagerBehaviour.HandResultType.Nothing)
			{
                DealDraw_AudioManager.PlayWinSoundFromResult(result);
			}
			else
			{
				DealDraw_AudioManager.PlayLooseSound();
			}
        }
    }

    /// <summary>
    /// Uses the same filter as PlayWinSound, but the last bet hand and any higher index get the
    /// base class's generic deal-win sound instead of silence.
    /// </summary>
    public override void PlayDealWinSound(int iHandIndex, EvalManagerBehaviour.HandResultType result)
    {
        if (iHandIndex < GetHandsBet() - 1)
        {
            if (result != EvalManagerBehaviour.HandResultType.Nothing)
			{
                DealDraw_AudioManager.PlayWinSoundFromResult(result);
			}
			else
			{
				DealDraw_AudioManager.PlayLooseSound();
			}
        }
        else
        {
            AudioManagerBehaviour.PlayDealWinSound();
        }
    }

    /// <summary>
    /// Hand 0 is skipped, so only hands 1 to GetHandsToDrawTo() - 1 are hidden, and this happens
    /// before base.BeginDrawing() starts the draw.
    /// </summary>
    public override void BeginDrawing()
    {
        // hide all the uhheld card for showing later
        for(int i = 1; i < BettingSystem.GetInstance().GetHandsToDrawTo(); i++)
        {
            Hand hand = DealingSystem.GetInstance().Hands[i];
            hand.HideAllUnheldCards();            
        }

        base.BeginDrawing();
    }

    /// <summary>
    /// Every hand ends up holding the same five cards, so the single HandResult is paid on each bet
    /// hand without evaluating the hands separately.
    /// </summary>
    public override void RoyalFlushDealt(EvalManagerBehaviour.HandResultType HandResult)
    {                
        Debug.LogWarning("Royal Flush Dealt " + BettingSystem.GetInstance().GetHandsBet());

        // match card numbers and suits on all hands                
        MatchOtherHands(0, Hands[0].GetCard(0));
        MatchOtherHands(1, Hands[0].GetCard(1));
        MatchOtherHands(2, Hands[0].GetCard(2));
        MatchOtherHands(3, Hands[0].GetCard(3));
        MatchOtherHands(4, Hands[0].GetCard(4));        

        Interface.ShowAllHeldIndicators();

        // collect winnings from first hand
        int currentBet = BettingSystem.GetInstance().GetCurrentBet(0);
        int dealerBet = 0;
        if(bDealToAllHands)
        {
            dealerBet = BettingSystem.GetInstance().GetDealHandsBet();
        }

        int winningsFromHand = GameStateManagerBehaviour.CollectWinnings(HandResult, currentBet, 0, true);
        // Hand 0's deal winnings are read as already set; they join the total but are never
        // multiplied.
        int winningsFromDealerBet = Hands[0].GetDealWinnings();

        if (BettingSystem.GetInstance().bPermitPerHandMultipliers)
        {
            // Only the draw winnings take the multiplier: for example, 40 with a multiplier of 3
            // becomes 120, while the deal winnings stay as they are.
            winningsFromHand *= Hands[0].GetMultiplier();
        }

        Hands[0].SetWinnings(winningsFromHand);
        int totalWinnings = winningsFromHand + winningsFromDealerBet;

        // show winnings from first hand
        Hands[0].ShowWinnings(HandResult, true);

        // Send signals
        PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.EvaluationsBegin, true);
        // EvaluationsBegin goes first so the play screen's draw summary zeroes its hand counter;
        // the final-evaluation messages that follow then count as hand 0.
        PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.FinalEvaluationReceived, HandResult);
        PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.AltFinalEvaluationReceived, HandResult);

        // collect winning from the rest of the hands...
        for (int i = 1; i < BettingSystem.GetInstance().GetHandsBet(); i++)
        {
            dealerBet = 0;
            if (bDealToAllHands)
            {
                dealerBet = BettingSystem.GetInstance().GetCurrentDealBet(i);
            }

            currentBet = BettingSystem.GetInstance().GetCurrentBet(i);            
            // Hands with no bet are neither paid nor revealed, but the broadcast below still runs
            // for them, so listeners get one message pair for each bet hand index.
            if (currentBet > 0)
            {
                if(LineBetting)
                {
                    int linewinnings = 0;
                    // In line betting each bet hand owns three line slots, so hand i's first
                    // slot is at i * 3. For example, hand 2 starts at slot 6.

                    for (int line = 0; line < BettingSystem.GetInstance().GetLinesBet(); line++)
                    {
                        // Each line's bet is paid separately on the same HandResult and summed;
                        // lines with no bet add nothing.
                        int linebet = BettingSystem.GetInstance().GetCurrentBet(i, line);

                        if (linebet > 0)
                        {
                            linewinnings += GameStateManagerBehaviour.CollectWinnings(HandResult, linebet, i, true);
                        }
                    }

                    if (BettingSystem.GetInstance().bPermitPerHandMultipliers)
                    {
                        linewinnings *= Hands[i * 3].GetMultiplier();
                    }

                    winningsFromDealerBet = Hands[i * 3].GetDealWinnings();
                    Hands[i * 3].SetWinnings(linewinnings);

                    // show winnings
                    Hands[i * 3].ShowWinnings(HandResult, true);
                    totalWinnings += linewinnings + winningsFromDealerBet;

                    // All lines are filled with the same winning hand
                    Hands[i * 3].ShowAllCards();
                }
                else
                {
                    winningsFromDealerBet = Hands[i].GetDealWinnings();

                    winningsFromHand = GameStateManagerBehaviour.CollectWinnings(HandResult, currentBet, i, true);

                    if (BettingSystem.GetInstance().bPermitPerHandMultipliers)
                    {
                        winningsFromHand *= Hands[i].GetMultiplier();
                    }

                    Debug.LogWarning("Setting Winnings for Hand " + i + " Win:" + winningsFromHand);

                    Hands[i].SetWinnings(winningsFromHand);
                    
                    // show winnings
                    Hands[i].ShowWinnings(HandResult, true);
                    totalWinnings += winningsFromHand + winningsFromDealerBet;

                    Hands[i].ShowAllCards();
                }
            }

            // SEND FINAL EVAL EVENT TO HAND INDICATOR HANDS BREAKDOWN
            PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.FinalEvaluationReceived, HandResult);
            PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.AltFinalEvaluationReceived, HandResult);                
        }

        // Under line betting, the winnings are only set on the hands and are not credited to cash
        // here.
        if(!LineBetting)
        {
            GameStateManagerBehaviour.AddCash(totalWinnings);            
        }
    }
}
