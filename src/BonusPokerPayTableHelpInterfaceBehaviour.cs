/*
 * Returns the Bonus Poker help text from the GetDescriptionText override. It joins an
 * introduction, three rule paragraphs and a closing paragraph, with blank lines between them.
 */
using UnityEngine;
using P31RestKit.TinyJSON;

public class BonusPokerPayTableHelpInterfaceBehaviour : PayTableHelpInterfaceBehaviour {

	protected override string GetDescriptionText ()
	{
		string Text = "Bonus Poker is a variation of Jacks or Better.\n\n";
		
		Text += "Three key factors define this game. The first two are identical to "
			+ "what you see for Jacks or Better. They are:\n\n";
		
		// Each rule paragraph starts with "- " and ends in a blank line, so the three rules read
		// as a list.
		Text += "- Same as JB1 - you get your money back for JJ, QQ, KK, AA.\n\n";
		
		Text += "- same as JB2 - you get double your money for two pair.\n\n";
		
		Text += "- For four aces, you receive 80 per coin bet. "
			+ "For four 2s, 3s or 4s, you receive 40 per coin bet. "
			+ "For four 5s through Ks, you receive the same 25 per coin bet as you do in Jacks or Better.\n\n";
		
		Text += "Where you distinguish between 'good' Bonus Poker games "
			+ "and 'bad' Bonus Poker games is in the amount you receive "
			+ "for the full house and flush.";
	
		return Text;
	}
}
