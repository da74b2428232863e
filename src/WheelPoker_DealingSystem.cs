/*
 * Adds a bonus wheel to dealing. When a hand's final evaluation also counts as four of a kind at a
 * bet of 6, dealing pauses and a spin button appears. SpinPressed then picks a weighted amount and
 * passes its segment to Wheel. Wheel's animation calls SpinRollupStart and later SpinCompleted,
 * which releases dealing. DealingPaused gates drawing, the instant-finish loop and the move to
 * collecting winnings, and evalCount pairs each evaluation message with the hand at that index.
 */
using UnityEngine;
using System;

public class WheelPoker_DealingSystem : DealingSystem
{
    /// <summary>
    /// Index of the hand that the next FinalEvaluationReceived message refers to. It resets to 0
    /// when evaluations begin and goes up once per message.
    /// </summary>
    private int evalCount = 0;
    /// <summary>
    /// Set by a qualifying hand and cleared by SpinCompleted or a new evaluation pass. While it is
    /// set, UpdateDraw and SetStateCollectWinnings do nothing and FinishDrawingInstantly stops.
    /// </summary>
    private bool DealingPaused = false;
    public WheelPoker_Wheel Wheel;
    private int currentSpinValue;
	public AudioClip WaitSound;
	/// <summary>
	/// Time of the last SpinCompleted; UpdateDraw waits 0.5 s after it before drawing again.
	/// </summary>
	private float delayTimeStart;
	
    protected override void OnStart()
    {
        Wheel.hide(true);
    }

    protected override void OnEnable()
    {
        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.EvaluationsBegin, onEvalBegins);
        PublicMessenger<EvalManagerBehaviour.HandResultType>.AddListener(PublicMessengerMessageType.FinalEvaluationReceived, onEvalReceived);
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.EvaluationsBegin, onEvalBegins);
        PublicMessenger<EvalManagerBehaviour.HandResultType>.RemoveListener(PublicMessengerMessageType.FinalEvaluationReceived, onEvalReceived);
        base.OnDisable();
    }

    private void onEvalBegins(bool param1)
    {
        Wheel.resetTotal();
        evalCount = 0;
		DealingPaused = false;
    }

    private void onEvalReceived(EvalManagerBehaviour.HandResultType rResult)
    {
        WheelPoker_hand hand = (WheelPoker_hand)Hands[evalCount];
        EvalManagerBehaviour.HandResultType resultType = EvalManagerBehaviour.HandResultType.FourOfAKind;
        
        bool evalResult = hand.EvaluateSpecific(resultType);
        
        if(evalResult == true)
        {
            WheelPoker_HandInterface HandInterface = (WheelPoker_HandInterface)hand.Interface;
            // A spin is offered only at bet 6. The hand then waits with its spin button and a
            // looping sound until the player spins.
            if(HandInterface.getBet() == 6)
            {
                hand.ShowSpinButton();
				WheelPoker_AudioManager.audInstance.PlaySpinWaitLooping( WaitSound );
                DealingPaused = true;
            }
        }

        // Incremented after the check, so SpinRollupStart reads Hands[evalCount - 1] to reach the
        // hand that paused dealing.
        evalCount++;
    }

    public override void UpdateDraw()
    {
        // Example: SpinCompleted at t = 10.0 keeps drawing halted until Time.time reaches 10.5.
        if(DealingPaused == false && Time.time - delayTimeStart >= .5)
        {
            if (bFinishingEarly && NextHand >= GameStateManagerBehaviour.GetInstance().GetHandsToDrawTo())
            {
                //Broadcast event that final card was drawn
                PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.FinalCardDrawn, true);
                SetStateCollectWinnings();
            }
            else
            {
                base.UpdateDraw();
            }
        }
    }
    
    protected override void FinishDrawingInstantly()
    {
        Debug.Log("Finish Drawing Instantly in Wheel subclass");
        bFinishingEarly = true; //this tells the dealing system to stop doing things with Hands once they're drawn.
        while (NextHand < GameStateManagerBehaviour.GetInstance().GetHandsToDrawTo() && DealingPaused == false)
        {
            // NextCard runs 0 to 4, so a value past 4 means the hand has five cards. The hand is
            // sent for evaluation and dealing moves to card 0 of the next hand. If DealingPaused
            // becomes set, the loop stops with the later hands undrawn.
            if (NextCard > 4)
            {
                Messenger<int>.Broadcast(MessengerMessageType.EvaluateDealtHands, NextHand);
                NextHand++;
                NextCard = 0;
                continue;
            }

            OnDrawCard(new DealCardRequest(NextHand, NextCard, true));
            NextCard++;

        }
    }

    protected override void SetStateCollectWinnings()
    {
        if(DealingPaused == false)
        {
            Wheel.PlayScreen.WheelWinLabel.Hide(true);
            Wheel.PlayScreen.ResetWinLabel();
            GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.CollectWinnings);
        }
    }

	public static new WheelPoker_DealingSystem GetInstance()
	{
		return (WheelPoker_DealingSystem)DealingSystem.GetInstance();
	}
	
	public void SpinPressed()
	{
        // The amount is chosen first and the segment is derived from it, so the segment and amount
        // agree through getSegmentFromAmount's table.
        currentSpinValue = pickSegmentAmount();
        Wheel.hide(false);
    	Wheel.spinWithAmount(getSegmentFromAmount(currentSpinValue), currentSpinValue);
		Messenger<bool>.Broadcast (MessengerMessageType.DisableVPLogo, true);
	}
	
	public void SpinRollupStart()
	{
        float RollupTime = CalculateRollupDuration(currentSpinValue);
        AudioManagerBehaviour.PlayCreditsRollupSound(RollupTime);
        
        WheelPoker_HandInterface currentInterface = (WheelPoker_HandInterface)Hands[evalCount-1].Interface;
        currentInterface.replaceSpinText(currentSpinValue);
	}
	
	public void SpinCompleted()
	{
		Wheel.hide(true);
		DealingPaused = false;
		delayTimeStart = Time.time;
	}
	
	/// <summary>
	/// Maps each amount pickSegmentAmount can return to a segment index 0 to 10; for example, 1000
	/// gives 2. Any other amount logs a message and yields -1.
	/// </summary>
	private int getSegmentFromAmount(int val)
	{
		if(val == 500)
		{
			return 0;
		}
		else if(val == 200)
		{
			return 1;
		}
		else if(val == 1000)
		{
			return 2;
		}
		else if(val == 150)
		{
			return 3;
		}
		else if(val == 800)
		{
			return 4;
		}
		else if(val == 250)
		{
			return 5;
		}
		else if(val == 600)
		{
			return 6;
		}
		else if(val == 300)
		{
			return 7;
		}
		else if(val == 400)
		{
			return 8;
		}
		else if(val == 2000)
		{
			return 9;
		}
		else if(val == 100)
		{
			return 10;
		}
		
		print ("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@ ERROR in Dealing System segment picker code");
		return -1;
	}
	
	private int pickSegmentAmount()
	{
		// The int overload excludes 153, giving 153 equally likely values, 0 to 152. These fall
		// into bands: 400 and 250 take 26 each, 500 takes 22, 300 takes 20, 200 takes 18, 1000 and
		// 800 take 9 each, 150 takes 8, 600 takes 7, 100 takes 5 and 2000 takes 3. Example: 27 is
		// past 25 but within 28, so it gives 2000.
		int rand = UnityEngine.Random.Range (0,153);
		if(rand <= 25)
		{
			return 400;
		}
		 if(rand<= 28)
		{
			return 2000;
		}
		if(rand <= 33)
		{
			return 100;
		}
		if(rand <= 55)
		{
			return 500;
		}
		if(rand <= 73)
		{
			return 200;
		}
		if(rand <= 82)
		{
			return 1000;
		}
		if(rand <= 90)
		{
			return 150;
		}
		if(rand <= 99)
		{
			return 800;
		}
		if(rand <= 125)
		{
			return 250;
		}
		if(rand <= 132)
		{
			return 600;
		}
		
		return 300;
	}
}
