/*
 * Returns the Deuces Bonus help text from the GetDescriptionText override. It joins three
 * paragraphs, with blank lines between them.
 */
using UnityEngine;
using P31RestKit.TinyJSON;

public class DeucesWildBonusPayTableHelpInterfaceBehaviour : PayTableHelpInterfaceBehaviour {
	
	protected override string GetDescriptionText ()
	{
		string Text = "Deuces Bonus was devised as a way to add more excitement "
			+ "to an already popular game. You receive higher amounts for 5-of-a-kinds "
			+ "and pay for it with 'only' a decrease in straights. "
			+ "Reducing the return for atraights greatly changes the strategy. Still, the games became popular.\n\n";
		
		Text += "The mid-range bonuses on threes through fives is similar to the range of twos "
			+ "through fours that you find in many non-wild games with the word 'bonus' in the title. "
			+ "It is not exactly the same, because deuces (ie. twos) are wild.\n\n";
		
		// The closing paragraph, on the four-deuces ace kicker, has no trailing newline.
		Text += "The ace kicker when you get four deuces adds about half a percent to the "
			+ "value of the game - and a couple of interesting strategic ramifications.";
		
		return Text;
	}
}
