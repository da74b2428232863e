/// <summary>
/// Adds the mini hands to dealing, drawing and payout. Request indices past the hands bet go to a
/// mini hand through getMiniHand and are drawn under bonusPayTable; other draws return to the last
/// pay table viewed. TotalWinnings sums the normal hands, every mini hand and the game-specific
/// amount into one rollup. On an unbeatable hand the draw is skipped, and RoyalFlushDealt fills the
/// live mini hands, pays every hand and records the mini-hand cash. When aces are active, this
/// waits in a pause until acesComplete is called.
/// </summary>
public class EA_DealingSystem : DealingSystem
{
	/// <summary>
	/// Owns miniHands, which the betting, interface and state classes reach through this field.
	/// </summary>
	public EA_PlayScreen playScreen;
	public PayTableBehaviour bonusPayTable;
	/// <summary>
	/// Last pay table received through ViewPayTable other than the bonus one. While it is null,
	/// draws and totals leave the current table as it is.
	/// </summary>
	private PayTableBehaviour currentPayTable;

	/// <summary>
	/// Gives the hand a new pack from CreatePack, refills and shuffles its cards, and points its
	/// interface at this dealing system.
	/// </summary>
	public void getFreshPack(Hand theHand){
		theHand.SetPack (CreatePack ());
		theHand.ReplaceAllCardsAndShuffle ();
		theHand.Interface.SetManager(this);
	}

	/// <summary>
	/// The mini hand a request past the hands bet goes to. At the early stages the live mini hands
	/// are not contiguous: at stage 0 offsets 0-3 go to 0,1,6,7, at stage 1 offsets 0-7 go to 0-3
	/// and 6-9; with all twelve live the offset is the mini-hand index.
	/// </summary>
	Hand getMiniHand(int hand) {
		int offset = hand - GetHandsBet();
		int perBank = (((EA_BettingSystem)BettingSystem.GetInstance()).getBonusIndex() + 1) * 2;
		return playScreen.miniHands[offset < perBank ? offset : offset - perBank + 6];
	}

	public bool areExtraHandsActive() {
		return playScreen.areExtraHandsActive ();
	}


	override protected void OnEnable()
	{
		base.OnEnable();
		// The listener is added on enable and removed on disable, so pay-table views are tracked
		// only while this component is enabled.
		Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, SetNewPaytable);
	}

	override protected void OnDisable()
	{
		base.OnDisable();
		Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, SetNewPaytable);
	}

	private void SetNewPaytable(PayTableBehaviour P)
	{
		// Ignoring the bonus table means currentPayTable only ever holds a normal table to
		// restore.
		if ( P != bonusPayTable ) {
			currentPayTable = P;
		}
	}

	override protected void AnnounceNextDrawnCard(DealCardRequest R)
	{
		// Normal hands use the base announcement. A mini hand that cannot take the card skips it,
		// and one that can gets no announcement.
		if (!areExtraHandsActive () || R.GetHand() < GetHandsBet()) {
			base.AnnounceNextDrawnCard(R);
		}  else if (!getMiniHand(R.GetHand ()).CanDraw (R.GetCard ())) {
			GameStateManagerBehaviour.SkipNextDrawnCard();	
		}
	}

	override protected void OnDrawCard(DealCardRequest R)
	{
		// A mini-hand draw switches to bonusPayTable before drawing, and a normal draw switches
		// back to currentPayTable when one is known. Each switch happens only when the table
		// differs.
		if (areExtraHandsActive () && R.GetHand () >= GetHandsBet()) {
			//adjust the pay table
			if (GameStateManagerBehaviour.GetPayTable () != bonusPayTable) {
				GameStateManagerBehaviour.SetPayTable (bonusPayTable);
			}
			getMiniHand(R.GetHand ()).Draw(R.GetCard(), R.IsInstant());
		} else {
			if (currentPayTable != null && GameStateManagerBehaviour.GetPayTable () != currentPayTable) {
				GameStateManagerBehaviour.SetPayTable (currentPayTable);
			}
			Hands[R.GetHand()].Draw(R.GetCard(), R.IsInstant());
		}
	}

	override protected void TotalWinnings(float f) {
		// The normal pay table is restored first, so a round that ended on a mini-hand draw does
		// not leave the bonus table in force.
		if(currentPayTable != null) {
			GameStateManagerBehaviour.SetPayTable (currentPayTable);
		}

		if (!areExtraHandsActive ()) {
			base.TotalWinnings (f);
			return;
		} 

		// Sums the normal hands up to the hands bet and all mini hands. Disabled mini hands had
		// their winnings zeroed, and after a royal flush the mini-hand cash arrives through
		// GetGameSpecificWinnings instead.
		int iWinningsToAdd = 0;
		for (int i=0; i<GetHandsBet(); ++i) {
			iWinningsToAdd += Hands [i].GetWinnings ();		
		}
		for (int i = 0; i < playScreen.miniHands.Length; ++i) {
			iWinningsToAdd += playScreen.miniHands[i].GetWinnings();
		}

		iWinningsToAdd += GameStateManagerBehaviour.GetGameSpecificWinnings ();

		float fTotalDuration = CalculateRollupDuration(iWinningsToAdd);
		if(iWinningsToAdd > 0 )
		{
			// After a royal flush, the royal sound plays, the total is shown at once and the
			// rollup is marked finished. Otherwise the total rolls up over fTotalDuration.
			bool bPlayRollupAnnouncement = !bRoyalFlushesDealt;
			if (bPlayRollupAnnouncement ) {
				AudioManagerBehaviour.PlayCreditsRollupSound(fTotalDuration); 
				PublicMessenger<float>.Broadcast(PublicMessengerMessageType.AnnounceRollupDuration, fTotalDuration);
			}
			else {
				AudioManagerBehaviour.PlayRoyalFlushSound();
			}

			if (bRoyalFlushesDealt) {
				Messenger<int>.Broadcast(MessengerMessageType.ShowWinnings, iWinningsToAdd); 
				Messenger<float>.Broadcast(MessengerMessageType.RollUpFinished, 0.0f);
			}
			else {
				Messenger<WinningsInfo>.Broadcast(MessengerMessageType.RollUpWinnings, new WinningsInfo(iWinningsToAdd,fTotalDuration));
			}
		}
		else
		{
			// With nothing won, the rollup is marked finished straight away.
			Messenger<float>.Broadcast(MessengerMessageType.RollUpFinished, 0.0f);
		}
	}

	override public void PlayWinSound(int iHandIndex, EvalManagerBehaviour.HandResultType result)
	{
		// The hand index plays no part; only the result picks the sound.
		if(result != EvalManagerBehaviour.HandResultType.Nothing)
		{
			UltimateXAudioManagerBehaviour.PlayWinSoundFromResult(result);
		}
		else
		{
			UltimateXAudioManagerBehaviour.PlayLooseSound();
		}
	}

	public void finishDrawingNow() {
		FinishDrawingInstantly ();
	}	

	override protected void HandIsUnbeatable(bool bDeleteListeners)
	{
		// When asked, this unhooks both dealt-hand listeners so later dealt-hand messages no
		// longer reach this object.
		if(bDeleteListeners) { 
			Messenger<bool>.RemoveListener(MessengerMessageType.BeatableHandDealt, HandIsBeatable);
			Messenger<bool>.RemoveListener(MessengerMessageType.UnbeatableHandDealt, HandIsUnbeatable);
		}
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.FinalCardDealt, true);
		
		// With aces active the royal payout waits: bPausingForARoyal stays set and the state
		// pauses until acesComplete finishes it.
		if(playScreen.getAcesActive() == true)
		{
			SkipDrawing();
			bPausingForARoyal = true;
			SetStatePause();
		}
		else
		{
			SkipDrawing ();			
			RoyalFlushDealt(Hands[0].GetResult());
			SetStateCollectWinnings();
		}
	}

	public bool acesComplete() {
		// This finishes only a royal that HandIsUnbeatable paused; otherwise it returns false and
		// changes nothing. Clearing the flag makes a second call return false.
		if (bPausingForARoyal == true) {
			RoyalFlushDealt (Hands [0].GetResult ());
			SetStateCollectWinnings ();
			bPausingForARoyal = false;
			return true;
		}

		return false;
	}
	
	override public void RoyalFlushDealt(EvalManagerBehaviour.HandResultType HandResult)
	{				
		// Copies hand 0's five cards into every other hand at the same positions.
		MatchOtherHands(0, Hands[0].GetCard(0));
		MatchOtherHands(1, Hands[0].GetCard(1));
		MatchOtherHands(2, Hands[0].GetCard(2));
		MatchOtherHands(3, Hands[0].GetCard(3));
		MatchOtherHands(4, Hands[0].GetCard(4));		

		Hand aHand = Hands [0];

		// wildcards need to be handled differently
		Card theCard;
		EA_BettingSystem bettingSystem = (EA_BettingSystem)BettingSystem.GetInstance ();
		// Live mini hands per bank: 2, 4 or 6 for stages 0 to 2, and 0 with no stage.
		int numMiniHands = (bettingSystem.getBonusIndex() + 1) * 2;
		if (!bettingSystem.bUseWildcards) {
			for (int i = 0; i < 5; ++i) {//miniHand card index
				for (int j = 0; j < numMiniHands; ++j) { //miniHand index
					theCard = playScreen.miniHands [j].GetCard (i);
					// In this branch the wildcard test is false, so a card whose value is
					// (Card.Value)0 stays in place. For any other or missing card, Draw(i, true)
					// runs on mini hand j and on its partner j + 6 in the second bank.
					if (theCard == null || (!bettingSystem.bUseWildcards && theCard.GetValue () != (Card.Value)0) || (bettingSystem.bUseWildcards && theCard.GetValue() != Card.Value.Two)) {
						playScreen.miniHands [j].Draw (i, true);
						playScreen.miniHands [j + 6].Draw (i, true);

						// Evaluation offsets j and j + numMiniHands are the ones getMiniHand maps
						// to mini hand j and to its partner j + 6.
						if (i == 4) { //last card drawn to hand
							Messenger<int>.Broadcast (MessengerMessageType.EvaluateDealtHands, bettingSystem.GetNumberOfHandsAvailable () + j);
							Messenger<int>.Broadcast (MessengerMessageType.EvaluateDealtHands, bettingSystem.GetNumberOfHandsAvailable () + j + numMiniHands);
						}
					}
				}
			}
		}

		Interface.ShowAllHeldIndicators();

		int iAmountBet = BettingSystem.GetInstance().GetCurrentBet(0);

		int iAmountDealt = 0;
		if(bDealToAllHands)
			iAmountDealt = BettingSystem.GetInstance().GetDealHandsBet();

		// Hand 0 is paid CollectWinnings for the result and its bet, times its multiplier when
		// per-hand multipliers are allowed. iTotalWinnings then adds what the hand won on the
		// deal.
		int iAmountWon = GameStateManagerBehaviour.CollectWinnings(HandResult, iAmountBet, 0, true);

		int iAmountDealtWon = Hands[0].GetDealWinnings();

		if(BettingSystem.GetInstance().bPermitPerHandMultipliers)
			iAmountWon *= Hands[0].GetMultiplier();
		
		Hands[0].SetWinnings(iAmountWon);

		int iTotalWinnings = iAmountWon + iAmountDealtWon;

		Hands[0].ShowWinnings(HandResult, true);

		// EvaluationsBegin resets the bonus manager's result list, so it has to be sent before the
		// first FinalEvaluationReceived.
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.EvaluationsBegin, true);
		PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.FinalEvaluationReceived, HandResult);
		PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.AltFinalEvaluationReceived, HandResult);

		for(int i=1; i<BettingSystem.GetInstance().GetHandsBet(); ++i)
		{		
			iAmountDealt = 0;
			if(bDealToAllHands)
				iAmountDealt = BettingSystem.GetInstance().GetCurrentDealBet(i);
				
			iAmountBet = BettingSystem.GetInstance().GetCurrentBet(i);

			// A hand without a bet gets no payout, but its result is still broadcast below.
			if(iAmountBet > 0)
			{
				iAmountDealtWon = Hands[i].GetDealWinnings();
				
				iAmountWon = GameStateManagerBehaviour.CollectWinnings(HandResult, iAmountBet, i, true);
								
				if(BettingSystem.GetInstance().bPermitPerHandMultipliers)
					iAmountWon *= Hands[i].GetMultiplier();

				Hands[i].SetWinnings(iAmountWon);
				
				Hands[i].ShowWinnings(HandResult, true);
				
				iTotalWinnings += (iAmountWon + iAmountDealtWon);

				Hands[i].ShowAllCards();
			}

			PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.FinalEvaluationReceived, HandResult);
			PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.AltFinalEvaluationReceived, HandResult);
		}

		if (!bettingSystem.bUseWildcards) {
			int extraCash = 0;
			for (int i = 0; i < 12; ++i) {
				// This skips the mini hands the stage left off. With numMiniHands 4, indices 4, 5,
				// 10 and 11 are passed over.
				if ((i <= 5 && i >= numMiniHands) || (i > 5 && i - 6 >= numMiniHands))
					continue;

				// Each mini hand is paid against hand 0's bet.
				iAmountBet = BettingSystem.GetInstance ().GetCurrentBet (0);

				if (iAmountBet > 0) {
					// A mini hand's win is read from its visible win label. A hidden label counts
					// as 0.
					if (!playScreen.miniHands [i].GetInterface ().WinIndicatorLabel.IsHidden ()) {
						iAmountWon = System.Convert.ToInt32 (playScreen.miniHands [i].GetInterface ().WinIndicatorLabel.Text);
						// Paid once, with the total below; the hand's own winnings would count it again.
						playScreen.miniHands [i].SetWinnings (0);
					} else {
						iAmountWon = 0;
					}

					iTotalWinnings += iAmountWon;
					extraCash += iAmountWon;

					playScreen.miniHands [i].ShowAllCards ();
				}				
			}
			// The mini-hand cash is recorded here so TotalWinnings adds it to the rollup.
			GameStateManagerBehaviour.SetGameSpecificWinnings (extraCash);
		}

		// Winnings are shown and added to cash here only when line betting is off.
		if(LineBetting == false)
		{
			Messenger<int>.Broadcast(MessengerMessageType.SetWinLabel, iTotalWinnings);
			GameStateManagerBehaviour.AddCash(iTotalWinnings);	
		}
	}

	public override bool  ShouldDraw(int  iHandIndex,   int iCardIndex) 
	{
		// Only card positions 0 to 4 can be drawn; any other index returns false.
		if(iCardIndex <= 4)
		{
			if(iHandIndex < Hands.Length) {
				// An empty slot is always drawn. A card in the slot is drawn only if it is not
				// held.
				if(Hands[iHandIndex].Cards[iCardIndex] == null)
					return true;
				else
					return !Hands[iHandIndex].Cards[iCardIndex].IsHeld();
			}
			else {
				// Hand indices past the normal hands refer to mini hands, mapped as the draw maps them.
				if(getMiniHand(iHandIndex).Cards[iCardIndex] == null)
					return true;
				else 
					return !getMiniHand(iHandIndex).Cards[iCardIndex].IsHeld();
			}
		}

		return false;
	}	
}
