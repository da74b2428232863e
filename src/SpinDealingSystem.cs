using UnityEngine;

public class SpinDealingSystem : DealingSystem
{
	// Deals every card
	protected override void FinishDealingInstantly()
	{
		// Flag that instant dealing is happening
		bFinishingInstantly = true;
		
		// Until we've dealt all the cards...
		while(NextHand < GetInstance().GetHandsToDealTo())
		{
			// Card indices 0 to 4 cover five cards per hand.
			while(NextCard <= 4)
			{
				Messenger<DealCardRequest>.Broadcast(MessengerMessageType.PreDealCard, new DealCardRequest(NextHand, NextCard));
				NextCard++;
			}
		
			if(NextHand < GetInstance().GetHandsToDealTo())
			{
				// Tell the hand evaluator about the next hand
				Messenger<bool>.AddListener(MessengerMessageType.BeatableHandDealt, HandIsBeatable);
				Messenger<bool>.AddListener(MessengerMessageType.UnbeatableHandDealt, HandIsUnbeatable);
				Messenger<int>.Broadcast(MessengerMessageType.EvaluateDealtHands, NextHand);
				
				NextHand ++;
				NextCard = 0;
			}
			else
			{
				NextHand++;
				NextCard = 0;
				PublicMessenger<int>.Broadcast (PublicMessengerMessageType.HandWillBeEvaluated, NextHand);
			}
		}	
		
		// When bSkipEnd is set, the final-card broadcast and the move to WaitingForDraw are both
		// left to other code.
		if (!bSkipEnd)
		{
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.FinalCardDealt, true);
			GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.WaitingForDraw);
		}
	}
}
