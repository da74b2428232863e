/*
 * Keeps a nine-line-per-hand bet for a multi-hand game: a hands count, a lines count and a bet per
 * line, stepped by three tap-wired buttons or set to the top by Bet Max. Each step goes through
 * SetBet, which rewrites the Bets grid, mirrors every cell into DealingSystem with SetHandBet,
 * refreshes the three labels and broadcasts TestBetButtons. Lookups made with a dealt-hand index
 * map three virtual hands onto one betting row. SetNumberOfHandsAvailable must run before any bet
 * is set or read, since it allocates both grids.
 */
using UnityEngine;

public class BasicBetLineHandBettingSystem : BettingSystem 
{
	protected const int MaximumLinesPerHand = 9;

	/// <summary>
	/// Stake per line, indexed [hand row, line]; a row counts as bet when its column 0 is above
	/// zero, which AnnounceHandsBet and GetCurrentBet rely on.
	/// </summary>
	private int[,] Bets;
	/// <summary>
	/// Allocated with all cells zero; GetCurrentBetIncludingBonus adds its column 0 to the matching
	/// Bets cell.
	/// </summary>
	private int[,] BonusBets;

	/// <summary>
	/// The three counters run from 1 up to their limits (MaximumLinesPerHand,
	/// NumberOfHandsAvailable, MaximumBetPerHand) and wrap back to 1 on a press at the limit.
	/// </summary>
	private int LinesBet;
	private int HandsBet;
	private int BetPerLine;



	
    private UIButton SelectHandsButton;
    private UIButton SelectLinesButton;
    private UIButton BetPerLineButton;
	private UIButton BetMaxButton;
	
	private SpriteText BetPerLineLabel;
    private SpriteText SelectLinesLabel;
    private SpriteText SelectHandsLabel;



	public BasicBetLineHandBettingSystem()
	{
	}



	/// <summary>
	/// Registers the shared base listeners plus the any-bet reset and force messages; OnDisable
	/// removes each of them again.
	/// </summary>
	private void OnEnable()
	{
		OnBaseEnable();

        Messenger<float>.AddListener(MessengerMessageType.ResetAnyBetButtonPressed, ResetAnyBetButtonPressed);
        Messenger<float>.AddListener(MessengerMessageType.ForceAnyBetButtonPressed, ForceAnyBetButtonPressed);
	}

	private void OnDisable()
	{
		OnBaseDisable();

        Messenger<float>.RemoveListener(MessengerMessageType.ResetAnyBetButtonPressed, ResetAnyBetButtonPressed);
        Messenger<float>.RemoveListener(MessengerMessageType.ForceAnyBetButtonPressed, ForceAnyBetButtonPressed);
	}

    /// <summary>
    /// Allocates both grids for iNum rows and resets all counters to 1 without calling SetBet, so
    /// labels and DealingSystem keep their old values until SetInitialBet or a button press runs.
    /// </summary>
    public override void SetNumberOfHandsAvailable(int iNum)
	{
        NumberOfHandsAvailable = iNum;

		Bets = new int[NumberOfHandsAvailable, MaximumLinesPerHand];
		BonusBets = new int[NumberOfHandsAvailable, MaximumBetPerHand];

		HandsBet = 1;
		BetPerLine = 1;
		LinesBet = 1;
	}

	public override int GetMaximumLinesPerHand()
	{
		return MaximumLinesPerHand;
	}

	/// <summary>
	/// Called one frame after Start by the base coroutine; pushes one hand, one line and one credit
	/// per line through SetBet.
	/// </summary>
	public override void SetInitialBet()
	{
		HandsBet = 1;
		BetPerLine = 1;
		LinesBet = 1;

		SetBet();
        Messenger<float>.Broadcast( MessengerMessageType.UpdateBetPreviews, 0 );

    }

	public override int GetLinesBet()
	{
		return LinesBet;
	}

	public override int GetHandsBet()
	{
		return HandsBet;
	}

	public override int GetBetPerHand()
	{
		return BetPerLine;
	}

	public override void BetPerLineLabelAnnounced(SpriteText L)
	{
		BetPerLineLabel = L;
	}

	public override void SelectLinesLabelAnnounced(SpriteText L)
	{
		SelectLinesLabel = L;
	}

	public override void SelectHandsLabelAnnounced(SpriteText L)
	{
		SelectHandsLabel = L;
	}

	public override void BetPerLineButtonAnnounced(UIButton B)
	{
		BetPerLineButton = B;

        // The button calls the method named by this string on tap, so the string must keep
        // matching the method's name.
        B.scriptWithMethodToInvoke = this;
        B.methodToInvoke = "BetPerLineClicked";

        B.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	}

	public override void SelectLinesButtonAnnounced(UIButton B)
	{
		SelectLinesButton = B as UIButton;

        B.scriptWithMethodToInvoke = this;
        B.methodToInvoke = "SelectLinesClicked";

        B.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	}

	public override void SelectHandsButtonAnnounced(UIButton B)
	{
		SelectHandsButton = B;

        B.scriptWithMethodToInvoke = this;
        B.methodToInvoke = "SelectHandsClicked";

        B.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	}

    // This actually corresponds to the button that changes the bet per line,
    // But the above nomenclature is preserved otherwise.
    public override void BetPerHandButtonAnnounced(UIButton B)
    {
        BetPerLineButton = B as UIButton;

        B.scriptWithMethodToInvoke = this;
        B.methodToInvoke = "BetPerLineClicked";

        B.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
    }

    public override void BetMaxButtonAnnounced(UIButton B)
    {
        BetMaxButton = B as UIButton;

        B.scriptWithMethodToInvoke = this;
        B.methodToInvoke = "BetMaxClicked";

        B.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
    }

	public override int GetHandsToDrawTo()
	{
		// Each hand bet stands for three virtual hands, so HandsBet 2 gives 6 hands to draw.
		return GetHandsBet() * 3;
	}

	public override int GetVirtualHands()
	{
		return GetHandsBet() * 3;
	}

    /// <summary>
    /// Row 0 is counted as bet without checking; each later row counts when its first line has a
    /// stake. With column 0 holding [1, 0, 2], the result is 2.
    /// </summary>
    protected override void AnnounceHandsBet(float f)
    {
        int iHandsBetCount = 1;

        if (NumberOfHandsAvailable > 1)
        {
            for (int i = 1; i < NumberOfHandsAvailable; ++i)
            {
                if (Bets[i, 0] > 0)
                    ++iHandsBetCount;
            }
        }

        GameStateManagerBehaviour.SetHandsBet(iHandsBetCount);
    }

    public override void CollectAllBets()
    {
        for (int i = 0; i < GetNumberOfHandsAvailable(); ++i)
        {
            int bet = 0;
            for (int j = 0; j < MaximumLinesPerHand; ++j)
            {
                // i is a game here, not a dealt hand, so its own row of Bets is read.
                bet += Bets[i, j];
            }

            if ( bet > 0 )
            {
                GameStateManagerBehaviour.CollectBet(bet);
            }
        }
    }

    protected override void CreateInstance()
	{
		BettingSystem.Instance = this;
	}

	public override BetSystemType GetBetSystemType()
	{
		return BetSystemType.Lines_Hands_Bet;
	}

	public override int GetCurrentBetIncludingBonus(int iHand)
	{
		// Folds a virtual hand index back to its betting row by dropping the remainder: iHand 7
		// gives (7 - 1) / 3 = 2, so virtual hands 6, 7 and 8 all read row 2.
		int realHand = ( iHand - iHand % 3 ) / 3;

		return Bets[realHand, 0] + BonusBets[realHand, 0];
	}

	public override int GetCurrentBet(int iHand)
	{
		int realHand = ( iHand - iHand % 3 ) / 3;

		return Bets[realHand, 0];
	}
	
	public override int GetCurrentBet(int iHand, int iLine)
	{
		int realHand = ( iHand - iHand % 3 ) / 3;

		return Bets[realHand, iLine];
	}



	/// <summary>
	/// Steps the line count while waiting for a deal. One more line costs BetPerLine on each bet
	/// hand, so with BetPerLine 2 and HandsBet 3 cash must reach the total bet plus 6. At nine
	/// lines the press wraps to one line with no cash test.
	/// </summary>
	public void SelectLinesClicked()
	{
		if ( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
		{
            Messenger<float>.Broadcast( MessengerMessageType.DisableStopLight, 0 );

			if ( LinesBet < MaximumLinesPerHand )
			{
                if (GameStateManagerBehaviour.GetCash() >= BetPerLine * HandsBet + GameStateManagerBehaviour.GetTotalBet())
				{
					++LinesBet;
	
                    LineAudioManager.PlaySelectLineSound(LinesBet);

					SetBet ();

                    Messenger<float>.Broadcast( MessengerMessageType.UpdateBetPreviews, 0 );
				}
			}
			else
			{
				LinesBet = 1;

                LineAudioManager.PlaySelectLineSound(LinesBet);

				SetBet ();

                Messenger<float>.Broadcast( MessengerMessageType.UpdateBetPreviews, 0 );
			}

		    // The first bet press after ResetAnyBetButtonPressed clears the last round's winnings
		    // and cards; later presses skip this until the flag is reset.
		    if (AnyBetButtonPressed == false)
		    {
                Messenger<int>.Broadcast( MessengerMessageType.HideWinnings, 0 );
                
                DealingSystem.GetInstance().HideAllCards();
                
                SetAnyBetButtonPressed(true);
		    }
		}
	}

	/// <summary>
	/// One more hand costs a full hand's stake, LinesBet times BetPerLine; at
	/// NumberOfHandsAvailable the count wraps to 1. SpinSelectGame goes out with the current count
	/// even when the cash test blocks the step.
	/// </summary>
	public void SelectHandsClicked()
	{
		if ( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
		{
            Messenger<float>.Broadcast( MessengerMessageType.DisableStopLight, 0 );

			if ( HandsBet < NumberOfHandsAvailable )
			{
				if ( GameStateManagerBehaviour.GetCash() >= LinesBet * BetPerLine + GameStateManagerBehaviour.GetTotalBet() )
				{
                    AudioManagerBehaviour.PlayButtonClick();

					++HandsBet;

					SetBet ();

                    Messenger<float>.Broadcast( MessengerMessageType.UpdateBetPreviews, 0 );
				}
			}
			else
			{
                AudioManagerBehaviour.PlayButtonClick();

				HandsBet = 1;

				SetBet ();

                Messenger<float>.Broadcast( MessengerMessageType.UpdateBetPreviews, 0 );
			}

            PublicMessenger<int>.Broadcast(PublicMessengerMessageType.SpinSelectGame, HandsBet);

		    if (AnyBetButtonPressed == false)
		    {
                Messenger<int>.Broadcast( MessengerMessageType.HideWinnings, 0 );
                
                DealingSystem.GetInstance().HideAllCards();
                
                SetAnyBetButtonPressed(true);
		    }
		}
	}

	/// <summary>
	/// Raising the bet per line by one costs one credit per line per bet hand, so 5 lines on 2
	/// hands needs the total bet plus 10 in cash.
	/// </summary>
	public void BetPerLineClicked()
	{
		if ( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
		{
            Messenger<float>.Broadcast( MessengerMessageType.DisableStopLight, 0 );

			if ( BetPerLine < MaximumBetPerHand )
			{
				if ( GameStateManagerBehaviour.GetCash() >= LinesBet * HandsBet + GameStateManagerBehaviour.GetTotalBet() )
				{
					++BetPerLine;

                    LineAudioManager.PlayBetPerLineSound(BetPerLine);

					SetBet ();

                    Messenger<float>.Broadcast( MessengerMessageType.UpdateBetPreviews, 0 );
				}
			}
			else
			{
				BetPerLine = 1;

                LineAudioManager.PlayBetPerLineSound(BetPerLine);

				SetBet ();

                Messenger<float>.Broadcast( MessengerMessageType.UpdateBetPreviews, 0 );
			}

		    if (AnyBetButtonPressed == false)
		    {
                Messenger<int>.Broadcast( MessengerMessageType.HideWinnings, 0 );
                
                DealingSystem.GetInstance().HideAllCards();
                
                SetAnyBetButtonPressed(true);
		    }
		}
	}

	/// <summary>
	/// Acts only after a pay table has been viewed, which sets bInitialized in the base. When cash
	/// covers the full stake it maxes every line of every hand and deals at once through
	/// OnAutoDeal; winnings and cards are cleared on the first press whether or not the cash test
	/// passed.
	/// </summary>
	public void BetMaxClicked()
	{
		if ( bInitialized && GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
		{
			// The cash test covers the stake that BetMax is about to set: every line of every hand
			// at the maximum bet per line.
			if ( GameStateManagerBehaviour.GetCash() >= GameStateManagerBehaviour.GetHandsAvailable () * MaximumLinesPerHand * MaximumBetPerHand )
			{
                AudioManagerBehaviour.PlayButtonClick();

				BetMax();

                OnAutoDeal(0);
                
                Messenger<float>.Broadcast( MessengerMessageType.UpdateBetPreviews, 0 );
			}

		    if (AnyBetButtonPressed == false)
		    {
                Messenger<int>.Broadcast( MessengerMessageType.HideWinnings, 0 );
                
                DealingSystem.GetInstance().HideAllCards();
                
                SetAnyBetButtonPressed(true);
		    }
		}
	}
	
	/// <summary>
	/// Cell [i, j] gets BetPerLine only when j &lt; LinesBet and i &lt; HandsBet, otherwise 0, so
	/// the whole grid is rewritten on each call. With 2 hands and 3 lines bet at 4, cells [0..1,
	/// 0..2] hold 4 and all others 0.
	/// </summary>
	private void SetBet()
	{
		if ( BetPerLineLabel != null )
		{
			BetPerLineLabel.Text = BetPerLine.ToString();
		}

		if ( SelectLinesLabel != null )
		{
            SelectLinesLabel.Text = LinesBet.ToString();
        }

		if ( SelectHandsLabel != null )
		{
            SelectHandsLabel.Text = HandsBet.ToString();
        }

		for ( int i = 0; i < NumberOfHandsAvailable; ++i )
		{
			for ( int j = 0; j < MaximumLinesPerHand; ++j )
			{
				if ( j < LinesBet )
				{
					if ( i < HandsBet )
					{
						Bets [i, j] = BetPerLine;
                        DealingSystem.GetInstance().SetHandBet( i, j, BetPerLine );
					}
					else
					{
						Bets [i, j] = 0;
                        DealingSystem.GetInstance().SetHandBet( i, j, 0 );
					}
				}
				else
				{
					Bets [i, j] = 0;
                    DealingSystem.GetInstance().SetHandBet( i, j, 0 );
				}
			}
		}

	    // The stop light is turned on only when all three counters sit at their limits, the same
	    // state Bet Max leaves.
	    if (BetPerLine == MaximumBetPerHand && LinesBet == MaximumLinesPerHand && HandsBet == NumberOfHandsAvailable)
	    {
            Messenger<bool>.Broadcast( MessengerMessageType.EnableStopLight, true );
        }

        Messenger<float>.Broadcast(MessengerMessageType.TestBetButtons, 0);
	}

	/// <summary>
	/// Sets the counters and grid directly rather than through SetBet, so EnableStopLight and
	/// TestBetButtons are not broadcast here; BetMaxClicked's OnAutoDeal call enables the stop
	/// light.
	/// </summary>
	protected void BetMax()
	{
        AudioManagerBehaviour.PlayBetMaxSound();

		BetPerLine = MaximumBetPerHand;

		if ( BetPerLineLabel != null )
		{
			BetPerLineLabel.Text = BetPerLine.ToString();
		}

		LinesBet = MaximumLinesPerHand;

        if (SelectLinesLabel != null)
        {
            SelectLinesLabel.Text = LinesBet.ToString();
        }

        // HandsBet is raised with or without the hands label, as every slot below is filled.
        HandsBet = NumberOfHandsAvailable;

        if (SelectHandsLabel != null)
        {
            SelectHandsLabel.Text = HandsBet.ToString();
            // This broadcast is sent only when a hands label has been announced.
            PublicMessenger<int>.Broadcast(PublicMessengerMessageType.SpinSelectGame, HandsBet);
        }

		for ( int i = 0; i < NumberOfHandsAvailable; ++i )
		{
			for ( int j = 0; j < MaximumLinesPerHand; ++j )
			{
				Bets[i,j] = MaximumBetPerHand;
                DealingSystem.GetInstance().SetHandBet( i, j, MaximumBetPerHand );
			}
		}
	}
	
}
