/*
 * Manages one five-card poker hand. It takes cards from its assigned Pack, mirrors them on a
 * HandInterfaceBehaviour, and tracks holds, the evaluated result and winnings. SetPack must run
 * before any deal, and Start replaces Cards with five empty slots. When the EvaluateDealtHands
 * message carries this hand's index, EvaluateMe turns the cards into evaluation ints and
 * broadcasts an EvaluationHand. The evaluator answers through ReceiveEvaluation, which plays
 * sounds, shows the result and fills Winnings or DealWinnings according to game state and
 * win-on-deal betting. A card leaving an occupied slot goes back to the pack through ReplaceCard
 * before the slot is refilled or cleared.
 */
using UnityEngine;

public class Hand : MonoBehaviour
{
	/// <summary>
	/// Position of this hand among the dealt hands. EvaluateMe and the evaluation callbacks key on
	/// it, and only hand 0 broadcasts mini cards and resets the shared royal-flush flag.
	/// </summary>
	public int HandIndex;

	/// <summary>
	/// Start replaces this with five empty slots. A null slot means nothing has been dealt there,
	/// and Draw and CanDraw treat it as open.
	/// </summary>
	public Card[] Cards;

	/// <summary>
	/// Start sets this to the single value -1, which is passed as the wildcard list when no card is
	/// wild.
	/// </summary>
	protected int[] NullWildcards;

	/// <summary>
	/// Start sets this to four evaluation values 13 apart. It is used instead of NullWildcards when
	/// the betting system reports wildcards.
	/// </summary>
	protected int[] DeuceWildcards;

	protected Pack MyPack;

	public HandInterfaceBehaviour Interface;

	/// <summary>
	/// Multiplies draw winnings only when bPermitPerHandMultipliers is set.
	/// </summary>
	protected int Multiplier = 1;

	protected int Winnings = 0;

	/// <summary>
	/// Winnings from a separate deal bet under win-on-deal. GetWinnings() adds this to Winnings.
	/// </summary>
	protected int DealWinnings = 0;

	public bool CardsInitialized = false;

	protected EvalManagerBehaviour.HandResultType Result = EvalManagerBehaviour.HandResultType.Nothing;

	protected int TopWinnings = 0;

	/// <summary>
	/// Result held for a top award, so HandleTopAward or a deferred ShowWinnings can display it
	/// later.
	/// </summary>
	protected EvalManagerBehaviour.HandResultType TopResult;

	protected bool TopAwardAchieved = false;

	/// <summary>
	/// Written by CollectSpecificResult. EvaluateSpecific reads it straight after broadcasting, so
	/// it reflects the current request only if the listener answers during the broadcast.
	/// </summary>
	private EvalManagerBehaviour.HandResultType SpecificResult = EvalManagerBehaviour.HandResultType.Nothing;

	/// <summary>
	/// A single reused evaluation request. SetHand reconfigures it on every evaluation.
	/// </summary>
	private EvaluationHand CurrentHand = new EvaluationHand();

	/// <summary>
	/// Reused buffer holding the five cards as evaluation ints.
	/// </summary>
	private int[] MyCards = new int[5];

	public	virtual	bool	AreBacksShowing()
	{
		return	Interface.AreBacksShowing();
	}

	/// <summary>
	/// Returns the slot of the ace whose suit code equals Result (Clubs 0, Diamonds 1, Hearts 2,
	/// Spades 3), or -1 if there is none. For example, with the ace of hearts in slot 1 and the ace
	/// of clubs in slot 3, GetHighestAce gives 2 and GetHighestAcePos(2) gives 1.
	/// </summary>
	public	int	GetHighestAcePos( int Result )
	{
		int	z = 0;
		for ( z = 0; z < Cards.Length; ++z )
		{
			Card	C = Cards[z];
			if ( C.GetValue() == Card.Value.Ace )
			{
				switch ( C.GetSuit() )
				{
					case Card.Suit.Clubs:		if ( Result == 0 )	{ return z; } break;
					case Card.Suit.Diamonds:	if ( Result == 1 )	{ return z; } break;
					case Card.Suit.Hearts:		if ( Result == 2 )	{ return z; } break;
					case Card.Suit.Spades:		if ( Result == 3 )	{ return z; } break;
				}
			}
		}

		return -1;
	}

	/// <summary>
	/// Ranks ace suits Clubs 0 &lt; Diamonds 1 &lt; Hearts 2 &lt; Spades 3 and returns the highest
	/// present, or -1 with no ace. Spades assigns 3 directly because nothing outranks it.
	/// </summary>
	public	int		GetHighestAce()
	{
		int	Highest = -1;
		foreach ( Card	C in Cards )
		{
			if ( C.GetValue() == Card.Value.Ace )
			{
				switch ( C.GetSuit() )
				{
					case Card.Suit.Clubs:		Highest = Mathf.Max( Highest, 0 );	break;
					case Card.Suit.Diamonds:	Highest = Mathf.Max( Highest, 1 );	break;
					case Card.Suit.Hearts:		Highest = Mathf.Max( Highest, 2 );	break;
					case Card.Suit.Spades:		Highest = 3;						break;
				}
			}
		}

		return Highest;
	}

	public int CountAces()
	{
		int	Aces = 0;

		foreach ( Card	C in Cards )
		{
			if ( C.GetValue() == Card.Value.Ace )
			{
				Aces++;
			}
		}

		return	Aces;
	}

	/// <summary>
	/// Returns any dealt cards to the pack when the hand is destroyed.
	/// </summary>
	public virtual void OnDestroy()
	{
		ReplaceAllCardsAndShuffle();

	}

	/// <summary>
	/// An empty slot counts as unheld, so this is true only when all five slots are dealt and held.
	/// </summary>
	public	virtual	bool	AreAllCardsHeld()
	{
		for ( int z = 0; z < Cards.Length; ++z )
		{
			if ( Cards[z] != null )
			{
				if ( Cards[z].IsHeld() == false )
				{
					return	false;
				}
			}
			else
			{
				return	false;
			}
		}

		return	true;
	}

	public	HandInterfaceBehaviour	GetInterface()
	{
		return	Interface;
	}

	public	Pack	GetPack()
	{
		return	MyPack;
	}

	/// <summary>
	/// Broadcasts the next five pack cards without dealing them. The local Cards hides the field.
	/// </summary>
	public	void	PeekDeal()
	{
		Card[]	Cards = MyPack.Peek( 5 );
		PublicMessenger< Card[] >.Broadcast( PublicMessengerMessageType.PeekDealReceived, Cards );
	}

	public	void	PeekDraw()
	{
		Card[]	Cards = MyPack.Peek( 5 );
		PublicMessenger< Card[] >.Broadcast( PublicMessengerMessageType.PeekDrawReceived, Cards );
	}

	public int GetMultiplier()
	{
		return Multiplier;
	}

	/// <summary>
	/// Peeks fifteen cards rather than five and sends them on the same draw-peek channel as
	/// PeekDraw.
	/// </summary>
	public	void	LinePeekDraw( Hand H1, Hand H2 )
	{
		Card[]	Cards = MyPack.Peek( 15 );
		PublicMessenger< Card[] >.Broadcast( PublicMessengerMessageType.PeekDrawReceived, Cards );
	}

	// Use this for initialization
	void Start()
	{
		// Cards dealt before Start runs are lost, because the array is replaced here.
		CardsInitialized = true;

		Cards = new Card[ 5 ];

		NullWildcards	= new int[1]{ -1 };
		DeuceWildcards	= new int[4]{ 0, 13, 26, 39 };

		{
			// Reset the buttons
			UIButton	B = Interface.GetCardButton( 0 );
			{
				// Each of the five card buttons loses its scripted target and method name. Only
				// the press trigger is kept.
				B.scriptWithMethodToInvoke = null;
				B.methodToInvoke = string.Empty;
				B.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
			}

			B = Interface.GetCardButton( 1 );
			{
				B.scriptWithMethodToInvoke = null;
				B.methodToInvoke = string.Empty;
				B.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
			}

			B = Interface.GetCardButton( 2 );
			{
				B.scriptWithMethodToInvoke = null;
				B.methodToInvoke = string.Empty;
				B.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
			}

			B = Interface.GetCardButton( 3 );
			{
				B.scriptWithMethodToInvoke = null;
				B.methodToInvoke = string.Empty;
				B.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
			}

			B = Interface.GetCardButton( 4 );
			{
				B.scriptWithMethodToInvoke = null;
				B.methodToInvoke = string.Empty;
				B.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
			}
		}
	}

	protected virtual void OnEnable()
	{
		// Subscribes only while enabled, so a disabled hand is never evaluated.
		Messenger< int >.AddListener( MessengerMessageType.EvaluateDealtHands, EvaluateMe );
	}

	protected virtual void OnDisable()
	{
		Messenger< int >.RemoveListener( MessengerMessageType.EvaluateDealtHands, EvaluateMe );
	}

	public	Card[]	GetCards()
	{
		return	Cards;
	}

	/// <summary>
	/// Asks the evaluator, with no wildcards, whether the cards form Paycat. The answer arrives
	/// through CollectSpecificResult during the broadcast, and then the method compares it.
	/// </summary>
	public	bool	EvaluateSpecific( EvalManagerBehaviour.HandResultType Paycat )
	{
		int[] C = new int[ Cards.Length ];

		Debug.Log( "Hand:" + HandIndex );
		for ( int z = 0; z < Cards.Length; ++z )
		{
			Debug.Log( "Cards[" + z + "]" );
			C[ z ] = Cards[ z ].ToEval();
		}

		SpecificEvaluationHand	H = new SpecificEvaluationHand( C, NullWildcards, CollectSpecificResult, HandIndex, Paycat );
		Messenger< SpecificEvaluationHand >.Broadcast( MessengerMessageType.EvaluateSpecificPaycat, H );

		return	( SpecificResult == Paycat );
	}

	private	void	CollectSpecificResult( EvalManagerBehaviour.HandResultType Res )
	{
		SpecificResult = Res;
	}

	protected virtual	void	EvaluateMe( int ind )
	{
		if ( ind == HandIndex )
		{
			// Evaluation waits until the fifth slot is filled. The loop below still reads all five
			// slots.
			if ( Cards[4] != null )
			{
				for ( int z = 0; z < Cards.Length; ++z )
				{
					MyCards[ z ] = Cards[ z ].ToEval();
				}

				CurrentHand.SetHand( MyCards, NullWildcards, ReceiveEvaluation, HandIndex );

				// When wildcards are in use, this second SetHand overwrites the no-wild setup, so
				// only one request is broadcast.
				if ( BettingSystem.GetInstance().UsesWildcards() )
				{
					CurrentHand.SetHand(MyCards, DeuceWildcards, new EvaluationHand.ResultCallback(ReceiveEvaluation), HandIndex);
				}

				// Under win-on-deal during Dealing, a hand with a deal bet goes to the deal
				// evaluation channel. Every other case uses the standard channel.
				if ( GameStateManagerBehaviour.GetWinOnDeal() )
				{
					if ( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing )
					{
						if ( BettingSystem.GetInstance().GetCurrentDealBet( HandIndex ) > 0 )
						{
							Messenger< EvaluationHand >.Broadcast( MessengerMessageType.EvaluateThisHand_Deal, CurrentHand );
						}
						else
						{
							Messenger< EvaluationHand >.Broadcast( MessengerMessageType.EvaluateThisHand, CurrentHand );
						}
					}
					else
					{
						Messenger< EvaluationHand >.Broadcast( MessengerMessageType.EvaluateThisHand, CurrentHand );
					}
				}
				else
				{
					Debug.Log( "Evaluate This Hand : " + HandIndex );
					Messenger< EvaluationHand >.Broadcast( MessengerMessageType.EvaluateThisHand, CurrentHand );
				}
			}
		}
	}

	/// <summary>
	/// Marks royal flushes as dealt and shows TopResult on every bet hand. Under win-on-deal it
	/// then credits DealWinnings from the deal bet, or else Winnings from the normal bet.
	/// </summary>
	public	virtual	void	HandleTopAward()
	{
		DealingSystem.GetInstance().SetRoyalFlushesDealt( true );
		// ReceiveEvaluation sets the flag true after this returns, so it ends up true when called
		// from there.
		TopAwardAchieved = false;

		// Show all evaluations atop the card sprites
		for ( int z = 0; z < DealingSystem.GetInstance().GetHandsBet(); ++z )
		{
			Hand	H = DealingSystem.GetInstance().Hands[ z ];
			H.Interface.ShowFinalEvaluation( TopResult );
		}

		// Check our winnings
		if ( GameStateManagerBehaviour.GetWinOnDeal() )
		{
			int	N = BettingSystem.GetInstance().GetCurrentDealBet( HandIndex );
			if ( N > 0 )
			{
				DealWinnings = GameStateManagerBehaviour.CollectDealWinnings( Result, N );
				Interface.ShowProspectiveEvaluation( DealWinnings );
			}
			else
			{
				int	iBet = BettingSystem.GetInstance().GetCurrentBet( HandIndex );
				Winnings = GameStateManagerBehaviour.CollectWinnings( Result, iBet, HandIndex, true );

				Interface.ShowProspectiveEvaluation( Winnings );
			}
		}
	}

	/// <summary>
	/// The base hand handles a top award inline. An override returning false leaves only
	/// TopAwardAchieved set, for handling later.
	/// </summary>
	protected virtual bool	CanHandleTopAwardImmediately()
	{
		return	true;
	}

	public	bool	WasTopAwardAchieved()
	{
		return	TopAwardAchieved;
	}

	protected virtual	void	ReceiveEvaluation( EvalManagerBehaviour.HandResultType rResult )
	{
		// Only hand 0 clears the shared royal-flush flag, so the other hands do not reset it
		// again.
		if ( HandIndex == 0 )
		{
			DealingSystem.GetInstance().SetRoyalFlushesDealt( false );
		}

		// The Alt events go out before any field changes here. The plain events are sent at the
		// end with the same result.
		if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing)
		{
			PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.AltFinalEvaluationReceived, rResult);
		}
		if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing)
		{
			PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.AltDealEvaluationReceived, rResult);
		}

		// START Hand Damage stuff ==========
			bool CanWePlay = GameStateManagerBehaviour.CanWePlayWinSounds();
		// END Hand Damage stuff ==========

		Winnings = 0;
		Result = rResult;

		// If any card is unheld, the hand changed or was just dealt, so it plays a win sound. A
		// fully held hand plays one only on the deal, or on the draw for hand 0.
		if ( Result != EvalManagerBehaviour.HandResultType.Nothing )
		{
			if ( !Cards[0].IsHeld() || !Cards[1].IsHeld() || !Cards[2].IsHeld() || !Cards[3].IsHeld() || !Cards[4].IsHeld() )
			{
				if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing)
				{
					// B271 - Play sound on result only if necessary
					if (CanWePlay)
					{
						DealingSystem.GetInstance().PlayWinSound(HandIndex, Result);
					}
				}
				else
				{
					DealingSystem.GetInstance().PlayDealWinSound(0, Result);
				}
			}
			else
			{
				if( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing )
				{
					DealingSystem.GetInstance().PlayDealWinSound(0, Result);
				}
				else if ( HandIndex == 0 )
				{
					DealingSystem.GetInstance().PlayWinSound(0, Result);
				}
			}

			Debug.LogWarning("ReceiveEvaluation:" + HandIndex );
			Interface.ShowStandardEvaluation( Result );

			TopAwardAchieved = false;

			// Any draw result is paid now. During Dealing, only a straight flush or royal flush
			// without wilds goes to the top-award path. Any other dealt result only shows a
			// prospective amount.
			if ( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing || Result == EvalManagerBehaviour.HandResultType.StraightFlush || Result == EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild )
			{
				if ( Result == EvalManagerBehaviour.HandResultType.StraightFlush || Result == EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild )
				{
					if ( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing )
					{
						TopResult = rResult;

						if ( CanHandleTopAwardImmediately() ) { HandleTopAward(); }
						TopAwardAchieved = true;
					}
					else
					{
						Interface.ShowFinalEvaluation( Result );

						Winnings = GameStateManagerBehaviour.CollectWinnings(
																				Result,
																				BettingSystem.GetInstance().GetCurrentBet( HandIndex ),
																				HandIndex,
																				true
																			);

						// For example, a CollectWinnings result of 40 with Multiplier 3 leaves
						// Winnings at 120.
						if ( BettingSystem.GetInstance().bPermitPerHandMultipliers )
						{
							Winnings *= Multiplier;	
						}
					}
				}
				else
				{
					Interface.ShowFinalEvaluation( Result );

					Winnings = GameStateManagerBehaviour.CollectWinnings(
																			Result,
																			BettingSystem.GetInstance().GetCurrentBet( HandIndex ),
																			HandIndex,
																			true
																		);

					if ( BettingSystem.GetInstance().bPermitPerHandMultipliers )
					{
						Winnings *= Multiplier;	
					}
				}
			}
			else
			{
				// At deal time under win-on-deal, a deal bet is credited to DealWinnings
				// immediately.
				if ( GameStateManagerBehaviour.GetWinOnDeal() )
				{
					if ( BettingSystem.GetInstance().GetCurrentDealBet( HandIndex ) > 0 )
					{
						DealWinnings = GameStateManagerBehaviour.CollectDealWinnings( Result, BettingSystem.GetInstance().GetCurrentDealBet( HandIndex ) );
						Interface.ShowProspectiveEvaluation( DealWinnings );
					}
					else
					{
						int	iW = GameStateManagerBehaviour.CollectWinnings(
																				Result,
																				BettingSystem.GetInstance().GetCurrentBet( HandIndex ),
																				HandIndex,
																				true
																			);

						if ( iW > 0 ) { Interface.ShowProspectiveEvaluation( iW ); }

						// The standard-bet amount is only previewed, and Winnings stays 0 until
						// the draw is evaluated.
						Winnings = 0;
					}
				}
				else
				{
					int	iW = GameStateManagerBehaviour.CollectWinnings(
																			Result,
																			BettingSystem.GetInstance().GetCurrentBet( HandIndex ),
																			HandIndex,
																			true
																		);

					if ( iW > 0 ) { Interface.ShowProspectiveEvaluation( iW ); }

					Winnings = 0;
				}
			}
		}
		else
		{
			// Hack for the problems with the audio and beta 1
			if ( HandIndex < DealingSystem.GetInstance().GetHandsBet() )
			{
				// A Nothing result still plays the draw sound for bet hands that replaced cards,
				// or for hand 0 when all five were held.
				if ( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing )
				{
					// B271 - Play sound on result only if necessary
					if (CanWePlay)
					{
						if (!Cards[0].IsHeld()
							|| !Cards[1].IsHeld()
							|| !Cards[2].IsHeld()
							|| !Cards[3].IsHeld()
							|| !Cards[4].IsHeld())
						{
							DealingSystem.GetInstance().PlayWinSound(HandIndex, Result);
						}
						else if (HandIndex == 0)
						{
							DealingSystem.GetInstance().PlayWinSound(HandIndex, Result);
						}
					}
					else
					{
						Debug.Log("No Sounds");
					}
				}
			}
		}

		// Listeners of these events see Result and Winnings already updated.
		if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Drawing)
		{
			PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.FinalEvaluationReceived, rResult);
		}
		if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing)
		{
			PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.DealEvaluationReceived, rResult);
		}
	}

	public	virtual	void	SetResult( EvalManagerBehaviour.HandResultType R )
	{
		Result = R;
	}

	/// <summary>
	/// Resets DealWinnings to zero.
	/// </summary>
	public	virtual	void	SetDealWinnings( int i )
	{
		DealWinnings = 0;
	}

	public	virtual	int	GetWinnings( int iLine )
	{
		if ( iLine == 0 )
		{
			return	Winnings;
		}

		return	0;
	}

	public	virtual	int	GetDrawWinnings()
	{
		return	Winnings;
	}

	public	virtual	int	GetDealWinnings()
	{
		return	DealWinnings;
	}

	/// <summary>
	/// Total payout: draw winnings plus any deal-bet winnings.
	/// </summary>
	public	virtual	int	GetWinnings()
	{
		return	( Winnings + DealWinnings );
	}

	public	void	SetHandBetOnDeal( int iBet )
	{
		Interface.SetCurrentBetOnDeal( iBet );
	}

	public	void	SetHandMultiplier( int iMult )
	{
		Multiplier = iMult;
	}

	public	int	GetHandMultiplier()
	{
		return	Multiplier;
	}

	public	void	SetHandBet( int iBet )
	{
		Interface.SetCurrentBet( iBet );
	}

	public	virtual	void	SetHandBet( int iLine, int iBet )
	{
		Interface.SetCurrentBet( iLine, iBet );
	}

	public	virtual	EvalManagerBehaviour.HandResultType	GetResult()
	{
		return	Result;
	}

	public	virtual	EvalManagerBehaviour.HandResultType	GetResult( int iLine )
	{
		return	Result;
	}

	public	Card	GetCard( int i )
	{
		return	Cards[ i ];
	}

	public	void	SetWinnings( int iWin )
	{
		Winnings = iWin;
	}

	/// <summary>
	/// The base hand has one line, so per-line wins are dropped here.
	/// </summary>
	public	virtual	void	SetLineHandWin( int iLine, int iWin )
	{
	}

	public	void	ShowWinnings( EvalManagerBehaviour.HandResultType Result )
	{
		ShowWinnings( Result, false );
	}

	/// <summary>
	/// With bIgnoreDealWinnings, only draw winnings are shown. If hand 0 reported a top award, the
	/// result is stored in TopResult instead of being shown now.
	/// </summary>
	public	virtual	void	ShowWinnings( EvalManagerBehaviour.HandResultType Result, bool bIgnoreDealWinnings )
	{
		if ( !bIgnoreDealWinnings )
		{
			Interface.ShowWinnings( Result, Winnings + DealWinnings );
		}
		else
		{
			if ( DealingSystem.GetInstance().Hands[ 0 ].WasTopAwardAchieved() == false )
			{
				Interface.ShowWinnings( Result, Winnings );
			}
			else
			{
				TopResult = Result;
			}
		}
	}

	/// <summary>
	/// Snapshots the evaluation values and hold flags of all five cards. Every slot must be dealt.
	/// </summary>
	public	StopLightScenario	GetStopLightScenario()
	{
		int[]	CardValues = new int[Cards.Length];
		bool[]	CardHolds = new bool[Cards.Length];

		for ( int z = 0; z < Cards.Length; ++z )
		{
			CardValues[z] = Cards[z].ToEval();
			CardHolds[z] = Cards[z].IsHeld();
		}

		StopLightScenario S = new StopLightScenario(CardValues, CardHolds);

		return	S;
	}

	/// <summary>
	/// Each unheld card loses its sprite and gets its button back, so it can be selected again.
	/// </summary>
	public	void	HideAllUnheldCards()
	{
		for ( int i = 0; i < Cards.Length; ++i )
		{
			if ( !Cards[ i ].IsHeld() )
			{
				Interface.HideCardSprite( i );
				Interface.ShowCardButton( i );
			}
		}
	}

	public	void	ShowAllCards()
	{
		Debug.Log( "Show All Cards" );
		for ( int i = 0; i < 5; ++i )
		{
			Interface.ShowCard( i );
		}
	}

	/// <summary>
	/// Showing a card also holds it, and HideCard unholds it, keeping display and hold state
	/// together.
	/// </summary>
	public	void	ShowCard( int iCardIndex )
	{
		Cards[ iCardIndex ].Hold();

		Interface.ShowCard( iCardIndex );
	}

	public	void	HideCard( int iCardIndex )
	{
		Cards[ iCardIndex ].Unhold();

		Interface.HideCard( iCardIndex );
	}

	public	void	MatchCard( int iCardIndex, Card C )
	{
		MatchCard( iCardIndex, C, false );
	}

	/// <summary>
	/// Fills an empty slot, or with RF replaces an occupied one, with the pack card matching C. The
	/// card is placed where the current card is shown and marked held. Otherwise it only re-shows
	/// and re-holds the existing card.
	/// </summary>
	public	void	MatchCard( int iCardIndex, Card C, bool RF )
	{
		if ( Cards[ iCardIndex ] == null || RF == true )
		{
			if ( Cards[ iCardIndex ] != null )
			{
				// Remove from the table
				Interface.DestroyCardSprite( iCardIndex );

				// Unlink card and return to the pack
				MyPack.ReplaceCard( Cards[ iCardIndex ] );
				Cards[ iCardIndex ] = null;
			}

			// Game Time!
			Cards[ iCardIndex ] = MyPack.FindMatchingCard( C );

			// Place the sprite and show the object at the exact same place and scale as currently visible
			Interface.SetCardSprite( iCardIndex, Cards[ iCardIndex ] );
			Interface.MatchCardPositionAndScale( iCardIndex );

			// Show the actual sprite
			Interface.ShowCardSprite( iCardIndex );

			// Show the hold
			Interface.ShowHeldIndicators( iCardIndex );

			// Now hold it
			Cards[ iCardIndex ].Hold();
		}
		else
		{
			// Ensure sprite is showing
			Interface.ShowCardSprite( iCardIndex );

			// Ensure the hold is showing
			Interface.ShowHeldIndicators( iCardIndex );

			// Ensure that it's held
			Cards[ iCardIndex ].Hold();
		}
	}

	/// <summary>
	/// Returns each unheld card to the pack and reshuffles. Their slots are left null so that Draw
	/// deals into them.
	/// </summary>
	public	virtual	void	ReplaceAllUnheldCardsAndShuffle()
	{
		for ( int i = 0; i < Cards.Length; ++i )
		{
			if ( (Cards[ i ] != null) && !(Cards[ i ].IsHeld()) )
			{
				// Remove from the table
				Interface.DestroyCardSprite( i );

				// Unlink card and return to the pack
				MyPack.ReplaceCard( Cards[ i ] );
				Cards[ i ] = null;
			}
		}
		
		MyPack.Shuffle();
	}

	public	virtual	void	ReplaceAllCardsAndShuffle()
	{
		// OnDestroy calls this, so it guards against Cards never having been set.
		if ( Cards == null )
		{
			return;
		}
		
		for ( int i = 0; i < Cards.Length; ++i )
		{
			if ( Cards[ i ] != null )
			{
				// Remove from the table
				Interface.DestroyCardSprite( i );
		
				// Unlink card and return to the pack
				MyPack.ReplaceCard( Cards[ i ] );
				Cards[ i ] = null;
			}
		}
		
		// The pack is unset if SetPack never ran.
		if ( MyPack != null )
		{
			MyPack.Shuffle();
		}
	}

	public virtual	void	SilentDeal( int iCardIndex, Card C, bool bInstant )
	{
		SilentDeal( iCardIndex, C, bInstant, false );
	}

	/// <summary>
	/// Swaps in the pack card matching C with no sound and no mini-card broadcast. With bInvisible,
	/// all sprite work is skipped, including destroying the old sprite. Otherwise the new sprite is
	/// placed and then hidden.
	/// </summary>
	public virtual	void	SilentDeal( int iCardIndex, Card C, bool bInstant, bool bInvisible )
	{
		// Deal a fake card to the board, which actually comes straight from the pack intended for peek
		if ( Cards[ iCardIndex ] != null )
		{
			if ( bInvisible == false )
			{
				// Destroy the card sprite object associated
				Interface.DestroyCardSprite( iCardIndex );
			}

			// replace the card
			MyPack.ReplaceCard( Cards[ iCardIndex ] );
		}

		// Game Time!
		Cards[ iCardIndex ] = MyPack.FindMatchingCard( C );
	
		// Place the sprite and show the object at the exact same place and scale as currently visible

		if ( bInvisible == false )
		{
			Interface.SetCardSprite( iCardIndex, Cards[ iCardIndex ] );
			Interface.MatchCardPositionAndScale( iCardIndex );
	
			// Hide the actual sprite for the moment
			Interface.HideCardSprite( iCardIndex );
		}
	}

	/// <summary>
	/// Slots above 4 are never drawable. Empty or unheld slots are.
	/// </summary>
	public	bool	CanDraw( int iCardIndex )
	{
		if ( iCardIndex > 4 )
		{
			return	false;
		}

		if ( Cards[ iCardIndex ] == null )
		{
			return	true;
		}

		if ( !(Cards[ iCardIndex ].IsHeld()) )
		{
			return	true;
		}

		return	false;
	}

	public virtual bool IsDummy()
	{
		return false;
	}

	/// <summary>
	/// Every newly assigned pack is shuffled at once.
	/// </summary>
	public	void	SetPack( Pack P )
	{
		MyPack = P;
		P.Shuffle();
	}

	/// <summary>
	/// Held cards are kept. Passing bDraw true suppresses the mini-card broadcast and marks the
	/// sound as a draw.
	/// </summary>
	public	void	Draw( int iCardIndex, bool bInstant )
	{
		if ( Cards[ iCardIndex ] == null )
		{
			Deal( iCardIndex, bInstant, true );
		}
		else
		{
			if ( !(Cards[ iCardIndex ].IsHeld()) )
			{
				Deal( iCardIndex, bInstant, true );
			}
		}
	}

	public	Card	DealSpecific( int iCardIndex, Card C, bool bInstant, bool skipSound )
	{
		return DealSpecific( iCardIndex, C, bInstant, false, skipSound );
	}


	/// <summary>
	/// Sound depends on skipSound, unlike Deal, which stays silent only when bInstant is true.
	/// </summary>
	public	virtual	Card	DealSpecific( int iCardIndex, Card C, bool bInstant, bool bDraw, bool skipSound )
	{
			if ( skipSound == false )
			{
				playDealCardSound( iCardIndex,  bInstant,  bDraw );
			}

		if ( Cards[ iCardIndex ] != null )
		{
			// Destroy the card sprite object associated
			Interface.DestroyCardSprite( iCardIndex );

			// Put the card back in the pack
			MyPack.ReplaceCard( Cards[ iCardIndex ] );
		}

		// Deal that card and locate it in the calling hand
		Cards[ iCardIndex ] = MyPack.FindMatchingCard( C );

		// Only hand 0's initial deal feeds the mini-card display.
		if ( bDraw == false && HandIndex == 0 )
		{
			Messenger< Card >.Broadcast( MessengerMessageType.DealMiniCard, Cards[ iCardIndex ] );
		}

		// Show the card sprites
		Interface.SetCardSprite( iCardIndex, Cards[ iCardIndex ] );

		// Match the card up with the currently visible card
		Interface.MatchCardPositionAndScale( iCardIndex );

		return	Cards[ iCardIndex ];
	}

	public	Card	Deal( int iCardIndex, bool bInstant )
	{
		return	Deal( iCardIndex, bInstant, false );
	}

	/// <summary>
	/// Takes the pack's next card, whereas DealSpecific searches the pack for a given card.
	/// </summary>
	public	Card	Deal( int iCardIndex, bool bInstant, bool bDraw )
	{
		if ( bInstant == false )
		{
			playDealCardSound( iCardIndex,  bInstant,  bDraw );
		}

		if ( Cards[ iCardIndex ] != null )
		{
			// Destroy the card sprite object associated
			Interface.DestroyCardSprite( iCardIndex );

			// Put the card back in the pack
			MyPack.ReplaceCard( Cards[ iCardIndex ] );
		}

		// Deal that card and locate it in the calling hand
		Cards[ iCardIndex ] = MyPack.Deal();

		if ( bDraw == false && HandIndex == 0 )
		{
			Messenger< Card >.Broadcast( MessengerMessageType.DealMiniCard, Cards[ iCardIndex ] );
		}

		// Show the card sprites
		Interface.SetCardSprite( iCardIndex, Cards[ iCardIndex ] );

		// Match the card up with the currently visible card
		Interface.MatchCardPositionAndScale( iCardIndex );

		return	Cards[ iCardIndex ];
	}

	virtual protected void playDealCardSound( int iCardIndex, bool bInstant, bool bDraw )
	{
		// In turbo mode, only hand 0's fifth card plays the sound, giving one sound per deal
		// instead of one per card.
		if ( GameStateManagerBehaviour.IsTurboSpeed() == false )
		{
			AudioManagerBehaviour.PlayDealCardSound();
		}
		else
		{
			// lets try playing sound on the deal card when in TURBO!
			if ( ( HandIndex == 0 ) && ( iCardIndex == 4 ) )
			{
				AudioManagerBehaviour.PlayDealCardSound();
			}
		}
	}

	public	virtual	void	Click( int i )
	{
		AudioManagerBehaviour.PlayCardClick();
		Interface.HideHandIndicator();

		// The interface decides the new hold state from its toggle, and the card's hold state
		// follows it.
		if ( Interface.ToggleHold( i, Cards[ i ] ) )
		{
			Cards[ i ].Hold();
		}
		else
		{
			Cards[ i ].Unhold();
		}
	}
}	
