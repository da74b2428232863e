/*
 * Extends dealing with a bonus multiplier. BeginDealing picks a random multiplier and card
 * position unless one was picked through STPPickMultiplier. When a multiply bet is placed and the
 * multiplier exceeds 1, dealing pauses at that card position and broadcasts STPTriggerMultiplier.
 * It resumes when STPStartDealDraw arrives, which deals the held card. The multiplier state lasts
 * across deals until ResetAnyBetButtonPressed restores it to 1.
 */
using UnityEngine;

public class STPDealingSystem : DealingSystem
{
	/// <summary>
	/// Card position (0–4) at which dealing pauses for the multiplier; a random pick gives 0–3,
	/// while OnPickMultiplier sets 4.
	/// </summary>
	protected int multiplyCard;
	protected bool multiplyPicked;
	protected int multiply = 1;
	protected int multiplyBet;
	/// <summary>
	/// While true, UpdateDeal returns at once; only OnStartDealDraw clears it, apart from a fresh
	/// BeginDealing.
	/// </summary>
	protected bool pauseDealing;

	override public void BeginDealing()
	{
		base.BeginDealing();
		multiplyBet = ((STPHandBettingSystem)BettingSystem.GetInstance()).GetMultiplyBet();
		pauseDealing = false;
		// A multiplier chosen through OnPickMultiplier survives here because multiplyPicked skips
		// the random pick.
		if( !multiplyPicked && multiplyBet > 0 ) {
			PickMultiplier();
		}
	}
	
    override public void UpdateDeal()
    {
		if( pauseDealing ) {
			return;
		}
        AccumulatedTime += Time.deltaTime;
        TimePerCard = GameStateManagerBehaviour.GetTimePerCard();
        if (this.AccumulatedTime > this.TimePerCard)
        {
            if (this.NextCard > 4)
            {
                if (this.NextHand < DealingSystem.GetInstance().GetHandsToDealTo())
                {
                    Messenger<bool>.AddListener(MessengerMessageType.BeatableHandDealt, new Callback<bool>(Deal_HandIsBeatable));
                    Messenger<bool>.AddListener(MessengerMessageType.UnbeatableHandDealt, new Callback<bool>(Deal_HandIsUnbeatable));
                    Messenger<int>.Broadcast(MessengerMessageType.EvaluateDealtHands, this.NextHand);
                }
                else
                {
                    this.NextHand += 1;
                    if (this.NextHand >= DealingSystem.GetInstance().GetHandsToDealTo())
                    {
                        if (this.bRoyalFlushesDealt)
                        {
                            HandIsUnbeatable(false);
                        }
                        else
                        {
                            PublicMessenger<bool>.Broadcast( PublicMessengerMessageType.FinalCardDealt, true );
                            GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.WaitingForDraw);
                        }
                    }
                    else
                    {
                        this.NextCard = 0;
                    }
                }
            }
            else
            {
				// The pause returns before AccumulatedTime is reset, so after OnStartDealDraw
				// resumes dealing, the next card is dealt on the very next update. The check can
				// fire again whenever NextCard returns to multiplyCard while multiply stays above
				// 1.
				if( multiply > 1 && NextCard == multiplyCard && multiplyBet > 0 ) {
					STPCardMultiply m = new STPCardMultiply();
					m.card = NextCard;
					m.multiply = multiply;
					PublicMessenger<STPCardMultiply>.Broadcast( PublicMessengerMessageType.STPTriggerMultiplier, m );
					pauseDealing = true;
					return;
				}
                Messenger<DealCardRequest>.Broadcast(MessengerMessageType.PreDealCard, new DealCardRequest(this.NextHand, this.NextCard));
                this.NextCard += 1;
            }
            this.AccumulatedTime = 0f;
            if ((this.TimePerCard == 0f) && (this.NextHand < DealingSystem.GetInstance().GetHandsToDealTo()))
            {
                this.FinishDealingInstantly();
            }
        }
    }
	
    override protected void FinishDealingInstantly()
    {
        this.bFinishingInstantly = true;
        while (this.NextHand < DealingSystem.GetInstance().GetHandsToDealTo())
        {
            while (this.NextCard <= 4)
            {
				// Pausing here returns with bFinishingInstantly set and skips the FinalCardDealt
				// broadcast; dealing continues through OnStartDealDraw and UpdateDeal, which calls
				// this method again when TimePerCard is 0.
				if( NextCard == multiplyCard && multiply > 1 && multiplyBet > 0 ) {
					STPCardMultiply m = new STPCardMultiply();
					m.card = NextCard;
					m.multiply = multiply;
					PublicMessenger<STPCardMultiply>.Broadcast( PublicMessengerMessageType.STPTriggerMultiplier, m );
					pauseDealing = true;
					return;
				}
                Messenger<DealCardRequest>.Broadcast(MessengerMessageType.PreDealCard, new DealCardRequest(this.NextHand, this.NextCard));
                this.NextCard++;
            }
            if (this.NextHand < DealingSystem.GetInstance().GetHandsToDealTo())
            {
                Messenger<bool>.AddListener(MessengerMessageType.BeatableHandDealt, new Callback<bool>(HandIsBeatable));
                Messenger<bool>.AddListener(MessengerMessageType.UnbeatableHandDealt, new Callback<bool>(HandIsUnbeatable));
                Messenger<int>.Broadcast(MessengerMessageType.EvaluateDealtHands, this.NextHand);
                this.NextHand++;
                this.NextCard = 0;
            }
            else
            {
                this.NextHand++;
                this.NextCard = 0;
                PublicMessenger<int>.Broadcast( PublicMessengerMessageType.HandWillBeEvaluated, NextHand );
            }
        }
        if (!this.bSkipEnd)
        {
            PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.FinalCardDealt, true);
            GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.WaitingForDraw);
        }
    }
	
	/// <summary>
	/// Listeners are removed in OnDisable in the reverse order of adding, and the base class is set
	/// up first and torn down last.
	/// </summary>
	protected override void OnEnable()
	{
		base.OnEnable();
		PublicMessenger<bool>.AddListener( PublicMessengerMessageType.STPStartDealDraw, OnStartDealDraw );
		PublicMessenger<int>.AddListener( PublicMessengerMessageType.STPPickMultiplier, OnPickMultiplier );
		Messenger<float>.AddListener( MessengerMessageType.ResetAnyBetButtonPressed, ResetMultiplier );
	}

	protected override void OnDisable()
	{
		Messenger<float>.RemoveListener( MessengerMessageType.ResetAnyBetButtonPressed, ResetMultiplier );
		PublicMessenger<int>.RemoveListener( PublicMessengerMessageType.STPPickMultiplier, OnPickMultiplier );
		PublicMessenger<bool>.RemoveListener( PublicMessengerMessageType.STPStartDealDraw, OnStartDealDraw );
		base.OnDisable();
	}
	
	/// <summary>
	/// Deals the card held back by the multiplier pause and clears the pause, but only while the
	/// game is still in the Dealing state; the bool argument is ignored.
	/// </summary>
	protected virtual void OnStartDealDraw( bool b )
	{
		if( GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.Dealing ) {
			return;
		}
        Messenger<DealCardRequest>.Broadcast(MessengerMessageType.PreDealCard, new DealCardRequest(this.NextHand, this.NextCard));
        this.NextCard += 1;
		pauseDealing = false;
	}
	
	/// <summary>
	/// An externally picked multiplier always lands on the last card position (4).
	/// </summary>
	protected virtual void OnPickMultiplier( int i )
	{
		multiply = i;
		multiplyPicked = true;
		multiplyCard = 4;
		Debug.Log( "Multiply picked" );
	}
	
	/// <summary>
	/// Restores multiplier 1 for every bet hand and broadcasts it, so the next BeginDealing makes a
	/// new random pick.
	/// </summary>
	protected virtual void ResetMultiplier( float f )
	{
		multiply = 1;
		multiplyPicked = false;
		for( int i=0; i<GetHandsBet(); i++ ) {
			Hands[i].SetHandMultiplier( multiply );
		}
		PublicMessenger<int>.Broadcast( PublicMessengerMessageType.STPResetMultiplier, multiply );
	}

	/// <summary>
	/// Out of 1500 equally likely values of n (0–1499): 1400 give ×1, 17 give ×2, 33 give ×3, 16
	/// give ×4, 24 give ×5, 6 give ×8 and 4 give ×10. For example, n = 1420 falls in 1417–1449 and
	/// gives ×3.
	/// </summary>
	protected virtual void PickMultiplier()
	{
		multiply = 1;
		if( ((STPHandBettingSystem)BettingSystem.GetInstance()).GetMultiplyBet() == 0 ) {
			return;
		}
		int n = Random.Range( 0, 1500 );
		multiplyCard = Random.Range( 0, 4 );
		if( n < 1400 ) {
			multiply = 1;
		}
		else if( n < 1417 ) {
			multiply = 2;
		}
		else if( n < 1450 ) {
			multiply = 3;
		}
		else if( n < 1466 ) {
			multiply = 4;
		}
		else if( n < 1490 ) {
			multiply = 5;
		}
		else if( n < 1496 ) {
			multiply = 8;
		}
		else {
			multiply = 10;
		}
	}
}
