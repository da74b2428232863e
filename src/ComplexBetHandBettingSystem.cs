/*
 * Keeps one stake per hand for a multi-hand game, stepped by a hands button and a bet-per-hand
 * button or set to the top by Bet Max. A stake above MaximumBetPerHand is split in SetBet into a
 * capped base in Bets and BonusBetPerHand in BonusBets, which marks the bonus as active and
 * announces it. SetBet is the path the step buttons use to rewrite both arrays, the labels, the
 * hands button's enabled state and DealingSystem's per-hand bets. SetNumberOfHandsAvailable must
 * run first to allocate the arrays.
 */
using UnityEngine;

public class ComplexBetHandBettingSystem : BettingSystem 
{
	private UIButton SelectHandsButton;
	private UIButton BetPerHandButton;
	private UIButton BetMaxButton;

	private SpriteText SelectHandsLabel;
	private SpriteText BetPerHandLabel;

	/// <summary>
	/// One base stake per hand slot, capped at MaximumBetPerHand; a hand counts as bet when its
	/// entry is above zero.
	/// </summary>
	protected int[] Bets;
	/// <summary>
	/// Holds BonusBetPerHand for each bet hand whose stake passed the non-bonus limit, otherwise 0.
	/// </summary>
	protected int[] BonusBets;

	protected int HandsBet;
	protected int BetPerHand;



	public ComplexBetHandBettingSystem()
	{
	}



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

    public override void SetNumberOfHandsAvailable(int iNum)
	{
        NumberOfHandsAvailable = iNum;

		Bets = new int[NumberOfHandsAvailable];
		BonusBets = new int[NumberOfHandsAvailable];

		HandsBet = 1;
		BetPerHand = 1;
	}

	/// <summary>
	/// Unlike the line-based system, each hand bet is one virtual hand.
	/// </summary>
	public override int GetVirtualHands()
	{
		return HandsBet;
	}
	
	public override int GetHandsBet()
	{
		return HandsBet;
	}
	
	public override int GetBetPerHand()
	{
		return BetPerHand;
	}

	/// <summary>
	/// Pushes the counters set by SetNumberOfHandsAvailable, one hand at one credit, out through
	/// SetBet.
	/// </summary>
	public override void SetInitialBet()
	{
		SetBet ();
	}

	public override void SelectHandsLabelAnnounced(SpriteText L)
	{
		SelectHandsLabel = L;
	}

	public override void BetPerHandLabelAnnounced(SpriteText L)
	{
		BetPerHandLabel = L;
	}

	public override void SelectHandsButtonAnnounced(UIButton B)
	{
		SelectHandsButton = B;

        B.scriptWithMethodToInvoke = this;
        B.methodToInvoke = "SelectHandsClicked";

        B.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	}

	public override void BetPerHandButtonAnnounced(UIButton B)
	{
		BetPerHandButton = B;
		
        B.scriptWithMethodToInvoke = this;
        B.methodToInvoke = "BetPerHandClicked";

        B.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	}
	
	public override void BetMaxButtonAnnounced(UIButton B)
	{
		BetMaxButton = B;

        B.scriptWithMethodToInvoke = this;

        B.methodToInvoke = "BetMaxClicked";
        B.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	}

    /// <summary>
    /// Hand 0 always counts; each later hand counts when its base stake is above zero.
    /// </summary>
    protected override void AnnounceHandsBet(float f)
    {
        int iHandsBetCount = 1;

        for (int i = 1; i < Bets.Length; ++i)
        {
            if (Bets[i] > 0)
                ++iHandsBetCount;
        }
        
        GameStateManagerBehaviour.SetHandsBet(iHandsBetCount);
    }

    protected override void CreateInstance()
	{
		BettingSystem.Instance = this;
	}
	
	public override BetSystemType GetBetSystemType()
	{
		return BetSystemType.Hands_Bet;
	}
	
	public override int GetCurrentBetIncludingBonus(int iHand)
	{
		return Bets[iHand] + BonusBets[iHand];
	}
	
	/// <summary>
	/// With IgnoreBonusInPayTables set, callers see only the capped base stake.
	/// </summary>
	public override int GetCurrentBet(int iHand)
	{
        if (IgnoreBonusInPayTables)
        {
            return Bets[iHand];
        }

		return Bets[iHand] + BonusBets[iHand];
	}

	/// <summary>
	/// The limit comes from GameStateManagerBehaviour.GetHandsAvailable rather than the array
	/// length. One more hand costs BetPerHand, so at 3 per hand cash must reach the total bet plus
	/// 3; at the limit the count wraps to 1 with no cash test.
	/// </summary>
	public void SelectHandsClicked()
	{
        if ( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
		{
            Messenger<float>.Broadcast( MessengerMessageType.DisableStopLight, 0 );

            Messenger<float>.Broadcast( MessengerMessageType.HideAllHeldIndicators, 0 );

			if ( HandsBet < GameStateManagerBehaviour.GetHandsAvailable() )
			{
				if ( GameStateManagerBehaviour.GetCash() >= BetPerHand + GameStateManagerBehaviour.GetTotalBet() )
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

            if (AnyBetButtonPressed == false)
            {
                Messenger<int>.Broadcast( MessengerMessageType.HideWinnings, 0 );
                
                DealingSystem.GetInstance().HideAllCards();
                
                SetAnyBetButtonPressed(true);
            }
		}
	}

	/// <summary>
	/// The step depends on where the stake stands. At 1 per hand with hands still unbet, the press
	/// fills every available hand at 1 instead of raising the stake. Below the non-bonus maximum it
	/// adds one credit per bet hand. At the non-bonus maximum it jumps straight to the bonus total,
	/// costing HandsBet times BonusBetPerHand. At the top it wraps to 1. With maximum 5, bonus 1
	/// and three hands, a press at 5 needs 3 more credits and sets 6.
	/// </summary>
	public void BetPerHandClicked()
	{
		if ( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
		{
            Messenger<float>.Broadcast( MessengerMessageType.DisableStopLight, 0 );

            Messenger<float>.Broadcast( MessengerMessageType.HideAllHeldIndicators, 0 );

			if ( BetPerHand < BettingSystem.GetInstance().GetMaximumBetPerHand ( true ) )
			{
				if ( BetPerHand == 1 )
				{
					if ( HandsBet < GameStateManagerBehaviour.GetHandsAvailable() )
					{
						// This test compares cash with the number of available hands, one credit
						// each.
						if ( GameStateManagerBehaviour.GetCash() >= GameStateManagerBehaviour.GetHandsAvailable() )
						{
                            AudioManagerBehaviour.PlayButtonClick();

							BetPerHand = 1;

							HandsBet = GameStateManagerBehaviour.GetHandsAvailable();
							
							SetBet ();

                    		Messenger<float>.Broadcast( MessengerMessageType.UpdateBetPreviews, 0 );
						}

			            if (AnyBetButtonPressed == false)
			            {
                            Messenger<int>.Broadcast( MessengerMessageType.HideWinnings, 0 );
                            
                            SetAnyBetButtonPressed(true);
			            }
					}
					else
					{
						if ( GameStateManagerBehaviour.GetCash() >= HandsBet + GameStateManagerBehaviour.GetTotalBet() )
						{
                            AudioManagerBehaviour.PlayButtonClick();

							++BetPerHand;
							
							SetBet ();

                            Messenger<float>.Broadcast( MessengerMessageType.UpdateBetPreviews, 0 );
						}

			            if (AnyBetButtonPressed == false)
			            {
                            Messenger<int>.Broadcast( MessengerMessageType.HideWinnings, 0 );
                            
                            SetAnyBetButtonPressed(true);
			            }
					}
				}
				else if ( BetPerHand < BettingSystem.GetInstance().GetMaximumBetPerHand ( true ) )
				{
					if ( BetPerHand < BettingSystem.GetInstance().GetMaximumBetPerHand ( false ) )
					{
						if ( GameStateManagerBehaviour.GetCash() >= HandsBet + GameStateManagerBehaviour.GetTotalBet() )
						{
                            AudioManagerBehaviour.PlayButtonClick();

							++BetPerHand;
							
							SetBet ();

                            Messenger<float>.Broadcast( MessengerMessageType.UpdateBetPreviews, 0 );
						}
					}
					else
					{
						if ( GameStateManagerBehaviour.GetCash() >= HandsBet * BettingSystem.GetInstance().GetBonusBetPerHand() + GameStateManagerBehaviour.GetTotalBet() )
						{
                            AudioManagerBehaviour.PlayButtonClick();

							BetPerHand = BettingSystem.GetInstance().GetMaximumBetPerHand ( true );
							
							SetBet ();

                            Messenger<float>.Broadcast( MessengerMessageType.UpdateBetPreviews, 0 );
						}
					}
				}
			}
			else
			{
                AudioManagerBehaviour.PlayButtonClick();
				
				BetPerHand = 1;
				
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
	/// Needs bInitialized and cash for every available hand at the full stake plus bonus, so 4
	/// hands at 5 plus 1 need 24; it then deals at once.
	/// </summary>
	public void BetMaxClicked()
	{
		if ( bInitialized && GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
		{
			if ( GameStateManagerBehaviour.GetCash() >= GameStateManagerBehaviour.GetHandsAvailable () * ( MaximumBetPerHand + BonusBetPerHand ) )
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
	/// The bonus state is first cleared and announced as off, then set again by any hand that
	/// passes the limit, so it reflects only the current stake.
	/// </summary>
	private void SetBet()
	{
        PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, false);

        bBonusBetActive = false;

		if ( SelectHandsLabel != null )
		{
			SelectHandsLabel.Text = HandsBet.ToString();
		}

		if ( BetPerHandLabel != null )
		{
			BetPerHandLabel.Text = BetPerHand.ToString();
		}

		// Once every hand is bet above 1 credit, the hands button is disabled until the stake
		// drops back to 1.
		if ( HandsBet == GameStateManagerBehaviour.GetHandsAvailable () )
		{
			if ( BetPerHand > 1 )
			{
				if ( SelectHandsButton != null )
				{
					SelectHandsButton.controlIsEnabled = false;
				}
			}
			else
			{
				if ( SelectHandsButton != null )
				{
					SelectHandsButton.controlIsEnabled = true;
				}
			}
		}
		else
		{
			if ( SelectHandsButton != null )
			{
				SelectHandsButton.controlIsEnabled = true;
			}
		}

		for ( int i = 0; i < Bets.Length; ++i )
		{
			if ( i < HandsBet )
			{
				Bets[i] = BetPerHand;
				
				// With maximum 5, bonus 1 and BetPerHand 6, the hand stores 5 in Bets and 1 in
				// BonusBets.
				if ( Bets[i] > GetMaximumBetPerHand ( false ) )
				{
					Bets[i] = GetMaximumBetPerHand ( false );
					
					BonusBets[i] = BonusBetPerHand;

                    PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);

					bBonusBetActive = true;
				}
				else
				{
					BonusBets[i] = 0;
				}
				
                // DealingSystem receives the full stake, base plus bonus, not the split values.
                DealingSystem.GetInstance().SetHandBet( i, BetPerHand );
			}
			else
			{
				// BonusBets is cleared for hands that are not bet.
				Bets[i] = 0;
				BonusBets[i] = 0;
                DealingSystem.GetInstance().SetHandBet( i, 0 );
			}
		}

        Messenger<float>.Broadcast(MessengerMessageType.TestBetButtons, 0);
    }

	/// <summary>
	/// Sets every slot of Bets, whose length is NumberOfHandsAvailable, to the full stake without
	/// going through SetBet, so the bonus flag is only set here, never cleared, and TestBetButtons
	/// is not sent. The split happens only when BonusBetPerHand is above zero, since otherwise the
	/// total equals the non-bonus limit.
	/// </summary>
	private void BetMax()
	{
        AudioManagerBehaviour.PlayBetMaxSound();

		int total = BettingSystem.GetInstance().GetMaximumBetPerHand ( true );

		BetPerHand = total;
		
		HandsBet = Bets.Length ;

		if ( SelectHandsLabel != null )
		{
			SelectHandsLabel.Text = HandsBet.ToString();
		}

		if ( BetPerHandLabel != null )
		{
			BetPerHandLabel.Text = BetPerHand.ToString();
		}

		for ( int i = 0; i < Bets.Length; ++i )
		{
			Bets[i] = total;
		
			if ( Bets[i] > GetMaximumBetPerHand ( false ) )
			{
				Bets[i] = GetMaximumBetPerHand ( false );

				BonusBets[i] = BonusBetPerHand;

                PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);

				bBonusBetActive = true;
			}

            DealingSystem.GetInstance().SetHandBet( i, total );
		}
	}
}
