/*
 * Returns the Double Bonus help text from the GetDescriptionText override. It joins two
 * paragraphs, one on the doubled quads and one on how the return is rebalanced.
 */
using UnityEngine;
using P31RestKit.TinyJSON;

public class DoubleBonusPayTableHelpInterfaceBehaviour : PayTableHelpInterfaceBehaviour {

	protected override string GetDescriptionText ()
	{
		string Text = "Double Bonus owes its name to the fact that the return on all 4-of-a-kinds "
			+ "is exactly double that of Bonus Poker. To pay for this higher return on the "
			+ "1-in-400-hands 4-of-a-kinds, the return on two pair is reduced from 2 to 1. "
			+ "This one change makes a large difference in the volatility and the strategy.\n\n";
		
		// Unlike the other help texts, this second paragraph also ends in a blank line, so the
		// returned string ends with two newlines.
		Text += "A reduction in what two pair receives from 2 to 1 reduces the return on "
			+ "the game by more than 10%. The doubling of the return on the quads adds far "
			+ "less than that. To bring the return of this into the acceptable range "
			+ "(ie. low enough from the casino point of view and high enough from the "
			+ "player point of view), increases also need to be made to the full house, "
			+ "flush and sometimes the straight.\n\n";

		return Text;
	}
}
