/*
 * Returns the Triple Bonus Plus help text, a single paragraph built from two joined strings.
 */
using UnityEngine;
using P31RestKit.TinyJSON;

public class TripleBonusPlusPayTableHelpInterfaceBehaviour : PayTableHelpInterfaceBehaviour {

	protected override string GetDescriptionText ()
	{
		string Text = "Triple Bonus Plus is a multiple-bonus-style game that also pays 500 for a straight flush. Four aces pays a juicy 1,200 coins, 2s-4s";
		
		Text += " pays 600, and 5s-Ks pays 250. Two pair pays only even money.";
		
		return Text;
	}
}
