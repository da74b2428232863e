/*
 * Split-bet betting that defers to the base system only while the dealing singleton reports
 * edfState.irrelevent. In any other state, bet queries return Bets[0] and bet-button clicks are
 * ignored. A click that is handled also stops the info screen blinking. SetBetState fills the left
 * and right bet displays, showing either the split or the non-split sprites and capping the first
 * bet's text at 5.
 */
using UnityEngine;

public class EDF_BettingSystem : SplitBetBettingSystem {
	
	public override int GetCurrentBet (int iHand)
	{
		EDF_DealingSystem ds = (EDF_DealingSystem)DealingSystem.GetInstance();
		// Outside the irrelevent state every hand reports the first stored bet, whatever iHand is.
		if(ds.getEDFState() == EDF_DealingSystem.edfState.irrelevent)
		{
			return base.GetCurrentBet (iHand);
		}
		else
		{
			return Bets[0];
		}
	}
	
	public override int GetCurrentBetIncludingBonus (int iHand)
	{
		EDF_DealingSystem ds = (EDF_DealingSystem)DealingSystem.GetInstance();
		if(ds.getEDFState() == EDF_DealingSystem.edfState.irrelevent)
		{
			return base.GetCurrentBetIncludingBonus (iHand);
		}
		else
		{
			// No bonus is added here, so outside irrelevent the bonus-inclusive query returns the
			// same Bets[0] as GetCurrentBet.
			return Bets[0];
		}
	}
	
	public override void BetMaxClicked(){
		EDF_DealingSystem ds = (EDF_DealingSystem)DealingSystem.GetInstance();
		if(ds.getEDFState() == EDF_DealingSystem.edfState.irrelevent)
		{
			base.BetMaxClicked ();
			// Only a handled bet change stops the blinking; clicks in other states leave both the
			// bet and the screen untouched.
			ds.blinkyInfoScreen.stopBlinking();
		}
	}
	
	public override void BetOneClicked(){
		EDF_DealingSystem ds = (EDF_DealingSystem)DealingSystem.GetInstance();
		if(ds.getEDFState() == EDF_DealingSystem.edfState.irrelevent)
		{
			base.BetOneClicked ();
			ds.blinkyInfoScreen.stopBlinking();
		}
	}
	
	public override void BetAllHandsClicked(){
		EDF_DealingSystem ds = (EDF_DealingSystem)DealingSystem.GetInstance();
		if(ds.getEDFState() == EDF_DealingSystem.edfState.irrelevent)
		{
			base.BetAllHandsClicked ();
			ds.blinkyInfoScreen.stopBlinking();
		}
	}
	
	public void BetOneVisible(bool isVis)
	{
		BetOneButton.renderer.enabled = isVis;
	}
	
	public void BetMaxVisible(bool isVis)
	{
		BetMaxButton.renderer.enabled = isVis;
	}
	
	public void BetAllVisible(bool isVis)
	{
		BetAllHandsButton.renderer.enabled = isVis;
	}
	
	protected override void SetBetState (bool isSplit, int betOne, int betTwo)
    {
        // If any of the ten display sprites is unassigned, nothing is updated and the displays
        // keep their previous values.
        if ((this.SplitBackground_left == null) || (this.SplitBackground_right == null) || (this.SplitTextLeft_left == null) || (this.SplitTextLeft_right == null) || (this.SplitTextRight_left == null) || (this.SplitTextRight_right == null) || (this.NonSplitBackground_left == null) || (this.NonSplitBackground_right == null) || (this.NonSplitText_left == null) || (this.NonSplitText_right == null))
        {
            return;
        }
        this.SplitBackground_left.renderer.enabled = isSplit;
        this.SplitTextLeft_left.renderer.enabled = isSplit;
        this.SplitTextRight_left.renderer.enabled = isSplit;
        this.NonSplitBackground_left.renderer.enabled = !isSplit;
        this.NonSplitText_left.renderer.enabled = !isSplit;
		// First-bet values above 5 display as "5" in all four first-bet labels; for example,
		// betOne 8 shows 5 and betOne 3 shows 3. betTwo is shown uncapped.
		if(betOne > 5){
        	this.NonSplitText_left.Text = "5";
        	this.NonSplitText_right.Text = "5";
        	this.SplitTextLeft_left.Text = "5";
        	this.SplitTextLeft_right.Text = "5";
		}else{
			this.NonSplitText_left.Text = betOne.ToString();
        	this.NonSplitText_right.Text = betOne.ToString();
        	this.SplitTextLeft_left.Text = betOne.ToString();
        	this.SplitTextLeft_right.Text = betOne.ToString();
		}
        
        this.SplitTextRight_left.Text = betTwo.ToString();
        
        // The right side mirrors the left: split sprites are shown when isSplit is true, non-split
        // sprites otherwise.
        this.SplitBackground_right.renderer.enabled = isSplit;
        this.SplitTextLeft_right.renderer.enabled = isSplit;
        this.SplitTextRight_right.renderer.enabled = isSplit;
        this.NonSplitBackground_right.renderer.enabled = !isSplit;
        this.NonSplitText_right.renderer.enabled = !isSplit;
        this.SplitTextRight_right.Text = betTwo.ToString();
    }
}
