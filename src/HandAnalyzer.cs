/// <summary>
/// Works out which of five cards make up a given hand result and returns a five-entry bool mask.
/// GetCardResultMask picks one of four approaches for each result: an all-cards mask, an empty
/// mask, a two-pair search, or FindMatchingValues looking for two, three or four cards of one
/// value. That search can be bounded by a minimum and a maximum value. Wilds runs parallel to Cards
/// and marks cards that may stand in for a match.
/// </summary>
public class HandAnalyzer {
	/// <summary>
	/// Hands that use every card get an all-true mask, and Nothing or QB get an all-false mask;
	/// ranked hands search for their matching cards within the given value range.
	/// </summary>
	public static bool[] GetCardResultMask (Card[] Cards, bool[] Wilds, EvalManagerBehaviour.HandResultType Result) {
		switch (Result) {
		case EvalManagerBehaviour.HandResultType.FiveK:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_3Thru5:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_6ThruK:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_Aces:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.Flush:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.FourOfAKind:
			return FindFourCardsMask (Cards, Wilds);
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234:
			return FindFourCardsMask (Cards, Wilds, Card.Value.Two, Card.Value.Four);
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234QQ:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.FourOfAKind_2ThruT:
			return FindFourCardsMask (Cards, Wilds, Card.Value.Two, Card.Value.Ten);
		case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK:
			return FindFourCardsMask (Cards, Wilds, Card.Value.Five, Card.Value.King);
		case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruKQQ:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces:
			return FindFourCardsMask (Cards, Wilds, Card.Value.Ace);
		case EvalManagerBehaviour.HandResultType.FourOfAKind_JQK:
			return FindFourCardsMask (Cards, Wilds, Card.Value.Jack, Card.Value.King);
		case EvalManagerBehaviour.HandResultType.FourOfAKind_QQ:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.FourTwoPlusAce:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.FourW:
			// With both bounds set to Two, only Twos and wild cards can be marked.
			return FindFourCardsMask (Cards, Wilds, Card.Value.Two, Card.Value.Two);
		case EvalManagerBehaviour.HandResultType.FullHouse:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.JacksOrBetter:
			return FindTwoCardsMask (Cards, Wilds, Card.Value.Jack);
		case EvalManagerBehaviour.HandResultType.JacksOrBetterOr2Pair:
			// A two pair found anywhere takes priority; otherwise a pair of Jack or above is
			// marked.
			if (TwoPairExists (Cards, Wilds))
				return FindTwoPair (Cards, Wilds);
			return FindTwoCardsMask (Cards, Wilds, Card.Value.Jack);
		case EvalManagerBehaviour.HandResultType.Nothing:
			return UseNoCardsMask ();
		case EvalManagerBehaviour.HandResultType.Pair5ThruT:
			return FindTwoCardsMask (Cards, Wilds, Card.Value.Five, Card.Value.Ten);
		case EvalManagerBehaviour.HandResultType.PairAces:
			return FindTwoCardsMask (Cards, Wilds, Card.Value.Ace);
		case EvalManagerBehaviour.HandResultType.QB:
			return UseNoCardsMask ();
		case EvalManagerBehaviour.HandResultType.RoyalFlush:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.RoyalFlush_Wild:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.Straight:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.StraightFlush:
			return UseAllCardsMask ();
		case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
			return FindThreeCardsMask (Cards, Wilds);
		case EvalManagerBehaviour.HandResultType.TwoPair:
			return FindTwoPair (Cards, Wilds);
		default:
			return UseNoCardsMask ();
		}
	}

	private static int CountMaskedCards (bool[] Mask) {
		int iCount = 0;
		for (int i = 0; i < Mask.Length; i++) {
			if (Mask [i])
				iCount++;
		}
		return iCount;
	}

	private static bool[] UseNoCardsMask () {
		bool[] Mask = new bool[5];
		return Mask;
	}

	private static bool[] UseAllCardsMask () {
		return new bool[5]{ true, true, true, true, true };
	}

	private static bool[] FindFourCardsMask (Card[] Cards, bool[] Wilds) {
		return FindMatchingValues (4, Cards, Wilds, Card.Value.None, Card.Value.None);
	}

	private static bool[] FindFourCardsMask (Card[] Cards, bool[] Wilds, Card.Value Min) {
		return FindMatchingValues (4, Cards, Wilds, Min, Card.Value.None);
	}

	private static bool[] FindFourCardsMask (Card[] Cards, bool[] Wilds, Card.Value Min, Card.Value Max) {
		return FindMatchingValues (4, Cards, Wilds, Min, Max);
	}

	private static bool[] FindThreeCardsMask (Card[] Cards, bool[] Wilds) {
		return FindMatchingValues (3, Cards, Wilds, Card.Value.None, Card.Value.None);
	}

	private static bool[] FindTwoCardsMask (Card[] Cards, bool[] Wilds, Card.Value Min) {
		return FindMatchingValues (2, Cards, Wilds, Min, Card.Value.None);
	}

	private static bool[] FindTwoCardsMask (Card[] Cards, bool[] Wilds, Card.Value Min, Card.Value Max) {
		return FindMatchingValues (2, Cards, Wilds, Min, Max);
	}

	/// <summary>
	/// Tries each in-range card i as the anchor and collects other in-range cards of the same
	/// value, or any wild card, until iNumVals indices are gathered. Wild cards count even when
	/// their value is outside the range. Example: for K K K K 2 searching for four, i is 0 and j
	/// runs through 1, 2 and 3, so the first four cards are marked.
	/// </summary>
	private static bool[] FindMatchingValues (int iNumVals, Card[] Cards, bool[] Wilds, Card.Value MinValue, Card.Value MaxValue) {
		int iCount = 0;
		for (int i = 0; i < Cards.Length; i++) {
			// The count restarts for each anchor, and Vals[0] holds the anchor itself.
			iCount = 0;
			if (MinValue != Card.Value.None && Cards [i].Compare (MinValue) < 0)
				continue;
			if (MaxValue != Card.Value.None && Cards [i].Compare (MaxValue) > 0)
				continue;
			int[] Vals = new int[iNumVals];
			Vals [0] = i;
			for (int j = 0; j < Cards.Length; j++) {
				if (i == j)
					continue;
				if (Cards [j].GetValue () == Cards [i].GetValue ()) {
					if (MinValue != Card.Value.None && Cards [j].Compare (MinValue) < 0)
						continue;
					if (MaxValue != Card.Value.None && Cards [j].Compare (MaxValue) > 0)
						continue;
					iCount++;
					Vals [iCount] = j;
					if (iCount == iNumVals - 1)
						return MakeMask (Vals);
				} else {
					if (Wilds [j]) {
						iCount++;
						Vals [iCount] = j;
						if (iCount == iNumVals - 1)
							return MakeMask (Vals);
					}
				}
			}
		}
		// No anchor reached iNumVals, so no card is marked.
		return UseNoCardsMask ();
	}

	/// <summary>
	/// Every index must be below 5, because the mask always has five slots.
	/// </summary>
	private static bool[] MakeMask (int[] Vals) {
		bool[] mask = new bool[5];
		for (int i = 0; i < Vals.Length; i++) {
			mask [Vals [i]] = true;
		}
		return mask;
	}

	private static bool TwoPairExists (Card[] Cards, bool[] Wilds) {
		// Runs the full two-pair search and reports whether any card was marked.
		bool[] mask = FindTwoPair (Cards, Wilds);
		foreach (bool m in mask) {
			if (m)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Finds a first pair i, j (same value, or j wild), then a second pair k, l among the remaining
	/// cards, and returns the first combination it meets. For K K K K 2 this gives i 0, j 1, k 2, l
	/// 3, which marks the four Kings.
	/// </summary>
	private static bool[] FindTwoPair (Card[] Cards, bool[] Wilds) {
		for (int i = 0; i < Cards.Length; i++) {
			for (int j = 0; j < Cards.Length; j++) {
				if (i == j)
					continue;
				bool first = false;
				if (Cards [j].GetValue () == Cards [i].GetValue ()) {	//Match
					first = true;
				} else {	//Wild
					if (Wilds [j])
						first = true;
				}
				if (first) {
					for (int k = 0; k < Cards.Length; k++) {
						for (int l = 0; l < Cards.Length; l++) {
							if (l == i || l == j || k == i || k == j || l == k)
								continue;
							if (Cards [k].GetValue () == Cards [l].GetValue ()) {
								int[] mask = new int[] { i, j, k, l };
								return MakeMask (mask);
							} else {
								if (Wilds [l]) { //Wild
									int[] mask = new int[] { i, j, k, l };
									return MakeMask (mask);
								}
							}
						}
					}
				}
			}
		}
		return UseNoCardsMask ();
	}
}
