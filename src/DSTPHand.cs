/*
 * Lets a hand preview the five cards it is about to receive and broadcasts their evaluation as a
 * DSTPRFPreCheck message. Gaffed cards arrive through messages. A CardsGaffed notice makes hand 0
 * request them. BroadcastGaffedCards stores them and sets cardGaffed. ResetPickedCards clears the
 * flag, so CheckForRFOnDeal goes back to peeking the pack.
 */
using UnityEngine;

public class DSTPHand : STPHand 
{
	private Card[] GaffCards;
	private bool cardGaffed;
	
	public void CheckForRFOnDeal()
	{
		Card[] cards = null;
		
		if(!cardGaffed)
		{
			cards = MyPack.Peek( 5 );
		}
		else
		{
			cards = GaffCards;
			
			if(cards.Length < 5)
			{
				// Fewer than five gaffed cards are padded from the pack: with 3 gaffed, slots 0 to
				// 2 take them and slots 3 and 4 take the next 2 peeked cards.
				Card[] temp = new Card[5];
				cards.CopyTo(temp, 0);
				MyPack.Peek( 5 - cards.Length ).CopyTo(temp, cards.Length);
				cards = temp;
			}
		}
		
		int[] toEval = new int[cards.Length];
		
		for ( int i=0; i < cards.Length; i++ )
		{
			toEval[i] = cards[i].ToEval();
		}
		
		EvaluationHand eh = new EvaluationHand( toEval, NullWildcards, null, 0 );
		
		// When betting uses wildcards, the deuce-wild evaluation replaces the no-wild one.
		if( BettingSystem.GetInstance().UsesWildcards() ) eh = new EvaluationHand( toEval, DeuceWildcards, null, 0 );
		
		PublicMessenger<EvaluationHand>.Broadcast(PublicMessengerMessageType.DSTPRFPreCheck, eh);
		
	}
	
	protected override void OnEnable()
	{
		base.OnEnable();
		Messenger<float>.AddListener(MessengerMessageType.ResetPickedCards, ResetGaffed);
		PublicMessenger <bool>.AddListener(PublicMessengerMessageType.CardsGaffed, OnCardsGaffed);
		PublicMessenger <Card[]>.AddListener(PublicMessengerMessageType.BroadcastGaffedCards, OnReceiveGaffedCards);
	}
	
	protected override void OnDisable()
	{
		Messenger<float>.RemoveListener(MessengerMessageType.ResetPickedCards, ResetGaffed);
		PublicMessenger <Card[]>.RemoveListener(PublicMessengerMessageType.BroadcastGaffedCards, OnReceiveGaffedCards);
		PublicMessenger <bool>.RemoveListener(PublicMessengerMessageType.CardsGaffed, OnCardsGaffed);
		
		base.OnDisable();
	}
	
	private void OnCardsGaffed(bool b)
	{
		Debug.Log("Cards Gaffed " + b);
		
		//Only do it on first hand
		if(HandIndex != 0)
			return;
		
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.RequestGaffedCards, true);
	}
	
	private void ResetGaffed(float f)
	{
		cardGaffed = false;
		Debug.Log("Reset picked cards");
	}
	
	private void OnReceiveGaffedCards(Card[] gaffed)
	{
		cardGaffed = true;
		GaffCards = gaffed;
	}
}
