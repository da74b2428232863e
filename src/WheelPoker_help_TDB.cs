// WHeel POker help Triple Double Bonus

public class WheelPoker_help_TDB : TripleDoubleBonusPayTableHelpInterfaceBehaviour
{
	protected override string GetDescriptionText()
	{
		// The wheel paragraph is put before the triple double bonus pay-table text, and the two
		// newlines end it with a blank line.
		string text = "Now you can play Triple Play and Five Play multi-hand games and cash in on big wheel bonus action on natural four-of-a-kind hands. With a 5-credit max bet on each hand, you have the option to wager an additional credit on any or all played hands to qualify for an equal number of chances at the Wheel Poker bonus. Get a four-of-a-kind on the deal or the draw and spin the wheel for up to 2,000 additional credits!\n\n";
		return text + base.GetDescriptionText();
	}
}
