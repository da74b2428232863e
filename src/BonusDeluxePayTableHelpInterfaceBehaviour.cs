/*
 * Returns the Bonus Poker Deluxe help text from the GetDescriptionText override. It joins two
 * paragraphs, separated by a blank line, for the base class to use.
 */
using UnityEngine;
using P31RestKit.TinyJSON;

public class BonusDeluxePayTableHelpInterfaceBehaviour : PayTableHelpInterfaceBehaviour {
	
	protected override string GetDescriptionText ()
	{
		string Text = "Bonus Poker Deluxe is like Jacks or Better, in that all 4-of-a-kinds "
				+ "receive the same amount. Unlike Jacks or Better, it is a large amount. "
				+ "This is offset by receiving even money for two pair.\n\n";

		Text += "This game is found with various amounts for the straight flush, so "
			+ "check out all categories before you sit down. In the earliest "
			+ "version of Triple Play (still found on old machines in some casinos), "
			+ "this game was erroneously called Bonus Poker.";
		
		return Text;
	}
}
