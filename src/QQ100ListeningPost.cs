/*
 * Tracks QQ results for the hands and shows them through sounds, card badges and pay table
 * selection. It reacts to broadcasts: the bet amount sets QQHandStatus, game-state changes reset
 * flags and clear badges, and each QQEvaluationComplete result can place badges and play or defer
 * the QQ sound. Viewing a pay table selects the matching normal and QQ pay tables, which the See
 * Pays screen reads. The game-state controller reads AnyQQHands and IsQQManSilent and calls
 * SilenceQQMan.
 */
using UnityEngine;

public class QQ100ListeningPost : MonoBehaviour {
	
		public GameObject dealingSystemObject;
		
		protected Hand[] Hands;
		/// <summary>
		/// True only while the bet for all hands is exactly 6; QQ results are ignored otherwise.
		/// </summary>
		public bool QQHandStatus;
		private int numberOfHands;
		
		public GameObject QQWinIndicator;
		public GameObject PaytableInterface;
		
		public DrawPayTableBehaviour[] QQPayTables;
		public DrawPayTableBehaviour[] NormalPayTables;
				
		public DrawPayTableBehaviour QQPaytable;
		public DrawPayTableBehaviour NormalPaytable;
		
		private GameObject[] QQCardBadges;
		public GameObject QQCardBadgePrefab;
		public int QQCardBadgeCounter;
		
		public AudioClip QQclip;
		public AudioClip QQMaxBetclip;
		public AudioClip QQAllheldClip;
		public GameObject QQAudioSource;
		private bool QQManSilent = false;
		
		public int paytableIndex;
		
		/// <summary>
		/// Set for a QQ result in turbo mode and cleared when waiting for the next deal, so the
		/// controller can play the sound at CollectWinnings.
		/// </summary>
		private bool atLeastOneQQHand = false;
	
		private void OnEnable()
		{
				// Paytable messages
				PublicMessenger<int>.AddListener(PublicMessengerMessageType.AllHandsBetSet, new PublicCallback<int>(OnBetSet));
				PublicMessenger<QQInfo>.AddListener(PublicMessengerMessageType.QQEvaluationComplete, new PublicCallback<QQInfo>(checkForQQ));
				PublicMessenger<GameState>.AddListener(PublicMessengerMessageType.GameStateBegins, new PublicCallback<GameState>(GameStateCheck));
				Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, new Callback<PayTableBehaviour>(setQQPaytable));
				Messenger<int>.AddListener(MessengerMessageType.HideWinnings, new Callback<int>(hideCardBadges));
		
				// Hands and the badge array are rebuilt every time the object is enabled, with
				// room for three badges per hand.
				Hands = dealingSystemObject.GetComponent<DealingSystem>().Hands;
				numberOfHands = Hands.Length;
				QQHandStatus = false;
				QQCardBadges = new GameObject[numberOfHands*3];
				QQCardBadgeCounter = 0;
		}
		
		private void OnDisable()
		{
		// Paytable messages
				PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.AllHandsBetSet, new PublicCallback<int>(OnBetSet));
				PublicMessenger<GameState>.RemoveListener(PublicMessengerMessageType.GameStateBegins, new PublicCallback<GameState>(GameStateCheck));
				PublicMessenger<QQInfo>.RemoveListener(PublicMessengerMessageType.QQEvaluationComplete, new PublicCallback<QQInfo>(checkForQQ));
				Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, new Callback<PayTableBehaviour>(setQQPaytable));
				Messenger<int>.RemoveListener(MessengerMessageType.HideWinnings, new Callback<int>(hideCardBadges));
		}
		
		private void OnBetSet(int betAmount)
		{
				// For example, a bet of 6 turns QQ handling on, and a bet of 5 turns it off.
				if(betAmount == 6)
				{
						QQHandStatus = true;
				}
				else 
				{
						QQHandStatus = false;
				}
		}
		
		public void SilenceQQMan()
		{
				QQManSilent = true;
		}
		
		private void GameStateCheck(GameState gameState) {
				// Dealing re-enables the QQ sound, Drawing removes the badges, and WaitingForDeal
				// clears the turbo QQ flag.
				if (gameState is DealingGameState)
				{
						QQManSilent = false;
				}
				if (gameState is DrawingGameState)
				{
						hideCardBadges(0);
				}
				if (gameState is WaitingForDealGameState) {
						atLeastOneQQHand = false;
				}
		}
		
		public bool AnyQQHands()
		{
				return atLeastOneQQHand;
		}
		
		public bool IsQQManSilent()
		{
				return QQManSilent;
		}
		
		private void checkForQQ(QQInfo Result)
		{
				// QQ results are handled only for hands flagged as QQ and only while the bet of 6
				// is set.
				if (Result.IsQQ && QQHandStatus)
				{
						// Badges are placed for hand 0 only. Adding 1 maps positions to child
						// names: position 0 gives "CardBack" and position 2 gives "CardBack3".
						if (Result.iHandIndex == 0) {placeCardBadge(Result.iHandIndex, Result.QQCard1+1, Result.QQCard2+1);}
						// The sound plays right away only when it is not silenced and not in turbo
						// mode.
						if (!QQManSilent && !GameStateManagerBehaviour.IsTurboSpeed())
						{
								QQAudioSource.GetComponent<AudioSource>().PlayOneShot(QQclip);
						}
						// Each QQ result overwrites the flag, so outside turbo it is cleared.
						if (GameStateManagerBehaviour.IsTurboSpeed())
						{
								atLeastOneQQHand = true;
						}else{
								atLeastOneQQHand = false;
						}
				}
		}
		
		/// <summary>
		/// Finds the index of the viewed table in NormalPayTables; if it is not found, the previous
		/// index is kept. The QQ and normal arrays must line up by index.
		/// </summary>
		private void setQQPaytable(PayTableBehaviour PayTable)
		{
				int counter = 0;
				foreach (PayTableBehaviour LPayTable in NormalPayTables)
				{
						if (LPayTable == PayTable)
						{
								paytableIndex = counter;
						}
						
						counter++;
				}
				QQPaytable = QQPayTables[paytableIndex];
				NormalPaytable = NormalPayTables[paytableIndex];
		}
		
		/// <summary>
		/// Places one badge over each of the two QQ cards in the given hand and records both for
		/// later removal.
		/// </summary>
		private void placeCardBadge(int hand, int c1, int c2)
		{
				GameObject j;
				GameObject k;
				string l;
				
				if(c1 == 1){ l = "CardBack"; }
				else {l = "CardBack"+c1;}
				k = Hands[hand].transform.FindChild(l).gameObject;
		
				// The offset from the card is (width/2 - 11, -(height/1.4) + 15, -15); for a card
				// 100 wide and 140 high this is (39, -85, -15).
				j = (GameObject)Instantiate(QQCardBadgePrefab, k.transform.position + new Vector3(k.GetComponent<UIButton>().width/2-11,k.GetComponent<UIButton>().height/1.4f*-1+15,-15), k.transform.rotation);	
				j.GetComponent<PackedSprite>().width = k.GetComponent<UIButton>().width*0.8f;
				// Continuing the example, a card 100 wide gives a badge 80 wide and 52.8 high.
				j.GetComponent<PackedSprite>().height = j.GetComponent<PackedSprite>().width*0.66f;
				QQCardBadges[QQCardBadgeCounter] = j;
				QQCardBadgeCounter++;
				
				
				
				if(c2 == 1){ l = "CardBack"; }
				else {l = "CardBack"+c2;}
				k = Hands[hand].transform.FindChild(l).gameObject;
				j = (GameObject)Instantiate(QQCardBadgePrefab, k.transform.position + new Vector3(k.GetComponent<UIButton>().width/2-11,k.GetComponent<UIButton>().height/1.4f*-1+15,-15), k.transform.rotation);	
				j.GetComponent<PackedSprite>().width = k.GetComponent<UIButton>().width*0.8f;
				j.GetComponent<PackedSprite>().height = j.GetComponent<PackedSprite>().width*0.66f;
				QQCardBadges[QQCardBadgeCounter] = j;
				QQCardBadgeCounter++;
		}
		
		/// <summary>
		/// The argument is ignored; this destroys every recorded badge and resets the counter to 0.
		/// </summary>
		private void hideCardBadges(int nonVal)
		{
				for (int l = 0; l < QQCardBadgeCounter; l++)
				{
						Destroy(QQCardBadges[l]);
						QQCardBadges[l] = null;
				}
				QQCardBadgeCounter = 0;
		}
}
