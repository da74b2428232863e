/*
 * Returns the Jacks or Better help text from the GetDescriptionText override. It joins an
 * introduction, three rule paragraphs and three paragraphs on pay schedules. The pay-schedule
 * paragraphs cover how to judge a schedule, where to find it, and which payout drives strategy.
 */
using UnityEngine;
using P31RestKit.TinyJSON;

public class JacksPayTableHelpInterfaceBehaviour : PayTableHelpInterfaceBehaviour {

	protected override string GetDescriptionText ()
	{
		string Text = "Jacks or Better is the granddaddy of all video poker games. "
			+ "It is sometimes called 'Draw Poker', and on Triple Play, Five Play and " +
			"Ten Play machines, the game is called 'Triple Play', 'Five Play' and 'Ten Play'.\n\n The " +
			"three key factors which define this game are:\n\n";
		
		// The three defining factors follow, one paragraph each, and each starts with "- ".
		Text += "- You get your money back for a pair of jacks or better: "
			+ "that is, JJ, QQ, KK and AA. Many games have this feature, "
			+ "so just seeing the term 'Jacks or Better' at the bottom of "
			+ "a pay schedule is not enough to identify the game.";
		
		Text += "- You get double your money back for two pair. "
			+ "This is a rare feature.\n\n";
		
		Text += "- You get the same amount for 4-of-a-kinds (quads). "
			+ "This amount is usually 25 for 1, although it doesn't have to be. "
			+ "Four aces in this game give you exactly the same as four sevens or four threes.\n\n";
		
		// After the rules, the text turns to how schedules are named by their full house and flush
		// payouts.
		Text += "Where you distinguish between 'good' Jacks or Better games "
			+ "and 'bad' Jacks or Better games is in the amount you receive "
			+ "for the full house and the flush. The return of the full house "
			+ "and flush is used as the name of the game. That is 9/6 Jacks or "
			+ "Better means you receive 9 for the full house and 6 for the flush.\n\n";
		
		Text += "The pay schedules are listed on the machine. Sometimes they're on the front "
			+ "and sometimes you need to press a 'See Pays' button, but the information "
			+ "is available. This is the single most important feature in choosing a good "
			+ "machine. If you want a decent chance at becoming a long-term winner, "
			+ "you should always play the best pay schedule available.\n\n";
		
		// The last paragraph has no trailing newline, so the text ends here.
		Text += "The return on the flush is the most important element of the pay schedule "
			+ "affecting strategy. That means that the 9/6 and 8/6 games have very similar "
			+ "strategies.";

		return Text;
	}
}
