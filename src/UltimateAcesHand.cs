/*
 * Lets hand 0 announce, before the deal, how the next five cards would evaluate. PreCheckDealCards
 * takes those cards from the top of the pack, or from cards received through BroadcastGaffedCards
 * padded from the pack. It evaluates them and broadcasts the result as STP100PreEvaluateDeal.
 * OnCardsGaffed requests the cards, and ResetPickedCards clears the flag so the next check reads
 * the pack again.
 */
using UnityEngine;
using System.Collections.Generic;

public class UltimateAcesHand : Hand
{
    /// <summary>
    /// Set by OnReceiveGaffedCards and read only while cardGaffed is true.
    /// </summary>
    Card[] GaffCards;
    bool cardGaffed;
    /// <summary>
    /// The top award is handled immediately only while the multiplier manager is inactive.
    /// </summary>
    protected override bool CanHandleTopAwardImmediately()
    {
        return !UltimateAcesMultiplierManager.GetInstance().IsCurrentlyActive();
    }
    
    public void PreCheckDealCards()
    {
        Card[] hand;
        if (!cardGaffed)
        {
            hand = MyPack.Peek(5);
        }
        else
        {
            hand = GaffCards;
            // A short set is completed from the pack: with 2 received cards, Peek(3) fills slots 2
            // to 4.
            if (hand.Length < 5)
            {
                Card[] t = new Card[5];
                hand.CopyTo(t, 0);
                MyPack.Peek(5 - hand.Length).CopyTo(t, hand.Length);
                hand = t;
            }
        }
        int[] iVals = new int[hand.Length];
        for (int i = 0; i < hand.Length; i++)
        {
            iVals[i] = hand[i].ToEval();
        }
        EvaluationHand hRes = new EvaluationHand(iVals, NullWildcards, null, 0);
        // Evaluated with NullWildcards unless the betting system uses wildcards, in which case
        // DeuceWildcards is used.
        if (BettingSystem.GetInstance().UsesWildcards())
        {
            hRes = new EvaluationHand(iVals, DeuceWildcards, null, 0);
        }
        PublicMessenger<EvaluationHand>.Broadcast(PublicMessengerMessageType.STP100PreEvaluateDeal, hRes);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        Messenger<float>.AddListener(MessengerMessageType.ResetPickedCards, ResetGaffed);
        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.CardsGaffed, OnCardsGaffed);
        PublicMessenger<Card[]>.AddListener(PublicMessengerMessageType.BroadcastGaffedCards, OnReceiveGaffedCards);
    }

    protected override void OnDisable()
    {
        Messenger<float>.RemoveListener(MessengerMessageType.ResetPickedCards, ResetGaffed);
        PublicMessenger<Card[]>.RemoveListener(PublicMessengerMessageType.BroadcastGaffedCards, OnReceiveGaffedCards);
        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.CardsGaffed, OnCardsGaffed);
        base.OnDisable();
    }

    void OnCardsGaffed(bool b)
    {
        // Only hand 0 sends the request, so one request goes out per CardsGaffed message; every
        // hand still stores the cards it receives.
        if (HandIndex != 0)
        {
            return;
        }
        PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.RequestGaffedCards, true);
    }

    void ResetGaffed(float f)
    {
        cardGaffed = false;
    }

    void OnReceiveGaffedCards(Card[] gaffed)
    {
        cardGaffed = true;
        GaffCards = gaffed;
    }
}
