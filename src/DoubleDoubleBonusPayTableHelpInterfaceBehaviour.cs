/*
 * Returns the Double Double Bonus help text from the GetDescriptionText override. The text opens
 * with the game name as a heading line, followed by a blank line. After that come two paragraphs:
 * one on kickers and one on volatility.
 */
using UnityEngine;
using P31RestKit.TinyJSON;

public class DoubleDoubleBonusPayTableHelpInterfaceBehaviour : PayTableHelpInterfaceBehaviour {
	
	protected override string GetDescriptionText ()
	{
		string Text = "Double Double Bonus\n\n";
		
		Text += "This is the most popular video poker game in the country and was the first "
			+ "to have kickers. A kicker is the fifth card in the same hand as a 4-of-a-kind. "
			+ "In this game, four aces, twos, threes, and fours combined with an ace, two, "
			+ "three, or four as a kicker pays dividends.\n\n";
		
		Text += "Kicker games are highly volatile, because the biggest payoffs rarely come around. "
			+ "Four aces with a kicker, for example, occurs about one time in 16,000 hands. "
			+ "There'll be days when you get these two or more times, and those are the days "
			+ "you like to brag about to your friends. There'll be other times when it seems "
			+ "forever between these jackpots. These are very expensive dry spells. "
			+ "That's what being highly volatile means.";

		return Text;
	}
}
