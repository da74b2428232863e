using UnityEngine;

/// <summary>
/// STP dealing with the second, draw multiplier. It is picked at the draw as the deal one is (or
/// forced through DSTPPickMultiplier) when the second multiply credit is bet, shown on a card of
/// the first hand (DSTPTriggerMultiplier), and the draw waits there for STPStartDealDraw, so the
/// hands are evaluated with the total. A royal flush found in the deal before it is dealt
/// (DSTPRFPreCheck) rolls no deal multiplier, since its round ends without a draw.
/// </summary>
public class DSTPDealingSystem : STPDealingSystem
{
	protected int multiplyDraw;
	protected bool multiplyDrawPicked;
	protected bool royalOnDeal;

	override public void BeginDealing()
	{
		royalOnDeal = false;
		((DSTPHand)Hands[0]).CheckForRFOnDeal();
		base.BeginDealing();
		if( royalOnDeal && !multiplyPicked ) {
			multiply = 1;
		}
	}

	override public void BeginDrawing()
	{
		base.BeginDrawing();
		pauseDealing = false;
		if( !multiplyDrawPicked ) {
			PickMultiplier();
			multiplyDraw = multiply;
		}
	}

	override public void UpdateDraw()
	{
		if( pauseDealing ) {
			return;
		}
		if( multiplyDraw > 1 && multiplyBet > 1 && NextHand == 0 && NextCard == multiplyCard ) {
			STPCardMultiply m = new STPCardMultiply();
			m.card = NextCard;
			m.multiply = multiplyDraw;
			multiplyDraw = 0;
			PublicMessenger<STPCardMultiply>.Broadcast( PublicMessengerMessageType.DSTPTriggerMultiplier, m );
			pauseDealing = true;
			return;
		}
		base.UpdateDraw();
	}

	// Without a per-card time the draw goes on card by card until the multiplier has been shown.
	override protected void FinishDrawingInstantly()
	{
		if( multiplyDraw > 1 && multiplyBet > 1 ) {
			return;
		}
		base.FinishDrawingInstantly();
	}

	protected override void OnStartDealDraw( bool b )
	{
		if( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing ) {
			pauseDealing = false;
		}
		base.OnStartDealDraw( b );
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		PublicMessenger<int>.AddListener( PublicMessengerMessageType.DSTPPickMultiplier, OnPickDrawMultiplier );
		PublicMessenger<EvaluationHand>.AddListener( PublicMessengerMessageType.DSTPRFPreCheck, OnRFPreCheck );
	}

	protected override void OnDisable()
	{
		PublicMessenger<EvaluationHand>.RemoveListener( PublicMessengerMessageType.DSTPRFPreCheck, OnRFPreCheck );
		PublicMessenger<int>.RemoveListener( PublicMessengerMessageType.DSTPPickMultiplier, OnPickDrawMultiplier );
		base.OnDisable();
	}

	protected virtual void OnPickDrawMultiplier( int i )
	{
		multiplyDraw = i;
		multiplyDrawPicked = true;
	}

	protected override void ResetMultiplier( float f )
	{
		base.ResetMultiplier( f );
		multiplyDrawPicked = false;
	}

	void OnRFPreCheck( EvaluationHand H )
	{
		Messenger<SpecificEvaluationHand>.Broadcast( MessengerMessageType.EvaluateSpecificPaycat, new SpecificEvaluationHand( H.GetCards(), H.GetWildcards(), OnRFOnDeal, 0, EvalManagerBehaviour.HandResultType.RoyalFlush ) );
	}

	void OnRFOnDeal( EvalManagerBehaviour.HandResultType R )
	{
		royalOnDeal = R == EvalManagerBehaviour.HandResultType.RoyalFlush;
	}
}
