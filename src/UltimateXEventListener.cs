/*
 * Runs a multiplier bonus layered on video poker hands: when the bonus bet is active, each hand's
 * final result is looked up in a table keyed by game type, hand count and result, and the
 * multiplier found is drawn beside that hand as a pending value for the next round. On the next
 * deal, onDealIntercepted waits briefly, then dealMultipliers passes each bet hand's multiplier to
 * DealingSystem and animates its pending sprite into place, and only after that is
 * GSController.Deal called. The messenger handlers registered in OnEnable drive the rest:
 * evaluation messages advance a shared hand counter, hand activation greys or restores the
 * sprites, the bonus-bet toggle swaps logos, and a second table picks each winning hand's
 * indicator. The multipliers array and the three sprite arrays are indexed by hand and shared by
 * all of these handlers. Pending multipliers above 1 are written to PlayerPrefs when the in-game
 * menu opens and read back when the pay table is viewed.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// As a MonoBehaviour, Unity calls Awake to build the lookup tables and OnEnable/OnDisable to
/// attach and detach the message handlers, so the tables exist before any handler can run.
/// </summary>
public class UltimateXEventListener : MonoBehaviour {

	/// <summary>
	/// Its Deal is called from continueDeal only after dealMultipliers has finished, so the
	/// multipliers are in DealingSystem before the cards go out.
	/// </summary>
	public UltimateXGameStateController GSController;
	/// <summary>
	/// The three clips are tiered by multiplier size: clip 1 for values below 5, clip 2 for 5
	/// through 9 and clip 3 for 10 and above; dealMultipliers plays at most one clip per deal, the
	/// highest tier reached.
	/// </summary>
	public AudioClip multiplierClip1;
	public AudioClip multiplierClip2;
	public AudioClip multiplierClip3;
	public AudioSource Source;

	/// <summary>
	/// onBonusBetChanges shows one of these two logos and hides the other; both objects must carry
	/// a PackedSprite component, because its result is used without a null check.
	/// </summary>
	public GameObject activeLogo;
	public GameObject inactiveLogo;
	/// <summary>
	/// Indexed by hand; the world position of each hand's first card button is the anchor that both
	/// sprite offsets are added to, so this array needs an entry for every hand index that can be
	/// dealt.
	/// </summary>
	public HandInterfaceBehaviour[] Hands;
	/// <summary>
	/// Per-hand offset from the first card button to where the label sprite (frame 9) is placed.
	/// </summary>
	public Vector2[] HandLabelOffsets;
	/// <summary>
	/// Per-hand offset from the first card button to the multiplier sprite; it is used both when
	/// the pending value is drawn and as the base of the target position at deal time.
	/// </summary>
	public Vector2[] HandMultiplierOffsets;
	/// <summary>
	/// Subtracted from the y of the multiplier position at deal, so the pending sprite slides down
	/// by this much while it scales up.
	/// </summary>
	public float[] HandMultiplierDropDistance;

	/// <summary>
	/// Resources.Load path of the prefab used for both the value sprite and the label sprite; its
	/// PackedSprite needs a "multipliers" animation whose frames 0 to 9 are picked by getFrameIndex
	/// and by the label call.
	/// </summary>
	public string multiplierResource = "Prefabs/UltimateX/MultiplierPackedSprite";

	/// <summary>
	/// Which hand the next final evaluation belongs to; onEvaluationsBegin resets it to 0 and each
	/// onFinalEvaluationReceived uses it and then adds one, so results must arrive in hand order.
	/// </summary>
	private int currentHandIndex;
	/// <summary>
	/// Filled the first time dealMultipliers runs and then reused by onFinalEvaluationReceived to
	/// check whether the bonus bet is active.
	/// </summary>
	private BettingSystem bettingSystem;
	/// <summary>
	/// Multiplier per result, keyed by getKey with the hand count included, e.g. "Jacks5FullHouse"
	/// gives 12.
	/// </summary>
	private Dictionary<string, int> multiplierDictionary = new Dictionary<string, int>();
	/// <summary>
	/// Win indicator index per result, keyed by getKey with a hand count of 0, so keys carry no
	/// count, e.g. "JacksFullHouse" gives 6.
	/// </summary>
	private Dictionary<string, int> winIndexDictionary = new Dictionary<string, int>();
	/// <summary>
	/// Multiplier for each hand index (up to 10 hands), set by evaluation or by a restore from
	/// PlayerPrefs and read at deal time; 1 means no bonus for that hand.
	/// </summary>
	private int[] multipliers = new int[10];
	/// <summary>
	/// Multiplier sprites already moved into place for the current round; dealMultipliers destroys
	/// them at the start of the next deal.
	/// </summary>
	private GameObject[] multiplierSpritesCurrent = new GameObject[10];
	/// <summary>
	/// Pending multiplier sprites drawn after evaluation; at deal they become the current sprites
	/// and this slot is set to null.
	/// </summary>
	private GameObject[] multiplierSpritesNext = new GameObject[10];
	/// <summary>
	/// Label sprites (frame 9) drawn beside each pending multiplier; they are destroyed when the
	/// hand is dealt.
	/// </summary>
	private GameObject[] multiplierSpriteLabel = new GameObject[10];

	//hand 1, 3 hand with label above
	private Vector3[] labelCoords3Hand = { new Vector3(100, -458, -100), new Vector3(100, -268, -100), new Vector3(100, -78, -100) };
	private Vector3[] upperCoords3Hand = { new Vector3(158, -456, -100), new Vector3(158, -266, -100), new Vector3(158, -76, -100) };
	private Vector3[] lowerCoords3Hand = { new Vector3(146, -584, -100), new Vector3(146, -392, -100), new Vector3(146, -200, -100) };
	
	/// <summary>
	/// Scales for the 3-hand layout: labels and pending multipliers at 0.75, and at deal the
	/// multiplier grows to full size.
	/// </summary>
	private Vector3 labelscaleVector3H = new Vector3(0.75f, 0.75f, 0);
	private Vector3 scaleDownVector3H = new Vector3(0.75f, 0.75f, 0);
	private Vector3 scaleUpVector3H = new Vector3(1, 1, 0);

	//hand 2, 5 hand with label above and below
	private Vector3[] labelCoords5Hand = { new Vector3(106, -456, -100), new Vector3(78, -258, -100), new Vector3(526, -258, -100), new Vector3(78, -66, -100), new Vector3(526, -66, -100) };
	private Vector3[] upperCoords5Hand = { new Vector3(162, -456, -100), new Vector3(134, -258, -100), new Vector3(582, -258, -100), new Vector3(134, -66, -100), new Vector3(582, -66, -100) };
	private Vector3[] lowerCoords5Hand = { new Vector3(150, -594, -100), new Vector3(120, -402, -100), new Vector3(570, -402, -100), new Vector3(120, -210, -100), new Vector3(570, -210, -100) };

	/// <summary>
	/// Scales for the 5-hand layout, with the same values as the 3-hand layout.
	/// </summary>
	private Vector3 labelscaleVector5H = new Vector3(0.75f, 0.75f, 0);
	private Vector3 scaleDownVector5H = new Vector3(0.75f, 0.75f, 0);
	private Vector3 scaleUpVector5H = new Vector3(1, 1, 0);


	//hand 3, 10 hand with label above and below
	private Vector3[] labelCoords10Hand = { new Vector3(90, -456, -100), new Vector3(58, -322, -100), new Vector3(374, -322, -100), new Vector3(692, -322, -100), new Vector3(58, -192, -100), new Vector3(374, -192, -100), new Vector3(692, -192, -100), new Vector3(58, -62, -100), new Vector3(374, -62, -100), new Vector3(692, -62, -100) };
	private Vector3[] upperCoords10Hand = { new Vector3(144, -456, -100), new Vector3(112, -322, -100), new Vector3(429, -322, -100), new Vector3(746, -322, -100), new Vector3(112, -192, -100), new Vector3(429, -192, -100), new Vector3(746, -192, -100), new Vector3(112, -62, -100), new Vector3(429, -62, -100), new Vector3(746, -62, -100) };
	private Vector3[] lowerCoords10Hand = { new Vector3(128, -596, -100), new Vector3(98, -412, -100), new Vector3(415, -412, -100), new Vector3(732, -412, -100), new Vector3(98, -280, -100), new Vector3(415, -280, -100), new Vector3(732, -280, -100), new Vector3(98, -150, -100), new Vector3(415, -150, -100), new Vector3(732, -150, -100) };

	/// <summary>
	/// Scales for the 10-hand layout; the pending multiplier here starts smaller, at 0.65, before
	/// growing to full size at deal.
	/// </summary>
	private Vector3 labelscaleVector10H = new Vector3(0.75f, 0.75f, 0);
	private Vector3 scaleDownVector10H = new Vector3(0.65f, 0.65f, 0);
	private Vector3 scaleUpVector10H = new Vector3(1, 1, 0);

	/// <summary>
	/// Builds both lookup tables once. Dictionary.Add throws on a duplicate key, so each game type,
	/// hand count and result combination may appear only once in each table.
	/// </summary>
	private void Awake()
	{
		// Every win-index entry uses a hand count of 0, so getKey leaves the count out and a
		// single entry covers every hand count for that game type.
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.RoyalFlush), 14);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.StraightFlush), 13);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.FourOfAKind), 15);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.FullHouse), 6);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.Flush), 5);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.Straight), 4);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 3);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.TwoPair), 2);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.JacksOrBetter), 1);
		
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.RoyalFlush), 14);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.StraightFlush), 13);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.FourOfAKind), 15);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.FullHouse), 6);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.Flush), 5);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.Straight), 4);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 3);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.TwoPair), 2);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.JacksOrBetter), 1);

		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.RoyalFlush), 14);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.StraightFlush), 13);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 10);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_234), 9);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 15);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.FullHouse), 6);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.Flush), 5);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.Straight), 4);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 3);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.TwoPair), 2);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.JacksOrBetter), 1);

		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.RoyalFlush), 14);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.StraightFlush), 13);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker), 16);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker), 8);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 10);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_234), 9);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 15);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.FullHouse), 6);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.Flush), 5);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.Straight), 4);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 3);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.TwoPair), 2);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.JacksOrBetter), 1);

		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.RoyalFlush), 14);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.StraightFlush), 13);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 10);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_234), 9);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 15);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.FullHouse), 6);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.Flush), 5);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.Straight), 4);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 3);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.TwoPair), 2);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.JacksOrBetter), 1);

		// Only the ten results listed here have Deuces entries; any other Deuces result finds no
		// index, and SelectWinIndicator returns without changing the indicator.
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild), 14);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.FourW), 16);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.RoyalFlush_Wild), 8);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.FiveK), 9);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.StraightFlush), 13);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.FourOfAKind), 15);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.FullHouse), 6);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.Flush), 5);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.Straight), 4);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 3);

		// Multiplier entries are per game type and per hand count of 3, 5 or 10, because the hand
		// count from GetNumberOfHandsAvailable is part of the key; e.g. Jacks with 3 hands and a
		// Flush is looked up as "Jacks3Flush" and gives 11.
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 3, EvalManagerBehaviour.HandResultType.RoyalFlush), 2);
		multiplierDictionary.Add (getKey(PublicConstants.GameType.Jacks,3, EvalManagerBehaviour.HandResultType.StraightFlush), 2);
		multiplierDictionary.Add (getKey(PublicConstants.GameType.Jacks,3, EvalManagerBehaviour.HandResultType.FourOfAKind), 2);
		multiplierDictionary.Add (getKey(PublicConstants.GameType.Jacks,3, EvalManagerBehaviour.HandResultType.FullHouse), 12);
		multiplierDictionary.Add (getKey(PublicConstants.GameType.Jacks,3, EvalManagerBehaviour.HandResultType.Flush), 11);
		multiplierDictionary.Add (getKey(PublicConstants.GameType.Jacks,3, EvalManagerBehaviour.HandResultType.Straight), 7);
		multiplierDictionary.Add (getKey(PublicConstants.GameType.Jacks,3, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 4);
		multiplierDictionary.Add (getKey(PublicConstants.GameType.Jacks,3, EvalManagerBehaviour.HandResultType.TwoPair), 3);
		multiplierDictionary.Add (getKey(PublicConstants.GameType.Jacks,3, EvalManagerBehaviour.HandResultType.JacksOrBetter), 2);

		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 5, EvalManagerBehaviour.HandResultType.RoyalFlush), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 5, EvalManagerBehaviour.HandResultType.StraightFlush), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 5, EvalManagerBehaviour.HandResultType.FourOfAKind), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 5, EvalManagerBehaviour.HandResultType.FullHouse), 12);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 5, EvalManagerBehaviour.HandResultType.Flush), 11);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 5, EvalManagerBehaviour.HandResultType.Straight), 7);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 5, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 5, EvalManagerBehaviour.HandResultType.TwoPair), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 5, EvalManagerBehaviour.HandResultType.JacksOrBetter), 2);

		// With 10 hands, Jacks gives 7 for royal and straight flushes, while the 3- and 5-hand
		// tables give 2 for the same results.
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 10, EvalManagerBehaviour.HandResultType.RoyalFlush), 7);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 10, EvalManagerBehaviour.HandResultType.StraightFlush), 7);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 10, EvalManagerBehaviour.HandResultType.FourOfAKind), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 10, EvalManagerBehaviour.HandResultType.FullHouse), 12);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 10, EvalManagerBehaviour.HandResultType.Flush), 11);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 10, EvalManagerBehaviour.HandResultType.Straight), 7);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 10, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 10, EvalManagerBehaviour.HandResultType.TwoPair), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Jacks, 10, EvalManagerBehaviour.HandResultType.JacksOrBetter), 2);


		multiplierDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe,3, EvalManagerBehaviour.HandResultType.RoyalFlush), 2);
		multiplierDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe,3, EvalManagerBehaviour.HandResultType.StraightFlush), 2);
		multiplierDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe,3, EvalManagerBehaviour.HandResultType.FourOfAKind), 2);
		multiplierDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe,3, EvalManagerBehaviour.HandResultType.FullHouse), 12);
		multiplierDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe,3, EvalManagerBehaviour.HandResultType.Flush), 11);
		multiplierDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe,3, EvalManagerBehaviour.HandResultType.Straight), 7);
		multiplierDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe,3, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 4);
		multiplierDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe,3, EvalManagerBehaviour.HandResultType.TwoPair), 3);
		multiplierDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe,3, EvalManagerBehaviour.HandResultType.JacksOrBetter), 2);

		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 5, EvalManagerBehaviour.HandResultType.RoyalFlush), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 5, EvalManagerBehaviour.HandResultType.StraightFlush), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 5, EvalManagerBehaviour.HandResultType.FourOfAKind), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 5, EvalManagerBehaviour.HandResultType.FullHouse), 12);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 5, EvalManagerBehaviour.HandResultType.Flush), 11);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 5, EvalManagerBehaviour.HandResultType.Straight), 7);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 5, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 5, EvalManagerBehaviour.HandResultType.TwoPair), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 5, EvalManagerBehaviour.HandResultType.JacksOrBetter), 2);

		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 10, EvalManagerBehaviour.HandResultType.RoyalFlush), 7);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 10, EvalManagerBehaviour.HandResultType.StraightFlush), 7);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 10, EvalManagerBehaviour.HandResultType.FourOfAKind), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 10, EvalManagerBehaviour.HandResultType.FullHouse), 12);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 10, EvalManagerBehaviour.HandResultType.Flush), 11);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 10, EvalManagerBehaviour.HandResultType.Straight), 7);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 10, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 10, EvalManagerBehaviour.HandResultType.TwoPair), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe, 10, EvalManagerBehaviour.HandResultType.JacksOrBetter), 2);


		// The Bonus family splits four of a kind into three results, each with its own multiplier;
		// with 5 hands, for instance, 5 through K gives 3 while aces give 2.
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 3, EvalManagerBehaviour.HandResultType.RoyalFlush), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 3, EvalManagerBehaviour.HandResultType.StraightFlush), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 3, EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 3, EvalManagerBehaviour.HandResultType.FourOfAKind_234), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 3, EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 3, EvalManagerBehaviour.HandResultType.FullHouse), 12);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 3, EvalManagerBehaviour.HandResultType.Flush), 11);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 3, EvalManagerBehaviour.HandResultType.Straight), 8);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 3, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 3, EvalManagerBehaviour.HandResultType.TwoPair), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 3, EvalManagerBehaviour.HandResultType.JacksOrBetter), 2);

		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 5, EvalManagerBehaviour.HandResultType.RoyalFlush), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 5, EvalManagerBehaviour.HandResultType.StraightFlush), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 5, EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 5, EvalManagerBehaviour.HandResultType.FourOfAKind_234), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 5, EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 5, EvalManagerBehaviour.HandResultType.FullHouse), 12);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 5, EvalManagerBehaviour.HandResultType.Flush), 11);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 5, EvalManagerBehaviour.HandResultType.Straight), 8);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 5, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 5, EvalManagerBehaviour.HandResultType.TwoPair), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 5, EvalManagerBehaviour.HandResultType.JacksOrBetter), 2);

		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 10, EvalManagerBehaviour.HandResultType.RoyalFlush), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 10, EvalManagerBehaviour.HandResultType.StraightFlush), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 10, EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 10, EvalManagerBehaviour.HandResultType.FourOfAKind_234), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 10, EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 10, EvalManagerBehaviour.HandResultType.FullHouse), 12);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 10, EvalManagerBehaviour.HandResultType.Flush), 11);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 10, EvalManagerBehaviour.HandResultType.Straight), 8);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 10, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 10, EvalManagerBehaviour.HandResultType.TwoPair), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Bonus, 10, EvalManagerBehaviour.HandResultType.JacksOrBetter), 2);

		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 3, EvalManagerBehaviour.HandResultType.RoyalFlush), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 3, EvalManagerBehaviour.HandResultType.StraightFlush), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 3, EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 3, EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 3, EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 3, EvalManagerBehaviour.HandResultType.FourOfAKind_234), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 3, EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 3, EvalManagerBehaviour.HandResultType.FullHouse), 12);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 3, EvalManagerBehaviour.HandResultType.Flush), 10);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 3, EvalManagerBehaviour.HandResultType.Straight), 8);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 3, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 4);
        multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 3, EvalManagerBehaviour.HandResultType.TwoPair), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 3, EvalManagerBehaviour.HandResultType.JacksOrBetter), 2);

		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 5, EvalManagerBehaviour.HandResultType.RoyalFlush), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 5, EvalManagerBehaviour.HandResultType.StraightFlush), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 5, EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 5, EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 5, EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 5, EvalManagerBehaviour.HandResultType.FourOfAKind_234), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 5, EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 5, EvalManagerBehaviour.HandResultType.FullHouse), 12);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 5, EvalManagerBehaviour.HandResultType.Flush), 10);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 5, EvalManagerBehaviour.HandResultType.Straight), 8);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 5, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 4);
        multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 5, EvalManagerBehaviour.HandResultType.TwoPair), 3);
        multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 5, EvalManagerBehaviour.HandResultType.JacksOrBetter), 2);

		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 10, EvalManagerBehaviour.HandResultType.RoyalFlush), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 10, EvalManagerBehaviour.HandResultType.StraightFlush), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 10, EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 10, EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 10, EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 10, EvalManagerBehaviour.HandResultType.FourOfAKind_234), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 10, EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 10, EvalManagerBehaviour.HandResultType.FullHouse), 12);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 10, EvalManagerBehaviour.HandResultType.Flush), 10);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 10, EvalManagerBehaviour.HandResultType.Straight), 8);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 10, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 10, EvalManagerBehaviour.HandResultType.TwoPair), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus, 10, EvalManagerBehaviour.HandResultType.JacksOrBetter), 2);

		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 3, EvalManagerBehaviour.HandResultType.RoyalFlush), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 3, EvalManagerBehaviour.HandResultType.StraightFlush), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 3, EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 3, EvalManagerBehaviour.HandResultType.FourOfAKind_234), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 3, EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 3, EvalManagerBehaviour.HandResultType.FullHouse), 12);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 3, EvalManagerBehaviour.HandResultType.Flush), 10);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 3, EvalManagerBehaviour.HandResultType.Straight), 8);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 3, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 3, EvalManagerBehaviour.HandResultType.TwoPair), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 3, EvalManagerBehaviour.HandResultType.JacksOrBetter), 2);

		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 5, EvalManagerBehaviour.HandResultType.RoyalFlush), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 5, EvalManagerBehaviour.HandResultType.StraightFlush), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 5, EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 5, EvalManagerBehaviour.HandResultType.FourOfAKind_234), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 5, EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 5, EvalManagerBehaviour.HandResultType.FullHouse), 12);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 5, EvalManagerBehaviour.HandResultType.Flush), 10);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 5, EvalManagerBehaviour.HandResultType.Straight), 8);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 5, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 5, EvalManagerBehaviour.HandResultType.TwoPair), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 5, EvalManagerBehaviour.HandResultType.JacksOrBetter), 2);

		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 10, EvalManagerBehaviour.HandResultType.RoyalFlush), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 10, EvalManagerBehaviour.HandResultType.StraightFlush), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 10, EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 10, EvalManagerBehaviour.HandResultType.FourOfAKind_234), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 10, EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 10, EvalManagerBehaviour.HandResultType.FullHouse), 12);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 10, EvalManagerBehaviour.HandResultType.Flush), 10);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 10, EvalManagerBehaviour.HandResultType.Straight), 8);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 10, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 10, EvalManagerBehaviour.HandResultType.TwoPair), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus, 10, EvalManagerBehaviour.HandResultType.JacksOrBetter), 2);

		// Deuces has no TwoPair or JacksOrBetter entries, so those results give no pending
		// multiplier and the hand keeps the 1 set in onFinalEvaluationReceived.
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 3, EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 3, EvalManagerBehaviour.HandResultType.FourW), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 3, EvalManagerBehaviour.HandResultType.RoyalFlush_Wild), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 3, EvalManagerBehaviour.HandResultType.FiveK), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 3, EvalManagerBehaviour.HandResultType.StraightFlush), 12);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 3, EvalManagerBehaviour.HandResultType.FourOfAKind), 7);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 3, EvalManagerBehaviour.HandResultType.FullHouse), 5);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 3, EvalManagerBehaviour.HandResultType.Flush), 5);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 3, EvalManagerBehaviour.HandResultType.Straight), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 3, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 2);

		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 5, EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 5, EvalManagerBehaviour.HandResultType.FourW), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 5, EvalManagerBehaviour.HandResultType.RoyalFlush_Wild), 2);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 5, EvalManagerBehaviour.HandResultType.FiveK), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 5, EvalManagerBehaviour.HandResultType.StraightFlush), 12);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 5, EvalManagerBehaviour.HandResultType.FourOfAKind), 7);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 5, EvalManagerBehaviour.HandResultType.FullHouse), 5);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 5, EvalManagerBehaviour.HandResultType.Flush), 5);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 5, EvalManagerBehaviour.HandResultType.Straight), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 5, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 2);

		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 10, EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 10, EvalManagerBehaviour.HandResultType.FourW), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 10, EvalManagerBehaviour.HandResultType.RoyalFlush_Wild), 4);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 10, EvalManagerBehaviour.HandResultType.FiveK), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 10, EvalManagerBehaviour.HandResultType.StraightFlush), 12);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 10, EvalManagerBehaviour.HandResultType.FourOfAKind), 7);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 10, EvalManagerBehaviour.HandResultType.FullHouse), 5);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 10, EvalManagerBehaviour.HandResultType.Flush), 5);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 10, EvalManagerBehaviour.HandResultType.Straight), 3);
		multiplierDictionary.Add(getKey(PublicConstants.GameType.Deuces, 10, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 2);
	}

	/// <summary>
	/// Handles the in-game-menu message; the float argument is ignored. Each pending multiplier
	/// above 1 is written to PlayerPrefs so that setPaytable can put it back later.
	/// </summary>
	private void SaveMultipliers(float unused)
	{
		// With no pay table there is no game type to build keys from, so nothing is saved.
		if (GameStateManagerBehaviour.GetPayTable() == null) {
			return;
		}

		Debug.Log ("Saving Multis");
		PublicConstants.GameType gameType = GameStateManagerBehaviour.GetPayTable().GetGameType ();
		
		// The loop covers every available hand, not only the hands bet, so pending values on any
		// hand are saved.
		int handCount = BettingSystem.GetInstance().GetNumberOfHandsAvailable();
		int currMultiplier = 1;
		string key = string.Empty;
		
		for (int i = 0; i < handCount; i++)
		{
			currMultiplier = multipliers[i];
			Debug.Log ("Checking multiplier " + i + ": " + currMultiplier);

			// Values of 1 are skipped, so a hand without a bonus leaves any existing key as it
			// was.
			if(currMultiplier > 1)
			{
				// The key is game type, hand count and hand index joined as text, e.g. Bonus with
				// 5 hands and hand 2 gives "Bonus52"; setPaytable builds the same string to read
				// it back.
				key = gameType.ToString() + handCount.ToString() + i.ToString();
				PlayerPrefs.SetInt(key, currMultiplier);
				Debug.Log(">>>>>>>>>>>>>>>>>>>> storing key: " + key + " with multiplier: " + currMultiplier);
			}
		}
	}
	
	/// <summary>
	/// Handles the view-pay-table message. For each available hand it restores a multiplier saved
	/// by SaveMultipliers for this game type and hand count and redraws its pending sprites.
	/// </summary>
	private void setPaytable(PayTableBehaviour paytable)
	{
		PublicConstants.GameType gameType = paytable.GetGameType ();
		
		int handCount = BettingSystem.GetInstance().GetNumberOfHandsAvailable();
		string key = string.Empty;
		
		Debug.Log ("Setting PT - get old keys");
		
		for (int i = 0; i < handCount; i++)
		{
			// The key must be built exactly as in SaveMultipliers, or nothing saved there will be
			// found here.
			key = gameType.ToString() + handCount.ToString() + i.ToString();
			if(PlayerPrefs.HasKey(key))
			{
				// The stored value replaces the hand's current multiplier. Writing 1 back
				// afterwards keeps the key present, so a later call reads 1 and draws nothing for
				// that hand.
				multipliers[i] = PlayerPrefs.GetInt(key);	
				
				//Clear the key
				PlayerPrefs.SetInt(key, 1);
				
				// Passing a null key makes displayNextHandMultipliers use the value just put in
				// multipliers[i] instead of looking one up.
				if(multipliers[i] > 1)
				{
					displayNextHandMultipliers(i, null);
					
					//We need to unpause the animations for the multipliers and win indicator on handIndex 0
					//This wasn't happening bc the onHandDeactivated event happens when ViewPayTab is opened on index 0
					//So we need to call it to pause it again.
					if (i > 0)
					{
						onHandDeactivated(i);
					}
					
					Debug.Log(">>>>>>>>>>>>>>>>>> restoring key: " + key + " with multiplier: " + multipliers[i]);
				}
			}
		}
	}

	/// <summary>
	/// Each of the eight handlers added here has a matching RemoveListener in OnDisable; a new
	/// subscription needs both lines, with the same message type and method.
	/// </summary>
	private void OnEnable()
	{
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.EvaluationsBegin, onEvaluationsBegin);
		PublicMessenger<EvalManagerBehaviour.HandResultType>.AddListener(PublicMessengerMessageType.FinalEvaluationReceived, onFinalEvaluationReceived);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.BonusBetChanges, onBonusBetChanges);
		PublicMessenger<HandResultInfo>.AddListener(PublicMessengerMessageType.SelectWinIndicator, SelectWinIndicator);
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.HandActivated, onHandActivated);
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.HandDeactivated, onHandDeactivated);
		Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, setPaytable);
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.InGameMenuOpened, SaveMultipliers);
	}

	/// <summary>
	/// Mirrors OnEnable one for one so that a disabled or destroyed listener no longer receives
	/// messages.
	/// </summary>
	private void OnDisable()
	{
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.EvaluationsBegin, onEvaluationsBegin);
		PublicMessenger<EvalManagerBehaviour.HandResultType>.RemoveListener(PublicMessengerMessageType.FinalEvaluationReceived, onFinalEvaluationReceived);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.BonusBetChanges, onBonusBetChanges);
		PublicMessenger<HandResultInfo>.RemoveListener(PublicMessengerMessageType.SelectWinIndicator, SelectWinIndicator);
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.HandActivated, onHandActivated);
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.HandDeactivated, onHandDeactivated);
		Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, setPaytable);
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.InGameMenuOpened, SaveMultipliers);
	} 

	/// <summary>
	/// Looks up the win indicator index for a hand result under the current pay table's game type
	/// and passes it to that hand's interface in DealingSystem.
	/// </summary>
	private void SelectWinIndicator(HandResultInfo result)
	{
		Debug.Log ("Looking Up Paytable:" + GameStateManagerBehaviour.GetPayTable().GetGameType());
		Debug.Log("Hand Count:" + 0);
		Debug.Log ("Result:" + result.Result);

		// The win-label table is keyed with a hand count of 0, so getKey leaves the count out and
		// one entry per game type covers 3, 5 and 10 hands. A result with no entry for the current
		// game type (a family the table does not know, such as Triple Double Bonus) keeps the
		// current indicator.
		int label_index;
		if (!winIndexDictionary.TryGetValue(getKey(GameStateManagerBehaviour.GetPayTable().GetGameType(), 0, result.Result), out label_index))
			return;
		MonoBehaviour.print(">>>>>>>>>>>>>>>>>>>>>>>Win label index: " + label_index);
		// result.HandIndex picks the hand in DealingSystem, so the indicator goes to the hand that
		// was evaluated, whatever the order of the messages.
		DealingSystem.GetInstance().Hands[result.HandIndex].Interface.SetCurrentHandIndicator(label_index);
	}

	/// <summary>
	/// Restores full colour on the hand's label and pending multiplier sprites; slots that are null
	/// are skipped, and the current (already dealt) sprite is left alone.
	/// </summary>
	private void onHandActivated(int handIndex)
	{
		GameObject multiplierSprite = null;

		multiplierSprite = multiplierSpriteLabel[handIndex];
		if(multiplierSprite != null)
		{
			(multiplierSprite.GetComponent("PackedSprite") as PackedSprite).Color = new Color(1, 1, 1, 1);
		}

		multiplierSprite = multiplierSpritesNext[handIndex];
		if(multiplierSprite != null)
		{
			(multiplierSprite.GetComponent("PackedSprite") as PackedSprite).Color = new Color(1, 1, 1, 1);
		}
	}

	/// <summary>
	/// Dims the hand's label and pending multiplier sprites to half grey. setPaytable also calls it
	/// for restored hands other than hand 0, so those are drawn dimmed.
	/// </summary>
	private void onHandDeactivated(int handIndex)
	{
		GameObject multiplierSprite = null;

		multiplierSprite = multiplierSpriteLabel[handIndex];
		if(multiplierSprite != null)
		{
			(multiplierSprite.GetComponent("PackedSprite") as PackedSprite).Color = new Color(0.5f, 0.5f, 0.5f, 1);
		}
		
		multiplierSprite = multiplierSpritesNext[handIndex];
		if(multiplierSprite != null)
		{
			(multiplierSprite.GetComponent("PackedSprite") as PackedSprite).Color = new Color(0.5f, 0.5f, 0.5f, 1);
		}
	}
	
	/// <summary>
	/// Shows the active logo when the bonus bet is on and the inactive one when it is off, hiding
	/// the other and starting the shown logo's "loop" animation.
	/// </summary>
	private void onBonusBetChanges(bool enabled)
	{
		PackedSprite sprite = null;

		if (enabled) {
			(inactiveLogo.GetComponent("PackedSprite") as PackedSprite).Hide(true);

			sprite = (activeLogo.GetComponent("PackedSprite") as PackedSprite);
			sprite.Hide(false);
			sprite.PlayAnim("loop");
		} else {
			(activeLogo.GetComponent("PackedSprite") as PackedSprite).Hide(true);

			sprite = (inactiveLogo.GetComponent("PackedSprite") as PackedSprite);
			sprite.Hide(false);
			sprite.PlayAnim("loop");
		}
	}

	/// <summary>
	/// Public entry point for the deal step: the deal is resumed through a coroutine instead of
	/// being run straight away.
	/// </summary>
	public void onDealIntercepted()
	{
		StartCoroutine(continueDeal());
	}

	private IEnumerator continueDeal()
	{
		// The multipliers are applied a tenth of a second after the interception, in a later
		// frame.
		yield return new WaitForSeconds(0.1f);

		// The multipliers have to be handed to DealingSystem before GSController.Deal runs, which
		// is why these two calls come in this order.
		dealMultipliers();

		GSController.Deal();
	}

	/// <summary>
	/// Moves each bet hand's pending multiplier into play. Old current sprites are removed, each
	/// bet hand's multiplier is passed to DealingSystem, its label is destroyed, and its pending
	/// sprite slides down, scales up and becomes the current sprite, with one sound for the whole
	/// deal.
	/// </summary>
	private void dealMultipliers()
	{
		// The first deal caches BettingSystem and sets IgnoreBonusInPayTables once; later calls
		// reuse the cached reference.
		if (bettingSystem == null) {
			bettingSystem = BettingSystem.GetInstance ();
			bettingSystem.IgnoreBonusInPayTables = true;
		}
		GameObject multSprite = null;
		AudioClip multClip = null;
		int handCount = BettingSystem.GetInstance().GetNumberOfHandsAvailable();

		// Last round's current sprites are destroyed for every available hand, not only for the
		// hands bet now.
		for(int i = 0; i < handCount; i++)
		{
			multSprite = multiplierSpritesCurrent[i];
			if(multSprite != null)
			{
				Destroy(multSprite);
				multiplierSpritesCurrent[i] = null;
			}
		}

		// Only the hands bet get a multiplier and have their sprites moved; hands past that count
		// keep their pending and label sprites and get no SetHandMultiplier call.
		for (int i = 0; i < BettingSystem.GetInstance().GetHandsBet(); i++)
		{	
			// multipliers[i] is whatever the last evaluation or restore left, so a hand that got
			// no bonus passes 1.
			DealingSystem.GetInstance().SetHandMultiplier(i, multipliers[i]);

			multSprite = multiplierSpriteLabel[i];
			if(multSprite != null)
			{
				Destroy(multSprite);
				multiplierSpriteLabel[i] = null;
			}

			multSprite = multiplierSpritesNext[i];
			if(multSprite != null)
			{
				// The pending sprite becomes the current one, so the next deal's cleanup loop will
				// destroy it.
				multiplierSpritesCurrent[i] = multSprite;
				(multSprite.GetComponent("PackedSprite") as PackedSprite).Color = new Color(1, 1, 1, 1);
				// Target position: if the first card button is at (100, -400), the offset is (50,
				// -20) and the drop is 30, the target is (150, -450), which is 30 below where
				// displayNextHandMultipliers drew the sprite.
				Vector3 dest = Hands[i].CardButtons[0].transform.position;
				dest.x += HandMultiplierOffsets[i].x;
				dest.y += HandMultiplierOffsets[i].y;
				dest.y -= HandMultiplierDropDistance[i];
				// The grow-to scale follows the available hand count, 10, 5 or otherwise 3, and is
				// full size (1) in each layout.
				Vector3 scale = (handCount == 10 ? scaleUpVector10H : (handCount == 5 ? scaleUpVector5H : scaleUpVector3H));

				// Position and scale animations run together for one deal-time-per-hand interval,
				// so the sprite grows as it drops.
				AnimatePosition.Do(multSprite, EZAnimation.ANIM_MODE.To, dest, EZAnimation.linear, GameStateManagerBehaviour.GetDealTimePerHand(), 0, null, null);
				AnimateScale.Do(multSprite, EZAnimation.ANIM_MODE.To, scale, EZAnimation.linear, GameStateManagerBehaviour.GetDealTimePerHand(), 0, null, null);

				// Picks one clip across all hands, never going down a tier: clip 1 only if nothing
				// is chosen yet, clip 2 unless clip 3 is already chosen, clip 3 always. For
				// multipliers 2, 7 and 3 the result is clip 2.
				if(multipliers[i] < 5)
				{
					if(multClip == null) {
						multClip = multiplierClip1;
					}

				}
				else if(multipliers[i] < 10)
				{
					if(multClip == null || multClip != multiplierClip3) {
						multClip = multiplierClip2;
					}
				}
				else
				{
					multClip = multiplierClip3;
				}
			}
			// The pending slot is cleared even when it held nothing, so the next evaluation starts
			// from an empty slot for this hand.
			multiplierSpritesNext[i] = null;
		}

		// When no bet hand had a pending sprite, no clip was chosen and no sound plays.
		if(multClip != null){
			AudioManagerBehaviour.Instance.PlayClip(multClip, true);
		}
	}

	/// <summary>
	/// Starts a new round of evaluations: results that follow are given to hands 0, 1, 2 and so on,
	/// in the order they arrive.
	/// </summary>
	private void onEvaluationsBegin(bool bEmptyParameter)
	{
		MonoBehaviour.print("----------------------- OnEvaluationsBegin  --------------------------");
		currentHandIndex = 0;
	}

	/// <summary>
	/// Handles one hand's final result. The multiplier is reset to 1 and, when the bonus bet is
	/// active, replaced by the table value and drawn as pending; the hand counter then advances.
	/// </summary>
	private void onFinalEvaluationReceived(EvalManagerBehaviour.HandResultType result)
	{
		MonoBehaviour.print("----------------------- OnFinalEvaluationReceived, currentHand: " + currentHandIndex + "  --------------------------");
		
		// The reset comes first, so a result with no table entry, or a round without the bonus
		// bet, leaves a multiplier of 1 for the next deal.
		multipliers[currentHandIndex] = 1;
		if(bettingSystem.IsBonusBetActive()) {
			// The key includes the available hand count, e.g. Bonus with 10 hands and a
			// StraightFlush gives "Bonus10StraightFlush", which maps to 4.
			string key = getKey(GameStateManagerBehaviour.GetPayTable().GetGameType(), BettingSystem.GetInstance().GetNumberOfHandsAvailable(), result);
			displayNextHandMultipliers(currentHandIndex, key);
		}

		// Incremented whether or not a multiplier was shown, so the counter stays aligned with the
		// order of the hands.
		currentHandIndex++;
	}

	/// <summary>
	/// Draws a hand's pending multiplier and its label. A non-null key found in the table sets the
	/// value first; a null key draws whatever multipliers[index] already holds; a key that is not
	/// found draws nothing.
	/// </summary>
	private void displayNextHandMultipliers(int index, string key)
	{
		int handCount = BettingSystem.GetInstance().GetNumberOfHandsAvailable();

		// Together with the check below, this lets setPaytable redraw a restored value without a
		// table lookup.
		if (key == null || multiplierDictionary.ContainsKey(key)) {
			if(key != null) {
				multipliers[index] = multiplierDictionary[key];
			}

			//label
			Vector3 dest = Hands[index].CardButtons[0].transform.position;
			// The multiplier sprite is placed at the first card button plus the multiplier offset;
			// unlike dealMultipliers, no drop distance is applied here.
			dest.x += HandMultiplierOffsets[index].x;
			dest.y += HandMultiplierOffsets[index].y;
			GameObject sprite = (GameObject)Instantiate(Resources.Load(multiplierResource), dest, Quaternion.identity);
			// scale
			sprite.transform.localScale = (handCount == 10 ? scaleDownVector10H : (handCount == 5 ? scaleDownVector5H : scaleDownVector3H));
			PackedSprite multSprite = (PackedSprite)sprite.GetComponent("PackedSprite");
			// getFrameIndex turns the multiplier into a frame of the "multipliers" animation, e.g.
			// a multiplier of 7 shows frame 4.
			multSprite.PlayAnim("multipliers", getFrameIndex(multipliers[index]));//frame
			// Stored as pending so that dealMultipliers can move it and the activation handlers
			// can recolour it.
			multiplierSpritesNext[index] = sprite;

			//next hand logo
			dest = Hands[index].CardButtons[0].transform.position;
			// The label goes at the first card button plus the label offset, from the same prefab
			// as the value.
			dest.x += HandLabelOffsets[index].x;
			dest.y += HandLabelOffsets[index].y;
			sprite = (GameObject)Instantiate(Resources.Load(multiplierResource), dest, Quaternion.identity);
			// scale
			sprite.transform.localScale = (handCount == 10 ? labelscaleVector10H : (handCount == 5 ? labelscaleVector5H : labelscaleVector3H));
			multSprite = (PackedSprite)sprite.GetComponent("PackedSprite");
			// Frame 9 is the label frame, the same frame getFrameIndex returns for values it does
			// not list.
			multSprite.PlayAnim("multipliers", 9);//label
			// Kept so dealMultipliers can destroy the label when the hand is dealt and so the
			// activation handlers can recolour it.
			multiplierSpriteLabel[index] = sprite;
		}
	}

	/// <summary>
	/// Public lookup of a multiplier with the hand count in the key; a combination with no entry
	/// gives 1, the value meaning no bonus.
	/// </summary>
	public int getMultiplier(PublicConstants.GameType gameType, int handCount, EvalManagerBehaviour.HandResultType handType)
	{
		int multiplier = 1;
		string key = getKey (gameType, handCount, handType);

		if (multiplierDictionary.ContainsKey (key)) {
			multiplier = multiplierDictionary[key];
		}

		return multiplier;
	}

	/// <summary>
	/// Joins the enum names into a text key; a hand count of 0 or below leaves the count out.
	/// Jacks, 5, FullHouse gives "Jacks5FullHouse"; Jacks, 0, FullHouse gives "JacksFullHouse".
	/// </summary>
	private string getKey(PublicConstants.GameType gameType, int handCount, EvalManagerBehaviour.HandResultType handType)
	{
		string key = string.Empty;
		if (handCount > 0) {
			key = gameType.ToString() + handCount.ToString() + handType.ToString();
		} else {
			key = gameType.ToString() + handType.ToString();
		}
		return key;
	}

	/// <summary>
	/// Maps a multiplier to its frame of the "multipliers" animation: 2, 3, 4 and 5 give frames 0
	/// to 3, 7 and 8 give 4 and 5, and 10, 11 and 12 give 6 to 8.
	/// </summary>
	private int getFrameIndex(int mult)
	{
		int index = -1;
		switch (mult) {
		case 2:
			index = 0;
			break;
		case 3:
			index = 1;
			break;
		case 4:
			index = 2;
			break;
		case 5:
			index = 3;
			break;
		case 7:
			index = 4;
			break;
		case 8:
			index = 5;
			break;
		case 10:
			index = 6;
			break;
		case 11:
			index = 7;
			break;
		case 12:
			index = 8;
			break;
		// Each value stored in multiplierDictionary has its own case above, so only values outside
		// that set, such as 1, reach this default frame 9.
		default:
			index = 9;
			break;
		}


		return index;
	}
}
