/*
 * Returns the Deuces Wild help text from the GetDescriptionText override. It joins three
 * paragraphs, with blank lines between them: the general range of variants, the two 5-3-2 games,
 * and the 4-4-3 games.
 */
using UnityEngine;
using P31RestKit.TinyJSON;

public class DeucesPayTableHelpInterfaceBehaviour : PayTableHelpInterfaceBehaviour {
	
	protected override string GetDescriptionText ()
	{
		string Text = "There are a large number of Deuces Wild variations. Most of "
			+ "them have low returns. The best ones, however, sometimes rank as the "
			+ "best games offered in the casino. The 'standard' ones each return "
			+ "200 coins per coin bet for four deuces.\n\n";
		
		// This middle paragraph names both 5-3-2 variants together because they share the strategy
		// described.
		Text += "The phrase 'Full Pay Deuces Wild' refers to the game that returns "
			+ "5 for 4-of-a-kind and 15 for 5-of-a-kind. For the most part, this game "
			+ "is found for quarters only in a few local casinos in "
			+ "Las Vegas, although a few games survive elsewhere. "
			+ "A game with a very similar strategy, called 'pseudo Full Pay Deuces Wild' "
			+ "returns 5 for 4-of-a-kind but only 12 for 5-of-a-kind. "
			+ "Both of these games have a 5-3-2 return for 4-of-a-kind, "
			+ "full house, and flush, and these pay-schedule items have the most to "
			+ "do with determining the strategy.\n\n";
		
		// The last paragraph has no trailing newline, so the text ends right after it.
		Text += "Another variation of Deuces Wild returns 16 for 5-of-a-kind and 10 for the "
			+ "straight flush. This game has 4-4-3 return for the middle categories, "
			+ "which creates a very different strategy than the games with 5-3-2. There is "
			+ "a secondary version of this 4-4-3 game, which returns 15 for 5-of-a-kind and 9 for "
			+ "the full house.";
		
		return Text;
	}
}
