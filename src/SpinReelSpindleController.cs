using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// This drives all reels together. It fills reel rows from the peek messages, times starting and
/// stopping, and shows or hides the hand's card buttons.
/// </summary>
public class SpinReelSpindleController : MonoBehaviour
{
	public SpinReelController[] reelControllers;		// array of each of the spin reel visual controllers (5 reels)
	public LineGame HandCenter;	// hand center to get pack from	
	public SpinHandInterfaceBehaviour[] spinHands;		// for flipping the backs, we need to unhide the spritetext hand evaluation sprites
	public GameObject CardBack;							// card back to use for initial spinning
	public int gameIndex;								// what game is this (decides if it's doing the fillers or the cards from hand 0)
	
	[System.NonSerialized] public DealingSystem Manager;			// to get the card fronts for each reel
	public float delayBetweenReels = 0.4f;
	public float delayBetweenStops = 0.2f;
	public float upSpeed = 100f;
	public float dealSpinSpeed = 800f;
	public float drawSpinSpeed = 900f;
	public float moveUpDistance = 5f;
	public int stopCard;
	public float preStopTime = 1f;						// used to give time for player to see spinning before stopping
	
	bool bTurbo = false;								// flag for turbo
	bool bCardsGaffed = false;							// disable peek functionality if gaff
	bool bAllHeld;
	
	Card[] fillerCards = new Card[20];
	int iHandIndex;
	Hand[] LineHands;									// references to hands involved in peek system
	Card[] GaffCards;
	/// <summary>
	/// Row 2 gets the real card, and these rows get fillers. That is 4 rows × 5 reels = 20 fillers,
	/// which is the size of fillerCards.
	/// </summary>
	int[] dealFillRows = new int[] {0, 1, 3, 4};		// the rows we want to fill on the evaluation phase if they are not held
	/// <summary>
	/// That is 2 rows × 5 reels = 10 fillers, taken from the front of fillerCards.
	/// </summary>
	int[] drawFillRows = new int[] {0, 4};				// the rows we want to fill on the draw phase
	
	float spinLength = 5f;								// how long till we stop
	int gameSelect = 1;

	public void SetManager (DealingSystem M)
	{
		Manager = M;
	}
	
	public void SetStopCard(int cardRow)
	{
		foreach(SpinReelController reelController in reelControllers)
		{
			reelController.stopCard = cardRow;
		}
	}
	
	/// <summary>
	/// Each reel's SetSpriteHeight needs spindleController, so the reference is set first.
	/// </summary>
	void Awake()
	{
		foreach(SpinReelController reelController in reelControllers) 
		{
			// set target references
			reelController.spindleController = this;
			
			// set array level variables
			reelController.stopCard = stopCard;
			reelController.upSpeed = upSpeed;
			reelController.downSpeed = dealSpinSpeed;
			reelController.moveUpDistance = moveUpDistance;
			
			// initialize variables
			reelController.SetSpriteHeight();
			
			// don't show spinning reels until we need them
			reelController.gameObject.SetActive(false);
		}
	}
	
	void Start()
	{
		LineHands = new Hand[spinHands.Length];
		int i = 0;
		
		foreach(SpinHandInterfaceBehaviour spinHand in spinHands)
		{
			LineHands[i++] = spinHand.gameObject.GetComponent<Hand>();
		}
	}

	// starts each reel in order, with delays if they are not locked, then stops them
	void SpinStart(bool allCards)
	{
		// stop existing stop routine first
		StopCoroutine("SpinStopCoroutine");
		
		// start sounds
		if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
			LineAudioManager.PlayDealSpinReelSound();
		else
			LineAudioManager.PlayDrawSpinReelSound();
			
		// show reels we'll be spinning
		foreach(SpinReelController spinController in reelControllers)
		{
			// ResetReels rebuilds the order from the cards just set, and must run before the reels
			// move.
			spinController.gameObject.SetActive(true);
			spinController.ResetReels();
		}

		// Started by name so OnSpinStop can cancel it before the backs are hidden.
		StartCoroutine("HideBacks", allCards);
		
		StartCoroutine("SpinStartCoroutine");
		StartCoroutine("SpinStopCoroutine");
	}
	
	// this is run as an independent coroutine because we need to know exactly when to stop
	IEnumerator HideBacks(bool allCards)
	{
		// The half-second wait lets the reels appear before the hand's own cards are hidden.
		yield return new WaitForSeconds(0.5f);
		
		// if not allcards only skip the buttons that arent' redrawed (only the first hand in play)
		if (allCards)
		{
			foreach(SpinHandInterfaceBehaviour spinHand in spinHands)
			{
				// Buttons are indexed into reelControllers, so a hand with more buttons than reels
				// would go out of range.
				for(int i = 0; i < spinHand.CardButtons.Length; i++)
				{
					spinHand.CardButtons[i].Hide(true);
					
					// if the card is not held, hide the front of this card system's sprite
					if (reelControllers[i].Held == false)
						spinHand.HideCard(i);
				}
			}
		}
		else
		{
			foreach(UIButton b in spinHands[0].CardButtons)
			{
				b.Hide(true);
			}	
		}
	}
	
	IEnumerator SpinStartCoroutine()
	{
		foreach(SpinReelController reelController in reelControllers)
		{
			// only wait between spins for unlocked cards, so the held or unheld effect is more obvious
			if (reelController.Held == false) 
				yield return new WaitForSeconds(delayBetweenReels);
			reelController.SpinStart();
		}
	}
	
	// stop is separate from start because we need it to slow down along with the delay before return to other minigames
	IEnumerator SpinStopCoroutine()
	{
		// Example: spinLength 5, five reels at 0.2 apart. The last stop request comes at 6s, and
		// the speed change at 7s.
		yield return new WaitForSeconds(spinLength);
	
		// resume stopping process again, if it didn't get ended by the mini game exit
		foreach(SpinReelController reel in reelControllers)
		{
			yield return new WaitForSeconds(delayBetweenStops);
			reel.SpinStop(false);
		}
		
		// make sort of a delay here for the cards to be visible before they come down
		yield return new WaitForSeconds(preStopTime);
		
		// when we first load up the screen, we have to spin for a second at normal speed, and e player doesn't give it control yet
		// transition from this to turbo mode
		GameStateManagerBehaviour.SetGameSpeed(1, 0f);
		if (bTurbo == false)
		{
			StartCoroutine("DefaultToNonTurbo");
		}
	}
	
	// this is so the spin duration is time instead of frames
	// don't allow the spinning before spinstop to take advantage of game speed to make the spin reel stop sound during other minigames
	IEnumerator DefaultToNonTurbo()
	{
		yield return new WaitForSeconds(.25f);
		GameStateManagerBehaviour.SetGameSpeed(0, 1f);
	}
	
	// SUBSCRIPTIONS:
	void OnEnable()
	{
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.SpinSelectGame, OnSelectGame);
		PublicMessenger<Card[]>.AddListener (PublicMessengerMessageType.BroadcastGaffedCards, OnReceiveGaffedCards);
		PublicMessenger<bool>.AddListener (PublicMessengerMessageType.CardsGaffed, OnCardsGaffed);
		PublicMessenger<float>.AddListener (PublicMessengerMessageType.SpinLengthSet, OnSpinLengthSet);	
		PublicMessenger<bool>.AddListener (PublicMessengerMessageType.SpinStop, OnSpinStop);	
		PublicMessenger<bool>.AddListener (PublicMessengerMessageType.SpinTurboSet, SetTurbo);	
		PublicMessenger<bool>.AddListener (PublicMessengerMessageType.FinalCardDealt, OnFinalCardDealt);	
		PublicMessenger<bool>.AddListener (PublicMessengerMessageType.FinalCardDrawn, OnFinalCardDrawn);	
		
		PublicMessenger<bool>.AddListener (PublicMessengerMessageType.PeekDealBegins, OnPeekDealBegin);	
		PublicMessenger<Card[]>.AddListener (PublicMessengerMessageType.PeekDealReceived, OnPeekDealReceived);
		PublicMessenger<bool>.AddListener (PublicMessengerMessageType.PeekDrawBegins, OnPeekDrawBegin);	
		PublicMessenger<Card[]>.AddListener (PublicMessengerMessageType.PeekDrawReceived, OnPeekDrawReceived);
	}
	
	void OnDisable()
	{
		PublicMessenger<Card[]>.RemoveListener (PublicMessengerMessageType.BroadcastGaffedCards, OnReceiveGaffedCards);
		PublicMessenger<bool>.RemoveListener (PublicMessengerMessageType.CardsGaffed, OnCardsGaffed);
		PublicMessenger<float>.RemoveListener (PublicMessengerMessageType.SpinLengthSet, OnSpinLengthSet);	
		PublicMessenger<bool>.RemoveListener (PublicMessengerMessageType.SpinStop, OnSpinStop);	
		PublicMessenger<bool>.RemoveListener (PublicMessengerMessageType.SpinTurboSet, SetTurbo);	
		PublicMessenger<bool>.RemoveListener (PublicMessengerMessageType.FinalCardDealt, OnFinalCardDealt);	
		PublicMessenger<bool>.RemoveListener (PublicMessengerMessageType.FinalCardDrawn, OnFinalCardDrawn);	
		
		PublicMessenger<bool>.RemoveListener (PublicMessengerMessageType.PeekDealBegins, OnPeekDealBegin);	
		PublicMessenger<Card[]>.RemoveListener (PublicMessengerMessageType.PeekDealReceived, OnPeekDealReceived);
		PublicMessenger<bool>.RemoveListener (PublicMessengerMessageType.PeekDrawBegins, OnPeekDrawBegin);	
		PublicMessenger<Card[]>.RemoveListener (PublicMessengerMessageType.PeekDrawReceived, OnPeekDrawReceived);
		
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.SpinSelectGame, OnSelectGame);
	}
	
	// selects how many games we are playing (games 0 to 2)
	void OnSelectGame(int game)
	{
		gameSelect = game;
	}
	
	// co-opted
	void SetTurbo(bool value)
	{
		bTurbo = value;
	}
	
	// receives value from spin panel that sets the spinlength 
	void OnSpinLengthSet(float value)
	{
		spinLength = value;
	}
	
	void OnCardsGaffed(bool bFlag)
	{
		bCardsGaffed = bFlag;	// cards are gaffed
		
		// ask gaffscreencontroller to send over our peek
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.RequestGaffedCards, true);
	}
	
	void OnReceiveGaffedCards(Card[] GaffedHand)
	{
		GaffCards = GaffedHand;
	}
	
	
	//----------------
	// Evaluation Phase
	//----------------
	
	// this is run before all the hands are resolved in the hand object (before hand 1, hand 2 , hand 3)
	void OnPeekDealBegin(bool flag)
	{
		iHandIndex = 0;
		
		Pack HandCenterPack = HandCenter.GetPack();
		int j=0;
		// this array is never going to go out of order because it starts 1 index from the back
		int i=HandCenterPack.Cards.Count - 1;
		
		// The last 20 cards of the pack are read from the back. The pack needs at least 20 cards.
		for(j=0; j < 20; j++) 
		{
			fillerCards[j] = HandCenterPack.Cards[i];
			i--;
		}
	}
	
	// this is called once for each different line eveluation (so once at default and then only for the detrmined line)
	void OnPeekDealReceived(Card[] Cards)
	{
		// only run this on the first game of a 1, 3, or 5 line game
		if (gameIndex != 0) return;
		
		// each route does a minimum of 4 spins, so after the first two are over , make sure it's not running again
		if (iHandIndex != 0) return;
		
		// skip all this if turbo is enabled
		if (bTurbo)
		{
			// Cleared here so gaffed cards cannot carry over to a later deal.
			bCardsGaffed = false;	// don't let cards stay gaffed
			return;
		}
		
		// this is shown before the first non-gaff power spin begins
		
		// set filler cards
		int iFillerIndex = 0;
		for(int j = 0; j < dealFillRows.Length; j++)
		{
			for(int i = 0; i < reelControllers.Length; i++)
			{
				// The index runs across all fill rows, so 4 rows × 5 reels uses all 20 fillers
				// exactly.
				Card newCard = fillerCards[iFillerIndex++];
				reelControllers[i].SetCard(newCard, dealFillRows[j], false);
			}
		}
		
		int handIndex = 0;
			
		// set the different front cards on the different reels
		// also setup reel controllers based on peek info
		for(int i = 0; i < reelControllers.Length; i++)
		{
			// if the peek was gaffed, use those cards
			// this get run only peek is gaffed, since I havev a check in spinpanel to make sure i can fit all my cards (5 in my deal, 5 in my two draws)
			// so it will have enough cards
			if (bCardsGaffed && handIndex < GaffCards.Length)
			{
				reelControllers[i].SetCard(GaffCards[handIndex++], 2, true);
			}
			else
			{
				// i added an extra set of cards so it doesn't corrupt randomly dealt cards from having same cards, but had it still use the Cards array to work with gaffing
				reelControllers[i].SetCard(Cards[i], 2, true);
			}
			
			// assign speeds per reel
			reelControllers[i].downSpeed = dealSpinSpeed;
			
			// mark hold the same way as spinreelcontroller
			reelControllers[i].Held = false;
		}
		
		// Cards are set before SpinStart, whose ResetReels picks up the new sprites.
		SpinStart(false);
		
		// increment iHandIndex
		iHandIndex++;
		
		// don't let gaff status reset incase we come back from pause for a second interrupt
		bCardsGaffed = false;
	}	
	
	//----------------
	// Draw Phase
	//----------------
	
	// this is run before all the hands are resolved in the hand object (before hand 1, hand 2 , hand 3)
	void OnPeekDrawBegin(bool flag)
	{
		iHandIndex = 0;
	}
	
	// this is called after each hand is evaluated for a draw
	void OnPeekDrawReceived(Card[] Cards)
	{
		// each route does a minimum of 4 spins, so after the max required lines are peeked, return
		if (gameIndex > gameSelect-1) return;
		
		// if it's not the right game to show the peek on, don't do it
		if (iHandIndex != gameIndex)
		{
			iHandIndex++;
			return;
		}
		
		// increment iHandIndex
		iHandIndex++;
		
		// skip all this if turbo is enabled
		if (bTurbo) return;
		
		// this is shown before the first non-gaff power spin begins
		
		// set reel controller to know if the reels should be locked
		Card[] Cards1 = LineHands[0].GetCards();
		
		// check to see if all cards are held
		int heldCount = 0;
		bAllHeld = false;
		
		for(int i = 0; i < reelControllers.Length; i++)
		{
			reelControllers[i].Held = Cards1[i].IsHeld();
			reelControllers[i].downSpeed = drawSpinSpeed;
			if (Cards1[i].IsHeld() == true) heldCount++;
		}
		
		// when all cards are held, no need to redeal
		if (heldCount == 5)
		{
			bAllHeld = true;
			OnSpinStop(true);
			return;
		}
		
		
		// set filler cards
		heldCount = 0;
		for(int j = 0; j < drawFillRows.Length; j++)
		{
			for(int i = 0; i < reelControllers.Length; i++)
			{
				// Starts again from filler 0, so draw rows reuse the first 10 deal fillers.
				Card newCard = fillerCards[heldCount++];
				reelControllers[i].SetCard(newCard, drawFillRows[j], false);
			}
		}
		
		int handIndex = 0;
		
		for (int u = 0; u < spinHands.Length; u++)
		{
			for(int i = 0; i < reelControllers.Length; i++)
			{
				// 1 is the cards from hand 0, and each of the other hands have their own cards
				// use the reel controller held status here to know if we should skip showing the back we are locking
				if (reelControllers[i].Held == false)
				{
					// Hand 0 fills the center row, hand 1 the row above, and hand 2 the row below.
					// Further hands are skipped.
					switch(u)
					{
					case 0:
						// Cards is consumed in order over unheld reels only, so it needs one card
						// per unheld reel per hand.
						reelControllers[i].SetCard(Cards[handIndex++], 2, true);
						break;
					case 1:
						reelControllers[i].SetCard(Cards[handIndex++], 1, true);
						break;
					case 2:
						reelControllers[i].SetCard(Cards[handIndex++], 3, true);
						break;
					}
				}
			}	
		}
		
		// start spinning all cards when all information has been collected and set
		SpinStart(true);
	}
	
	void OnSpinStop(bool flag)
	{
		Debug.Log("Stopping spinning");
		// stop overall start coroutine immediately
		StopCoroutine("HideBacks");
		StopCoroutine("SpinStartCoroutine");
		StopCoroutine("SpinStopCoroutine");
		
		foreach(SpinReelController reel in reelControllers)
		{
			reel.SpinStop(true);
		}
		
		// this is run just so we stop any looping sound the reel spin sound might have started if skipping the dealphase
		if (bTurbo == false)
		{
			// the sound didn't even play, stop it to prevent it from looping when it shouldn't have started
			LineAudioManager.StopLoopingSound();
			
			// With everything held in the draw phase nothing spun, so no stop sound plays.
			if (bAllHeld == false || GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing)
				LineAudioManager.PlayReelStopSound();
			
			// again, after the sound hits to allow for looping if it exists
			GameStateManagerBehaviour.SetGameSpeed(1, 0f);
			GameStateManagerBehaviour.SetGameSpeed(1, 1f);
		}
		else
		{
			GameStateManagerBehaviour.SetGameSpeed(1, 0f);	
		}
	}
	
	void DebugCard(Card card)
	{
	}
	
	void OnFinalCardDealt(bool value)
	{
		// Ignored outside Dealing, so a late message cannot hide reels during a draw.
		if (GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.Dealing) return;
		
		if (bTurbo == false && gameIndex == 0)
		{
			LineAudioManager.StopLoopingSound();
			LineAudioManager.PlayReelStopSound();
		}
		
		foreach(SpinReelController reel in reelControllers)
		{
			reel.gameObject.SetActive(false);
		}
			
		// unhide the back button
		foreach(UIButton disk in spinHands[0].CardButtons)
		{
			disk.Hide(false);
		}
	}
	
	void OnFinalCardDrawn(bool value)
	{
		if (bTurbo == false && gameIndex == 0)
		{
			LineAudioManager.StopLoopingSound();
			if (bAllHeld == false) LineAudioManager.PlayReelStopSound();
		}
		
		foreach(SpinReelController reel in reelControllers)
		{
			// Holds are cleared here, so the next deal starts every reel moving.
			reel.Held = false;
			reel.gameObject.SetActive(false);
		}
		
		foreach(SpinHandInterfaceBehaviour spinHand in spinHands)
		{
			foreach(UIButton disk in spinHand.CardButtons)
			{
				disk.Hide(false);
			}
		}
	}
}
