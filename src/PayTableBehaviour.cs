/*
 * Stores one poker pay table as per-hand payout arrays and answers how much a hand result pays at
 * a given stake. In every array, element Stake-1 holds the payout for that stake, so a five-entry
 * array covers stakes 1 to 5. Awake starts the subclass's SetPayTable coroutine, and through it a
 * table marked bDefault registers itself with GameStateManagerBehaviour after a frame delay.
 * CalculateWinnings does the stake lookup, and ContainsCategory tells whether a hand's array is
 * filled at all. CountPayCategories combines the two over every HandResultType, and GetGameType
 * reduces Family to a broader GameType.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
/// <summary>
/// Abstract so that each concrete table supplies SetPayTable, which decides when it registers and
/// which GameStateManagerBehaviour setter it uses. The payout data and lookups are shared here.
/// </summary>
public abstract class PayTableBehaviour : MonoBehaviour {
	/// <summary>
	/// Only a table with this set registers itself. When false, SetPayTable finishes without
	/// calling any GameStateManagerBehaviour setter.
	/// </summary>
	public bool bDefault;
	/// <summary>
	/// Read by GetFamily and GetGameType. A family that is absent from GetGameType's switch is
	/// treated as Jacks.
	/// </summary>
	public PublicConstants.GameFamily Family;
	public PublicConstants.GameFamily BonusFamily;
	public bool bUseBonusFamily;
	public PayTableBehaviour BonusPaytable;
	public bool bUseBonusPaytable;

	/// <summary>
	/// Each payout array is indexed by stake minus one. With Flush = {6, 12, 18}, stake 2 pays 12,
	/// while stake 4 logs an error and pays 0. A null or empty array makes ContainsCategory report
	/// that hand as absent.
	/// </summary>
	public int[] RoyalFlush;
	public int[] StraightFlush;
	public int[] FourOfAKind;
	public int[] FullHouse;
	public int[] Flush;
	public int[] Straight;
	public int[] ThreeOfAKind;
	public int[] TwoPair;

	public int[] JacksOrBetter;

	/// <summary>
	/// Each variant is matched to the HandResultType member of the same name, except
	/// FourOfAKindAces_Or_Jacks below.
	/// </summary>
	public int[] FourOfAKind_AceKicker;
	public int[] FourOfAKind_234Kicker;
	public int[] FourOfAKind_Aces;
	public int[] FourOfAKind_234;
	public int[] FourOfAKind_5ThruK;
	public int[] FourOfAKind_JQK;
	public int[] FourOfAKind_2ThruT;
	public int[] FourOfAKind_234QQ;
	public int[] FourOfAKind_Aces_BJ;
	public int[] FourOfAKind_234_BJ;
	public int[] FourOfAKind_BJ;
	/// <summary>
	/// Looked up by HandResultType.FourOfAKind_Or_4Jacks, whose name differs from this field's, so
	/// search by that enum member when tracing it.
	/// </summary>
	public int[] FourOfAKindAces_Or_Jacks;

	/// <summary>
	/// CalculateWinnings checks this array for null before using it. For every other array, a null
	/// value throws NullReferenceException when that hand is looked up, so those arrays must at
	/// least be empty.
	/// </summary>
	public int[] JacksOrBetterOr2Pair;
	public int[] FourOfAKind_5ThruKQQ;
	
	public int[] FourW;
	public int[] FiveK;

	/// <summary>
	/// Separate from RoyalFlush. Each royal array is read only for its own HandResultType, so a
	/// table may fill any combination of the three.
	/// </summary>
	public int[] RoyalFlush_NoWild;
	public int[] RoyalFlush_Wild;
	public int[] FiveOfAKind_Aces;
	public int[] FiveOfAKind_3Thru5;
	public int[] FiveOfAKind_6ThruK;
	public int[] FourOfAKind_QQ;
	
	public int[] FourTwoPlusAce;
	public int[] QB;

	public int[] Pair5ThruT;
	public int[] PairAces;
	/// <summary>
	/// FourKind_Natural answers HandResultType.FourOfAKind_Natural, and FiveKind_1Deuce answers
	/// FiveK_1Deuce; the field names and enum names differ.
	/// </summary>
	public int[] FourKind_Natural;
	public int[] FiveKind_1Deuce;


	/// <summary>
	/// A coroutine so that implementations can yield frames before registering. The deal table
	/// waits one frame and the draw table waits two.
	/// </summary>
	protected abstract IEnumerator SetPayTable();

	/// <summary>
	/// The frame delay and the bDefault check both run inside the coroutine. Deal and draw tables
	/// loaded together start here in the same frame, so the deal table registers one frame before
	/// the draw table.
	/// </summary>
	void Awake()
	{
		StartCoroutine(SetPayTable());
	}

	/// <summary>
	/// Lists the families for each GameType. Any family not listed, such as F0SF5, F9SF6, F10SF200
	/// or any family numbered F112 and up, reaches the final return and reads as Jacks. TripleBonus
	/// is never returned here.
	/// </summary>
	public PublicConstants.GameType GetGameType()
	{
		switch(Family)
		{
		case PublicConstants.GameFamily.F0SF1:
		case PublicConstants.GameFamily.F0SF2:
		case PublicConstants.GameFamily.F0SF3:
		case PublicConstants.GameFamily.F0SF4:
		case PublicConstants.GameFamily.F0SF0:
			return PublicConstants.GameType.Jacks;
		case PublicConstants.GameFamily.F1SF0:
		case PublicConstants.GameFamily.F1SF1:
		case PublicConstants.GameFamily.F1SF2:
			return PublicConstants.GameType.Bonus;
		case PublicConstants.GameFamily.F2SF0:
		case PublicConstants.GameFamily.F2SF1:
		case PublicConstants.GameFamily.F2SF2:
		case PublicConstants.GameFamily.F2SF3:
		case PublicConstants.GameFamily.F2SF4:
		case PublicConstants.GameFamily.F2SF5:
			return PublicConstants.GameType.BonusDeluxe;

		case PublicConstants.GameFamily.F3SF0:
		case PublicConstants.GameFamily.F3SF1:
		case PublicConstants.GameFamily.F3SF2:
		case PublicConstants.GameFamily.F3SF3:
		case PublicConstants.GameFamily.F3SF4:
		case PublicConstants.GameFamily.F3SF9:
		case PublicConstants.GameFamily.F3SF11:
		case PublicConstants.GameFamily.F3SF8:
			return PublicConstants.GameType.DoubleBonus;

		case PublicConstants.GameFamily.F4SF0:
		case PublicConstants.GameFamily.F4SF1:
		case PublicConstants.GameFamily.F4SF2:
		case PublicConstants.GameFamily.F4SF3:
		case PublicConstants.GameFamily.F4SF4:
			return PublicConstants.GameType.DoubleDoubleBonus;

		case PublicConstants.GameFamily.F7SF0:
		case PublicConstants.GameFamily.F7SF1:
		case PublicConstants.GameFamily.F7SF2:
		case PublicConstants.GameFamily.F7SF3:
		case PublicConstants.GameFamily.F7SF4:
			return PublicConstants.GameType.TripleDoubleBonus;

		case PublicConstants.GameFamily.F9SF0:
		case PublicConstants.GameFamily.F9SF1:
		case PublicConstants.GameFamily.F9SF2:
		case PublicConstants.GameFamily.F9SF3:
		case PublicConstants.GameFamily.F9SF4:
		case PublicConstants.GameFamily.F9SF5:
		case PublicConstants.GameFamily.F9SF8:
		case PublicConstants.GameFamily.F9SF9:
		case PublicConstants.GameFamily.F9SF13:
		case PublicConstants.GameFamily.F9SF14:
		case PublicConstants.GameFamily.F9SF15:
			return PublicConstants.GameType.Deuces;

		case PublicConstants.GameFamily.F10SF0:
		case PublicConstants.GameFamily.F10SF1:
		case PublicConstants.GameFamily.F10SF2:
		case PublicConstants.GameFamily.F10SF3:
		case PublicConstants.GameFamily.F10SF4:
		case PublicConstants.GameFamily.F10SF5:
			return PublicConstants.GameType.DeucesWildBonus;

		}
		// Fallback for unlisted families. Callers cannot tell it apart from a real Jacks family
		// such as F0SF0.
		return PublicConstants.GameType.Jacks;
	}

	public PublicConstants.GameFamily GetFamily()
	{
		return Family;
	}

	/// <summary>
	/// Counts the hand results this table actually pays. It walks every HandResultType value and
	/// keeps those whose array is filled and whose stake-1 payout is above zero. Example: with
	/// RoyalFlush = {250, ...}, Flush = {6, ...}, TwoPair = {0, ...} and every other array empty,
	/// the result is 2, because TwoPair's zero payout is skipped.
	/// </summary>
	public int CountPayCategories()
	{
		int result = 0;
		PayTableBehaviour Table = this;

		foreach(EvalManagerBehaviour.HandResultType c in Enum.GetValues(typeof(EvalManagerBehaviour.HandResultType)))
		{
			// Checked first so that an absent hand never reaches CalculateWinnings, where an empty
			// array would log a stake error and a null one would throw.
			if(Table.ContainsCategory(c))
			{
				// Stake 1 is the probe. A hand that pays 0 at stake 1 is not counted, even if
				// larger stakes pay.
				if(Table.CalculateWinnings(c,1) > 0)
				{
					result++;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// True only when the hand's array is non-null and has at least one entry. The contents are not
	/// inspected, so an array of zeros still counts. Hand results without a case return false. The
	/// method is virtual, so a subclass can widen or narrow the set.
	/// </summary>
	protected virtual bool ContainsCategory(EvalManagerBehaviour.HandResultType R)
	{
		switch(R)
		{
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234_BJ :
			if(FourOfAKind_234_BJ != null && FourOfAKind_234_BJ.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces_BJ :
			if(FourOfAKind_Aces_BJ != null && FourOfAKind_Aces_BJ.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_BJ :
			if(FourOfAKind_BJ != null && FourOfAKind_BJ.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Or_4Jacks :
			if(FourOfAKindAces_Or_Jacks != null && FourOfAKindAces_Or_Jacks.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Natural :
			if(FourKind_Natural != null && FourKind_Natural.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FiveK_1Deuce :
			if(FiveKind_1Deuce != null && FiveKind_1Deuce.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.RoyalFlush :
			if(RoyalFlush != null && RoyalFlush.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.StraightFlush :
			if(StraightFlush != null && StraightFlush.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind :
			if(FourOfAKind != null && FourOfAKind.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FullHouse :
			if(FullHouse != null && FullHouse.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.Flush :
			if(Flush != null && Flush.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.Straight :
			if(Straight != null && Straight.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.ThreeOfAKind :
			if(ThreeOfAKind != null && ThreeOfAKind.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.TwoPair :
			if(TwoPair != null && TwoPair.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.JacksOrBetter :
			if(JacksOrBetter != null && JacksOrBetter.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker :
			if(FourOfAKind_AceKicker != null && FourOfAKind_AceKicker.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker :
			if(FourOfAKind_234Kicker != null && FourOfAKind_234Kicker.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces :
			if(FourOfAKind_Aces != null && FourOfAKind_Aces.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234 :
			if(FourOfAKind_234 != null && FourOfAKind_234.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK :
			if(FourOfAKind_5ThruK != null && FourOfAKind_5ThruK.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_JQK :
			if(FourOfAKind_JQK != null && FourOfAKind_JQK.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_2ThruT :
			if(FourOfAKind_2ThruT != null && FourOfAKind_2ThruT.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234QQ :
			if(FourOfAKind_234QQ != null && FourOfAKind_234QQ.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.JacksOrBetterOr2Pair :
			if(JacksOrBetterOr2Pair != null && JacksOrBetterOr2Pair.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruKQQ :
			if(FourOfAKind_5ThruKQQ != null && FourOfAKind_5ThruKQQ.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourW :
			if(FourW != null && FourW.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FiveK :
			if(FiveK != null && FiveK.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild :
			if(RoyalFlush_NoWild != null && RoyalFlush_NoWild.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.RoyalFlush_Wild :
			if(RoyalFlush_Wild != null && RoyalFlush_Wild.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_Aces :
			if(FiveOfAKind_Aces != null && FiveOfAKind_Aces.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_3Thru5 :
			if(FiveOfAKind_3Thru5 != null && FiveOfAKind_3Thru5.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_6ThruK :
			if(FiveOfAKind_6ThruK != null && FiveOfAKind_6ThruK.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_QQ :
			if(FourOfAKind_QQ != null && FourOfAKind_QQ.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.FourTwoPlusAce :
			if(FourTwoPlusAce != null && FourTwoPlusAce.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.QB :
			if(QB != null && QB.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.Pair5ThruT :
			if(Pair5ThruT != null && Pair5ThruT.Length > 0)
			{
				return true;
			}
			break;
		case EvalManagerBehaviour.HandResultType.PairAces :
			if(PairAces != null && PairAces.Length > 0)
			{
				return true;
			}
			break;
		}

		// Reached by unlisted hand results and by empty or null arrays.
		return false;
	}

	/// <summary>
	/// Returns element Stake-1 of the array for Result. Example: with FullHouse = {9, 18, 27, 36,
	/// 45} and Stake 3, it returns FullHouse[2] = 27. Stake 0, a stake beyond the array's length,
	/// and Stake 1 against an empty array each log an error and return 0. Stake must be 1 or more:
	/// a negative value passes both checks and throws IndexOutOfRangeException.
	/// </summary>
	public int CalculateWinnings(EvalManagerBehaviour.HandResultType Result, int Stake)
	{
		// Rejected before the switch because Stake-1 would be -1. It is logged and paid as 0
		// whatever the result type.
		if(Stake == 0)
		{
			Debug.LogError("Stake was set to zero");
			return 0;
		}
		switch(Result)
		{
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234_BJ :
			// Valid stakes run from 1 to the array length. Anything above that logs the stake and
			// pays 0. Every case below repeats this guard against its own array.
			if(Stake > FourOfAKind_234_BJ.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourOfAKind_234_BJ[Stake-1];
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces_BJ :
			if(Stake > FourOfAKind_Aces_BJ.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourOfAKind_Aces_BJ[Stake-1];
		case EvalManagerBehaviour.HandResultType.FourOfAKind_BJ :
			if(Stake > FourOfAKind_BJ.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourOfAKind_BJ[Stake-1];
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Or_4Jacks :
			if(Stake > FourOfAKindAces_Or_Jacks.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourOfAKindAces_Or_Jacks[Stake-1];
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Natural :
			if(Stake > FourKind_Natural.Length)
			{
				Debug.LogError("Stake was too large "+Stake+":"+FourKind_Natural.Length);
				return 0;
			}
			return FourKind_Natural[Stake-1];
		case EvalManagerBehaviour.HandResultType.FiveK_1Deuce :
			if(Stake > FiveKind_1Deuce.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FiveKind_1Deuce[Stake-1];
		case EvalManagerBehaviour.HandResultType.RoyalFlush :
			if(Stake > RoyalFlush.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return RoyalFlush[Stake-1];
		case EvalManagerBehaviour.HandResultType.StraightFlush :
			if(Stake > StraightFlush.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return StraightFlush[Stake-1];
		case EvalManagerBehaviour.HandResultType.FourOfAKind :
			// Only FourOfAKind returns 0 silently when its array is empty. In the other cases, an
			// empty array fails the length check for any stake and logs an error.
			if(FourOfAKind.Length == 0) { return 0; }
			if(Stake > FourOfAKind.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourOfAKind[Stake-1];
		case EvalManagerBehaviour.HandResultType.FullHouse :
			if(Stake > FullHouse.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FullHouse[Stake-1];
		case EvalManagerBehaviour.HandResultType.Flush :
			if(Stake > Flush.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return Flush[Stake-1];
		case EvalManagerBehaviour.HandResultType.Straight :
			if(Stake > Straight.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return Straight[Stake-1];
		case EvalManagerBehaviour.HandResultType.ThreeOfAKind :
			if(Stake > ThreeOfAKind.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return ThreeOfAKind[Stake-1];
		case EvalManagerBehaviour.HandResultType.TwoPair :
			if(Stake > TwoPair.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return TwoPair[Stake-1];
		case EvalManagerBehaviour.HandResultType.JacksOrBetter :
			if(Stake > JacksOrBetter.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return JacksOrBetter[Stake-1];
		case EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker :
			if(Stake > FourOfAKind_AceKicker.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourOfAKind_AceKicker[Stake-1];
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker :
			if(Stake > FourOfAKind_234Kicker.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourOfAKind_234Kicker[Stake-1];
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces :
			if(Stake > FourOfAKind_Aces.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourOfAKind_Aces[Stake-1];
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234 :
			if(Stake > FourOfAKind_234.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourOfAKind_234[Stake-1];
		case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK :
			if(Stake > FourOfAKind_5ThruK.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourOfAKind_5ThruK[Stake-1];
		case EvalManagerBehaviour.HandResultType.FourOfAKind_JQK :
			if(Stake > FourOfAKind_JQK.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourOfAKind_JQK[Stake-1];
		case EvalManagerBehaviour.HandResultType.FourOfAKind_2ThruT :
			if(Stake > FourOfAKind_2ThruT.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourOfAKind_2ThruT[Stake-1];
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234QQ :
			if(Stake > FourOfAKind_234QQ.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourOfAKind_234QQ[Stake-1];
		case EvalManagerBehaviour.HandResultType.JacksOrBetterOr2Pair :
			// Only this case treats a null array as a logged zero payout. The other cases read
			// .Length directly and throw on null.
			if(JacksOrBetterOr2Pair == null || Stake > JacksOrBetterOr2Pair.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return JacksOrBetterOr2Pair[Stake-1];
		case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruKQQ :
			if(Stake > FourOfAKind_5ThruKQQ.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourOfAKind_5ThruKQQ[Stake-1];
		case EvalManagerBehaviour.HandResultType.FourW :
			if(Stake > FourW.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourW[Stake-1];
			
		case EvalManagerBehaviour.HandResultType.FiveK :
			if(Stake > FiveK.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FiveK[Stake-1];
		case EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild :
			if(Stake > RoyalFlush_NoWild.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return RoyalFlush_NoWild[Stake-1];
		case EvalManagerBehaviour.HandResultType.RoyalFlush_Wild :
			if(Stake > RoyalFlush_Wild.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return RoyalFlush_Wild[Stake-1];
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_Aces :
			if(Stake > FiveOfAKind_Aces.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FiveOfAKind_Aces[Stake-1];
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_3Thru5 :
			if(Stake > FiveOfAKind_3Thru5.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FiveOfAKind_3Thru5[Stake-1];
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_6ThruK :
			if(Stake > FiveOfAKind_6ThruK.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FiveOfAKind_6ThruK[Stake-1];
		case EvalManagerBehaviour.HandResultType.FourOfAKind_QQ :
			if(Stake > FourOfAKind_QQ.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourOfAKind_QQ[Stake-1];
			
		case EvalManagerBehaviour.HandResultType.FourTwoPlusAce :
			if(Stake > FourTwoPlusAce.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return FourTwoPlusAce[Stake-1];
		case EvalManagerBehaviour.HandResultType.QB :
			if(Stake > QB.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return QB[Stake-1];
		case EvalManagerBehaviour.HandResultType.Pair5ThruT :
			if(Stake > Pair5ThruT.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return Pair5ThruT[Stake-1];
		case EvalManagerBehaviour.HandResultType.PairAces :
			if(Stake > PairAces.Length)
			{
				Debug.LogError("Stake was too large "+Stake);
				return 0;
			}
			return PairAces[Stake-1];
		
		}
		// Hand results with no case here pay 0 without logging.
		return 0;
	}
	
}
