/*
 * Sets the mode label to the game name of the pay table's type, prefixed with "STP " when ShowSTP
 * is set.
 */
using UnityEngine;

public class Combo25GameMode : CoreGameModeScript
{
	public bool ShowSTP;
	
	// --- Used to handle the correct language
	protected override void SetPayTable(PayTableBehaviour P)
	{
		string label = string.Empty;
		
		if( ShowSTP )
		{
			label = "STP ";
		}
		
		PublicConstants.GameType gametype = P.GetGameType();
		
		// Game types not listed here leave Label's current text unchanged.
		switch( gametype )
		{
			case PublicConstants.GameType.Bonus:
				Label.Text = label + "Bonus Poker";
				break;
			case PublicConstants.GameType.BonusDeluxe:
				Label.Text = label + "Bonus Deluxe";
				break;
			case PublicConstants.GameType.Deuces:
				Label.Text = label + "Deuces Wild";
				break;
			case PublicConstants.GameType.DeucesWildBonus:
				Label.Text = label + "Deuces Wild Bonus";
				break;
			case PublicConstants.GameType.DoubleBonus:
				Label.Text = label + "Double Bonus";
				break;
			case PublicConstants.GameType.DoubleDoubleBonus:
				Label.Text = label + "Double Double Bonus";
				break;
			case PublicConstants.GameType.Jacks:
				Label.Text = label + "Jacks or Better";
				break;
			case PublicConstants.GameType.TripleDoubleBonus:
				Label.Text = label + "Triple Double Bonus";
				break;				
		}
	} 
}
