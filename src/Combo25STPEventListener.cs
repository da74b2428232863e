/*
 * Fills winIndexDictionary at Awake with one number per key for six game types, 63 entries in all:
 * Jacks, BonusDeluxe, Bonus, DoubleDoubleBonus, DoubleBonus and Deuces. Each key combines a game
 * type, 0 and a hand result. From StraightFlush down to JacksOrBetter, every game that has those
 * results uses 9 through 16 in the same order. The numbers 2, 4 and 5, though, stand for different
 * results in different games, so a number read back only makes sense alongside its game type.
 * Results given no entry, such as Nothing, are absent from the table.
 */
using UnityEngine;
using P31RestKit;
public class Combo25STPEventListener : STPEventListener
{
	/// <summary>
	/// The middle argument to getKey is 0 in every call here, so only keys with 0 in that position
	/// are populated.
	/// </summary>
	protected override void Awake ()
	{
		//25 Play Bonus Deluxe
		//HandResultType.RoyalFlush - 3
		//HandResultType.StraightFlush - 9
		//HandResultType.FourOfAKind - 10
		//HandResultType.FullHouse - 11
		//HandResultType.Flush - 12
		//HandResultType.Straight - 13
		//HandResultType.ThreeOfAKind - 14
		//HandResultType.TwoPair - 15
		//HandResultType.JacksOrBetter - 16
		
		//25 Play Jacks
		//HandResultType.RoyalFlush - 3
		//HandResultType.StraightFlush - 9
		//HandResultType.FourOfAKind - 10
		//HandResultType.FullHouse - 11
		//HandResultType.Flush - 12
		//HandResultType.Straight - 13
		//HandResultType.ThreeOfAKind - 14
		//HandResultType.TwoPair - 15
		//HandResultType.JacksOrBetter - 16

		winIndexDictionary.Add (getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.RoyalFlush), 3);
		// Jacks gets nine entries with no per-rank quad results, so plain FourOfAKind takes 10.
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.StraightFlush), 9);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.FourOfAKind), 10);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.FullHouse), 11);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.Flush), 12);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.Straight), 13);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 14);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.TwoPair), 15);
		// JacksOrBetter at 16 is the highest number in the table; 0, 1, 7 and 8 are never used.
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Jacks, 0, EvalManagerBehaviour.HandResultType.JacksOrBetter), 16);
		
		// BonusDeluxe mirrors the Jacks block entry for entry; only the game type in the key
		// differs.
		winIndexDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.RoyalFlush), 3);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.StraightFlush), 9);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.FourOfAKind), 10);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.FullHouse), 11);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.Flush), 12);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.Straight), 13);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 14);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.TwoPair), 15);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.BonusDeluxe, 0, EvalManagerBehaviour.HandResultType.JacksOrBetter), 16);
		
		//25 Play Bonus 10-6-2-3-4-5-K
		//HandResultType.RoyalFlush - 3
		//HandResultType.StraightFlush - 9
		//HandResultType.FourOfAKind_Aces - 6
		//HandResultType.FourOfAKind_234 - 5
		//HandResultType.FourOfAKind_5ThruK - 10
		//HandResultType.FullHouse - 11
		//HandResultType.Flush - 12
		//HandResultType.Straight - 13
		//HandResultType.ThreeOfAKind - 14
		//HandResultType.TwoPair - 15
		//HandResultType.JacksOrBetter - 16
		
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.RoyalFlush), 3);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.StraightFlush), 9);
		// Bonus splits four of a kind three ways: FourOfAKind_Aces takes 6 and FourOfAKind_234
		// takes 5. FourOfAKind_5ThruK takes 10, the number plain FourOfAKind has in Jacks,
		// BonusDeluxe and Deuces.
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 6);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_234), 5);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 10);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.FullHouse), 11);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.Flush), 12);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.Straight), 13);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 14);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.TwoPair), 15);
		// Bonus ends with 11 entries, two more than Jacks because of the extra quad results.
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Bonus, 0, EvalManagerBehaviour.HandResultType.JacksOrBetter), 16);
		
		//25 Play Double Double Bonus
		//HandResultType.RoyalFlush - 3
		//HandResultType.StraightFlush - 9
		//HandResultType.FourOfAKind_AceKicker - 4
		//HandResultType.FourOfAKind_234Kicker - 2
		//HandResultType.FourOfAKind_Aces - 6
		//HandResultType.FourOfAKind_234 - 5
		//HandResultType.FourOfAKind_5ThruK - 10
		//HandResultType.FullHouse - 11
		//HandResultType.Flush - 12
		//HandResultType.Straight - 13
		//HandResultType.ThreeOfAKind - 14
		//HandResultType.TwoPair - 15
		//HandResultType.JacksOrBetter - 16
		
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.RoyalFlush), 3);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.StraightFlush), 9);
		// DoubleDoubleBonus is the Bonus table plus two kicker results, FourOfAKind_AceKicker at 4
		// and FourOfAKind_234Kicker at 2. That gives 13 entries, the most of any game here.
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker), 4);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker), 2);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 6);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_234), 5);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 10);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.FullHouse), 11);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.Flush), 12);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.Straight), 13);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 14);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.TwoPair), 15);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleDoubleBonus, 0, EvalManagerBehaviour.HandResultType.JacksOrBetter), 16);
		
		//25 Play Double Bonus
		//HandResultType.RoyalFlush - 3
		//HandResultType.StraightFlush - 9
		//HandResultType.FourOfAKind_Aces - 6
		//HandResultType.FourOfAKind_234 - 5
		//HandResultType.FourOfAKind_5ThruK - 10
		//HandResultType.FullHouse - 11
		//HandResultType.Flush - 12
		//HandResultType.Straight - 13
		//HandResultType.ThreeOfAKind - 14
		//HandResultType.TwoPair - 15
		//HandResultType.JacksOrBetter - 16
		
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.RoyalFlush), 3);
		// DoubleBonus uses exactly the Bonus numbers for all 11 of its results.
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.StraightFlush), 9);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 6);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_234), 5);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 10);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.FullHouse), 11);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.Flush), 12);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.Straight), 13);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 14);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.TwoPair), 15);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.DoubleBonus, 0, EvalManagerBehaviour.HandResultType.JacksOrBetter), 16);
		
		//25 Play Deuces Wild
		//HandResultType.RoyalFlush_NoWild - 2
		//HandResultType.FourW - 4
		//HandResultType.RoyalFlush_Wild - 3
		//HandResultType.FiveK - 5
		//HandResultType.StraightFlush - 9
		//HandResultType.FourOfAKind - 10
		//HandResultType.FullHouse - 11
		//HandResultType.Flush - 12
		//HandResultType.Straight - 13
		//HandResultType.ThreeOfAKind - 14
		
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild), 2);
		// FourW takes 4, the same number DoubleDoubleBonus gives FourOfAKind_AceKicker.
		// RoyalFlush_NoWild, just above, takes 2, which DoubleDoubleBonus gives
		// FourOfAKind_234Kicker.
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.FourW), 4);
		// RoyalFlush_Wild takes 3, the number every other game gives plain RoyalFlush.
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.RoyalFlush_Wild), 3);
		// FiveK takes 5, which in Bonus, DoubleBonus and DoubleDoubleBonus belongs to
		// FourOfAKind_234.
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.FiveK), 5);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.StraightFlush), 9);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.FourOfAKind), 10);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.FullHouse), 11);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.Flush), 12);
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.Straight), 13);
		// Deuces stops here with 10 entries: it has no TwoPair or JacksOrBetter key, so no Deuces
		// result maps to 15 or 16.
		winIndexDictionary.Add (getKey(PublicConstants.GameType.Deuces, 0, EvalManagerBehaviour.HandResultType.ThreeOfAKind), 14);
		
	}
}
