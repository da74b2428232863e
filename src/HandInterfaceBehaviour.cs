/*
 * Drives the on-screen part of one poker hand: card buttons and sprites, hold markers, the result
 * label and win indicator, and whether the hand is enabled by its bet. HandInterfaceBehaviour
 * holds the shared logic. Subclasses override the virtual Show, SetCurrentBet and ToggleHold hooks
 * and call the Base helpers. A subclass Start must call StartBase, which sizes the per-card arrays
 * to CardButtons and hides the indicators. Clicks and hold changes go through the DealingSystem
 * given to SetManager, and activation, indicator hiding and win selection are announced over
 * PublicMessenger with the hand index.
 */
using UnityEngine;

public class ColoredBGNoBetHandInterfaceBehaviour : HandInterfaceBehaviour
	{
	public PackedSprite ResultSprite;
	
	public override void Disable ()
		{
		BaseDisable();
		}
	public override void Enable ()
		{
		BaseEnable();
		}

	#region Overrides
	void Start ()
		{
		// StartBase runs first so the per-card arrays exist; the result sprite then starts hidden.
		StartBase();

		if ( ResultSprite != null )
			ResultSprite.Hide( true );
		}
	public override void SetCurrentBet (int iBet)
		{
		BaseSetCurrentBet (iBet);
		}
	public override void ShowStandardEvaluation (EvalManagerBehaviour.HandResultType Result)
		{
		if ( ResultSprite != null ) {
			ResultSprite.Hide( false );

			Color C = GetResultColor( Result );

			ResultSprite.Color = C;
			}
		}
	/// <summary>
	/// Maps every result to white; subclasses can override it to colour results differently.
	/// </summary>
	public virtual UnityEngine.Color GetResultColor (EvalManagerBehaviour.HandResultType Result)
		{
		switch ( Result ) {
			default:
				return Color.white;
			}
		}
	public override void ShowProspectiveEvaluation (int PretendWinnings)
		{
		}
	public override void ShowFinalEvaluation (EvalManagerBehaviour.HandResultType Result)
		{
		// Behaves the same as ShowStandardEvaluation: reveal the sprite and tint it by result.
		if ( ResultSprite != null ) {
			ResultSprite.Hide( false );
			Color rColor = GetResultColor( Result );
			ResultSprite.Color = rColor;
			}
		}

	public override void ShowWinnings (EvalManagerBehaviour.HandResultType Result, int iWinnings)
		{
		}
	public override void HideHandIndicator ()
		{
		// Only the result sprite is hidden, and the base labels and buttons are left as they are,
		// but listeners still receive HideWinIndicators for this hand.
		if ( ResultSprite != null )
			ResultSprite.Hide( true );
		PublicMessenger<int>.Broadcast( PublicMessengerMessageType.HideWinIndicators, HandIndex );
		}
	#endregion
	}

/// <summary>
/// Tracks the deal-round and draw-round bets separately and shows their sum on both bet indicators.
/// </summary>
public class DealDrawSplitHandInterfaceBehaviour : StandardSplitHandInterfaceBehaviour
	{
	private int DealBet;
	private int DrawBet;
	
	public override void SetCurrentBet (int iBet)
		{
		// The draw bet arrives here, and BaseSetCurrentBet enables or disables the hand from that
		// value alone, not from the sum.
		DrawBet = iBet;
		BaseSetCurrentBet (iBet);
		UpdateText();
		}
	public override void SetCurrentBetOnDeal (int iBet)
		{
		DealBet = iBet;
		UpdateText();
		}
	public override void ShowStandardEvaluation (EvalManagerBehaviour.HandResultType Result)
		{
		if ( WinIndicatorLabel != null ) {
			// While dealing, the deal indicator button replaces the regular one; in any other
			// state it is the other way round.
			if ( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing ) {
				HandIndicatorButton.Hide( true );
				DealHandIndicatorButton.Hide( false );
				}
			else{
				HandIndicatorButton.Hide( false );
				DealHandIndicatorButton.Hide( true );	
				}
			
			HandIndicatorLabel.Hide( false );
			
			string SHIL = SetHandIndicatorLabel( Result );
			HandIndicatorLabel.Text = SHIL;
			Debug.LogWarning( "Hand " + HandIndex + " " + "ShowStandardEvaluation " + SHIL );
			}
		}
	public override void ShowFinalEvaluation (EvalManagerBehaviour.HandResultType Result)
		{
		Debug.LogWarning( "Show Final Evaluation " + Result );
		BaseShowFinalEvaluation( Result );
		}
	
	private void UpdateText()
		{
		// e.g. DealBet 2 and DrawBet 3 show "5" on both indicators.
		GoldBetIndicator.spriteText.Text = (DealBet + DrawBet).ToString();
		SilverBetIndicator.spriteText.Text = ( DealBet + DrawBet ).ToString();
		}

	/// <summary>
	/// Every hand's indicator is cleared before the hold flips. When the card becomes held, each
	/// position of hand 0 that is not held is hidden in the other hands. Hands 1 up to the bet hand
	/// count then receive the held card through DealSpecific, and ShowOtherHands mirrors it.
	/// Returns true for held, false for released.
	/// </summary>
	public override bool ToggleHold (int iCardIndex, Card C)
		{
		// disable other indicators first on not-0 hands
		for ( int H = 0; H < Manager.Hands.Length; H++ )
			Manager.Hands[H].Interface.HideHandIndicator();

		HeldIndicators[iCardIndex].Hide( !HeldIndicators[iCardIndex].IsHidden() );
		if ( !HeldIndicators[iCardIndex].IsHidden() ) {
			//	show that card in the other hands.
			int NumHands = Manager.GetHandsBet();
			for ( int i = 0; i < 5; i++ ) {
				if ( Manager.Hands[0].GetCard( i ).IsHeld() == false ) {
					Manager.HideOtherHands( i );

					}
				}
			for ( int i = 1; i < NumHands; i++ ) {
				Manager.Hands[i].DealSpecific( iCardIndex, C, true, true );
				}

			Manager.ShowOtherHands( iCardIndex, C );
			return true;
			}
		else {
			Manager.HideOtherHands( iCardIndex );
			}

		return false;
		}
	}

public class HandInterfaceBehaviour : SwipeableObject
{
    public int HandIndex;
    protected DealingSystem Manager;

    public UIButton[] CardButtons;
    public PackedSprite[] HeldIndicators;


    public SpriteText WinIndicatorLabel;
	public UIButton DealHandIndicatorButton;
	public UIButton HandIndicatorButton;
    public SpriteText HandIndicatorLabel;
    /// <summary>
    /// Filled slot by slot through SetCardSprite; created in StartBase with one entry per card
    /// button, so index i matches CardButtons[i].
    /// </summary>
    protected PackedSprite[] CardSprites;

    /// <summary>
    /// Snapshot of each button's enabled flag, written by StoreButtonStates and read back by
    /// RestoreButtonStates.
    /// </summary>
    protected bool[] CardButtonStates;

    private PublicConstants.GameType CurrentGameType;
    protected int Bet;

    protected int Winnings;

    /// <summary>
    /// True as soon as any assigned card button is visible; null slots are skipped.
    /// </summary>
    public virtual bool AreBacksShowing()
    {
        for (int i = 0; i < CardButtons.Length; i++)
        {
            if (CardButtons[i] != null && !CardButtons[i].IsHidden())
            {
                return true;
            }
        }

        return false;
    }

    protected override void OnStart()
    {
        base.OnStart();
    }

    protected override void GetSwipeZones () {
        // The swipe zones are the card buttons' game objects in the same order, so a zone index is
        // a card index for Click.
        this.uiGameObjects = new GameObject[ CardButtons.Length ];
        for ( int i = 0; i < this.CardButtons.Length; i++ ) {
            this.uiGameObjects[ i ] = this.CardButtons[ i ].gameObject;
            }
        }

    public void PauseMainScreen()
        {
        // Storing must come before clearing, or the snapshot would record every button as
        // disabled.
        this.StoreButtonStates();
        this.ClearButtonStates();
        }

    public void UnpauseMainScreen()
        {
        this.RestoreButtonStates();
        }

    public virtual void ClearButtonStates()
    {
        for (int i = 0; i < this.CardButtons.Length; i++)
        {
            this.CardButtons[i].controlIsEnabled = false;
        }
    }

    public virtual void StoreButtonStates()
    {
        for (int i = 0; i < this.CardButtons.Length; i++)
        {
            this.CardButtonStates[i] = this.CardButtons[i].controlIsEnabled;
        }
    }

    public virtual void RestoreButtonStates()
    {
        for (int i = 0; i < this.CardButtons.Length; i++)
        {
            this.CardButtons[i].controlIsEnabled = this.CardButtonStates[i];
        }
    }

    public virtual void SetManager(DealingSystem M)
    {
        Manager = M;
    }

    public int GetHandIndex()
    {
        return HandIndex;
    }

    public virtual void HideAllCards()
    {
        // Indexes CardButtons with the CardSprites count, which matches because StartBase sizes
        // both from CardButtons. Empty sprite slots are skipped, and every button is made visible.
        for (int i = 0; i < CardSprites.Length; i++)
        {
            if (CardSprites[i] != null)
            {
                HideCardSprite(i);
            }
            CardButtons[i].Hide(false);
        }
    }

    public virtual void ShowCardButton(int iCardIndex)
        {
        this.CardButtons[ iCardIndex ].Hide( false );
        }

    public virtual void HideHandIndicator()
    {
        // A hand without a win label has no indicator widgets to hide, but HideWinIndicators is
        // broadcast either way.
        if (WinIndicatorLabel != null)
        {
            WinIndicatorLabel.Hide(true);
            this.HandIndicatorLabel.Hide( true );
            this.HandIndicatorButton.Hide( true );
            this.HandIndicatorButton.controlIsEnabled = false;
			
			if ( this.DealHandIndicatorButton != null ) {
				this.DealHandIndicatorButton.Hide( true );
				this.DealHandIndicatorButton.controlIsEnabled = false;

				}
        }
        PublicMessenger<int>.Broadcast(PublicMessengerMessageType.HideWinIndicators, HandIndex); 
    }
    
    public virtual void HideCard(int iCardIndex)
    {
        CardSprites[iCardIndex].Hide(true);
        // An empty HeldIndicators array means the hand has no hold markers, so only the sprite
        // changes; the methods below follow the same rule.
        if (HeldIndicators.Length > 0)
        {
            HeldIndicators[iCardIndex].Hide(true);
        }
    }

    public virtual void ShowCard(int iCardIndex)
    {

        CardSprites[iCardIndex].Hide(false);
        if (HeldIndicators.Length > 0)
        {
            HeldIndicators[iCardIndex].Hide(false);
        }
    }
    public virtual void ShowHeldIndicators(int iCardIndex)
    {
        if (HeldIndicators.Length > 0)
        {
            HeldIndicators[iCardIndex].Hide(false);
        }
    }
    public virtual void HideHeldIndicators(int iCardIndex)
    {
        if (HeldIndicators.Length > 0)
        {
            HeldIndicators[iCardIndex].Hide(true);
        }
    }
    public virtual void SetCardSprite(int iCardIndex, Card C)
    {
        // The sprite is fetched from the manager for this card and hand; placing it is a separate
        // call to MatchCardPositionAndScale.
        CardSprites[iCardIndex] = Manager.GetFrontSprite(C, HandIndex);
    }

    public virtual void MatchCardPositionAndScale(int iCardIndex)
    {
        UIButton CurButton = CardButtons[iCardIndex];
        // The sprite takes the button's world position moved 10 units along -z, the button's world
        // scale, and its width and height. It is then parented to this hand, and assigning
        // transform.parent keeps the world position just set.
        Vector3 MatchPos = CurButton.transform.position;
        Vector3 MatchScale = CurButton.transform.lossyScale;
        MatchPos.z -= 10f;
        CardSprites[iCardIndex].transform.position = MatchPos;
        CardSprites[iCardIndex].transform.localScale = MatchScale;

        CardSprites[iCardIndex].width = CurButton.width;
        CardSprites[iCardIndex].height = CurButton.height;

        CardSprites[iCardIndex].transform.parent = this.transform;
    }

    public virtual void HideCardSprite(int iCardIndex)
    {
        CardSprites[iCardIndex].Hide(true);
    }

    public virtual void ShowCardSprite(int iCardIndex)
    {
        CardSprites[iCardIndex].Hide(false);
    }

    public virtual void DestroyCardSprite(int iCardIndex)
    {
        // Null slots are skipped.
        if (CardSprites[iCardIndex] != null) Destroy(CardSprites[iCardIndex].gameObject);
    }

    /// <summary>
    /// Empty in the base. Subclasses that should react override it and call BaseDisable or
    /// BaseEnable, so BaseSetCurrentBet only has a visible effect through those overrides.
    /// </summary>
    public virtual void Disable() {}

    protected void BaseDisable()
    {
        PublicMessenger<int>.Broadcast( PublicMessengerMessageType.HandDeactivated, HandIndex );
        foreach (UIButton CB in CardButtons)
        {
            CB.controlIsEnabled = false;
        }
    }
    public virtual void Enable() {}

    protected void BaseEnable()
    {
        PublicMessenger<int>.Broadcast( PublicMessengerMessageType.HandActivated, HandIndex );
        foreach (UIButton CB in CardButtons)
        {
            CB.controlIsEnabled = true;
        }
    }

    /// <summary>
    /// Called from StartBase only when a win label exists; DealHandIndicatorButton is optional
    /// here, HandIndicatorButton is not.
    /// </summary>
    protected virtual void DestroyCollidersOnHandIndicator()
    {
        
            Destroy(HandIndicatorButton.gameObject.collider);
			
			if ( this.DealHandIndicatorButton != null )
				Destroy(DealHandIndicatorButton.gameObject.collider);
	}

    /// <summary>
    /// Must run from a subclass Start before any per-card call, since CardSprites and
    /// CardButtonStates are created here with CardButtons.Length entries. Hold markers and, when
    /// present, the win indicator start hidden.
    /// </summary>
    protected void StartBase()
    {
		OnStart();
		

        CardSprites = new PackedSprite[CardButtons.Length];
        CardButtonStates = new bool[CardButtons.Length];

        for (int i = 0; i < HeldIndicators.Length; i++)
        {
            HeldIndicators[i].Hide(true);
        }

        if (WinIndicatorLabel != null)
        {
            HideHandIndicator();
            DestroyCollidersOnHandIndicator();
        }
    }

    void Update() 
        {
        // Swipe input is processed only on hand 0 and only while the game waits for the draw.
        if ( HandIndex == 0 && GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDraw ) {
            this.UpdateSwipes();
        }
    }
    
    protected override void Click (int i)
        {
        // The click is routed to the manager's hand at this index rather than handled here.
        Manager.Hands[this.HandIndex].Click(i);
        }
    protected virtual void OnEnable()
        {
        // Each listener added here is removed in OnDisable with the same delegate; a subclass
        // overriding either method must call base to keep them paired.
        Messenger<float>.AddListener( MessengerMessageType.HideAllHeldIndicators, HideAllHeldIndicators );
        Messenger<int[]>.AddListener( MessengerMessageType.UpdatePayTable, UpdatePayTable );
        Messenger<PublicConstants.GameType>.AddListener( MessengerMessageType.AnnounceGameType, SetGameType );  
        }
    protected virtual void OnDisable()
        {
        Messenger<float>.RemoveListener( MessengerMessageType.HideAllHeldIndicators, HideAllHeldIndicators );
        Messenger<int[]>.RemoveListener( MessengerMessageType.UpdatePayTable, UpdatePayTable );
        Messenger<PublicConstants.GameType>.RemoveListener( MessengerMessageType.AnnounceGameType, SetGameType );  
        }

    public void SetGameType( PublicConstants.GameType T )
        {
        CurrentGameType = T;
		}

    public void ShowAllHeldIndicators()
        {
        // Only hand 0 shows its hold markers through this call.
        if ( HandIndex == 0 ) {
            foreach ( PackedSprite PS in this.HeldIndicators ) {
                PS.Hide( false );
                }
            }
        }

    /// <summary>
    /// No-op in the base; only subclasses that override it react to the UpdatePayTable message.
    /// </summary>
    protected virtual void UpdatePayTable( int[] Bets ) {}

    protected void HideAllHeldIndicators( float f )
        {
        Debug.Log( "HideAllHeldIndicators" );
        for ( int i = 0; i < this.HeldIndicators.Length; i++ ) {
            this.HeldIndicators[i].Hide( true );
            }
        }

    public int GetWinnings()
        {
        return this.Winnings;
        }
    protected string SetHandIndicatorLabel( EvalManagerBehaviour.HandResultType rResult ) {
        
		// Any result without a case returns the empty string. Some results share a label, such as
		// FourOfAKind_234 and FourOfAKind_234QQ.
		string LabelToUse = string.Empty;

		switch ( rResult ) {
			
			case EvalManagerBehaviour.HandResultType.FourOfAKind_234_BJ:
				LabelToUse = "4 2s,3s,4s + BlackJack";
				break;

			case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces_BJ:
				LabelToUse = "4 Aces + BlackJack";
				break;

			case EvalManagerBehaviour.HandResultType.FourOfAKind_Or_4Jacks:
				LabelToUse = "4 Aces or 4 Jacks";
				break;


			case EvalManagerBehaviour.HandResultType.FourOfAKind_BJ:
				LabelToUse = "4 of a Kind + BlackJack";
				break;
			
			case EvalManagerBehaviour.HandResultType.FiveK_1Deuce:
				LabelToUse = "5K w/ 1 Deuce";
				break;

			case EvalManagerBehaviour.HandResultType.FourOfAKind_Natural:
				LabelToUse = "4K w/ no Deuces";
				break;

			case EvalManagerBehaviour.HandResultType.Flush:
				LabelToUse = "Flush";
				break;
			case EvalManagerBehaviour.HandResultType.FourOfAKind:
				LabelToUse = "4 of a Kind";
				break;
			case EvalManagerBehaviour.HandResultType.FullHouse:
				LabelToUse = "Full House";
				break;
			case EvalManagerBehaviour.HandResultType.JacksOrBetter:
				LabelToUse = "Jacks or Better";
				break;
			case EvalManagerBehaviour.HandResultType.RoyalFlush:
				LabelToUse = "Royal Flush";
				break;

			case EvalManagerBehaviour.HandResultType.Straight:
				LabelToUse = "Straight";
				break;
			case EvalManagerBehaviour.HandResultType.StraightFlush:
				LabelToUse = "Straight Flush";
				break;
			case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
				LabelToUse = "3 of a Kind";
				break;
			case EvalManagerBehaviour.HandResultType.TwoPair:
				LabelToUse = "2 Pair";
				break;

			case EvalManagerBehaviour.HandResultType.FiveK:
				LabelToUse = "5 of a Kind";
				break;

			case EvalManagerBehaviour.HandResultType.FiveOfAKind_3Thru5:
				LabelToUse = "5 3s to 5s";
				break;
			case EvalManagerBehaviour.HandResultType.FiveOfAKind_6ThruK:
				LabelToUse = "5 6s to Ks";
				break;
			case EvalManagerBehaviour.HandResultType.FiveOfAKind_Aces:
				LabelToUse = "5 Aces";
				break;

			case EvalManagerBehaviour.HandResultType.FourOfAKind_234:
				LabelToUse = "4 2s,3s,4s";
				break;
			case EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker:
				LabelToUse = "4 2s,3s,4s w/Ace 2,3,4";
				break;
			case EvalManagerBehaviour.HandResultType.FourOfAKind_234QQ:
				LabelToUse = "4 2s,3s,4s";
				break;
			case EvalManagerBehaviour.HandResultType.FourOfAKind_2ThruT:
				LabelToUse = "4 2s thru 10s";
				break;
			case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK:
				LabelToUse = "4 5s thru Ks";
				break;
			case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruKQQ:
				LabelToUse = "4 5s thru Ks";
				break;
			case EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker:
				LabelToUse = "4 Aces w/ any 2,3,4";	
				break;
			case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces:
				LabelToUse = "4 Aces";
				break;
			case EvalManagerBehaviour.HandResultType.FourOfAKind_JQK:
				LabelToUse = "4 Js,Qs,Ks";
				break;
			case EvalManagerBehaviour.HandResultType.FourOfAKind_QQ:
				LabelToUse = "4 of a kind";
				break;
			case EvalManagerBehaviour.HandResultType.FourTwoPlusAce:
				LabelToUse = "Four Deuces Plus Ace";
				break;
			case EvalManagerBehaviour.HandResultType.FourW:
				LabelToUse = "4 Deuces";
				break;
			case EvalManagerBehaviour.HandResultType.JacksOrBetterOr2Pair:
				LabelToUse = "Jacks / 2 Pair";
				break;
			case EvalManagerBehaviour.HandResultType.Pair5ThruT:
				LabelToUse = "Pair of 5s Thru 10s";
				break;
			case EvalManagerBehaviour.HandResultType.PairAces:
				LabelToUse = "Pair of Aces";
				break;
			case EvalManagerBehaviour.HandResultType.QB:
				LabelToUse = "Queens or Better";
				break;
			case EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild:
				LabelToUse = "Royal Flush no Deuces";
				break;
			case EvalManagerBehaviour.HandResultType.RoyalFlush_Wild:
				LabelToUse = "Royal Flush w/ Deuces";
				break;
			}


		return LabelToUse;
        }
    public void BaseShowStandardEvaluation ( EvalManagerBehaviour.HandResultType Result )
    {
        // Widgets are touched only when a win label exists, so a hand without one shows no result
        // text.
        if (WinIndicatorLabel != null)
        {
            this.HandIndicatorButton.Hide( false );

			this.HandIndicatorLabel.Hide( false );

			string SHIL = SetHandIndicatorLabel( Result );
            HandIndicatorLabel.Text = SHIL;
			Debug.LogWarning( "Hand " + HandIndex + " " + "ShowStandardEvaluation " + SHIL );
            }
        }
    public void BaseShowProspectiveEvaluation ( int PretendWinnings )
        {
		Debug.LogWarning( "Hand " + HandIndex + "ProspectiveEvaluation:" + PretendWinnings);
        if ( WinIndicatorLabel != null ) {
            this.WinIndicatorLabel.Hide( false );
			// The deal button stands in for the regular one only when it exists and this hand's
			// current deal bet is above zero.
			if ( this.DealHandIndicatorButton != null && BettingSystem.GetInstance().GetCurrentDealBet( this.HandIndex ) > 0 )
				this.DealHandIndicatorButton.Hide( false );
			else
				this.HandIndicatorButton.Hide( false );
            WinIndicatorLabel.Text = PretendWinnings.ToString();
            }
		}

    public void BaseShowFinalEvaluation( EvalManagerBehaviour.HandResultType Result )
    {
			if ( WinIndicatorLabel != null )
				{
				this.WinIndicatorLabel.Hide( false );
				this.HandIndicatorButton.Hide( false );
				}
            // Unlike the guarded block above, the result label is written whether or not
            // WinIndicatorLabel is set.
            string SHIL = SetHandIndicatorLabel( Result );
			HandIndicatorLabel.Text = SHIL;
			this.HandIndicatorLabel.Hide( false );

		// CollectWinnings receives the result, this hand's current bet and its index. The amount
		// it returns is kept in Winnings for GetWinnings.
		Winnings = GameStateManagerBehaviour.CollectWinnings(Result, BettingSystem.GetInstance().GetCurrentBet(HandIndex), HandIndex, true);

		if ( Winnings > 0 && WinIndicatorLabel != null ) {
			
			// With per-hand multipliers permitted and a multiplier above 1, Winnings 10 and
			// multiplier 3 show "3 x 10", or "10 x 3 = 30" when ShowAlternateMultipliers is set.
			// Otherwise the label shows the plain amount.
			if ( BettingSystem.GetInstance().bPermitPerHandMultipliers ) {
				int MyHM = DealingSystem.GetInstance().GetHandMultiplier( HandIndex );
				if ( MyHM > 1 )
					if ( !DealingSystem.GetInstance().ShowAlternateMultipliers )
						WinIndicatorLabel.Text = MyHM + " x " + Winnings.ToString();
					else
						WinIndicatorLabel.Text = Winnings.ToString() + " x " + MyHM + " = " + (Winnings * MyHM);
				else WinIndicatorLabel.Text = Winnings.ToString();
				}
			else 
				WinIndicatorLabel.Text = Winnings.ToString();
			}
		Debug.LogWarning( "Hand " + HandIndex + "Show Final Evaluation " + SHIL + " Winnings " + Winnings);
		}
	
	public virtual void ShowStandardEvaluation (EvalManagerBehaviour.HandResultType Result)
		{
		this.BaseShowStandardEvaluation( Result );
		}
	
	public virtual void ShowProspectiveEvaluation (int PretendWinnings)
		{
		this.BaseShowProspectiveEvaluation( PretendWinnings );
		}
	
	public virtual void ShowFinalEvaluation (EvalManagerBehaviour.HandResultType Result)
		{
		this.BaseShowFinalEvaluation( Result );
		}
	public virtual void ShowWinnings (EvalManagerBehaviour.HandResultType Result, int iWinnings)
		{
		this.BaseShowWinnings ( Result, iWinnings );
		}
	public virtual void SetCurrentBetOnDeal (int iBet)
		{ }

	public virtual void SetCurrentBet (int iBet)
		{ this.BaseSetCurrentBet( iBet ); }

	public virtual void SetCurrentBet(int iLine, int iBet) { }

	public void BaseSetCurrentBet (int iBet)
		{
		// Raising the bet stores it and enables the hand; lowering it stores it and disables only
		// at zero. e.g. Bet 0 to 5 enables, 5 to 3 keeps the state, and 3 to 0 disables. An equal
		// value takes the lowering branch.
		if ( iBet > this.Bet ) {
			this.Bet = iBet;
			this.Enable();
			}
		else {
			this.Bet = iBet;
			if ( iBet == 0 )
				this.Disable();
			}
		}

	public void BaseShowWinnings(EvalManagerBehaviour.HandResultType Result, int iWinnings)
		{
		
		Debug.LogWarning( "Base Show Winnings:" + iWinnings );

		// Any deal indicator is hidden first, and SelectWinIndicator tells listeners which result
		// this hand won.
		if ( this.DealHandIndicatorButton != null )
			this.DealHandIndicatorButton.Hide( true );

		PublicMessenger<HandResultInfo>.Broadcast( PublicMessengerMessageType.SelectWinIndicator, new HandResultInfo( Result, HandIndex ) );

		if ( WinIndicatorLabel != null )
			{
			this.WinIndicatorLabel.Hide( false );
			if ( this.HandIndicatorButton != null )
				this.HandIndicatorButton.Hide( false );
			this.HandIndicatorLabel.Hide( false );

			string sIL = SetHandIndicatorLabel( Result );
			HandIndicatorLabel.Text = sIL;
			}

        // A zero amount leaves whatever text the win label already had.
        if ( iWinnings > 0 && WinIndicatorLabel != null )
            {
            WinIndicatorLabel.Text = iWinnings.ToString();
            }
		}

	public virtual bool ToggleHold( int iCardIndex, Card C )
		{
		
		// Flips the marker, then reads it back. Visible means held, so the card is mirrored to the
		// other hands and true is returned. Hidden means released, so those positions are hidden
		// again.
		HeldIndicators[iCardIndex].Hide( !HeldIndicators[iCardIndex].IsHidden() );
		if ( !HeldIndicators[iCardIndex].IsHidden() ) {
			//	show that card in the other hands.
			Manager.ShowOtherHands( iCardIndex, C );
			return true;
			}
		else {
			Manager.HideOtherHands( iCardIndex );
			}

		return false;
		}
	public UIButton GetCardButton( int iCardIndex )
		{ return this.CardButtons[iCardIndex]; }

	public virtual void SetCurrentHandIndicator(int iIndex)
		{ }

	}


/// <summary>
/// Payload for SelectWinIndicator, pairing a result with a hand index.
/// </summary>
public class HandResultInfo {

	public EvalManagerBehaviour.HandResultType Result;
	public int HandIndex;

	public HandResultInfo ( EvalManagerBehaviour.HandResultType Res, int iHand ) { Result = Res; HandIndex = iHand; }

	}
