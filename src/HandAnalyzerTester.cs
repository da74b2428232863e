/*
 * Test component that builds four Kings and a Two with no wilds, asks for the JacksOrBetterOr2Pair
 * mask and formats it as comma-separated text; the two-pair search marks the four Kings.
 */
using UnityEngine;

public class HandAnalyzerTester:MonoBehaviour {
	Card[] Cards;
	bool[] Wilds;
	bool[] Mask;
	
	void Start () {
		Wilds = new bool[5];
		Cards = new Card[5];
		Cards [0] = new Card (Card.Value.King, Card.Suit.Clubs);
		Cards [1] = new Card (Card.Value.King, Card.Suit.Diamonds);
		Cards [2] = new Card (Card.Value.King, Card.Suit.Hearts);
		Cards [3] = new Card (Card.Value.King, Card.Suit.Spades);
		Cards [4] = new Card (Card.Value.Two, Card.Suit.Diamonds);
		Mask = HandAnalyzer.GetCardResultMask (Cards, Wilds, EvalManagerBehaviour.HandResultType.JacksOrBetterOr2Pair);
		LogMask ();
	}

	void LogMask () {
		string Message = "Mask:";
		foreach (bool b in Mask) {
			Message += b.ToString () + ",";
		}
	}
}
