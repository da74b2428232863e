/*
 * Shows bonus-mode overlays and win badges on each hand in response to messenger events. OnEnable
 * takes the Hands array from the dealing system and creates, for each hand, one hidden win
 * indicator and five hidden card-back overlays. Per-hand bet messages switch a hand's overlays on
 * or off. When a QQ result arrives for a hand in the mode, two badges go on the matching cards, a
 * sound may play, and the win indicator shows. The badges are destroyed when winnings are hidden
 * or drawing begins. Paytable view messages select the matching QQ and normal paytables.
 */
using UnityEngine;

public class QQListeningPost : MonoBehaviour {
	public GameObject dealingSystemObject;
	
	protected Hand[] Hands;
	
	/// <summary>
	/// Flat array in which hand h's five overlays sit at indexes h*5 to h*5+4.
	/// </summary>
	private GameObject[] QQCardBacks;
	
	/// <summary>
	/// One flag per hand. It is true while that hand's overlays are shown and is indexed by the
	/// hand numbers carried in bet and evaluation messages.
	/// </summary>
	public bool[] QQHandStatus;
	
	private int numberOfHands;
	
	public GameObject QQCardBackPrefab;
	
	public GameObject QQWinIndicatorPrefab;
	
	public GameObject PaytableInterface;
	public DrawPayTableBehaviour[] QQPayTables;
	public DrawPayTableBehaviour[] NormalPayTables;
	public DrawPayTableBehaviour QQPaytable;
	public DrawPayTableBehaviour NormalPaytable; 
	/// <summary>
	/// Filled in order by placeCardBadge. QQCardBadgeCounter holds the number of slots in use.
	/// </summary>
	private GameObject[] QQCardBadges;
	private GameObject[] QQWinIndicators;
	public GameObject QQCardBadgePrefab;
	public int QQCardBadgeCounter;
	public AudioClip QQclip;
	public AudioClip QQAllheldClip;
	public GameObject QQAudioSource;
	private bool QQManSilent;
	
	
	public int paytableIndex;
	
	
	private void OnEnable() {
		PublicMessenger<BetInfo>.AddListener( PublicMessengerMessageType.PerHandBetSet, OnBetSet );
		
		PublicMessenger<QQInfo>.AddListener( PublicMessengerMessageType.QQEvaluationComplete, checkForQQ );
		PublicMessenger<int>.AddListener( PublicMessengerMessageType.HandWillBeEvaluated, CheckNextHand );
		PublicMessenger<GameState>.AddListener(PublicMessengerMessageType.GameStateBegins, GameStateCheck);
		
		PublicMessenger<int>.AddListener( PublicMessengerMessageType.HideWinIndicators, HideIndicators );
		Messenger<PayTableBehaviour>.AddListener( MessengerMessageType.ViewPayTable, setQQPaytable );
		Messenger<int>.AddListener( MessengerMessageType.HideWinnings, hideCardBadges );
		
		
		// Every array below is sized from this Hands array, so the DealingSystem's Hands must
		// already be set when this runs.
		Hands = dealingSystemObject.GetComponent<DealingSystem>().Hands;
		numberOfHands = Hands.Length;
		
		QQCardBacks = new GameObject[numberOfHands*5];
		QQHandStatus = new bool[numberOfHands];
		
		QQCardBadges  = new GameObject[numberOfHands*3];
		QQWinIndicators = new GameObject[numberOfHands];
		
		GameObject cardback;
		GameObject handIndicator;
		GameObject win;
		GameObject cardbadge;
		string pos;
		
		int count = 0;
		int count2 = 0;
		QQCardBadgeCounter = 0;
		
		for (int i = 0; i<numberOfHands;i++) {
			Debug.Log("Processing hand");
			QQHandStatus[i] = false;
			handIndicator = Hands[i].transform.FindChild("HandIndicator").gameObject;
			// The QQ indicator sits 5 units in front of the hand's own HandIndicator. It keeps a
			// reference so QQWinIndicators.OnEnable can turn off the normal indicator's renderer
			// when the QQ one is shown.
			win = (GameObject)Object.Instantiate(QQWinIndicatorPrefab, (handIndicator.transform.position + new Vector3(0,0,-5)),	handIndicator.transform.rotation);
			win.GetComponent<QQWinIndicators>().NormalWinIndicator = handIndicator;
			QQWinIndicators[count2] = win;
			win.active = false;
			count2++;
			// j=1 maps to the child "CardBack" and j=2..5 map to "CardBack2".."CardBack5".
			for (int j = 1;j<6;j++) {
				if (j == 1) {
					pos = "CardBack";
				} else {
					pos = "CardBack"+j;
				}
				cardback = Hands[i].transform.FindChild(pos).gameObject;
				// The overlay is shifted half the button width right and half its height down, and
				// is sized to match the button.
				cardbadge = (GameObject)Object.Instantiate(QQCardBackPrefab, (cardback.transform.position + 
					new Vector3(
						cardback.GetComponent<UIButton>().width/2,
						cardback.GetComponent<UIButton>().height/2*-1, -5)),
				                                               cardback.transform.rotation);
				cardbadge.GetComponent<PackedSprite>().width = cardback.GetComponent<UIButton>().width;
				cardbadge.GetComponent<PackedSprite>().height = cardback.GetComponent<UIButton>().height;
				// count runs from 0 to numberOfHands*5-1 in hand order, which matches the hand*5+i
				// indexing used by show and hide.
				QQCardBacks[count] = cardbadge;
				cardbadge.active = false;
				count++;
			}
		}
	}
	
	private void OnDisable()
	{
		PublicMessenger<BetInfo>.RemoveListener( PublicMessengerMessageType.PerHandBetSet, OnBetSet );
		
		PublicMessenger<int>.RemoveListener( PublicMessengerMessageType.HandWillBeEvaluated, CheckNextHand );
		PublicMessenger<GameState>.RemoveListener(PublicMessengerMessageType.GameStateBegins, GameStateCheck);
		
		PublicMessenger<QQInfo>.RemoveListener( PublicMessengerMessageType.QQEvaluationComplete, checkForQQ );
		PublicMessenger<int>.RemoveListener( PublicMessengerMessageType.HideWinIndicators, HideIndicators );
		Messenger<PayTableBehaviour>.RemoveListener( MessengerMessageType.ViewPayTable, setQQPaytable );
		Messenger<int>.RemoveListener( MessengerMessageType.HideWinnings, hideCardBadges );
	}
	
	private void OnBetSet( BetInfo B ) {
		Debug.Log("THIS IS SAM CHECKING BETSET");
		
		// A bet of 6 turns the mode on for a hand that is not yet in it. Any other bet on a hand
		// that is in the mode hides its overlays. A 6 on a hand that is already active changes
		// nothing.
		if (B.iBet == 6 && !QQHandStatus[B.iHand] ) {
			enableQQMode(B.iHand);
			
		} 
		// A repeated 6 (the bonus coin placed on every hand again) used to switch the mode off here.
		else if (B.iBet != 6 && QQHandStatus[B.iHand]) {
			hideQQCardBacks(B.iHand);
			if (B.iHand == 0) {
			}
		}
		
	}
	
	private void showQQCardBacks(int hand) {
		for (int i = 0; i<5; i++) 
		{
			// For hand 2 this touches slots 10 to 14.
			QQCardBacks[hand*5 + i].active = true;
		}
		
		QQHandStatus[hand] = true;
	}
	
	private void hideQQCardBacks(int hand) {
		for (int i = 0; i<5; i++) {
			QQCardBacks[hand*5 + i].active = false;
		}
		QQHandStatus[hand] = false;
	}
	
	private void enableQQMode(int hand) {	
		if (hand == 0) {
		
		}
		showQQCardBacks(hand);
	}
	
	private void CheckNextHand(int hand) {
		if (hand > 0 && QQHandStatus[hand-1] && !QQHandStatus[hand]) {
		}
	}
	
	public void SilenceQQMan() {
		// Stays set until the next DealingGameState clears it, so it mutes badge sounds for the
		// rest of the current round.
		QQManSilent = true;
	}
	
	private void GameStateCheck(GameState gameState) {
		if (gameState is DealingGameState) {
			QQManSilent = false;
			if (QQHandStatus[0]) {
					
			}
		}
		if (gameState is DrawingGameState) {
			// Removes the badges and win indicators left from the previous result when drawing
			// starts.
			hideCardBadges(0);
		}
	}
	
	private void checkForQQ(QQInfo Result) {
		// Results count only for hands in the mode. Adding 1 turns the card indexes into the
		// 1-based child naming, so index 0 becomes "CardBack" and index 3 becomes "CardBack4".
		if (Result.IsQQ && QQHandStatus[Result.iHandIndex]) {
			Debug.Log("Hand " + Result.iHandIndex);
			Debug.Log("C1 " + Result.QQCard1);
			Debug.Log("C2 " + Result.QQCard2);
			placeCardBadge(Result.iHandIndex, Result.QQCard1 +1,Result.QQCard2 +1 );
			QQWinIndicators[Result.iHandIndex].active = true;
		}
	}
	
	
	private void placeCardBadge(int hand, int c1, int c2) {
		
		if (!QQManSilent) {
			QQAudioSource.GetComponent<AudioSource>().PlayOneShot(QQclip);
		}
		
		GameObject cardbadge;
		GameObject cardback;
		
		string pos;
		
		if (c1 == 1) {
			pos = "CardBack";
		} else {
			pos = "CardBack"+c1;
		}
		cardback = Hands[hand].transform.FindChild(pos).gameObject;
		// The badge sits half the card width right, height/1.4 down and 15 units forward, which is
		// in front of the overlays at -5. It is 80% of the card's width, with a height of 66% of
		// that; a card 100 wide gives an 80 by 52.8 badge.
		cardbadge = (GameObject)Object.Instantiate(QQCardBadgePrefab, (cardback.transform.position + 
					new Vector3(
						cardback.GetComponent<UIButton>().width/2,
						cardback.GetComponent<UIButton>().height/1.4f*-1, -15)),
				                                               cardback.transform.rotation);
		
		cardbadge.GetComponent<PackedSprite>().width = cardback.GetComponent<UIButton>().width*.8f;
		cardbadge.GetComponent<PackedSprite>().height = cardbadge.GetComponent<PackedSprite>().width * .66f;
		// Recording each badge lets hideCardBadges destroy it later. Each call uses two slots.
		QQCardBadges[QQCardBadgeCounter] = cardbadge;
		QQCardBadgeCounter++;
		
		
		
		if (c2 == 1) {
			pos = "CardBack";
		} else {
			pos = "CardBack"+c2;
		}
		
		cardback = Hands[hand].transform.FindChild(pos).gameObject;
		cardbadge = (GameObject)Object.Instantiate(QQCardBadgePrefab, (cardback.transform.position + 
					new Vector3(
						cardback.GetComponent<UIButton>().width/2,
						cardback.GetComponent<UIButton>().height/1.4f*-1, -15)),
				                                               cardback.transform.rotation);
		
		cardbadge.GetComponent<PackedSprite>().width = cardback.GetComponent<UIButton>().width *.8f;
		cardbadge.GetComponent<PackedSprite>().height = cardbadge.GetComponent<PackedSprite>().width * .66f;
		QQCardBadges[QQCardBadgeCounter] = cardbadge;
		QQCardBadgeCounter++;
	}
	
	/// <summary>
	/// The int argument only fits the Messenger&lt;int&gt; listener shape, and its value is not
	/// read. The method destroys every recorded badge, hides all win indicators and resets the
	/// counter.
	/// </summary>
	private void hideCardBadges(int nonVal) {	
		
		for (int i = 0;i<QQCardBadgeCounter;i++) {
			Object.Destroy(QQCardBadges[i]);	
			QQCardBadges[i] = null;
		}
		HideIndicators(0);
		QQCardBadgeCounter = 0;
	}	
		
	private void HideIndicators(int nullVal) {
		Debug.Log("Hide Indicators");
		for (int i = 0; i<numberOfHands;i++) {
			QQWinIndicators[i].active = false;
		}
	}
	
	/// <summary>
	/// Finds the viewed table's position in NormalPayTables by reference, with the last match
	/// winning, and picks the QQ and normal tables at that index. A match at position 2 selects
	/// QQPayTables[2]. If nothing matches, the previous index is kept.
	/// </summary>
	private void setQQPaytable(PayTableBehaviour PayTable) {
		Debug.Log("++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
		int count = 0;
		foreach (PayTableBehaviour o in NormalPayTables) {
			if (o == PayTable) {
				paytableIndex = count;
			}
			count++;
		}
		QQPaytable = QQPayTables[paytableIndex];
		NormalPaytable = NormalPayTables[paytableIndex];
	}
}
