/*
 * Returns the Triple Double Bonus help text from the GetDescriptionText override. It has a heading
 * line with the game name, then two paragraphs separated by blank lines.
 */
using UnityEngine;
using P31RestKit.TinyJSON;

public class TripleDoubleBonusPayTableHelpInterfaceBehaviour : PayTableHelpInterfaceBehaviour {

	protected override string GetDescriptionText ()
	{
		string Text = "Triple Double Bonus\n\n";
		
		Text += "This game is for action junkies only. "
			+ "A variance of 98 or so should be considered "
			+ "'astronomic' rather than merely 'very high.'\n\n";
		
		// The last paragraph compares payouts with Double Double Bonus and has no trailing
		// newline.
		Text += "Triple Double Bonus bumps up the return on four aces with a kicker to the "
			+ "same as for a full royal, rather than the half-royal typical in "
			+ "DoubleDoubleBonus. Four twos, threes, and fours similarly get "
			+ "bumped to half a royal. To pay for this party, the return on 3-of-a-kind "
			+ "is reduced from 3 to 2. The 5-coin shortfall every 13 hands causes your "
			+ "score to plummet between the huge, albeit occasional, jackpots.";
		
		return Text;
	}
}
