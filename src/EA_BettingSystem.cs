/// <summary>
/// Extends split-bet wagering with a ladder of bonus stages that open mini hands once the last hand
/// reaches the per-hand maximum. The three click handlers act only while waiting for the deal. A
/// first press clears the previous round through ZeroBet; later presses check cash against the
/// total bet plus what the step would add, then call BetOne, BetAllHands or BetMax. Those raise
/// Bets and pass each change to the dealing system, advance currentBonusIndex once the hands are
/// full, and end in checkActiveBonusHands, which enables the stage's mini hands. CollectAllBets
/// later charges the hand bets and the current stage's bonus amount.
/// </summary>
public class EA_BettingSystem : WheelPoker_SplitBetBettingSystem  
{
	/// <summary>
	/// Amount for each bonus stage. CollectAllBets collects only the entry at currentBonusIndex, so
	/// the charge at a stage is that entry alone, not a sum of the earlier ones.
	/// </summary>
	public int[] bonusAmounts;
	/// <summary>
	/// Stage reached: -1 means no bonus stage, otherwise 0 to bonusAmounts.Length - 1. ZeroBet
	/// resets it, BetOne and BetAllHands step it up by one, and BetMax jumps to the last stage.
	/// </summary>
	private int currentBonusIndex = -1;

	public int getBonusIndex() {
		return currentBonusIndex;
	}

	public int getBonusAmount() {
		// Returns 0 while no stage is bought, that is while the index is -1.
		if (currentBonusIndex >= 0) {
			return bonusAmounts [currentBonusIndex];
		}
		return 0;
	}

	private int getNextBonusAmount() {
		// Price of the stage one step ahead, used by the cash checks before a step. It is 0 once
		// the last stage is reached, and 0 at index -1 when there are no stages.
		if (currentBonusIndex + 1 < bonusAmounts.Length) {
			return bonusAmounts [currentBonusIndex + 1];
		}
		return 0;
	}

	private int getLastBonusAmount() {
		// Price of the top stage, which BetMax jumps to; 0 when there are no stages.
		if (bonusAmounts.Length > 0) {
			return bonusAmounts [bonusAmounts.Length - 1];
		}
		return 0;
	}

	override public int GetCurrentBet(int iHand)
	{
		EA_DealingSystem dealingSystem = (EA_DealingSystem)DealingSystem.GetInstance();
		// While mini hands are live, hand 0's bet is reported for every index, so indices past the
		// normal hands get a bet as well.
		if (dealingSystem.areExtraHandsActive()) {
			return Bets[0];
		} else {
			return base.GetCurrentBet(iHand);
		}
	}

	override public int GetCurrentBetIncludingBonus(int iHand)
	{
		EA_DealingSystem dealingSystem = (EA_DealingSystem)DealingSystem.GetInstance();
		// Follows the same rule as GetCurrentBet, so no bonus part is added here. CollectAllBets
		// charges the stage amount separately.
		if (dealingSystem.areExtraHandsActive()) {
			return Bets[0];
		} else {
			return base.GetCurrentBetIncludingBonus(iHand);
		}
	}

	override public void BetOneClicked() 
	{
		// A press in any other state changes nothing, but the bet numbers are still refreshed at
		// the end.
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
			Messenger<float>.Broadcast(MessengerMessageType.DisableStopLight, 0.0f);
			
			// AnyBetButtonPressed marks that this round's betting has started. Until then, the
			// first press clears the last round's bets and cards.
			if(AnyBetButtonPressed)
			{
				// Further presses act only while the last hand has no bonus bet.
				if(BonusBets[BonusBets.Length-1] == 0)
				{
					// With the last hand full, a press buys a bonus stage. Below that it adds one
					// credit, hence the check against 1 plus the total bet.
					if(Bets[Bets.Length-1] == MaximumBetPerHand)
					{
						if(BonusBetCanBeAppliedSeparately)
						{
							// In this path BetOne buys the next bonus stage, so the cash check
							// adds the price of that stage to the current total bet.
							if(GameStateManagerBehaviour.GetCash() >= (getNextBonusAmount() + GameStateManagerBehaviour.GetTotalBet()))
							{
								AudioManagerBehaviour.PlayButtonClick();
								BetOne();
								Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
							}
						}
						else if(GameStateManagerBehaviour.GetCash() >= (getNextBonusAmount() + GameStateManagerBehaviour.GetTotalBet()))
						{
							AudioManagerBehaviour.PlayButtonClick();
							BetAllHands();
							Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
						}
					}
					else if(GameStateManagerBehaviour.GetCash() >= (1 + GameStateManagerBehaviour.GetTotalBet()))
					{
						AudioManagerBehaviour.PlayButtonClick();
						BetOne();
						Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
					}
				}
			}
			else
			{
				Messenger<float>.Broadcast(MessengerMessageType.HideAllHeldIndicators, 0.0f);
				
				// A first press without cash still clears the old round and marks a new one as
				// started, only with no bet.
				if(GameStateManagerBehaviour.GetCash() >= 1)
				{
					AudioManagerBehaviour.PlayButtonClick();
					ZeroBet();				
					Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
					BetOne();
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
					SetAnyBetButtonPressed(true);
				}
				else
				{
					AudioManagerBehaviour.PlayButtonClick();
					ZeroBet();				
					Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
					SetAnyBetButtonPressed(true);
				}
			}
		}
		
		UpdateBetNumbers();
	}
	
	override public void BetAllHandsClicked()
	{
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
			Messenger<float>.Broadcast(MessengerMessageType.DisableStopLight, 0.0f);
			
			if(AnyBetButtonPressed)
			{
				// Full hands mean this press advances a bonus stage. Otherwise every hand gains a
				// credit, so the check adds the number of available hands: 3 hands and a total bet
				// of 6 need 9 cash.
				if(Bets[Bets.Length-1] == MaximumBetPerHand)
				{
					if(GameStateManagerBehaviour.GetCash() >= (getNextBonusAmount() + GameStateManagerBehaviour.GetTotalBet()))
					{
						AudioManagerBehaviour.PlayButtonClick();
						BetAllHands();
						Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
					}
				}
				else if(GameStateManagerBehaviour.GetCash() >= (GameStateManagerBehaviour.GetHandsAvailable()+GameStateManagerBehaviour.GetTotalBet()))
				{
					AudioManagerBehaviour.PlayButtonClick();
					BetAllHands();
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
				}
			}
			else
			{
				Messenger<float>.Broadcast(MessengerMessageType.HideAllHeldIndicators, 0.0f);
				
				// The first press needs one credit per available hand. Without it, the round is
				// still cleared and marked as started.
				if(GameStateManagerBehaviour.GetCash() >= GameStateManagerBehaviour.GetHandsAvailable())
				{
					AudioManagerBehaviour.PlayButtonClick();
					ZeroBet();
					Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
					BetAllHands();
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
					SetAnyBetButtonPressed(true);
				}
				else
				{
					AudioManagerBehaviour.PlayButtonClick();
					ZeroBet();
					Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
					SetAnyBetButtonPressed(true);
				}
			}
		}
		
		UpdateBetNumbers();
	}
	
	override public void BetMaxClicked()
	{
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
			if(AnyBetButtonPressed)
			{
				// The check is against the full cost rather than the increase, since BetMax sets
				// every hand to the maximum and the bonus to the top stage. For example, 3 hands
				// at a maximum of 5 with a top bonus of 30 need 45 cash.
				if(GameStateManagerBehaviour.GetCash() >= GameStateManagerBehaviour.GetHandsAvailable()*MaximumBetPerHand + getLastBonusAmount())
				{
					AudioManagerBehaviour.PlayButtonClick();
					BetMax();
					OnAutoDeal(0.0f);
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
				}
			}
			else
			{
				if(GameStateManagerBehaviour.GetCash() >= GameStateManagerBehaviour.GetHandsAvailable()*MaximumBetPerHand + getLastBonusAmount())
				{				
					AudioManagerBehaviour.PlayButtonClick();
					ZeroBet();
					Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
					BetMax();
					OnAutoDeal(0.0f);
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
					SetAnyBetButtonPressed(true);
				}
				else
				{
					AudioManagerBehaviour.PlayButtonClick();
					ZeroBet();
					Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
					Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
					SetAnyBetButtonPressed(true);
				}
			}
		}
		
		UpdateBetNumbers();
	}

	override protected void ZeroBet()
	{ 
		// Clears the round: bets and bonus bets go to 0, all cards are hidden, and the bonus stage
		// returns to -1.
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, false);
		for(int i=0; i<Bets.Length; ++i)
		{
			if(Bets[i] > 0)
			{
				Bets[i] = 0;
				// Only hands that had a bet get a SetHandBet call; hands already at 0 are not told
				// again.
				DealingSystem.GetInstance().SetHandBet(i,0);	
			}
			if(BonusBets[i] > 0)
			{
				BonusBets[i] = 0;
			}
		}
		DealingSystem.GetInstance().HideAllCards();
		currentBonusIndex = -1;
	}

	protected override void BetOne()
	{
		// The starting value is set above ordinary bets so that the scan picks the lowest one.
		int iLowestBet = 999;
		int iLowestBetIndex = -1;
		// Until the last hand is full, a credit goes to a hand. After that, each press moves up
		// one bonus stage.
		if (Bets[Bets.Length-1] < MaximumBetPerHand) {
			for(int i=0; i<Bets.Length; ++i) {
				int iCurrentBet = Bets[i];
				// Strict less-than keeps the first hand on ties, so credits fill from the left:
				// {2,2,1} gives index 2 and {2,1,1} gives index 1. Bets stay level from left to
				// right, and the last hand fills last.
				if(iCurrentBet < iLowestBet) {
					iLowestBet = iCurrentBet;
					iLowestBetIndex = i;
				}
			}
			if(iLowestBetIndex < Bets.Length)
			{
				if(Bets[iLowestBetIndex] < MaximumBetPerHand) {
					Bets[iLowestBetIndex]++;
					DealingSystem.GetInstance().SetHandBet(iLowestBetIndex, Bets[iLowestBetIndex]);

					// With no bonus stages, filling the last hand is the top bet, so the deal
					// starts by itself.
					if(Bets[iLowestBetIndex] == MaximumBetPerHand && iLowestBetIndex == Bets.Length-1 && bonusAmounts.Length == 0) {
						Messenger<float>.Broadcast(MessengerMessageType.AutomaticallyDeal, 0.0f);
					}
				}
			}
			else {
				if(Bets[0] < MaximumBetPerHand)
				{
					Bets[0]++;
					DealingSystem.GetInstance().SetHandBet(0, Bets[0]);
				}	
			}
		}
		else {
			// At the top stage, or with no stages (where -1 >= -1), the press returns before
			// checkActiveBonusHands runs.
			if (currentBonusIndex >= bonusAmounts.Length - 1) {
				return;
			}
			currentBonusIndex++;
			// Reaching the top stage starts the deal automatically.
			if(currentBonusIndex == bonusAmounts.Length - 1) {
				Messenger<float>.Broadcast(MessengerMessageType.AutomaticallyDeal, 0.0f);
			}
		}

		checkActiveBonusHands();
	}
	
	override protected void BetAllHands()
	{
		// With full hands, this advances one stage the way BetOne does, and also announces the
		// bonus change.
		if(Bets[Bets.Length-1] == MaximumBetPerHand) {
			if (currentBonusIndex >= bonusAmounts.Length - 1) {
				return;
			}
			currentBonusIndex++;
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);

			if(currentBonusIndex == bonusAmounts.Length - 1) {
				Messenger<float>.Broadcast(MessengerMessageType.AutomaticallyDeal, 0.0f);
			}
		}
		else {
			bool bAllButHandZeroAreZero = true;
			// After one BetOne from zero the bets are {1,0,...}. Raising the rest to 1 levels them
			// instead of pushing hand 0 to 2: {1,0,0} becomes {1,1,1}, while {2,2,1} becomes
			// {3,3,2}.
			if(Bets[0]==1)
			{				
				for(int i=1; i<Bets.Length; ++i)
				{
					if(Bets[i]>0)
					{
						bAllButHandZeroAreZero=false;
					}
				}
			}
			else
			{
				bAllButHandZeroAreZero=false;
			}
			
			if(bAllButHandZeroAreZero)
			{
				for(int i=1; i<Bets.Length; ++i) {
					Bets[i] = 1;
					DealingSystem.GetInstance().SetHandBet(i, 1);						
				}
			}
			else
			{
				for(int i=0; i<Bets.Length; ++i) {
					// Hands already at the maximum are left unchanged.
					if(Bets[i] < MaximumBetPerHand)
					{				
						Bets[i]++;
						DealingSystem.GetInstance().SetHandBet(i, Bets[i]);
					}
				}
			}
		}

		checkActiveBonusHands();
	}
	
	override protected void BetMax()	
	{ 		
		AudioManagerBehaviour.PlayBetMaxSound();
		
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);
		for(int i=0; i<Bets.Length; ++i)
		{
			Bets[i] = MaximumBetPerHand;
			// The dealing system receives the bet plus BonusBetPerHand, while Bets keeps only
			// MaximumBetPerHand.
			DealingSystem.GetInstance().SetHandBet(i, MaximumBetPerHand + BonusBetPerHand);
		}

		// This jumps straight to the top stage. With no stages the index is -1, and no mini hand
		// is enabled.
		currentBonusIndex = bonusAmounts.Length - 1;
		checkActiveBonusHands();

		Messenger<float>.Broadcast(MessengerMessageType.AutomaticallyDeal, 0.0f);
	}
	
	public void checkActiveBonusHands() {
		// This reads the last available hand, not the last entry of Bets.
		if(Bets[GetNumberOfHandsAvailable()-1] == MaximumBetPerHand) {
			Messenger<bool>.Broadcast(MessengerMessageType.EnableStopLight, true);
		}

		EA_DealingSystem dealingSystem = (EA_DealingSystem)DealingSystem.GetInstance();
		int i;
		// Mini hands form two banks, 0 to 5 and 6 to 11, and stage k enables the first 2*(k+1) of
		// each. Stage 0 gives 0,1,6,7, stage 1 gives 0-3 and 6-9, and stage 2 gives all; at -1
		// none are enabled.
		for(i=0;i<6;++i) {
			if(i<2*(currentBonusIndex+1)) {
				PublicMessenger<int>.Broadcast(PublicMessengerMessageType.HandActivated, dealingSystem.playScreen.miniHands[i].Interface.HandIndex);				  
				foreach (UIButton b in dealingSystem.playScreen.miniHands[i].Interface.CardButtons)
					b.controlIsEnabled = true;
			}
			else {
				// Disabled hands have their winnings cleared, so TotalWinnings, which adds every
				// mini hand, counts nothing from them.
				dealingSystem.playScreen.miniHands[i].SetWinnings(0);
				foreach (UIButton b in dealingSystem.playScreen.miniHands[i].Interface.CardButtons)
					b.controlIsEnabled = false;
			}
		}
		for(i=6;i<12;++i) {
			if(i<6+2*(currentBonusIndex+1)) {
				PublicMessenger<int>.Broadcast(PublicMessengerMessageType.HandActivated, dealingSystem.playScreen.miniHands[i].Interface.HandIndex);				  	
				foreach (UIButton b in dealingSystem.playScreen.miniHands[i].Interface.CardButtons)
					b.controlIsEnabled = true;				
			}
			else {
				dealingSystem.playScreen.miniHands[i].SetWinnings(0);
				foreach (UIButton b in dealingSystem.playScreen.miniHands[i].Interface.CardButtons)
					b.controlIsEnabled = false;				
			}
		}
	}

	override public void CollectAllBets() 
	{
		int iBet;
		// Each available hand's bet is taken separately; while mini hands are live, each one is
		// hand 0's bet.
		for(int i=0; i<GetNumberOfHandsAvailable(); ++i)
		{
			iBet = GetCurrentBetIncludingBonus(i);
			if(iBet >0) {
				GameStateManagerBehaviour.CollectBet(iBet);
			}
		}
		// The stage amount is collected once, on top of the hand bets, and not at all while no
		// stage is bought.
		if (currentBonusIndex >= 0) {
			GameStateManagerBehaviour.CollectBet (bonusAmounts [currentBonusIndex]);
		}
	}
}
