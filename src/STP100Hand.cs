/*
 * Lets a hand report its next five cards for evaluation before they are dealt, using gaffed cards
 * when they have been supplied. A CardsGaffed message makes hand 0 request the gaffed cards.
 * Receiving them sets cardGaffed and stores them, and ResetPickedCards clears the flag.
 * PreCheckDealCards builds an evaluation hand from those cards or from the top of the pack and
 * broadcasts it for pre-evaluation. Drawn cards play no deal sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class STP100Hand : Hand
{
    Card[] GaffCards;
    bool cardGaffed;

    public void PreCheckDealCards()
    {
        Card[] cards;
        if (!cardGaffed)
        {
            cards = MyPack.Peek(5);
        }
        else
        {
            cards = GaffCards;
            // Fewer than five gaffed cards are topped up from the pack: with two gaffed cards,
            // three peeked cards fill slots 2 to 4.
            if(cards.Length < 5)
            {
                Card[] newCards = new Card[5];
                cards.CopyTo(newCards, 0);
                MyPack.Peek(5 - cards.Length).CopyTo(newCards, cards.Length);
                cards = newCards;
            }
        }
        int[] cardEvals = new int[cards.Length];
        for (int i = 0; i < cards.Length; i++)
        {
           cardEvals[i] = cards[i].ToEval();

        }
        EvaluationHand H = new EvaluationHand(cardEvals, NullWildcards, null, HandIndex);
        if (BettingSystem.GetInstance().UsesWildcards())
        {
            H = new EvaluationHand(cardEvals, DeuceWildcards, null, HandIndex);
        }

        PublicMessenger<EvaluationHand>.Broadcast(PublicMessengerMessageType.STP100PreEvaluateDeal, H);
    }

    protected override void playDealCardSound( int iCardIndex, bool bInstant, bool bDraw )
    {
        // Only cards of the initial deal play the base sound; drawn cards stay silent.
        if (!bDraw)
        {
            base.playDealCardSound(iCardIndex, bInstant, bDraw);
        }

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
        Debug.Log("Cards Gaffed " + b);
        // Only hand 0 sends the request, so one request goes out however many hands receive
        // CardsGaffed.
        if (HandIndex != 0) return;
        PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.RequestGaffedCards, true);

    }
    void ResetGaffed( float f )
    {
        cardGaffed = false;
        Debug.Log("Reset picked cards");
    }
    void OnReceiveGaffedCards( Card[] gaffed )
    {
        cardGaffed = true;
        GaffCards = gaffed;
    }
}
