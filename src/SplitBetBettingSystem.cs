using UnityEngine;

/// <summary>
/// Bet One, Bet All Hands and Bet Max over a row of hands. Each hand keeps its own stake in Bets
/// and its bonus coin in BonusBets; Bet One adds a credit to the hands in turn, so the first hands
/// may hold one credit more than the rest, and the hand guides then show both stakes (split).
/// </summary>
public class SplitBetBettingSystem : BettingSystem
{
	public bool BonusBetCanBeAppliedSeparately = false;

	public PackedSprite NonSplitBackground_left;
	public PackedSprite SplitBackground_left;
	public PackedSprite NonSplitBackground_right;
	public PackedSprite SplitBackground_right;
	public SpriteText NonSplitText_left;
	public SpriteText NonSplitText_right;
	public SpriteText SplitTextLeft_left;
	public SpriteText SplitTextLeft_right;
	public SpriteText SplitTextRight_left;
	public SpriteText SplitTextRight_right;

	protected UIButton BetOneButton;
	protected UIButton BetAllHandsButton;
	protected UIButton BetMaxButton;

	protected int[] Bets;
	protected int[] BonusBets;

	protected virtual void OnEnable()
	{
		OnBaseEnable();

		Messenger<float>.AddListener(MessengerMessageType.ResetAnyBetButtonPressed, ResetAnyBetButtonPressed);
		Messenger<float>.AddListener(MessengerMessageType.ForceAnyBetButtonPressed, ForceAnyBetButtonPressed);
	}

	protected virtual void OnDisable()
	{
		OnBaseDisable();

		Messenger<float>.RemoveListener(MessengerMessageType.ResetAnyBetButtonPressed, ResetAnyBetButtonPressed);
		Messenger<float>.RemoveListener(MessengerMessageType.ForceAnyBetButtonPressed, ForceAnyBetButtonPressed);
	}

	protected override void CreateInstance()
	{
		Instance = this;
	}

	public override BetSystemType GetBetSystemType()
	{
		return BetSystemType.SplitBet;
	}

	public override void SetNumberOfHandsAvailable(int iNum)
	{
		NumberOfHandsAvailable = iNum;

		Bets = new int[NumberOfHandsAvailable];
		BonusBets = new int[NumberOfHandsAvailable];
	}

	/// <summary>
	/// Every hand is looked at: the dealing loops skip the hands with no stake themselves.
	/// </summary>
	public override int GetVirtualHands()
	{
		return NumberOfHandsAvailable;
	}

	/// <summary>
	/// Hands are counted from the front up to the first one with no stake, as the hands fill in
	/// turn from hand 0.
	/// </summary>
	public override int GetHandsBet()
	{
		int iHands = 0;

		while (iHands < Bets.Length && Bets[iHands] > 0)
		{
			++iHands;
		}

		return iHands;
	}

	public override int GetCurrentBetIncludingBonus(int iHand)
	{
		return Bets[iHand] + BonusBets[iHand];
	}

	public override int GetCurrentBet(int iHand)
	{
		// With IgnoreBonusInPayTables set, pay tables see only the base stake.
		if (IgnoreBonusInPayTables)
		{
			return Bets[iHand];
		}

		return Bets[iHand] + BonusBets[iHand];
	}

	protected override void AnnounceHandsBet(float f)
	{
		// Hand 0 always counts, so only the later hands are checked for a stake.
		int iHandsBetCount = 1;

		for (int i = 1; i < Bets.Length; ++i)
		{
			if (Bets[i] > 0)
				++iHandsBetCount;
		}

		GameStateManagerBehaviour.SetHandsBet(iHandsBetCount);
	}

	/// <summary>
	/// The game starts as the split hands do: one credit on hand 0, none on the others.
	/// </summary>
	public override void SetInitialBet()
	{
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, false);

		bBonusBetActive = false;

		for (int i = 0; i < Bets.Length; ++i)
		{
			Bets[i] = (i == 0) ? 1 : 0;
			BonusBets[i] = 0;
			DealingSystem.GetInstance().SetHandBet(i, Bets[i]);
		}

		Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);

		if (MustUpdateBetNumbers())
		{
			UpdateBetNumbers();
		}
	}

	/// <summary>
	/// Whether the initial bet is also written to the split-bet labels; otherwise they keep the
	/// scene's text until the first bet press.
	/// </summary>
	public virtual bool MustUpdateBetNumbers()
	{
		return false;
	}

	public override void BetOneButtonAnnounced(UIButton B)
	{
		BetOneButton = B;
		ConnectButton(B, "BetOneClicked");
	}

	public override void BetAllHandsButtonAnnounced(UIButton B)
	{
		BetAllHandsButton = B;
		ConnectButton(B, "BetAllHandsClicked");
	}

	public override void BetMaxButtonAnnounced(UIButton B)
	{
		BetMaxButton = B;
		ConnectButton(B, "BetMaxClicked");
	}

	private void ConnectButton(UIButton B, string sMethod)
	{
		B.scriptWithMethodToInvoke = this;
		B.methodToInvoke = sMethod;
		B.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	}

	public virtual void BetOne_PlayButtonClick()
	{
		BetOneClicked();
	}

	public virtual void BetAllHands_PlayButtonClick()
	{
		BetAllHandsClicked();
	}

	/// <summary>
	/// The first press of a round clears the last bet and bets one credit; the later presses add a
	/// credit, then the bonus coin once the last hand is at the maximum. A full bet does nothing.
	/// </summary>
	public virtual void BetOneClicked()
	{
		if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
			Messenger<float>.Broadcast(MessengerMessageType.DisableStopLight, 0.0f);

			if (AnyBetButtonPressed)
			{
				if (BonusBets[BonusBets.Length - 1] == 0)
				{
					// The bonus coin costs one hand's bonus when placed hand by hand, or every
					// hand's at once.
					int iCost = 1;

					if (Bets[Bets.Length - 1] == MaximumBetPerHand)
					{
						iCost = BonusBetCanBeAppliedSeparately ? BonusBetPerHand : BonusBetPerHand * GetNumberOfHandsAvailable();
					}

					if (GameStateManagerBehaviour.GetCash() >= iCost + GameStateManagerBehaviour.GetTotalBet())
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

				AudioManagerBehaviour.PlayButtonClick();
				ZeroBet();
				Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);

				// With no credit left the bet stays at zero.
				if (GameStateManagerBehaviour.GetCash() >= 1)
				{
					BetOne();
				}

				Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
				SetAnyBetButtonPressed(true);
			}
		}

		UpdateBetNumbers();
	}

	/// <summary>
	/// Adds a credit to every hand (a credit per hand in cash), or the bonus coin to every hand once
	/// they are all at the maximum. The first press of a round starts from a cleared bet.
	/// </summary>
	public virtual void BetAllHandsClicked()
	{
		if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
			Messenger<float>.Broadcast(MessengerMessageType.DisableStopLight, 0.0f);

			if (AnyBetButtonPressed)
			{
				if (BonusBets[BonusBets.Length - 1] == 0)
				{
					int iCost = GameStateManagerBehaviour.GetHandsAvailable();

					if (Bets[Bets.Length - 1] == MaximumBetPerHand)
					{
						iCost = BonusBetPerHand * GetNumberOfHandsAvailable();
					}

					if (GameStateManagerBehaviour.GetCash() >= iCost + GameStateManagerBehaviour.GetTotalBet())
					{
						AudioManagerBehaviour.PlayButtonClick();
						BetAllHands();
						Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
					}
				}
			}
			else
			{
				Messenger<float>.Broadcast(MessengerMessageType.HideAllHeldIndicators, 0.0f);

				AudioManagerBehaviour.PlayButtonClick();
				ZeroBet();
				Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);

				if (GameStateManagerBehaviour.GetCash() >= GameStateManagerBehaviour.GetHandsAvailable())
				{
					BetAllHands();
				}

				Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
				SetAnyBetButtonPressed(true);
			}
		}

		UpdateBetNumbers();
	}

	/// <summary>
	/// Bets every hand at the maximum with its bonus coin and deals, when the cash covers it.
	/// </summary>
	public virtual void BetMaxClicked()
	{
		if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
			bool bCanBetMax = GameStateManagerBehaviour.GetCash() >= GameStateManagerBehaviour.GetHandsAvailable() * GetMaximumBetPerHand(true);

			if (bCanBetMax || !AnyBetButtonPressed)
			{
				AudioManagerBehaviour.PlayButtonClick();

				if (!AnyBetButtonPressed)
				{
					ZeroBet();
					Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
					SetAnyBetButtonPressed(true);
				}

				if (bCanBetMax)
				{
					BetMax();
					OnAutoDeal(0.0f);
				}

				Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
			}
		}

		UpdateBetNumbers();
	}

	/// <summary>
	/// Until the last hand is at the maximum, one credit goes to the first hand with the lowest
	/// stake, so the hands fill in turn. After that the bonus coin goes to every hand, or to the
	/// next hand without one when bonus bets can be applied separately.
	/// </summary>
	protected virtual void BetOne()
	{
		if (Bets[Bets.Length - 1] < MaximumBetPerHand)
		{
			int iLowest = 0;

			for (int i = 1; i < Bets.Length; ++i)
			{
				if (Bets[i] < Bets[iLowest])
					iLowest = i;
			}

			Bets[iLowest]++;
			DealingSystem.GetInstance().SetHandBet(iLowest, Bets[iLowest] + BonusBets[iLowest]);
		}
		else
		{
			for (int i = 0; i < BonusBets.Length; ++i)
			{
				if (BonusBets[i] == 0)
				{
					BonusBets[i] = BonusBetPerHand;
					DealingSystem.GetInstance().SetHandBet(i, Bets[i] + BonusBets[i]);

					if (BonusBetCanBeAppliedSeparately)
						break;
				}
			}

			BonusBetPlaced();
		}

		CheckBetComplete();
	}

	/// <summary>
	/// Raises every hand by one credit; if only hand 0 holds a credit, the others are brought up to
	/// one. Once every hand is at the maximum it places the bonus coin on every hand.
	/// </summary>
	protected virtual void BetAllHands()
	{
		if (Bets[Bets.Length - 1] == MaximumBetPerHand)
		{
			for (int i = 0; i < BonusBets.Length; ++i)
			{
				BonusBets[i] = BonusBetPerHand;
				DealingSystem.GetInstance().SetHandBet(i, Bets[i] + BonusBets[i]);
			}

			BonusBetPlaced();
		}
		else
		{
			bool bOnlyHandZero = Bets[0] == 1;

			for (int i = 1; i < Bets.Length; ++i)
			{
				if (Bets[i] > 0)
					bOnlyHandZero = false;
			}

			for (int i = 0; i < Bets.Length; ++i)
			{
				if (Bets[i] < MaximumBetPerHand && (!bOnlyHandZero || i > 0))
				{
					Bets[i]++;
					DealingSystem.GetInstance().SetHandBet(i, Bets[i] + BonusBets[i]);
				}
			}
		}

		CheckBetComplete();
	}

	protected virtual void BetMax()
	{
		AudioManagerBehaviour.PlayBetMaxSound();

		for (int i = 0; i < Bets.Length; ++i)
		{
			Bets[i] = MaximumBetPerHand;
			BonusBets[i] = BonusBetPerHand;
			DealingSystem.GetInstance().SetHandBet(i, MaximumBetPerHand + BonusBetPerHand);
		}

		BonusBetPlaced();
	}

	/// <summary>
	/// Clears every stake and bonus coin and hides the last round's cards.
	/// </summary>
	protected virtual void ZeroBet()
	{
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, false);

		bBonusBetActive = false;

		for (int i = 0; i < Bets.Length; ++i)
		{
			Bets[i] = 0;
			BonusBets[i] = 0;
			DealingSystem.GetInstance().SetHandBet(i, 0);
		}

		DealingSystem.GetInstance().HideAllCards();
	}

	private void BonusBetPlaced()
	{
		if (BonusBetPerHand > 0)
		{
			bBonusBetActive = true;
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);
		}
	}

	/// <summary>
	/// The stop light comes back once the last hand is at the maximum, and a full bet (every bonus
	/// coin placed too) deals at once.
	/// </summary>
	private void CheckBetComplete()
	{
		if (Bets[Bets.Length - 1] < MaximumBetPerHand)
			return;

		Messenger<bool>.Broadcast(MessengerMessageType.EnableStopLight, true);

		for (int i = 0; i < BonusBets.Length; ++i)
		{
			if (Bets[i] < MaximumBetPerHand || BonusBets[i] < BonusBetPerHand)
				return;
		}

		Messenger<float>.Broadcast(MessengerMessageType.AutomaticallyDeal, 0.0f);
	}

	/// <summary>
	/// Shows one stake on the hand guides while every bet hand has the same stake, bonus included,
	/// or the high stake (first hands) and the low one when they differ. Hands with no stake are
	/// left out, so one credit on hand 0 shows 1.
	/// </summary>
	public void UpdateBetNumbers()
	{
		int iHigh = 0;
		int iLow = 0;

		for (int i = 0; i < GetNumberOfHandsAvailable(); ++i)
		{
			int iBet = GetCurrentBetIncludingBonus(i);

			if (iBet > 0)
			{
				if (iLow == 0 || iBet < iLow)
					iLow = iBet;

				if (iBet > iHigh)
					iHigh = iBet;
			}
		}

		SetBetState(iHigh != iLow, iHigh, iLow);
	}

	protected virtual void SetBetState(bool isSplit, int betOne, int betTwo)
	{
		SetBetSide(isSplit, betOne, betTwo, NonSplitBackground_left, NonSplitText_left, SplitBackground_left, SplitTextLeft_left, SplitTextRight_left);
		SetBetSide(isSplit, betOne, betTwo, NonSplitBackground_right, NonSplitText_right, SplitBackground_right, SplitTextLeft_right, SplitTextRight_right);
	}

	private void SetBetSide(bool isSplit, int betOne, int betTwo, PackedSprite NonSplitBackground, SpriteText NonSplitText, PackedSprite SplitBackground, SpriteText SplitTextLeft, SpriteText SplitTextRight)
	{
		// A side whose labels the scene does not hold is left alone.
		if (NonSplitBackground == null || NonSplitText == null || SplitBackground == null || SplitTextLeft == null || SplitTextRight == null)
			return;

		SplitBackground.renderer.enabled = isSplit;
		SplitTextLeft.renderer.enabled = isSplit;
		SplitTextRight.renderer.enabled = isSplit;
		NonSplitBackground.renderer.enabled = !isSplit;
		NonSplitText.renderer.enabled = !isSplit;

		NonSplitText.Text = betOne.ToString();
		SplitTextLeft.Text = betOne.ToString();
		SplitTextRight.Text = betTwo.ToString();
	}
}
