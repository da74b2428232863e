using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DealingSystem : MonoBehaviour {
	//The instance
	static DealingSystem Instance;

	//The main interface (this multi-handed version points to one interface per hand, not one per game)
	public DealingSystemInterfaceBehaviour Interface;

	//If this is true, the dealing system will deal to all hands on the player's button.
	//If it's false, it will deal to only one hand on the player's button.
	public bool bDealToAllHands = false;
	
	//During dealing, the next card to be dealt on the next hand
	protected int NextCard = 0;
	
	//During dealing, the next hand to deal to
	protected int NextHand = 0;
	
	//During dealing, the accumulated time between dealing, in seconds
	protected float AccumulatedTime = 0;
	
	//During dealing, the time per card, in seconds
	protected float TimePerCard = 0;
	
	//This boolean determines whether we're skipping the end of "Dealing" or "Drawing"
	//For example, if the player pushes the "DEAL" button during a draw and the dealer starts over, accumulated time returns to zero and we don't want the EnableDrawButton message to be fired
	protected bool bSkipEnd = false;
	
	//This boolean determines whether we're finishing the deal early
	//This is set when the player presses the deal button twice in a row.
	//When the dealing system is "finishing early", some game logic is bypassed to set things up for the next draw (for example, not activating certain buttons)
	protected bool bFinishingEarly = false;
	
	//Determines whether we're finishing the deal instantly
	protected bool bFinishingInstantly = false;

    public bool ShowAlternateMultipliers = false;

    public bool LineBetting = false;

//If this is true, we don't disable bet buttons when the player clicks 'deal' or at the end of the deal.  Instead we wait until he clicks 'draw'
//The purpose of this is to allow the player to drag chips from the bet buttons and raise his bet before drawing to pay for multipliers
//Examples of games that should use this: Bonus Deuces Wild, Double Double Bonus Poker, Deuces Wild 5 Way Multiplier
//Examples of games that should NOT USE THIS: Double Double Bonus Poker 10/10/5/5, Double Double Bonus Poker Deuces Wild (because each hand has its own bet bars)
    public bool CustomBetPreview = false;
	
	
//Hands to Interpret
	public Hand[] Hands;
	
	protected bool bRoyalFlushesDealt = false;
	protected bool bPausingForARoyal = false;

	//The last pack that was created
	private Pack LastNewPack;

    public bool bCountUpWinSounds = true;

    public bool bActivateBetButtonsAfterDraw = true;

    public void SetRoyalFlushesDealt(bool b)
    {
        bRoyalFlushesDealt = b;
    }

    public bool GetRoyalFlushesDealt()
    {
        return bRoyalFlushesDealt;
    }

	//Awake
	void Awake()
	{
		// GetInstance returns this object. If a second DealingSystem wakes, it replaces the first.
		Instance = this;
        OnAwake();	
	}
	
    protected virtual void OnAwake()
    {
       
    }

//Begin Dealing
	public virtual void BeginDealing()
	{
		NextCard = 0;
		NextHand = 0;
		AccumulatedTime = 0;
		bSkipEnd = false;
		bFinishingEarly = false;
		bFinishingInstantly = false;
			
		// Reset by both BeginDealing and BeginDrawing, so each pass starts at hand 0, card 0, with
		// no time built up.
		TimePerCard = GameStateManagerBehaviour.GetTimePerCard();
		
		AudioManagerBehaviour.SkipRoyalFlushSound();
		AudioManagerBehaviour.SkipRollUpSound();
		// Bet buttons are switched off as soon as the deal starts. The draw and royal flush paths
		// switch them back on only when bActivateBetButtonsAfterDraw is set.
		BettingSystem.GetInstance().GetInterface().DeactivateAllBetButtons(0);

		
		Messenger<float>.Broadcast(MessengerMessageType.HideAllHeldIndicators,0);
        Messenger<float>.Broadcast(MessengerMessageType.HideAllHandIndicators, 0);
		
		//Collect All Bets on the Main Thread
		Messenger<float>.Broadcast(MessengerMessageType.CollectAllBets,0);
		
		//Hide Winnings
		Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
		
		//Hide the Stop Light
		Messenger<float>.Broadcast(MessengerMessageType.HideStopLight,0);
		
		//Broadcast that evaluations are starting
        PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.DealEvaluationsBegin, true);

	}
	

	public virtual void BeginDrawing()
	{
		NextCard = 0;
		NextHand = 0;
		AccumulatedTime = 0;
		bSkipEnd = false;
		bFinishingEarly = false;
		bFinishingInstantly = false;
		
        Debug.Log("BeginDrawing");

		TimePerCard = GameStateManagerBehaviour.GetTimePerCard();
		
		Messenger<float>.Broadcast(MessengerMessageType.HideAllHandIndicators,0);
	 	Messenger<float>.Broadcast(MessengerMessageType.HideAllUnheldCards,0);

		//Broadcast that evaluations are starting
        PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.EvaluationsBegin, true);
		
		// Announces the first card to be drawn, so a held card at position 0 is skipped without
		// waiting.
		if(NextHand < GameStateManagerBehaviour.GetInstance().GetHandsToDrawTo())
		{
			DealCardRequest R = new DealCardRequest(NextHand, NextCard);

			//Announce the Next Drawn Card
			Messenger<DealCardRequest>.Broadcast(MessengerMessageType.AnnounceNextDrawnCard, R);
		}	
		
	}
	
	//Update Deal
	public virtual void UpdateDeal()
	{
		// After an instant finish has started, the timer path stops, so cards are not dealt twice.
		if( bFinishingInstantly == true )
		{
			return;
		}
	
		AccumulatedTime += Time.deltaTime;
		
		TimePerCard = GameStateManagerBehaviour.GetTimePerCard();
		
		//Deal a card
		if( AccumulatedTime > TimePerCard )
		{
			DealCardRequest R;
			//Deal next card to the top hand
			if( NextCard > 4 )
			{
				//Head down to the next hand
				if(NextHand < GetInstance().GetHandsToDealTo())
				{
					//Successfully dealt using tryhand
					Messenger<bool>.AddListener(MessengerMessageType.BeatableHandDealt, Deal_HandIsBeatable);
					
					//Did not deal using tryhand
					Messenger<bool>.AddListener(MessengerMessageType.UnbeatableHandDealt, Deal_HandIsUnbeatable);	
								
					//Try dealing the hand	
					Messenger<int>.Broadcast(MessengerMessageType.EvaluateDealtHands,NextHand);
				}
				else
				//NextHand >= GetInstance().GetHandsToDealTo()
				{
					// This branch only runs when NextHand is already at or past the limit, so the
					// increment moves it further past, and dealing finishes.
					NextHand++;
					if( NextHand >= GetInstance().GetHandsToDealTo() )
					{
						if(bRoyalFlushesDealt == true )
						{
                            HandIsUnbeatable(false);
						}
						else
						{
							//Broadcast that the final card has been dealt
							PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.FinalCardDealt, true );

							//Set state to "waiting for draw"
							GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.WaitingForDraw);
						}
					}
					else
					{
						NextCard = 0;
					}		
				}
			}
			else
			{
				R = new DealCardRequest(NextHand, NextCard);
				Messenger<DealCardRequest>.Broadcast(MessengerMessageType.PreDealCard, R);
				NextCard ++;
			}
			
			AccumulatedTime = 0;
			
			//If time per card is zero, skip multiple times now
			if( TimePerCard == 0 && NextHand < GetInstance().GetHandsToDealTo() )
			{
				FinishDealingInstantly();
			}
			
		}
	}
	
    protected virtual void SetStateCollectWinnings()
    {
        GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.CollectWinnings);
    }

    protected virtual void SetStatePause()
    {
        GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.Pause);
    }
	
	//Determines whether a card should be drawn or not
	public virtual bool ShouldDraw(int iHandIndex, int iCardIndex)
	{
		// Only positions 0 to 4 exist. Any index past them returns false, so the draw loop moves
		// straight on to evaluating the hand.
		if( iCardIndex <  5)
		{
			// An empty slot is always drawn. An occupied slot is drawn only when it is not held.
			if(Hands[iHandIndex].Cards[iCardIndex] == null)
    		{
        		return true;
    		}
    		else
    		{    
				return !Hands[iHandIndex].Cards[iCardIndex].IsHeld() ;
			}
		}
		
		return false;
	}


	//Draw Cards
	public virtual void UpdateDraw()
	{
		AccumulatedTime += Time.deltaTime;

		
		// A held card is not drawn again, so the timer is pushed past TimePerCard to move on in
		// this same frame.
		if(ShouldDraw(NextHand, NextCard) == false )
		{
			//Go to next card instantly
			AccumulatedTime = TimePerCard + .1f;
		}

		TimePerCard = GameStateManagerBehaviour.GetTimePerCard();
	
		//Deal a card
		if( AccumulatedTime > TimePerCard )
		{
			DealCardRequest R;
			//Deal next card to the top hand
			if( NextCard > 4 )
			{
				//Evaluate the Hand
				Messenger<int>.Broadcast(MessengerMessageType.EvaluateDealtHands, NextHand );
				
				//Head down to the next hand
				NextHand++;
				if( NextHand >= GameStateManagerBehaviour.GetInstance().GetHandsToDrawTo() )
				{
					PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.FinalCardDrawn, true );
					SetStateCollectWinnings();
				}
				else
				{
					NextCard = 0;
                    PublicMessenger<int>.Broadcast(PublicMessengerMessageType.HandWillBeEvaluated, NextHand);
				}		
			}
			else
			{
				R = new DealCardRequest(NextHand, NextCard);
				OnDrawCard(R);
				NextCard ++;
			}
			
			AccumulatedTime = 0;
			
			// Tells listeners about the next card slot ahead of time. If it cannot be drawn,
			// AnnounceNextDrawnCard asks the game state to skip it.
			if(NextHand < GameStateManagerBehaviour.GetInstance().GetHandsToDrawTo())
			{
				R = new DealCardRequest(NextHand, NextCard);

				//Announce the Next Drawn Card
				Messenger<DealCardRequest>.Broadcast(MessengerMessageType.AnnounceNextDrawnCard, R);
			}	
						
			
			//If time per card is zero, skip multiple times now
			if( TimePerCard == 0 && NextHand < GameStateManagerBehaviour.GetInstance().GetHandsToDrawTo() )
			{
				FinishDrawingInstantly();
			}
			
			
		}
	}
	
	//Determines whether to play Win The Price sound
	public bool CanWePlayWinSounds()
	{
		return !bFinishingEarly;
	}
	
	//Determines whether to play Win Sounds (for hands/lines with less than max quarters bet)
	public bool CanPlayWinSounds()
	{
		return !bFinishingInstantly;
	}
		
	//Skip Next Drawn Card
	public void SkipNextDrawnCard()
	{
		// Setting the time to exactly TimePerCard does not pass the strict greater-than check on
		// its own. Only the next frame's delta makes the card advance.
		AccumulatedTime = TimePerCard;
	}
	
	//Skip the Deal or Draw
	public void SkipDrawing()
	{
		//Activate deal button
		Messenger<float>.Broadcast(MessengerMessageType.EnableDealButton, 0);
		if (bActivateBetButtonsAfterDraw)
		{
			Messenger<float>.Broadcast(MessengerMessageType.ActivateAllBetButtons, 0);
		}

		// bSkipEnd stops the usual end-of-deal steps from running afterwards.
		bSkipEnd = true;
	}
	
	
	//Finish Dealing Instantly
	protected virtual void FinishDealingInstantly()
	{
		bFinishingInstantly = true;
		Debug.Log("DealingSystem.GetInstance().GetHandsToDealTo():" + DealingSystem.GetInstance().GetHandsToDealTo());
		// Finishes the remaining hands in one call. Every card is sent through PreDealCard, then
		// each hand is sent for evaluation with the HandIsBeatable and HandIsUnbeatable listeners.
		// Those listeners advance NextHand, and the loop depends on that to end.
		while(NextHand < DealingSystem.GetInstance().GetHandsToDealTo() )
		{
			Debug.Log("NextHand:" + NextHand);

			while(NextCard <= 4 ) 
			{
				Debug.Log("NextCard:" + NextCard);
				DealCardRequest R = new DealCardRequest(NextHand, NextCard);
				Messenger<DealCardRequest>.Broadcast(MessengerMessageType.PreDealCard, R);
				NextCard ++;			
			}
			
			//Head down to the next hand
			if(NextHand < GetInstance().GetHandsToDealTo())
			{
				//Successfully dealt using tryhand
				Messenger<bool>.AddListener(MessengerMessageType.BeatableHandDealt, HandIsBeatable);
					
				//Did not deal using tryhand: the royal is recorded, as Deal_HandIsUnbeatable records it
				Messenger<bool>.AddListener(MessengerMessageType.UnbeatableHandDealt, SetRoyalFlushesDealt);
				Messenger<bool>.AddListener(MessengerMessageType.UnbeatableHandDealt, HandIsUnbeatable);	
								
				//Try dealing the hand	
				Messenger<int>.Broadcast(MessengerMessageType.EvaluateDealtHands,NextHand);
				Messenger<bool>.RemoveListener(MessengerMessageType.UnbeatableHandDealt, SetRoyalFlushesDealt);
								
				// After a royal flush, the hand is advanced here as well, on top of any advance
				// done by the listener.
				if(GetRoyalFlushesDealt() == true)
				{
					NextHand++;
				}
				
				NextCard = 0;
			}
			else
			{
				NextHand++;
				NextCard = 0;

                PublicMessenger<int>.Broadcast(PublicMessengerMessageType.HandWillBeEvaluated, NextHand);
			}	
		}
		
		// When a dealt royal flush has set bSkipEnd, the usual finish is left to the royal flush
		// path.
		if(bSkipEnd == false)
		{
			//Broadcast that the final card has been dealt
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.FinalCardDealt, true );

			//Set state to "waiting for draw"
			GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.WaitingForDraw);
		}
	}
	
	//Finish drawing instantly
	protected virtual void FinishDrawingInstantly()
	{
		// Sets bFinishingEarly rather than bFinishingInstantly, so CanWePlayWinSounds returns
		// false but CanPlayWinSounds still returns true.
		bFinishingEarly = true;
		while(NextHand < GameStateManagerBehaviour.GetInstance().GetHandsToDrawTo() )
		{
			if( NextCard > 4 )
			{
				//Evaluate the Hand
				Messenger<int>.Broadcast(MessengerMessageType.EvaluateDealtHands, NextHand );
	
				//Head down to the next hand
				NextHand++;
				NextCard = 0;
			}
			else
			{
				// The third argument marks the card as instant.
				OnDrawCard(new DealCardRequest(NextHand, NextCard, true));
				NextCard ++;
			}
		}

		//Broadcast that the final card has been drawn
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.FinalCardDrawn, true );

		SetStateCollectWinnings();
	}
	
	//Finish a deal without drawing
	public virtual void FinishDealing()
	{
        Debug.LogWarning("Finish Dealing");
		// Starts at hand 1, because hand 0 is the source the other hands copy.
		for(int i = 1; i < BettingSystem.GetInstance().GetVirtualHands(); i++)
		{
			//Unless a royal was dealt, deal the first hand to this hand (testing for results other than Nothing copied no hand in the standard flow)
			if (bRoyalFlushesDealt == false &&
				Hands[i].GetResult() != EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild &&
				Hands[0].GetResult() != EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild)
			{
				for(int j = 0; j < 5; j++)
				{
					//Here we want to filter the royal flushes card out if bDealToAllHands is set so that it deals the unbeatable card, else it will deal the beatable card because it is instant.
					if (bDealToAllHands == true)
					{
						// Hands that fall within the hands-to-deal-to count get the extra flag on
						// SilentDeal.
						if (BettingSystem.GetInstance().GetHandsToDealTo() > i)
						{

							Hands[i].SilentDeal(j, Hands[0].GetCard(j), true, true);
 						} else
						{
							Hands[i].SilentDeal(j, Hands[0].GetCard(j), true);
						}
					}
					else
					{
						Hands[i].SilentDeal(j, Hands[0].GetCard(j), true);
					}
				}
			}

			// Every other hand's pack is reshuffled, whether or not cards were copied into it.
			Hands[i].GetPack().Shuffle();
		}		
		
		//Activate draw button
        if (bSkipEnd == false) Messenger<float>.Broadcast(MessengerMessageType.EnableDrawButton, 0);

	}
	
	//Finish a draw without dealing
	public virtual void FinishDrawing()
	{
		if(bPausingForARoyal == false)
		{
			Messenger<float>.Broadcast(MessengerMessageType.ResetStopLightAttempts,0);
			
			if (bActivateBetButtonsAfterDraw )
			{
				Messenger<float>.Broadcast(MessengerMessageType.ActivateAllBetButtons, 0);
				Messenger<float>.Broadcast(MessengerMessageType.EnableDealButton, 0);
			}
		}
	}

	//Hand is Beatable
	protected void HandIsBeatable(bool bDeleteListeners)
	{
		if(bDeleteListeners == true)
		{
			Messenger<bool>.RemoveListener(MessengerMessageType.BeatableHandDealt, HandIsBeatable);
			Messenger<bool>.RemoveListener(MessengerMessageType.UnbeatableHandDealt, HandIsUnbeatable);
		}

		NextHand++;
		
		if( NextHand >= GetInstance().GetHandsToDealTo() )
		{
			if(bRoyalFlushesDealt == true )
			{
				// Calls HandIsUnbeatable with false, because the listeners have already been
				// handled above.
				HandIsUnbeatable(false);
			}
			else
			{
				//Broadcast that the final card has been dealt
				PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.FinalCardDealt, true );

				//Set state to "waiting for draw"
				GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.WaitingForDraw);
			}
		}
		else
		{
			NextCard = 0;
		}
		
	}
	
    protected virtual void Deal_HandIsUnbeatable(bool bDeleteListeners)
    {
		if(bDeleteListeners == true)
		{
			Messenger<bool>.RemoveListener(MessengerMessageType.BeatableHandDealt, Deal_HandIsBeatable);
			Messenger<bool>.RemoveListener(MessengerMessageType.UnbeatableHandDealt, Deal_HandIsUnbeatable);
		}
		
		// Reaching this handler means the hand could not be beaten, so it is recorded as a dealt
		// royal flush. Once the last hand has been dealt, this sends the flow down the royal flush
		// path.
		SetRoyalFlushesDealt(true);
		
		NextHand++;
		
		if( NextHand >= GetInstance().GetHandsToDealTo() )
		{
			if(bRoyalFlushesDealt == true )
			{
				HandIsUnbeatable(false);
			}
			else
			{
				//Broadcast that the final card has been dealt
				PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.FinalCardDealt, true );

				//Set state to "waiting for draw"
				GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.WaitingForDraw);
			}
		}
		else
		{
			NextCard = 0;
		}
		
	}
	
    protected void Deal_HandIsBeatable(bool bDeleteListeners)
	{
		// The listeners are removed no matter what the argument is, so each hand's registration is
		// used only once.
		Messenger<bool>.RemoveListener(MessengerMessageType.BeatableHandDealt, Deal_HandIsBeatable);
		Messenger<bool>.RemoveListener(MessengerMessageType.UnbeatableHandDealt, Deal_HandIsUnbeatable);

        Debug.LogWarning("Hand is Beatable");
		
		NextHand++;
		
		if( NextHand >= GetInstance().GetHandsToDealTo() )
		{
			if(bRoyalFlushesDealt == true )
			{
				HandIsUnbeatable(false);
			}
			else
			{
				//Broadcast that the final card has been dealt
				PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.FinalCardDealt, true );

				//Set state to "waiting for draw"
				GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.WaitingForDraw);
			}
		}
		else
		{
			NextCard = 0;
		}
		
	}
	
    //Hand is Unbeatable
    protected virtual void HandIsUnbeatable(bool bDeleteListeners)
	{
		if(bDeleteListeners == true)
		{
			Messenger<bool>.RemoveListener(MessengerMessageType.BeatableHandDealt, HandIsBeatable);
			Messenger<bool>.RemoveListener(MessengerMessageType.UnbeatableHandDealt, HandIsUnbeatable);
		}
		
		//Broadcast that the final card has been dealt
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.FinalCardDealt, true );

		// When dealing to one hand only, the draw is skipped and the royal flush is paid at once.
		// When dealing to all hands, payment waits for PauseThenRF.
		if(bDealToAllHands == false)
		{
			SkipDrawing();
			
			//Dispatch royalflush animation and sound
			RoyalFlushDealt(Hands[0].GetResult());
			
			SetStateCollectWinnings();
		}
		else
		{
			// If dealing to all hands and fewer than one hand is counted, the royal flush is paid
			// at once as well. The coroutine below still runs afterwards and pays it again.
			if(BettingSystem.GetInstance().GetHandsToDealTo() < 1)
			{
				SkipDrawing();
				
				//Dispatch royalflush animation and sound
				RoyalFlushDealt(Hands[0].GetResult());

                SetStateCollectWinnings();
			}
			
            // Setting bSkipEnd stops FinishDealingInstantly and FinishDealing from moving on to
            // "waiting for draw" or enabling the draw button while the pause runs.
            bSkipEnd = true;
			StartCoroutine(PauseThenRF(1.5f));
		}		
	}
	
	/// <summary>
	/// Holds the game in the Pause state for fDuration seconds, then pays the dealt royal flush,
	/// re-enables the deal button (and the bet buttons if allowed) and moves to collecting
	/// winnings.
	/// </summary>
	IEnumerator PauseThenRF(float fDuration)
	{
		//Indicate that we're pausing
		bPausingForARoyal = true;
        SetStatePause();
		
		yield return new  WaitForSeconds(fDuration);
		
		//Dispatch royalflush animation and sound
		RoyalFlushDealt(Hands[0].GetResult());
		
		//Reset The Stop Light Attempts Only and Activate Buttons
		Messenger<float>.Broadcast(MessengerMessageType.ResetStopLightAttempts,0);
		Messenger<float>.Broadcast(MessengerMessageType.EnableDealButton, 0);
        if (bActivateBetButtonsAfterDraw)
        {
            Messenger<float>.Broadcast(MessengerMessageType.ActivateAllBetButtons, 0);
        }
		
		SetStateCollectWinnings();
		
		// FinishDrawing checks this flag to decide whether to re-enable buttons, so it must stay
		// true until the payout above has finished.
		bPausingForARoyal = false;
	}

	//Get hands to deal to
	public int GetHandsToDealTo()
	{
		// When dealing to one hand only, the deal loops treat exactly one hand as the target.
		if(bDealToAllHands)
		{
			return GameStateManagerBehaviour.GetHandsToDealTo();
		}
		else
		{
			return 1;
		}
	}
	
	public int GetHandWin(int iHand)
	{
		return Hands[iHand].GetWinnings();
	}
	
	public int GetLineHandWin(int iHand, int iLine)
	{
		return Hands[iHand].GetWinnings(iLine);
	}

    //Virtual Start
    protected virtual void OnStart()
    {
    }

	//Start
    void Start()
    {
		if(!LineBetting)
		{
			BettingSystem.GetInstance().SetNumberOfHandsAvailable(Interface.CountInterfaces() );
			GameStateManagerBehaviour.SetNumberOfHandsAvailable(Interface.CountInterfaces() );
		}
		else
		{
			//If a game has three lines per hand, we need to divide this number by three
			int iNumberAvailable = Interface.CountInterfaces() ;
			// Line-betting layouts use three interfaces per hand, so the count is divided by
			// three. For example, 9 interfaces make 3 hands.
			iNumberAvailable /= 3;
			
			BettingSystem.GetInstance().SetNumberOfHandsAvailable(iNumberAvailable );
			GameStateManagerBehaviour.SetNumberOfHandsAvailable(iNumberAvailable );
		}

        for (int i = 0; i < Hands.Length; i++)
        {
            OnInterfaceRegister(Hands[i].GetInterface());
        }

        //Determine the last created pack
		if(LineBetting)
		{
			// In line-betting layouts, a hand with no pack is given the most recent pack found
			// before it in the array, so the three slots of one hand can share a deck. This relies
			// on the first slot of each group having a pack.
			for (int i = 0; i < Hands.Length; i++)
			{
				Pack P = Hands[i].GetPack();
				if(P==null)
				{
					Hands[i].SetPack(LastNewPack);
				}
				else
				{
					LastNewPack = P;
				}
			}
		}
		
		OnStart();
	}
	
	//Peek!
	public void PeekDraw()
	{
		if(!LineBetting)
		{
			for(int i = 0; i < BettingSystem.GetInstance().GetHandsBet(); i++)
			{
				Hands[i].PeekDraw();
			}
		}
		else
		{
			// With line betting, the first slot of each three-slot group peeks for itself and its
			// next two slots.
			for(int i = 0; i < BettingSystem.GetInstance().GetHandsBet()*3; i+=3)
			{
				Hands[i].LinePeekDraw(Hands[i+1], Hands[i+2]);
			}
		}
		
	}
	
	//Peek!
	public void PeekDeal()
	{
		Hands[0].PeekDeal();
	}	
	
	//Get Instance
	public static DealingSystem GetInstance()
	{
		return Instance;
	}

    //On Enable
    protected virtual void OnEnable()
    {
        Messenger<DealCardRequest>.AddListener(MessengerMessageType.DealCard, OnDealCard);
        Messenger<DealCardRequest>.AddListener(MessengerMessageType.AnnounceNextDrawnCard, AnnounceNextDrawnCard);
        Messenger<float>.AddListener(MessengerMessageType.HideAllHandIndicators, HideAllHandIndicators);
        Messenger<float>.AddListener(MessengerMessageType.ReplaceAllCardsInAllPacksAndShuffle, ReplaceAllCardsInAllPacksAndShuffle);
        Messenger<float>.AddListener(MessengerMessageType.AnnouncePayTable, AnnouncePayTable);
        Messenger<float>.AddListener(MessengerMessageType.UpdateBetPreviews, UpdateBetPreviews);

        Messenger<float>.AddListener(MessengerMessageType.CollectAllBets, CollectAllBets);
        Messenger<float>.AddListener(MessengerMessageType.HideAllUnheldCards, HideAllUnheldCards);
        Messenger<float>.AddListener(MessengerMessageType.PauseMainScreen, PauseMainScreen);
        Messenger<float>.AddListener(MessengerMessageType.AltPauseMainScreen, PauseMainScreen);
        Messenger<float>.AddListener(MessengerMessageType.UnpauseMainScreen, UnpauseMainScreen);
        Messenger<float>.AddListener(MessengerMessageType.TotalWinnings, TotalWinnings);
        Messenger<float>.AddListener(MessengerMessageType.CheckStopLight, CheckStopLight);
        Messenger<bool>.AddListener(MessengerMessageType.ZeroDealWinnings, ZeroDealWinnings);
        Messenger<bool>.AddListener(MessengerMessageType.ZeroAllResults, ZeroAllResults);
        
    }

    protected virtual void OnDisable()
    {
        Messenger<DealCardRequest>.RemoveListener(MessengerMessageType.DealCard, OnDealCard);
        Messenger<DealCardRequest>.RemoveListener(MessengerMessageType.AnnounceNextDrawnCard, AnnounceNextDrawnCard);
        Messenger<float>.RemoveListener(MessengerMessageType.HideAllHandIndicators, HideAllHandIndicators);
        Messenger<float>.RemoveListener(MessengerMessageType.ReplaceAllCardsInAllPacksAndShuffle, ReplaceAllCardsInAllPacksAndShuffle);
        Messenger<float>.RemoveListener(MessengerMessageType.AnnouncePayTable, AnnouncePayTable);
        Messenger<float>.RemoveListener(MessengerMessageType.UpdateBetPreviews, UpdateBetPreviews);
        
        Messenger<float>.RemoveListener(MessengerMessageType.CollectAllBets, CollectAllBets);
        Messenger<float>.RemoveListener(MessengerMessageType.HideAllUnheldCards, HideAllUnheldCards);
        Messenger<float>.RemoveListener(MessengerMessageType.PauseMainScreen, PauseMainScreen);
        Messenger<float>.RemoveListener(MessengerMessageType.AltPauseMainScreen, PauseMainScreen);
        Messenger<float>.RemoveListener(MessengerMessageType.UnpauseMainScreen, UnpauseMainScreen);
        Messenger<float>.RemoveListener(MessengerMessageType.TotalWinnings, TotalWinnings);
        Messenger<float>.RemoveListener(MessengerMessageType.CheckStopLight, CheckStopLight);
        Messenger<bool>.RemoveListener(MessengerMessageType.ZeroDealWinnings, ZeroDealWinnings);
        Messenger<bool>.RemoveListener(MessengerMessageType.ZeroAllResults, ZeroAllResults);
    }
    
    //Zero All Results
    void ZeroAllResults(bool b)
    {
		for(int i = 0; i < Hands.Length; i++)
		{
            Hands[i].SetResult(EvalManagerBehaviour.HandResultType.Nothing);
		}
    }

	void ZeroDealWinnings(bool b)
	{
		for(int i = 0; i < Hands.Length; i++)
		{
			Hands[i].SetDealWinnings(0);
		}
	}
	
	//Set Bet
	public void SetHandBetOnDeal(int iHand, int iBet)
	{
		Hands[iHand].SetHandBetOnDeal(iBet);
	}	
	

	//Set Multiplier
	public void SetHandMultiplier(int iHand, int iMult)
	{
		// Multipliers below 1 are raised to 1, so a hand's payout is never scaled down to zero or
		// a negative amount.
		if(iMult < 1)
		{
			iMult = 1;
		}
		Hands[iHand].SetHandMultiplier( iMult);
	}
	
	public void SetHandMultiplier(int iMult)
	{
		for(int i = 0; i < Hands.Length; i++)
		{
			SetHandMultiplier(i, iMult);
		}	
	}
	
	public int GetHandMultiplier(int iHand)
	{
		return Hands[iHand].GetHandMultiplier();
	}
	
	//Set Bet
	public void SetHandBet(int iHand, int iBet)
	{
		Hands[iHand].SetHandBet(iBet);
	}
	
	//Set Bet for Line Betting
	public void SetHandBet(int iHand, int iLine, int iBet)
	{
		// With line betting, hand iHand starts at slot iHand*3, and the line index picks the bet
		// within that slot.
		Hands[iHand*3].SetHandBet(iLine, iBet);
	}

	//Get Hands Bet
	public int GetHandsBet()
	{
		int HandsBet = 0;
		
		// Counts the hands bet from the front and stops at the first hand with no bet, so a later
		// hand with a bet after a gap is not counted. With line betting, only line 0 of each hand
		// is checked.
		for(int i = 0; i < BettingSystem.GetInstance().GetNumberOfHandsAvailable(); i++)
		{
			if(!LineBetting)
			{
				if(BettingSystem.GetInstance().GetCurrentBet(i) > 0 )
				{
					HandsBet ++;
				}
				else
				{
					return HandsBet;
				}
			}
			else
			{
				if(BettingSystem.GetInstance().GetCurrentBet(i,0) > 0 )
				{
					HandsBet ++;
				}
				else
				{
					return HandsBet;
				}			
			}
		}
		
		return HandsBet;
	}

    //Play Win Sound
    public virtual void PlayWinSound(int iHandIndex, EvalManagerBehaviour.HandResultType Result )
    {
        if (bCountUpWinSounds == true)
        {
            // No sound plays for the last hand bet, because only indexes below GetHandsBet()-1
            // play. When a single hand is bet, no win sound plays at all.
            if (iHandIndex < (GetHandsBet()-1))
            {
                AudioManagerBehaviour.PlayWinSound(iHandIndex);
            }
        }
        else
        {
			if (iHandIndex < (GetHandsBet() - 1))
			{
				AudioManagerBehaviour.PlayWinSound(0);
			}
        }
    }

    public virtual void PlayDealWinSound(int iHandIndex, EvalManagerBehaviour.HandResultType Result)
    {
        if (bCountUpWinSounds == true)
        {
            if (iHandIndex < (GetHandsBet() - 1))
            {
                AudioManagerBehaviour.PlayDealWinSound();
            }
        }
        else
        {
            if (iHandIndex < (GetHandsBet() - 1))
            {
                AudioManagerBehaviour.PlayDealWinSound();
            }

        }
    }


	//Check the Stop Light
	void CheckStopLight(float f)
	{
		StopLightScenario Scenario = Hands[0].GetStopLightScenario();
		Messenger<StopLightScenario>.Broadcast(MessengerMessageType.CheckStopLightScenario, Scenario);
	}



	//Match Other Hands (to first hand's result)
	public void MatchOtherHands(int iIndex, Card C)
	{
		//Match Other Hands
		
		for(int i = 1; i < BettingSystem.GetInstance().GetVirtualHands(); i++)
		{
        	if(BettingSystem.GetInstance().GetCurrentBet(i) > 0)
        	{
            	Hands[i].MatchCard(iIndex, C, true );
        	}
		}
	}

	
	//Royal Flush Dealt
	public virtual void RoyalFlushDealt( EvalManagerBehaviour.HandResultType HandResult )
	{
        Debug.LogWarning("Royal Flush Dealt");
		//We HAVE to return all unheld cards to previous states.
		//Do not hide cards because at this time we have already assigned cards.
		MatchOtherHands(0,Hands[0].GetCard(0));
		
		MatchOtherHands(1,Hands[0].GetCard(1));
		
		MatchOtherHands(2,Hands[0].GetCard(2));
		
		MatchOtherHands(3,Hands[0].GetCard(3));
		
		MatchOtherHands(4,Hands[0].GetCard(4));
		
		
		
		Interface.ShowAllHeldIndicators();


        int iHandBet = BettingSystem.GetInstance().GetCurrentBet(0);
		
        //Take the max bet from the DEAL hand.  This is because when base hand is a dummy, if a deal hand is a peacock or royal flush when there are no wilds, the game will use the deal hand's max bet.
        int iDealHandBet = 0;

        if(bDealToAllHands == true)
        {
            //Deal hand's final bet.  This is mandatory if the deal to all hands checkbox is checked.
            iDealHandBet = BettingSystem.GetInstance().GetDealHandsBet();
        
        }

		// Hand 0 is paid on its current bet. The deal-hand bet gathered above is not used in this
		// calculation.
		int iRoyalFlushWinning = GameStateManagerBehaviour.CollectWinnings(HandResult, iHandBet, 0, true);
		int DealHandWinnings = Hands[0].GetDealWinnings();
		
		if(BettingSystem.GetInstance().bPermitPerHandMultipliers == true)
		{
			// Hand 0's own multiplier is applied only when the betting system allows per-hand
			// multipliers.
			iRoyalFlushWinning *= Hands[0].GetMultiplier();
		}
		
		Hands[0].SetWinnings(iRoyalFlushWinning);
		
		//Now we count the winnings people after you get.
		int iTotalWin = iRoyalFlushWinning + DealHandWinnings;
		
		//Show winnings for original hand
		Hands[0].ShowWinnings(HandResult, true);
		
		//Broadcast that evaluations are starting
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.EvaluationsBegin, true);
		
		//Broadcast the final evaluation
		PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.FinalEvaluationReceived, HandResult );
		
		//Broadcast the ALT final evaluation
		PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.AltFinalEvaluationReceived, HandResult );

		
		// Hand 0 is paid above, so this loop starts at 1. It reuses HandResult for every hand,
		// which means each bet hand is paid as the same royal flush.
		for(int i = 1; i < BettingSystem.GetInstance().GetHandsBet(); i++)
		{
			iDealHandBet = 0;
			if(bDealToAllHands == true)
			{
				iDealHandBet = BettingSystem.GetInstance().GetCurrentDealBet(i);
			}
            
            iHandBet = BettingSystem.GetInstance().GetCurrentBet(i);

			//Ensure we actually bet on this hand, (should not be needed as cross-checked earlier)
			if(iHandBet > 0)
			{
				if(LineBetting)
				{
                    //DEAL WINS HAVE BEEN INCLUDED UP TO THIS POINT
					int HandWinnings = 0;
					
                    for (int LineIndex = 0; LineIndex < BettingSystem.GetInstance().GetLinesBet(); LineIndex++)
                    {
                        int LineBet = BettingSystem.GetInstance().GetCurrentBet(i, LineIndex);
                        if (LineBet > 0)
                        {
                            HandWinnings += GameStateManagerBehaviour.CollectWinnings(HandResult, LineBet, i, true);
                        }
                    }
					
					if(BettingSystem.GetInstance().bPermitPerHandMultipliers == true)
					{
						// Each bet hand owns three line slots, so its multiplier and deal winnings
						// are read from its first slot, i*3.
						HandWinnings *= Hands[i*3].GetMultiplier();
					}
					
					DealHandWinnings = Hands[i*3].GetDealWinnings();
					
					//Set the winnings for the first line only.  All others should display zero
					Hands[i*3].SetWinnings(HandWinnings);
					
                    Debug.Log("Setting Winnings for Hand " + i + " Win:" + iTotalWin);
					
					//Show winnings for original hand
					Hands[i * 3].ShowWinnings(HandResult, true);
					
					//Now we count the winnings people after you get.  I could have put this inside "ShowWinnings."
					iTotalWin += HandWinnings + DealHandWinnings;


					Hands[i * 3].ShowAllCards();
				}
				else
				{
					DealHandWinnings = Hands[i].GetDealWinnings();
					
					iRoyalFlushWinning = GameStateManagerBehaviour.CollectWinnings(HandResult, iHandBet, i, true);
					
					if(BettingSystem.GetInstance().bPermitPerHandMultipliers == true)
					{
						iRoyalFlushWinning *= Hands[i].GetMultiplier();
					}
					
					Hands[i].SetWinnings(iRoyalFlushWinning);
					
					//Show winnings for original hand
					Hands[i].ShowWinnings(HandResult, true);
					
					//Now we count the winnings people after you get.  I could have put this inside "ShowWinnings."
					iTotalWin += iRoyalFlushWinning + DealHandWinnings;


					Hands[i].ShowAllCards();
				}
				
			}
			
			//Broadcast the final evaluation
			PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.FinalEvaluationReceived, HandResult );
			
			//Broadcast the ALT final evaluation
			PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.AltFinalEvaluationReceived, HandResult );
		}

        //Because add cash is over-ridden we must give the total winnings!  This is an exception to the "collect winnings" rule
        //We do not collect winnings for line-betting games, because that is handled in the line gaming
		if(!LineBetting)
		{
			// The total includes the deal winnings of each hand as well as the royal flush
			// payouts. With line betting no cash is added here.
			GameStateManagerBehaviour.AddCash(iTotalWin);
		}
	}
	
    public float CalculateRollupDuration(int TotalWinnings)
    {
        Debug.Log("TotalWinnings:" + TotalWinnings);

        // The scale checks below run in increasing order and each one overwrites the last, so the
        // largest threshold the total passes wins. Reordering them would change which scale is
        // used.
        float fMax = 30 + 0;
        float fScale = 1;
        if (TotalWinnings > 100)
        {
            fScale = 2;
        }

        if (TotalWinnings > 300)
        {
            fScale = 5;
        }

        if (TotalWinnings > 1000)
        {
            fScale = 10;
        }

        if (TotalWinnings > 5000)
        {
            fScale = 50;
        }

        if (TotalWinnings > 10000)
        {
            fScale = 100;
        }

        if (TotalWinnings > 20000)
        {
            fScale = 200;
        }

        if (TotalWinnings > 50000)
        {
            fScale = 1000;
        }

        // Rough roll-up length: the total divided by 30, then by a scale step that grows with the
        // total. For example 250 credits gives 250 / 30 / 2, about 4.2 seconds, and 2000 credits
        // gives 2000 / 30 / 10, about 6.7 seconds. A total of zero or less gives zero or a
        // negative value, so callers check the total first.
        return (TotalWinnings / fMax) / fScale;
    }

	//Total Winnings
    protected virtual void TotalWinnings(float f)
    {
		int GrandWinnings = 0;
		
		for(int i = 0; i < BettingSystem.GetInstance().GetHandsBet(); i++)
		{
			if(!LineBetting)
			{
				// This loop stops at the hands bet; winnings left on hands beyond that are not
				// counted.
				GrandWinnings += Hands[i].GetWinnings();
			}
			else
			{
				// With line betting each bet hand takes three consecutive slots, and only the
				// first slot holds the hand's winnings, so hand i is read at index i*3.
				GrandWinnings += Hands[i*3].GetWinnings();			
			}
		}

        //Add On Game-Specific Winnings (these have not yet been counted from "CollectWinnings")
        GrandWinnings += GameStateManagerBehaviour.GetGameSpecificWinnings();
		
        //Determine duration of the roll-up animation/sound
        float fDuration = CalculateRollupDuration(GrandWinnings);
        
		// With no winnings, RollUpFinished is still broadcast so that whatever waits on the
		// roll-up can move on.
		if(GrandWinnings > 0)
		{

            // When a dealt royal flush was paid, the credit roll-up is replaced by the royal flush
            // sound and the total is shown at once.
            bool bSkipRollUp = bRoyalFlushesDealt;

			if(bSkipRollUp == false)
			{
				AudioManagerBehaviour.PlayCreditsRollupSound(fDuration);
                PublicMessenger<float>.Broadcast(PublicMessengerMessageType.AnnounceRollupDuration, fDuration);
			}
			else
			{
				AudioManagerBehaviour.PlayRoyalFlushSound();
			}

            if(bSkipRollUp == true)
            {
                Messenger<int>.Broadcast(MessengerMessageType.ShowWinnings, GrandWinnings);
                Messenger<float>.Broadcast(MessengerMessageType.RollUpFinished, 0);
            }
            else
            {
                Debug.Log("Standard Rollup");
                Messenger<WinningsInfo>.Broadcast(MessengerMessageType.RollUpWinnings, new WinningsInfo(GrandWinnings, fDuration ) );
            }
		}
		else
		{
			Messenger<float>.Broadcast(MessengerMessageType.RollUpFinished, 0);
		}
	}
	
	//Pause Main Screen
	void PauseMainScreen(float f)
	{
        Interface.PauseMainScreen();
	}
	
	//Unpause Main Screen
	void UnpauseMainScreen(float f)
	{
        Interface.UnpauseMainScreen();
	}
	
	//Hide All Unheld Cards
	void _HideAllUnheldCards(int iHandIndex)
	{
		Hands[iHandIndex].HideAllUnheldCards();
	}
	
	void HideAllUnheldCards(float f)
	{
		// Only hand 0's unheld cards are hidden by this message.
		_HideAllUnheldCards(0);
	}
	
	//Hide All Cards
	public void HideAllCards()
	{
		//Hide All Hand Indicators
		HideAllHandIndicators(0);
		
		//Hide all cards
		Interface.HideAllCards();
	}
	
	//Collect All Bets
	void CollectAllBets(float f)
	{
		BettingSystem.GetInstance().CollectAllBets();
	}
	
    //Announce Pay Table
    void AnnouncePayTable(float f)
    {
        UpdateBetPreviews(f);
    }
    
    //Update Bet Previews
    void UpdateBetPreviews(float f)
    {
        Interface.UpdateBetPreviews();
    }



	//Replace All Cards in all packs
	void ReplaceAllCardsInAllPacksExceptZeroAndShuffle()
	{
		// This goes from hand 1 up to the hands to draw to, so hand 0 keeps its pack.
		for(int i = 1; i < BettingSystem.GetInstance().GetHandsToDrawTo(); i++)
		{
			Hands[i].ReplaceAllUnheldCardsAndShuffle();
		}
	}
	
	//Replace all cards in all packs
	void ReplaceAllCardsInAllPacksAndShuffle(float f)
	{
		for(int i = 0; i < Hands.Length; i++)
		{
			Hands[i].ReplaceAllCardsAndShuffle();
		}
		
	}
	
	//Hide all hand indicators
	void HideAllHandIndicators(float f)
	{
		Interface.HideAllHandIndicators();
	}
	
	//On Deal Card!
	void OnDealCard( DealCardRequest R )
	{
        Card C;
        // Only the hand at HandIndex 0 can be given a specific card. Every other hand always deals
        // from its own pack.
        if (Hands[R.GetHand()].HandIndex == 0)
        {
            if (R.IsSpecific())
            {

                C = Hands[R.GetHand()].DealSpecific(R.GetCard(), R.GetSpecificCard(), R.IsInstant(), false);
            }
            else
            {
                C = Hands[R.GetHand()].Deal(R.GetCard(), R.IsInstant());
            }
        }
        else
        {
           C = Hands[R.GetHand()].Deal(R.GetCard(), R.IsInstant());
        }
    }
	
    //On Draw Card!
	protected virtual void OnDrawCard(DealCardRequest R)
	{
		// DrawCard is broadcast before the hand draws, so listeners hear about the draw before the
		// card changes.
		Messenger<DealCardRequest>.Broadcast(MessengerMessageType.DrawCard, R);
		Hands[R.GetHand()].Draw(R.GetCard(), R.IsInstant());
	}
	
	//Announces the next drawn card
	protected virtual void AnnounceNextDrawnCard(DealCardRequest R)
	{
		// Cards that cannot be drawn are skipped at once, rather than waiting a full card
		// interval.
		if(Hands[R.GetHand()].CanDraw(R.GetCard()) == false)
		{
			GameStateManagerBehaviour.SkipNextDrawnCard();
		}
	}

    //On Interface Register
    private void OnInterfaceRegister(HandInterfaceBehaviour HI)
    {
        int HandIndex = HI.GetHandIndex();

        // Only hand 0's interface stays enabled at the start.
        if (HandIndex > 0)
        {
            HI.Disable();
        }

        // Dummy hands get no pack of their own.
        if(!Hands[HandIndex].IsDummy() )
        {
            //Create Pack
            LastNewPack = CreatePack();

            //Set Hand Pack
            Hands[HandIndex].SetPack(LastNewPack);
        }
        
        //Set manager and angle etc
        HI.SetManager(this);

    }
    
	
	//Hide the other hand(s) during dealing
	public void HideOtherHands(int iIndex)
	{
		for(int i = 1; i < BettingSystem.GetInstance().GetVirtualHands(); i++)
		{
        	if(BettingSystem.GetInstance().GetCurrentBet(i) > 0)
        	{
            	Hands[i].HideCard(iIndex);
        	}
		}
	}
	
	//Show the other hand(s) during dealing
	public void ShowOtherHands(int iIndex, Card C)
	{
		for(int i = 1; i < BettingSystem.GetInstance().GetVirtualHands(); i++)
		{
        	if(BettingSystem.GetInstance().GetCurrentBet(i) > 0)
        	{
            	Hands[i].ShowCard(iIndex);
        	}
		}
	}
	
	
	//Get Front Sprite  of hand iHandIndex
	public PackedSprite GetFrontSprite(Card C, int iHandIndex)
	{
        PackedSprite S = Interface.GetFrontSprite(C, iHandIndex);

        //Add pad screen collider
        if (StandardCreditsAndPaytablesInterfaceBehaviour.GetStandardCNP().bAdFriendly)
        {
            // In ad-friendly mode, every card sprite created here gets a new pad-screen component.
            S.gameObject.AddComponent(typeof(PadGameScreenBehaviour));
        }

        return S;
    }

	//Create Pack
	protected Pack CreatePack()
	{
		//Create pack
		Pack P = new Pack();
		
		// Builds a fresh 52-card deck in suit order, clubs, diamonds, hearts then spades, and ace
		// to king within each suit. Nothing is shuffled here.
		List<Card> Cards = new List<Card>();
		Cards.Add(new Card(Card.Value.Ace, Card.Suit.Clubs));
		Cards.Add(new Card(Card.Value.Two, Card.Suit.Clubs));
		Cards.Add(new Card(Card.Value.Three, Card.Suit.Clubs));
		Cards.Add(new Card(Card.Value.Four, Card.Suit.Clubs));
		Cards.Add(new Card(Card.Value.Five, Card.Suit.Clubs));
		Cards.Add(new Card(Card.Value.Six, Card.Suit.Clubs));
		Cards.Add(new Card(Card.Value.Seven, Card.Suit.Clubs));
		Cards.Add(new Card(Card.Value.Eight, Card.Suit.Clubs));
		Cards.Add(new Card(Card.Value.Nine, Card.Suit.Clubs));
		Cards.Add(new Card(Card.Value.Ten, Card.Suit.Clubs));
		Cards.Add(new Card(Card.Value.Jack, Card.Suit.Clubs));
		Cards.Add(new Card(Card.Value.Queen, Card.Suit.Clubs));
		Cards.Add(new Card(Card.Value.King, Card.Suit.Clubs));
		Cards.Add(new Card(Card.Value.Ace, Card.Suit.Diamonds));
		Cards.Add(new Card(Card.Value.Two, Card.Suit.Diamonds));
		Cards.Add(new Card(Card.Value.Three, Card.Suit.Diamonds));
		Cards.Add(new Card(Card.Value.Four, Card.Suit.Diamonds));
		Cards.Add(new Card(Card.Value.Five, Card.Suit.Diamonds));
		Cards.Add(new Card(Card.Value.Six, Card.Suit.Diamonds));
		Cards.Add(new Card(Card.Value.Seven, Card.Suit.Diamonds));
		Cards.Add(new Card(Card.Value.Eight, Card.Suit.Diamonds));
		Cards.Add(new Card(Card.Value.Nine, Card.Suit.Diamonds));
		Cards.Add(new Card(Card.Value.Ten, Card.Suit.Diamonds));
		Cards.Add(new Card(Card.Value.Jack, Card.Suit.Diamonds));
		Cards.Add(new Card(Card.Value.Queen, Card.Suit.Diamonds));
		Cards.Add(new Card(Card.Value.King, Card.Suit.Diamonds));
		Cards.Add(new Card(Card.Value.Ace, Card.Suit.Hearts));
		Cards.Add(new Card(Card.Value.Two, Card.Suit.Hearts));
		Cards.Add(new Card(Card.Value.Three, Card.Suit.Hearts));
		Cards.Add(new Card(Card.Value.Four, Card.Suit.Hearts));
		Cards.Add(new Card(Card.Value.Five, Card.Suit.Hearts));
		Cards.Add(new Card(Card.Value.Six, Card.Suit.Hearts));
		Cards.Add(new Card(Card.Value.Seven, Card.Suit.Hearts));
		Cards.Add(new Card(Card.Value.Eight, Card.Suit.Hearts));
		Cards.Add(new Card(Card.Value.Nine, Card.Suit.Hearts));
		Cards.Add(new Card(Card.Value.Ten, Card.Suit.Hearts));
		Cards.Add(new Card(Card.Value.Jack, Card.Suit.Hearts));
		Cards.Add(new Card(Card.Value.Queen, Card.Suit.Hearts));
		Cards.Add(new Card(Card.Value.King, Card.Suit.Hearts));
		Cards.Add(new Card(Card.Value.Ace, Card.Suit.Spades));
		Cards.Add(new Card(Card.Value.Two, Card.Suit.Spades));
		Cards.Add(new Card(Card.Value.Three, Card.Suit.Spades));
		Cards.Add(new Card(Card.Value.Four, Card.Suit.Spades));
		Cards.Add(new Card(Card.Value.Five, Card.Suit.Spades));
		Cards.Add(new Card(Card.Value.Six, Card.Suit.Spades));
		Cards.Add(new Card(Card.Value.Seven, Card.Suit.Spades));
		Cards.Add(new Card(Card.Value.Eight, Card.Suit.Spades));
		Cards.Add(new Card(Card.Value.Nine, Card.Suit.Spades));
		Cards.Add(new Card(Card.Value.Ten, Card.Suit.Spades));
		Cards.Add(new Card(Card.Value.Jack, Card.Suit.Spades));
		Cards.Add(new Card(Card.Value.Queen, Card.Suit.Spades));
		Cards.Add(new Card(Card.Value.King, Card.Suit.Spades));	
		
		P.SetCards(Cards);

		return P;
	}
}
