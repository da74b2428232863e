/*
 * Lets the player choose specific cards from four suit rows of buttons, then supplies those
 * choices to the deal so that the first deals use them. An OpenPickScreen message clears earlier
 * picks, restores the card layout and shows the panel. Each tap moves a button onto the next hand
 * slot and records it in PickedCards at iCardIndex. On the fifth pick, or on Return to Game with
 * at least one pick, the picks become Card values in SpecificCards and the screen closes and
 * unpauses. PreDealCard then attaches a stored card to each deal request whose index is below
 * iNumCardsPicked before forwarding it as DealCard.
 */
using UnityEngine;

public class PickScreenInterfaceBehaviour : SwipeableObject 
{
	//Cards
	public CardButtonBehaviour[] Clubs;
	public CardButtonBehaviour[] Diamonds;
	public CardButtonBehaviour[] Hearts;
	public CardButtonBehaviour[] Spades;

	bool[] ClubsSwipes;
	bool[] DiamondsSwipes;
	bool[] HeartsSwipes;
	bool[] SpadesSwipes;
	
	public PackedSprite[] HandCards;

	/// <summary>
	/// Buttons picked so far, in pick order, so slot k pairs with HandCards[k]; it is sized to
	/// HandCards in Start, which caps how many picks can be stored.
	/// </summary>
	protected CardButtonBehaviour[] PickedCards;
	/// <summary>
	/// Built by SetProspectiveHand from PickedCards; null until the first commit, and it is what
	/// RequestGaffedCards broadcasts.
	/// </summary>
	Card[] SpecificCards;

	//The Panel
	public UIPanel Panel;
	public UIButton ReturnToGameButton;

	public UIButton ClearButton;

	//Card Info
	protected int iCardIndex;

	//Used to gaff the game
	bool bCardsPicked;
	/// <summary>
	/// Number of leading deal indices that PreDealCard overrides; Reset sets it back to 0.
	/// </summary>
	int iNumCardsPicked;

	bool bOpenState;
	/// <summary>
	/// Makes Update run ConfigureButtons and OnStart once, on the first frame; ConfigureButtons
	/// adds offsets to current positions, so running it twice would shift the cards again.
	/// </summary>
	bool bButtonsConfigured;

	protected virtual void Start()
	{
		// A negative argument makes Close clear silently, because f > -1 is false. PickedCards is
		// still null at this point, which ClearButtonClicked checks for.
		Close(-2);
		
		//Create arrays to track what cards have been picked
		PickedCards = new CardButtonBehaviour[HandCards.Length];
		ClubsSwipes = new bool[Clubs.Length];
		DiamondsSwipes = new bool[Diamonds.Length];
		HeartsSwipes = new bool[Hearts.Length];
		SpadesSwipes = new bool[Spades.Length];
	}
	
	void Update()
	{
		if (!bButtonsConfigured)
		{
			ConfigureButtons();
			OnStart();
		}
		if (bOpenState)
			UpdateSwipes();
	}

	protected override void Click(int i)
	{
		// Maps the flat index from GetSwipeZones back to a suit and rank, assuming 13 buttons per
		// suit; for example, i = 30 selects Hearts[30 - 26] = Hearts[4].
		if (i < 13)
			CardButtonClicked(Clubs[i]);
		else if (i < 26)
			CardButtonClicked(Diamonds[i-13]);
		else if (i < 39)
			CardButtonClicked(Hearts[i-26]);
		else
			CardButtonClicked(Spades[i - 39]);
	}

	protected override void GetSwipeZones()
	{
		// The order here defines the index that Click receives, so the two methods must change
		// together.
		uiGameObjects = new GameObject[52];

		for (int i = 0; i < 13; i++)
		{
			uiGameObjects[i] = Clubs[i].gameObject;
		}

		for (int i = 0; i < 13; i++)
		{
			uiGameObjects[i + 13] = Diamonds[i].gameObject;
		}

		for (int i = 0; i < 13; i++)
		{
			uiGameObjects[i + 26] = Hearts[i].gameObject;
		}

		for (int i = 0; i < 13; i++)
		{
			uiGameObjects[i + 39] = Spades[i].gameObject;
		}
	}

	protected override void OnStart()
	{
		base.OnStart();
	}

	void OnEnable()
	{
		Messenger<float>.AddListener(MessengerMessageType.OpenPickScreen, Open);
		Messenger<float>.AddListener(MessengerMessageType.ResetPickedCards, Reset);

		Messenger<DealCardRequest>.AddListener(MessengerMessageType.PreDealCard, PreDealCard);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.RequestGaffedCards, RequestGaffedCards);
	}

	void OnDisable()
	{
		Messenger<float>.RemoveListener(MessengerMessageType.OpenPickScreen, Open);
		Messenger<float>.RemoveListener(MessengerMessageType.ResetPickedCards, Reset);

		Messenger<DealCardRequest>.RemoveListener(MessengerMessageType.PreDealCard, PreDealCard);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.RequestGaffedCards, RequestGaffedCards);

	}

	protected virtual void Reset(float f)
	{
		bCardsPicked = false;
		iNumCardsPicked = 0;
	}

	void PreDealCard(DealCardRequest R)
	{
		// For example, with three cards picked, requests 0, 1 and 2 get SpecificCards[0..2], and
		// request 3 passes on unchanged; the request is forwarded in every case.
		if (bCardsPicked && (iNumCardsPicked > R.GetCard()))
			R.SetSpecificCard(SpecificCards[R.GetCard()]);
		
		Messenger<DealCardRequest>.Broadcast(MessengerMessageType.DealCard,R);
	}

	protected virtual void Open(float f)
	{
		// Returns any earlier picks without sound and resets iCardIndex, so a reopened screen
		// starts from an empty hand.
		ClearButtonClicked(false);
		ClearSwipes();
		
		foreach (CardButtonBehaviour B in Hearts)
		{
			B.RestorePosition();
		}
		foreach (CardButtonBehaviour B in Clubs)
		{
			B.RestorePosition();
		}
		foreach (CardButtonBehaviour B in Spades)
		{
			B.RestorePosition();
		}
		foreach (CardButtonBehaviour B in Diamonds)
		{
			B.RestorePosition();
		}
		
		SetStatus(true);
	}

	protected virtual void Close(float f)
	{
		Messenger<bool>.Broadcast(MessengerMessageType.PickScreenClosed,true);
		// Close(0) after a pick plays the click; Close(-2) from Start is silent.
		ClearButtonClicked(f > -1);
		SetStatus(false);
	}

	void SetStatus(bool b)
	{
		bOpenState = b;

		if (b)
			Panel.BringIn();
		else
			Panel.Dismiss();
	}

	protected virtual void ConfigureButtons()
	{
		ClearButton.scriptWithMethodToInvoke = this;
		ClearButton.methodToInvoke = "ClearButtonClicked";
		ClearButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		ReturnToGameButton.scriptWithMethodToInvoke = this;
		ReturnToGameButton.methodToInvoke = "ReturnToGameButtonClicked";
		ReturnToGameButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		bButtonsConfigured = true;
		
		Vector3 pos;
		int i = 0;
		
		foreach (CardButtonBehaviour B in Clubs)
		{
			// The rank index stored here is what GetPickedCard turns into a value, from 0 = Two to
			// 12 = Ace.
			B.SetCardPosition(i);
			B.SetCardSuit(Card.Suit.Clubs);

			B.SetInputDelegate(null);
			
			pos = B.transform.position;
			// Each rank shifts 70 units right and lowers z by 10; the rows rise by 10, 20, 30 and
			// 40 per suit. StorePosition records the result so RestorePosition can bring the card
			// back from a hand slot.
			pos.x += i*70;

			pos.y += 10f;

		    pos.z -= i * 10;

			B.transform.position = pos;
			B.transform.localScale = new Vector3(.9f,.9f,.9f);

			B.StorePosition();
			i++;
		}
		
		i=0;
		foreach (CardButtonBehaviour B in Diamonds)
		{
			B.SetCardPosition(i);
			B.SetCardSuit(Card.Suit.Diamonds);

			B.SetInputDelegate(null);
			
			pos = B.transform.position;
			pos.x += i*70;
		    pos.z -= i * 10;

		    pos.y += 20f;

			B.transform.position = pos;
			B.transform.localScale = new Vector3(.9f,.9f,.9f);

			B.StorePosition();
			i++;
		}
		
		i=0;
		foreach (CardButtonBehaviour B in Hearts)
		{
			B.SetCardPosition(i);
			B.SetCardSuit(Card.Suit.Hearts);

			B.SetInputDelegate(null);
			
			pos = B.transform.position;
			pos.x += i*70;
			
			pos.y += 30f;

			pos.z -= i * 10;

			B.transform.position = pos;

			B.transform.localScale = new Vector3(.9f,.9f,.9f);

			B.StorePosition();
			i++;
		}
		
		i=0;
		foreach (CardButtonBehaviour B in Spades)
		{
			B.SetCardPosition(i);
			B.SetCardSuit(Card.Suit.Spades);
			
			B.SetInputDelegate(null);
			
			pos = B.transform.position;
			pos.x += i*70;

			pos.y += 40f;
		    pos.z -= i * 10;


			B.transform.position = pos;
			B.transform.localScale = new Vector3(.9f,.9f,.9f);

			B.StorePosition();
			i++;
		}
	}

	int GetCardButtonPickedIndex(UIButton CardButton)
	{
		for (int i = 0; i < PickedCards.Length; i++)
		{
			if (PickedCards[i] == CardButton)
				return i;
		}
		// Returns -1 when the button is not among the picked slots.
		return -1;
	}

	void CardButtonClicked(ref POINTER_INFO Ptr)
	{
		if (Ptr.isTap && Ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			CardButtonBehaviour C = (CardButtonBehaviour) Ptr.targetObj;
			CardButtonClicked(C);
		}
	}

	//This method is used by subclasses too to prevent a card from being picked twice
	protected virtual bool CardButtonClicked(CardButtonBehaviour CardButton)
	{
		//First we must verify that we haven't already selected this card
		for (int i = 0; i < iCardIndex; i++)
		{
			if (PickedCards[i] == CardButton)
				return false;
		}

		// The button takes the hand slot's position and scale and is disabled so it can't be
		// tapped again, and the slot's placeholder sprite is hidden.
		CardButton.transform.position = HandCards[iCardIndex].transform.position;
		CardButton.transform.localScale = HandCards[iCardIndex].transform.localScale;
		CardButton.controlIsEnabled = false;

		//Store off the values of the cards picked
		PickedCards[iCardIndex] = CardButton;

		HandCards[iCardIndex].Hide(true);
		iCardIndex++;
		AudioManagerBehaviour.PlayButtonClick();

		// Reaching five picks (slots 0 to 4) commits automatically; only this path returns true,
		// which tells a subclass the selection finished.
		if (iCardIndex > 4)
		{
			SetProspectiveHand(iCardIndex);

			//Set some juicy data to gaff the game
			bCardsPicked = true;
			iNumCardsPicked = 5;
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.CardsGaffed, bCardsPicked);
			//Close Screen, unpause, set picked cards
			Close(0);
			GameStateManagerBehaviour.Unpause();

			return true;
		}

		return false;
	}

	void RequestGaffedCards(bool bNothing)
	{
		PublicMessenger<Card[]>.Broadcast(PublicMessengerMessageType.BroadcastGaffedCards, SpecificCards);
	}

	void SetProspectiveHand(int iNumCards)
	{
		SpecificCards = new Card[iNumCards];

		for (int i = 0; i < iNumCards; i++)
		{
			SpecificCards[i] = GetPickedCard(PickedCards[i]);
		}
	}

	/// <summary>
	/// Called by name through ReturnToGameButton's methodToInvoke, so renaming it breaks the
	/// button.
	/// </summary>
	void ReturnToGameButtonClicked()
	{
		AudioManagerBehaviour.PlayButtonClick();

		//Well now we need to make sure that the game still stacks
		//assuming that i > 0 generate the cards and store them off
		bCardsPicked = false;
		// With zero picks, bCardsPicked stays false, so PreDealCard forwards every request
		// unchanged. With two picks, only deal indices 0 and 1 are overridden.
		if (iCardIndex > 0)
		{
			SetProspectiveHand(iCardIndex);

			//Set some juicy data to gaff the game
			bCardsPicked = true;
			iNumCardsPicked = iCardIndex;
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.CardsGaffed, bCardsPicked);
		}
		Close(0);
		GameStateManagerBehaviour.Unpause();
	}

	Card GetPickedCard(CardButtonBehaviour B)
	{
		//Since this is called in order, the index tells us the value
		switch (B.GetCardPosition())
		{
		case 0:
			return new Card(Card.Value.Two, B.GetCardSuit());
		case 1:
			return new Card(Card.Value.Three, B.GetCardSuit());
		case 2:
			return new Card(Card.Value.Four, B.GetCardSuit());
		case 3:
			return new Card(Card.Value.Five, B.GetCardSuit());
		case 4:
			return new Card(Card.Value.Six, B.GetCardSuit());
		case 5:
			return new Card(Card.Value.Seven, B.GetCardSuit());
		case 6:
			return new Card(Card.Value.Eight, B.GetCardSuit());
		case 7:
			return new Card(Card.Value.Nine, B.GetCardSuit());
		case 8:
			return new Card(Card.Value.Ten, B.GetCardSuit());
		case 9:
			return new Card(Card.Value.Jack, B.GetCardSuit());
		case 10:
			return new Card(Card.Value.Queen, B.GetCardSuit());
		case 11:
			return new Card(Card.Value.King, B.GetCardSuit());
		case 12:
		default:
			return new Card(Card.Value.Ace, B.GetCardSuit());
		}
	}

	/// <summary>
	/// This parameterless overload is the target of ClearButton's methodToInvoke string, so its
	/// name must match.
	/// </summary>
	void ClearButtonClicked()
	{
		ClearButtonClicked(true);
	}

	protected virtual void ClearButtonClicked(bool PlayAudio)
	{
		if (PlayAudio)
			AudioManagerBehaviour.PlayButtonClick();

		// PickedCards is null when Start's Close(-2) reaches here, before the arrays are
		// allocated.
		if (PickedCards != null)
		{
			//Restore the cards
			for (int i = 0; i < PickedCards.Length; i++)
			{
				CardButtonBehaviour C = PickedCards[i];
				
				if (C != null)
				{
					C.RestorePosition();
					C.controlIsEnabled = true;
					C = null;
				}
			}
		}

		//Now unhide the hand cards
		foreach (PackedSprite P in HandCards)
		{
			P.Hide(false);
		}

		// The next pick lands in hand slot 0 again. bCardsPicked and SpecificCards are left
		// untouched, so an earlier commit still applies until Reset or a new commit.
		iCardIndex = 0;
	}
}
