/*
 * Drives the deal-and-draw play screen's win summaries and its hold reminder. Messenger events,
 * subscribed in Enable and dropped in Disable, supply the per-hand results. Deal results fill the
 * deal summary and final results fill the draw summary, each grouping wins by hand type into at
 * most five rows drawn by matching WinContainers, with a running total in a pays panel. EvalCount
 * is the index of the hand the next result belongs to, so it is zeroed whenever a deal, draw or
 * evaluation pass begins, and results must arrive in hand order.
 */
using UnityEngine;

public class PlayScreenInterfaceBehaviour_DealDraw : PlayScreenInterfaceBehaviour
{
    /// <summary>
    /// Shown instead of drawing when the player asks to draw while holding nothing, at most once
    /// per deal.
    /// </summary>
    public PackedSprite HoldReminderImage;
    /// <summary>
    /// Stays true until the reminder has been shown in the current deal; Deal sets it back to true.
    /// </summary>
    private bool showHoldReminder = true;

    public PackedSprite DealPaysImage;
    public PackedSprite DealPaysBackground;
    public SpriteText DealPaysText;

    public PackedSprite DrawPaysImage;
    public PackedSprite DrawPaysBackground;
    public SpriteText DrawPaysText;

    public DealingSystem DealManager;
    /// <summary>
    /// Index of the hand the next received result refers to; it also indexes DealManager.Hands and
    /// the deal bets.
    /// </summary>
    private int EvalCount;
    /// <summary>
    /// Running sum shown in whichever pays panel the current pass fills.
    /// </summary>
    private int EvalAmount;
    /// <summary>
    /// Distinct hand types seen this deal, in first-seen order and parallel to dealHandsCount; only
    /// the first dealHandArrayLength entries are live.
    /// </summary>
    private EvalManagerBehaviour.HandResultType[] dealHands;
    private int[] dealHandsCount;
    /// <summary>
    /// Array size for the deal summary, so one deal holds at most five distinct winning hand types.
    /// </summary>
    private int maxDealHandLength = 5;
    private int dealHandArrayLength;
    /// <summary>
    /// Row r of the deal summary is drawn by DealContainers[r]; a missing or null entry leaves that
    /// row undrawn.
    /// </summary>
    public WinContainer[] DealContainers;

    /// <summary>
    /// Same bookkeeping as the deal arrays, filled from final results.
    /// </summary>
    private EvalManagerBehaviour.HandResultType[] drawHands;
    private int[] drawHandsCount;
    private int maxDrawHandLength = 5;
    private int drawHandArrayLength;
    public WinContainer[] DrawContainers;

    /// <summary>
    /// Zeroing the lengths is what discards the old rows: the arrays keep stale values, which are
    /// overwritten as rows are added again.
    /// </summary>
    public void hideWinContainers()
    {
        EvalCount = 0;
        EvalAmount = 0;
        dealHandArrayLength = 0;
        for (int index = 0; index < DealContainers.Length; index++)
        {
            if (DealContainers[index] != null)
            {
                DealContainers[index].renderer.enabled = false;
                DealContainers[index].topText_bottom.renderer.enabled = false;
                DealContainers[index].topText_top.renderer.enabled = false;
                DealContainers[index].topText_center.renderer.enabled = false;
                DealContainers[index].amountText.renderer.enabled = false;
            }
        }

        drawHandArrayLength = 0;
        for (int index = 0; index < DrawContainers.Length; index++)
        {
            if (DrawContainers[index] != null)
            {
                DrawContainers[index].renderer.enabled = false;
                DrawContainers[index].topText_bottom.renderer.enabled = false;
                DrawContainers[index].topText_top.renderer.enabled = false;
                DrawContainers[index].topText_center.renderer.enabled = false;
                DrawContainers[index].amountText.renderer.enabled = false;
            }
        }

        // Background and text are touched only when the image is assigned, so the three fields are
        // expected to be set together.
        if (DealPaysImage != null)
        {
            DealPaysImage.renderer.enabled = false;
            DealPaysBackground.renderer.enabled = false;
            DealPaysText.renderer.enabled = false;
        }

        if (DrawPaysImage != null)
        {
            DrawPaysImage.renderer.enabled = false;
            DrawPaysBackground.renderer.enabled = false;
            DrawPaysText.renderer.enabled = false;
        }        
    }

    /// <summary>
    /// Allocates the summary arrays once; later resets only zero the lengths.
    /// </summary>
    protected override void OnStart()
    {
        dealHands = new EvalManagerBehaviour.HandResultType[maxDealHandLength];
        dealHandsCount = new int[maxDealHandLength];
        dealHandArrayLength = 0;

        drawHands = new EvalManagerBehaviour.HandResultType[maxDrawHandLength];
        drawHandsCount = new int[maxDrawHandLength];
        drawHandArrayLength = 0;

        for(int index = 0; index < DealContainers.Length; index++)
        {
            if (DealContainers[index] != null)
            {
                DealContainers[index].renderer.enabled = false;
                DealContainers[index].topText_bottom.renderer.enabled = false;
                DealContainers[index].topText_top.renderer.enabled = false;
                DealContainers[index].topText_center.renderer.enabled = false;
                DealContainers[index].amountText.renderer.enabled = false;
            }
        }

        for (int index = 0; index < DrawContainers.Length; index++)
        {
            if (DrawContainers[index] != null)
            {
                DrawContainers[index].renderer.enabled = false;
                DrawContainers[index].topText_bottom.renderer.enabled = false;
                DrawContainers[index].topText_top.renderer.enabled = false;
                DrawContainers[index].topText_center.renderer.enabled = false;
                DrawContainers[index].amountText.renderer.enabled = false;
            }
        }

        if (DealPaysImage != null)
        {
            DealPaysImage.renderer.enabled = false;
            DealPaysBackground.renderer.enabled = false;
            DealPaysText.renderer.enabled = false;
        }

        if (DrawPaysImage != null)
        {
            DrawPaysImage.renderer.enabled = false;
            DrawPaysBackground.renderer.enabled = false;
            DrawPaysText.renderer.enabled = false;
        }

		showHoldReminder = true;
		HoldReminderImage.renderer.enabled = false;
    }

    protected override void Enable()
    {
        // The two begin messages only zero the counters, while each deal or final evaluation
        // message consumes one hand's result and advances EvalCount.
        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.DealEvaluationsBegin, DealEvaluationsBegin);
        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.EvaluationsBegin, DrawEvaluationsBegin);
        PublicMessenger<EvalManagerBehaviour.HandResultType>.AddListener(PublicMessengerMessageType.DealEvaluationReceived, DealEvaluationsReceived);
        PublicMessenger<EvalManagerBehaviour.HandResultType>.AddListener(PublicMessengerMessageType.FinalEvaluationReceived, DealFinalReceived);        
    }

    /// <summary>
    /// Must remove exactly the handlers added in Enable, or a disabled screen would keep receiving
    /// results.
    /// </summary>
    protected override void Disable()
    {
        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.DealEvaluationsBegin, DealEvaluationsBegin);
        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.EvaluationsBegin, DrawEvaluationsBegin);
        PublicMessenger<EvalManagerBehaviour.HandResultType>.RemoveListener(PublicMessengerMessageType.DealEvaluationReceived, DealEvaluationsReceived);
        PublicMessenger<EvalManagerBehaviour.HandResultType>.RemoveListener(PublicMessengerMessageType.FinalEvaluationReceived, DealFinalReceived);        
    }

    /// <summary>
    /// Repeats the full reset from hideWinContainers and re-arms the hold reminder for the new hand
    /// before broadcasting and handing over to base.Deal().
    /// </summary>
    protected override void Deal()
    {        
        EvalCount = 0;
        EvalAmount = 0;

        dealHandArrayLength = 0;
        for (int index = 0; index < DealContainers.Length; index++)
        {
            if (DealContainers[index] != null)
            {
                DealContainers[index].renderer.enabled = false;
                DealContainers[index].topText_bottom.renderer.enabled = false;
                DealContainers[index].topText_top.renderer.enabled = false;
                DealContainers[index].topText_center.renderer.enabled = false;
                DealContainers[index].amountText.renderer.enabled = false;
            }
        }

        drawHandArrayLength = 0;
        for (int index = 0; index < DrawContainers.Length; index++)
        {
            if (DrawContainers[index] != null)
            {
                DrawContainers[index].renderer.enabled = false;
                DrawContainers[index].topText_bottom.renderer.enabled = false;
                DrawContainers[index].topText_top.renderer.enabled = false;
                DrawContainers[index].topText_center.renderer.enabled = false;
                DrawContainers[index].amountText.renderer.enabled = false;
            }
        }

        if (DealPaysImage != null)
        {
            DealPaysImage.renderer.enabled = false;
            DealPaysBackground.renderer.enabled = false;
            DealPaysText.renderer.enabled = false;
        }

        if (DrawPaysImage != null)
        {
            DrawPaysImage.renderer.enabled = false;
            DrawPaysBackground.renderer.enabled = false;
            DrawPaysText.renderer.enabled = false;
        }


		showHoldReminder = true;
		HoldReminderImage.renderer.enabled = false;
		
		Messenger<bool>.Broadcast(MessengerMessageType.CloseCreditsAndPaytables,true);
        PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerDeal, 0f);
        base.Deal();
    }

    /// <summary>
    /// The first draw request of a deal with no card held on hand 0 only shows the reminder and
    /// returns without calling base.Draw(). The next request draws even if nothing is held yet,
    /// because showHoldReminder is now false.
    /// </summary>
    protected override void Draw()
    {        
        EvalCount = 0;
        EvalAmount = 0;

		int iHeldCount = 0;
		// Only hand 0's five cards are counted.
		for (int i = 0; i < 5; i++)
		{
			if( DealManager.Hands[0].GetCard(i).IsHeld())
			{
				iHeldCount++;
			}
		}

		if(showHoldReminder && iHeldCount == 0 )
		{
			showHoldReminder = false;
			HoldReminderImage.renderer.enabled = true;
		}
		else
		{
			HoldReminderImage.renderer.enabled = false;
	        base.Draw();
		}
    }

    private void DealEvaluationsBegin(bool useless)
    {        
        EvalCount = 0;
        EvalAmount = 0;
    }

    private void DrawEvaluationsBegin(bool useless)
    {        
        EvalCount = 0;
        EvalAmount = 0;
    }

    /// <summary>
    /// Handles one dealt hand's result for hand EvalCount. A royal flush is priced directly from
    /// the deal pay table using that hand's deal bet, and pays nothing without a bet; any other
    /// result reads the hand's stored deal winnings. A win is then merged into the summary: if a
    /// row of the same type exists, its count goes up and its container is redrawn with this hand's
    /// amount; otherwise a new row is appended.
    /// </summary>
    private void DealEvaluationsReceived(EvalManagerBehaviour.HandResultType rResult)
    {
        int dealHandAmount = 0;

        // Find amount
        if (rResult != EvalManagerBehaviour.HandResultType.Nothing)
        {
            if (rResult == EvalManagerBehaviour.HandResultType.RoyalFlush)
            {
                int bet = BettingSystem.GetInstance().GetCurrentDealBet(EvalCount);
                if (bet > 0)
                {
                    dealHandAmount = GameStateManagerBehaviour.GetDealPayTable().CalculateWinnings(rResult, bet);
                }
            }
            else
            {
                dealHandAmount = DealManager.Hands[EvalCount].GetDealWinnings();
            }

            // If dealer receives money        
            if (dealHandAmount > 0)
            {
                // Determine if the hand type already exist
                int countInHand = -1;
                // Types are unique among live rows, because a row is added only when no match is
                // found, so at most one index matches.
                for (int index = 0; index < dealHandArrayLength; index++)
                {
                    // If found
                    if (rResult == dealHands[index])                    {
                        countInHand = index;                    
                    }
                }

                // Updated textlabel
                if (countInHand >= 0)
                {
                    dealHandsCount[countInHand]++;
                    if (DealContainers.Length > countInHand && DealContainers[countInHand] != null)
                    {
                        DealContainers[countInHand].updateText(dealHands[countInHand], dealHandAmount, dealHandsCount[countInHand]);
                    }
                }
                else // Add new row and Show
                {                    
                    dealHandsCount[dealHandArrayLength] = 1;
                    dealHands[dealHandArrayLength] = rResult;
                    if (DealContainers.Length > dealHandArrayLength && DealContainers[dealHandArrayLength] != null)
                    {
                        DealContainers[dealHandArrayLength].updateText(dealHands[dealHandArrayLength], dealHandAmount, dealHandsCount[dealHandArrayLength]);
                    }
                    dealHandArrayLength++;
                }            
            }
        }

        // Don't render is dealer didn't receive anything
        if (DealPaysImage != null && rResult != EvalManagerBehaviour.HandResultType.Nothing && dealHandAmount > 0)
        {
            DealPaysImage.renderer.enabled = true;
            DealPaysBackground.renderer.enabled = true;
            DealPaysText.renderer.enabled = true;
        }

        // The total text is refreshed on every call, even for a losing hand, but the panel becomes
        // visible only after a paying hand.
        EvalAmount += dealHandAmount;
        DealPaysText.Text = EvalAmount.ToString();

        // Advancing once per message ties message order to hand order; a skipped or extra message
        // would shift every later result onto the wrong hand.
        EvalCount++;
    }

    /// <summary>
    /// Draw-side counterpart of DealEvaluationsReceived, fed by FinalEvaluationReceived. Amounts
    /// come from the hand's draw winnings, and a row is added for any result other than Nothing,
    /// even one whose draw winnings are zero.
    /// </summary>
    private void DealFinalReceived(EvalManagerBehaviour.HandResultType rResult)
    {
        if (rResult != EvalManagerBehaviour.HandResultType.Nothing)
        {
            // Determine if the hand type already exist
            int countInHand = -1;
            for (int index = 0; index < drawHandArrayLength; index++)
            {
                // If found
                if (rResult == drawHands[index])
                {
                    countInHand = index;
                }
            }

            // Updated textlabel
            if (countInHand >= 0)
            {
                drawHandsCount[countInHand]++;
                if (DrawContainers.Length > countInHand && DrawContainers[countInHand] != null)
                {
                    DrawContainers[countInHand].updateText(drawHands[countInHand], DealManager.Hands[EvalCount].GetDrawWinnings(), drawHandsCount[countInHand]);
                }
            }
            else // Add new row and Show
            {
                drawHandsCount[drawHandArrayLength] = 1;
                drawHands[drawHandArrayLength] = rResult;
                if (DrawContainers.Length > drawHandArrayLength && DrawContainers[drawHandArrayLength] != null)
                {
                    print("*************** " + DealManager.Hands[EvalCount].GetDrawWinnings());
                    DrawContainers[drawHandArrayLength].updateText(drawHands[drawHandArrayLength], DealManager.Hands[EvalCount].GetDrawWinnings(), drawHandsCount[drawHandArrayLength]);
                }
                drawHandArrayLength++;
            }

        }

        // Show only if there is a win
        if (DrawPaysImage != null && rResult != EvalManagerBehaviour.HandResultType.Nothing)
        {
            DrawPaysImage.renderer.enabled = true;
            DrawPaysBackground.renderer.enabled = true;
            DrawPaysText.renderer.enabled = true;
        }

        // Counted for every hand, including Nothing results, whose draw winnings are added as they
        // stand.
        EvalAmount += DealManager.Hands[EvalCount].GetDrawWinnings();
        DrawPaysText.Text = EvalAmount.ToString();

        EvalCount++;
    }

    /// <summary>
    /// The string argument is not used: the total is rebuilt from the game state's total bet plus
    /// each available hand's deal bet, stored back, then passed on as text. For example, a total of
    /// 10 with deal bets of 1 and 2 on two hands gives 13. hideWinContainers runs first, so any bet
    /// change clears the previous summaries.
    /// </summary>
    public override void SetTotalBet(string iTotalBet)
    {
        hideWinContainers();
        // The deal bets are staked on top of the draw bets, so the total shown and checked holds both.
        int iTotal = GameStateManagerBehaviour.GetTotalBet();
        for (int i = 0; i < GameStateManagerBehaviour.GetHandsAvailable(); i++)
            iTotal += BettingSystem.GetInstance().GetCurrentDealBet(i);
        GameStateManagerBehaviour.SetTotalBet(iTotal);
        base.SetTotalBet(iTotal.ToString());
    }
}
