/*
 * Supplies the fixed description text shown in the help screen for this pay table.
 */
using UnityEngine;

public class QQ100TripleBonusPayTableHelpInterfaceBehaviour : PayTableHelpInterfaceBehaviour {
		protected override string GetDescriptionText()
		{
				string Text = "Triple Bonus Plus is a multiple-bonus-style game that also pays 500 for a straight flush. " + 
						"Four aces pays a juicy 1,200 coins, 2s-4s pays 600, and 5s-Ks pays 250.\n\n" +
						"Two pair pays only even money.";

				return Text;
		}
}
