/*
 * Drives one hand's display in the spin game: per-line bet markers, card sprite reveal, and a
 * timed cycle through winning line results. Listeners registered in OnEnable feed its state:
 * OnHandAnalyzeBegin clears the highlights, OnHandAnalyze queues a hand mask in cardHighlight and
 * sets ShowFinalEvaluationFlag, and ShowFinalEvaluation appends one HandWinDisplayData per winning
 * line to FinalEvaluationList. Update then steps through that list on a timer, but only for hands
 * whose index is a multiple of three. At each step it shows a pay box and a message and advances
 * cardHighlight by one. Triple spin mode adds flashing. OnPeekDrawBegin and HideHandIndicator
 * reset this state.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// One entry per winning line. ShowFinalEvaluation builds it and the update loops read it back;
/// payBox is null when the line index has no matching pay box.
/// </summary>
public class HandWinDisplayData
{
	public SpinPayBox	payBox;
	public string		WinningMessage;
	public Color		WinColor;
}

public class SpinHandInterfaceBehaviour : LineHandInterfaceBehaviour 
{
	/// <summary>
	/// Seconds each result stays on screen, and also the pause after the last result before the
	/// cycle starts again from the first.
	/// </summary>
	public float	DelayBetweenResults	= 2.0f;
	/// <summary>
	/// Half period of the triple-spin flash: the highlight and message flip between shown and
	/// hidden this often.
	/// </summary>
	public float	flashHighlightTime	= 0.5f;
	/// <summary>
	/// Seconds the bet lines stay lit after OnHandAnalyze before non-triple cycling begins.
	/// </summary>
	public float	ShowWinLinesTime	= 2.0f;

	public SpinReelSpindleController	spindleController;
	
	public PackedSprite[]	DiamondLeft;
	public PackedSprite[]	DiamondRight;
	
	public SpriteText[]	BetLabelsRight;
	
	public GameObject[] BetLines;
	
	public PackedSprite DealWinLabelBackground;
	
	public SpriteText DealHandIndicatorLabel;
	
	public SpinPayBox[]	PayBoxes;
	public SpinCardHighlightBehaviour cardHighlight;
	
	public Color[] LineColors;
	
	public bool tripleSpin;
	
	public SpriteText HandWinMessage;
	
	bool turbo;
	
	/// <summary>
	/// Holds HandWinDisplayData objects in the order ShowFinalEvaluation received them. Only
	/// OnPeekDrawBegin clears it, so results build up across calls until the next draw.
	/// </summary>
	ArrayList FinalEvaluationList = new ArrayList();
			
	bool				ShowFinalEvaluationFlag;
	/// <summary>
	/// Index into FinalEvaluationList of the result now shown; -1 means none is shown and the next
	/// step starts at 0.
	/// </summary>
	int					iNextResultLine = -1;
	
	float				NextResultTime;
	
	/// <summary>
	/// True during the phase where bet lines are shown before results cycle. UpdateSpin ends it on
	/// its own timer, while UpdateTripleSpin waits until OnShowHandHighlights clears it.
	/// </summary>
	bool bShowWinLines  = true;
	bool bHandIsBeatable;
	float NextFlashHighlightTime;
	
	/// <summary>
	/// Number of three-hand games whose drawn cards are revealed by OnFinalCardDrawn.
	/// </summary>
	int selectGame = 1;
	
	// triple spin
	bool	 bFlashing		= true;
	/// <summary>
	/// bShowHighlight records whether the flashing highlight is visible right now; each flash
	/// period toggles it.
	/// </summary>
	bool	 bShowHighlight = true;
	
	/// <summary>
	/// Passes the dealing system on to the spindle controller as well as the base class.
	/// </summary>
	public override void SetManager(DealingSystem M)
	{
		base.SetManager(M);
		spindleController.SetManager (M);
	}

	/// <summary>
	/// Every listener added here is removed in OnDisable; an add without its matching remove would
	/// keep this object subscribed after it is disabled.
	/// </summary>
	protected void OnEnable() 
	{
		base.OnEnable();
		
		PublicMessenger<HandMask>.AddListener(PublicMessengerMessageType.SpinShowHandMask, OnShowHandMask);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.SpinShowHandHighlights, OnShowHandHighlights);
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.SpinSelectGame, OnSelectGame);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.FinalCardDrawn, OnFinalCardDrawn);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.FinalCardDealt, OnFinalCardDealt);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.SpinTurboSet, SetTurbo);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PeekDealBegins, OnPeekDealBegin);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PeekDrawBegins, OnPeekDrawBegin);
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.SpinHandAnalyzeBegin, OnHandAnalyzeBegin);
		PublicMessenger<HandMask>.AddListener(PublicMessengerMessageType.SpinHandAnalyze, OnHandAnalyze);
		
		Messenger<bool>.AddListener(MessengerMessageType.BeatableHandDealt, HandIsBeatable);
		Messenger<bool>.AddListener(MessengerMessageType.UnbeatableHandDealt, HandIsUnbeatable);
		
		Messenger<float>.AddListener(MessengerMessageType.EnableDrawButton, EnableDrawButton);
	}
	
	
	protected void OnDisable() 
	{
		Messenger<float>.RemoveListener(MessengerMessageType.EnableDrawButton, EnableDrawButton);
		
		Messenger<bool>.RemoveListener(MessengerMessageType.BeatableHandDealt, HandIsBeatable);
		Messenger<bool>.RemoveListener(MessengerMessageType.UnbeatableHandDealt, HandIsUnbeatable);
		
		PublicMessenger<HandMask>.RemoveListener(PublicMessengerMessageType.SpinHandAnalyze, OnHandAnalyze);
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.SpinHandAnalyzeBegin, OnHandAnalyzeBegin);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PeekDrawBegins, OnPeekDrawBegin);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PeekDealBegins, OnPeekDealBegin);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.SpinTurboSet, SetTurbo);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.FinalCardDealt, OnFinalCardDealt);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.FinalCardDrawn, OnFinalCardDrawn);
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.SpinSelectGame, OnSelectGame);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.SpinShowHandHighlights, OnShowHandHighlights);
		PublicMessenger<HandMask>.RemoveListener(PublicMessengerMessageType.SpinShowHandMask, OnShowHandMask);
		
		base.OnDisable();
	}
	
	/// <summary>
	/// A positive bet lights the diamonds, bet labels and bet line for that line, and zero or less
	/// hides them. The label arrays are length-checked because they may be shorter than the line
	/// count, but DiamondLeft, DiamondRight and BetLines are indexed directly and need an entry for
	/// every line.
	/// </summary>
	public override void SetCurrentBet(int iLine, int iBet)
	{
		Bets[iLine] = iBet;
		if(iBet>0)
		{
			DiamondLeft[iLine].Hide(false);
			DiamondRight[iLine].Hide(false);
			if (BetLabels.Length>iLine) {
				BetLabels[iLine].Text = iBet.ToString();
				BetLabels[iLine].Hide(false);
			}
			
			if (BetLabelsRight.Length>iLine) {
				BetLabelsRight[iLine].Text = iBet.ToString();
				BetLabelsRight[iLine].Hide(false);
			}
			
			BetLines[iLine].active=true;
		}
		else
		{
			DiamondLeft[iLine].Hide(true);
			DiamondRight[iLine].Hide(true);
			if (BetLabels.Length>iLine) {
				BetLabels[iLine].Hide(true);
			}
			
			if (BetLabelsRight.Length>iLine) {
				BetLabelsRight[iLine].Hide(true);
			}
			
			BetLines[iLine].active=false;
		}
	}
	
	/// <summary>
	/// Starts with every marker hidden. Only hand 0 hides the deal labels. If a LineGame sits on
	/// the same object, the five card buttons of every dummy hand are wired so a press calls
	/// Card1Clicked through Card5Clicked on it.
	/// </summary>
	void Start()
	{
		StartBase();
		
		foreach(PackedSprite ds in DiamondLeft)	ds.Hide(true);
		foreach(PackedSprite ds in DiamondRight)	ds.Hide(true);
		foreach(SpriteText bl in BetLabels) 			bl.Hide(true);
		foreach(SpriteText blr in BetLabelsRight) 		blr.Hide(true);
		foreach(GameObject bl in BetLines)			bl.active=false;
		
		if (HandIndex==0) {
			DealWinLabelBackground.Hide(true);
			DealHandIndicatorLabel.Hide(true);
		}
		
		foreach(SpinPayBox payBox in	PayBoxes)
			payBox.Hide(true);	// this has the labels
		
		if (HandWinMessage!=null)
			HandWinMessage.Hide(true);
		
		LineGame lm=(LineGame)GetComponent(typeof(LineGame));
		if(lm!=null)
		{
			foreach(HandInterfaceBehaviour hib in DummyHands)
			{
				UIButton temp = hib.GetCardButton(0);
				temp.scriptWithMethodToInvoke = lm;
				temp.methodToInvoke = "Card1Clicked";
				temp.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
				temp.controlIsEnabled = true;
							
				temp = hib.GetCardButton(1);
				temp.scriptWithMethodToInvoke = lm;
				temp.methodToInvoke = "Card2Clicked";
				temp.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
				temp.controlIsEnabled = true;
			
				temp = hib.GetCardButton(2);
				temp.scriptWithMethodToInvoke = lm;
				temp.methodToInvoke = "Card3Clicked";
				temp.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
				temp.controlIsEnabled = true;
			
				temp = hib.GetCardButton(3);
				temp.scriptWithMethodToInvoke = lm;
				temp.methodToInvoke = "Card4Clicked";
				temp.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
				temp.controlIsEnabled = true;
			
				temp = hib.GetCardButton(4);
				temp.scriptWithMethodToInvoke = lm;
				temp.methodToInvoke = "Card5Clicked";
				temp.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
				temp.controlIsEnabled = true;
			}
		}
	}
	
	/// <summary>
	/// Only hand 0 does this: it re-enables all five card buttons on every dummy hand. The float
	/// argument is not used.
	/// </summary>
	void EnableDrawButton(float f)
	{
		if (HandIndex!=0)	return;
		
		for (int j=0;j<DummyHands.Length;j++)
		{
			HandInterfaceBehaviour hib = DummyHands[j];
		
			UIButton temp = hib.GetCardButton(0);
			temp.controlIsEnabled = true;
						
			temp = hib.GetCardButton(1);
			temp.controlIsEnabled = true;
		
			temp = hib.GetCardButton(2);
			temp.controlIsEnabled = true;
		
			temp = hib.GetCardButton(3);
			temp.controlIsEnabled = true;
		
			temp = hib.GetCardButton(4);
			temp.controlIsEnabled = true;
		}
	}
	
	void OnSelectGame(int game)
	{
		selectGame = game;
	}
	
	void SetTurbo(bool flag)
	{
		turbo = flag;
	}
	
	/// <summary>
	/// The bool payload is ignored; which message arrived decides the flag, here and in
	/// HandIsUnbeatable.
	/// </summary>
	void HandIsBeatable(bool b)
	{
		bHandIsBeatable = true;
	}
	
	void HandIsUnbeatable(bool b)
	{
		bHandIsBeatable = false;
	}
	
	void OnPeekDealBegin(bool flag)
	{
		foreach(GameObject bl in BetLines)	bl.active = false;
	}
	
	/// <summary>
	/// Resets the result cycle before a draw. Setting bShowWinLines puts UpdateSpin back into the
	/// bet-lines phase for the next results.
	/// </summary>
	void OnPeekDrawBegin(bool flag)
	{
		Debug.Log ("**************** OnPeekDrawBegin -> Clearing List **************");
		FinalEvaluationList.Clear();
		
		if (cardHighlight!=null) {
			cardHighlight.HideAll();
			iNextResultLine = -1;
			cardHighlight.Clear();
		}
		
		bShowWinLines = true;
		ShowFinalEvaluationFlag = false;
	}
	
	/// <summary>
	/// Card faces stay hidden while dealing or drawing. OnFinalCardDealt (hand 0 only) or
	/// OnFinalCardDrawn reveals them later.
	/// </summary>
	public override void SetCardSprite(int iCardIndex, Card C)
	{
		CardSprites[iCardIndex] = Manager.GetFrontSprite(C, HandIndex);
		if (GameStateManagerBehaviour.GetState()==GameStateBehaviour.GameStateType.Dealing
			|| GameStateManagerBehaviour.GetState()==GameStateBehaviour.GameStateType.Drawing )
		{
			CardSprites[iCardIndex].Hide(true);
		}
	}
	
	void OnFinalCardDealt(bool flag)
	{
		if (HandIndex==0)
		{
			for(int i=0;i<CardSprites.Length;i++)	CardSprites[i].Hide(false);
		}
	}
	
	void OnFinalCardDrawn(bool flag)
	{
		// Hands are grouped three per game: HandIndex 0–2 is game 0 and 3–5 is game 1. With
		// selectGame 1, hand 4 gives game 1, which is not below 1, so its cards stay hidden.
		int game = HandIndex/3;
		if (game>=selectGame)	return;
		for(int i=0;i<CardSprites.Length;i++)	CardSprites[i].Hide(false);
	}
	
	public override void ShowStandardEvaluation(EvalManagerBehaviour.HandResultType Result)
	{
		// Only hand 0 shows the deal-time label, and only while dealing. It is skipped for Nothing
		// and RoyalFlush_NoWild.
		if (HandIndex!=0) return;
		
		if (GameStateManagerBehaviour.GetState()==GameStateBehaviour.GameStateType.Dealing
			&& Result != EvalManagerBehaviour.HandResultType.Nothing 
			&& Result != EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild)
		{
			DealWinLabelBackground.Hide(false);
			DealHandIndicatorLabel.Hide(false);
			DealHandIndicatorLabel.Text = SetHandIndicatorLabel(Result);
		}
	}
	
	public override void ShowFinalEvaluation(EvalManagerBehaviour.HandResultType Result, int iLine)
	{
		if (iLine<0 || iLine>8)		return;
		
		int PayOut = DealingSystem.GetInstance().GetLineHandWin(HandIndex, iLine); 
		
		HandWinDisplayData handWinDisplayData = new HandWinDisplayData();
		
		if(iLine < PayBoxes.Length) {
			handWinDisplayData.payBox = PayBoxes[iLine];
			
			PayBoxes[iLine].PayLabel.Text   = PayOut.ToString();
			PayBoxes[iLine].HandLabel.Text = SetHandIndicatorLabel(Result);
		} 
		else {
			handWinDisplayData.payBox = null;
		}
		// With a payout of 25, the message reads as the hand label followed by " PAYS 25".
		handWinDisplayData.WinningMessage = SetHandIndicatorLabel(Result) + " PAYS " + PayOut;
		handWinDisplayData.WinColor = LineColors[iLine];
		
		// add this to the winning data array
		Debug.Log ("**************** ShowFinalEvaluation -> Adding To List **************");
		FinalEvaluationList.Add(handWinDisplayData);
		
		// In triple spin mode, bet lines are not lit here.
		if (!tripleSpin) BetLines[iLine].active = true;
		
		if (HandWinMessage!=null)
		{
			// The message starts out empty and visible; the update loops fill in each result's
			// text as it comes up.
			HandWinMessage.Text = string.Empty;
			HandWinMessage.Hide(false);
		}
	}
	
	public void ActivateBetLine(int iLine)
	{
		BetLines[iLine].active = true;
	}
	
	void OnHandAnalyzeBegin(int index)
    {
        // Each hand reacts only to the analysis that names its own index.
        if (HandIndex != index)     return;
		
		iNextResultLine = -1;
		cardHighlight.Clear();
		
		if (DealWinLabelBackground!=null)
			DealWinLabelBackground.Hide(true);
	 
		if (DealHandIndicatorLabel!=null)
			DealHandIndicatorLabel.Hide(true);
	}
	
	void OnHandAnalyze(HandMask handMask)
    {
        if (HandIndex != handMask.iHandIndex)   return;
		
		cardHighlight.AddHand(handMask);
		// Gives the bet lines ShowWinLinesTime seconds on screen before UpdateSpin starts cycling
		// results.
		NextResultTime = Time.time + ShowWinLinesTime;
        ShowFinalEvaluationFlag= true;
    }

	public override void HideAllCards()
	{
		base.HideAllCards();
		foreach(PackedSprite hbehav in HeldIndicators)	hbehav.Hide(true);
	}
	public override void HideHandIndicator()
	{
		// Only the first hand of each group of three owns the result display, so the others return
		// at once. FinalEvaluationList is not cleared here; clearing ShowFinalEvaluationFlag is
		// what stops the cycle.
		if ((HandIndex%3)!=0)	return;
		
		Debug.Log ("Hand is " + HandIndex + " " + (HandIndex%3));
		
		if (DealWinLabelBackground!=null)	DealWinLabelBackground.Hide(true);
		if (DealHandIndicatorLabel!=null)	DealHandIndicatorLabel.Hide(true);

		ShowFinalEvaluationFlag = false;
		
		if (cardHighlight!=null)	cardHighlight.HideAll();
		
		foreach(SpinPayBox payBox in PayBoxes)
			payBox.Hide(true);	// this has the labels
		
		if (HandWinMessage!=null)
			HandWinMessage.Hide(true);
		
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.SpinResetPayBoxes, true);
	}

	/// <summary>
	/// Ends the bet-lines phase. Setting NextResultTime to now makes the next update show the first
	/// result at once.
	/// </summary>
	void OnShowHandHighlights(bool flag)
	{
		foreach(GameObject bl in BetLines)	bl.active= false;
		NextResultTime = Time.time;
		bShowWinLines = false;
	}

	void OnShowHandMask(HandMask handMask)
	{
		if (handMask.iHandIndex==HandIndex)
			BetLines[handMask.iLine].active = true;
	}
	
	void Update()
	{	
		// Swipes are handled for every hand while waiting for the draw. Result cycling runs only
		// for group-leading hands, after analysis set the flag and at least one result exists.
		if(GameStateManagerBehaviour.GetState()==GameStateBehaviour.GameStateType.WaitingForDraw)
		{
			UpdateSwipes();
		}
		if (0 != (HandIndex%3))    return;
		
		if( !ShowFinalEvaluationFlag )	return;
		
		if( FinalEvaluationList.Count == 0 )	return;
		
		if (tripleSpin)	UpdateTripleSpin();
		else 			UpdateSpin();
	}
	
	/// <summary>
	/// Two phases. First the bet lines stay until NextResultTime; then each due step hides the
	/// current pay box and shows the next result. With two results and a delay of 2, result 0 shows
	/// for 2 s, then result 1 for 2 s. The index then reaches Count, so everything is cleared and
	/// the index goes back to -1. After a blank 2 s the cycle repeats.
	/// </summary>
	void UpdateSpin()
	{
		float ct = Time.time;
		if (bShowWinLines)
		{
			if (ct >= NextResultTime)
			{
			    bShowWinLines = false;
				foreach(GameObject bl in BetLines)	bl.active= false;
			}
		}
		else
		{
			if (ct >= NextResultTime)
		    {
		        // hide the pay
				if (iNextResultLine != -1)
				{
					if( (FinalEvaluationList[iNextResultLine] as HandWinDisplayData).payBox != null ) {
						(FinalEvaluationList[iNextResultLine] as HandWinDisplayData).payBox.Hide(true);
					}	
				}
				
		        iNextResultLine++;
				if( iNextResultLine == FinalEvaluationList.Count )
		        {
					if( (FinalEvaluationList[iNextResultLine - 1] as HandWinDisplayData).payBox != null ) {
						(FinalEvaluationList[iNextResultLine - 1] as HandWinDisplayData).payBox.Hide(true);
					}	

					if (HandWinMessage!=null)
						HandWinMessage.Text = string.Empty;
					
					cardHighlight.HideAll();
			        iNextResultLine = -1;
					
					NextResultTime = Time.time + DelayBetweenResults;
					return;
		        }			
				
				HandWinDisplayData handWinDisplayData = FinalEvaluationList[iNextResultLine] as HandWinDisplayData;
				
				if(handWinDisplayData.payBox != null) {
					handWinDisplayData.payBox.Hide(false);
				}
				
				if(HandWinMessage != null) {
					HandWinMessage.SetColor(handWinDisplayData.WinColor);
					HandWinMessage.Text = handWinDisplayData.WinningMessage;
				}
				
				cardHighlight.ShowNext();
	
		        NextResultTime = Time.time + DelayBetweenResults;
		    }
		}
	}

	/// <summary>
	/// Steps through results the same way as UpdateSpin, but idles until OnShowHandHighlights
	/// clears bShowWinLines. Each step restarts the flash, visible first. The pause at the end of
	/// the cycle stops flashing, so cardHighlight.Hide is not called while no line is selected.
	/// </summary>
	void UpdateTripleSpin()
	{	
		if (bShowWinLines)	return;
		
		float ct = Time.time;

		if (ct >= NextResultTime)
		{
			// hide the pay
			if (iNextResultLine != -1)
			{
				if( (FinalEvaluationList[iNextResultLine] as HandWinDisplayData).payBox != null ) {
					(FinalEvaluationList[iNextResultLine] as HandWinDisplayData).payBox.Hide(true);
				}
			}
			
		    iNextResultLine++;
			bShowHighlight = true;
			bFlashing = true;
			if( iNextResultLine == FinalEvaluationList.Count )
		    {
				if( (FinalEvaluationList[iNextResultLine - 1] as HandWinDisplayData).payBox != null ) {
					(FinalEvaluationList[iNextResultLine - 1] as HandWinDisplayData).payBox.Hide(true);
				}

				if (HandWinMessage!=null)
					HandWinMessage.Text = string.Empty;
				
				cardHighlight.HideAll();
		        iNextResultLine = -1;
				
				NextResultTime = Time.time + DelayBetweenResults;
				bFlashing = false;
				return;
		    }
			
			HandWinDisplayData handWinDisplayData = FinalEvaluationList[iNextResultLine] as HandWinDisplayData;
			
			if(handWinDisplayData.payBox != null) {
				handWinDisplayData.payBox.Hide(false);
			}
			
			cardHighlight.ShowNext();

			if(HandWinMessage!=null) {
				HandWinMessage.SetColor(handWinDisplayData.WinColor);
				HandWinMessage.Text = handWinDisplayData.WinningMessage;
			}
			
			NextResultTime = Time.time + DelayBetweenResults;
		}
				
		// Flash stuff
		if (ct >= NextFlashHighlightTime )
		{
			if ( bFlashing )
			{
				if (bShowHighlight)
				{
					cardHighlight.Hide ( true );
					if(HandWinMessage != null) {
						HandWinMessage.Hide(true);
					}
					bShowHighlight = false;
				}
				else
				{
					cardHighlight.Hide ( false );
					if(HandWinMessage != null) {
						HandWinMessage.Hide(false);
					}
					bShowHighlight = true;
				}
				NextFlashHighlightTime = Time.time + flashHighlightTime;
			}
		}
	}
	/// <summary>
	/// Clicks are ignored when this hand has no held indicators; otherwise they go to the Manager
	/// hand at this same index.
	/// </summary>
	protected override void Click(int i)
	{
		if(HeldIndicators.Length==0) return;
		Manager.Hands[HandIndex].Click(i);
	}
}
