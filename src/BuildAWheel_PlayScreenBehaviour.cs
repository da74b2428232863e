/*
 * Writes the total bet into the label, with an optional "Bet" prefix, and appends the bonus amount
 * when one is set.
 */
using UnityEngine;

public class BuildAWheel_PlayScreenBehaviour : WheelPoker_PlayScreen 
{
    public BuildAWheel_BettingSystem betSystem;
    public override void SetTotalBet(string iTotalBet)
    {

        if (PrefaceBetWithBetWord)
        {
            BetLabel.Text = "Bet " + iTotalBet;
        }
        else
        {
            BetLabel.Text = iTotalBet;
        }


        BuildAWheel_BettingSystem bettingSystem = (BuildAWheel_BettingSystem)BettingSystem.GetInstance();

        int generalBonusAmt = bettingSystem.getBonusAmount();

        // Example: a total of "25" with the prefix and a bonus of 5 gives "Bet 25 + 5"; with no
        // bonus the label is just "Bet 25".
        if (generalBonusAmt > 0)
        {

                BetLabel.Text += " + " + generalBonusAmt;
           
        }
    }
}
