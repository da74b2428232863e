/*
 * Shows hand results with a bonus indicator. A non-royal result at bet 6 that also evaluates as
 * four of a kind swaps the standard indicator and labels for bonus ones. Those copy the hand name
 * and add " + spin" to the win text; replaceSpinText later puts the spun amount in its place.
 */
using UnityEngine;

public class WheelPoker_HandInterface : StandardSplitHandInterfaceBehaviour
{
	public UIButton BonusHandIndicator;
	public SpriteText BonusWinIndicatorLabel;
	public SpriteText BonusHandIndicatorLabel;

	public override void ShowFinalEvaluation (EvalManagerBehaviour.HandResultType rResult)
	{
		base.ShowFinalEvaluation (rResult);
		
		WheelPoker_hand hand = (WheelPoker_hand)DealingSystem.GetInstance().Hands[HandIndex];
        EvalManagerBehaviour.HandResultType resultType = EvalManagerBehaviour.HandResultType.FourOfAKind;

        // Royal flush results keep the standard indicator.
        if(rResult == EvalManagerBehaviour.HandResultType.RoyalFlush || rResult == EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild)
            return;
        
        bool evalResult = hand.EvaluateSpecific(resultType);
        
        if(Bet == 6 && evalResult == true)
        {
            HandIndicatorButton.renderer.enabled = false;
            BonusHandIndicator.renderer.enabled = true;
            
            HandIndicatorLabel.renderer.enabled = false;
            WinIndicatorLabel.renderer.enabled = false;
			
			BonusHandIndicatorLabel.renderer.enabled = true;
            BonusWinIndicatorLabel.renderer.enabled = true;
			
			BonusHandIndicatorLabel.Text = HandIndicatorLabel.Text;
            BonusWinIndicatorLabel.Text = WinIndicatorLabel.Text + " + spin";
        }
	}
	
	public override void HideHandIndicator ()
	{
		BonusWinIndicatorLabel.Hide(true);
		BonusHandIndicatorLabel.Hide(true);
		BonusHandIndicator.Hide(true);
		// Also stops the bonus button taking input before the base hides the standard indicator.
		BonusHandIndicator.controlIsEnabled = false;
		
		base.HideHandIndicator ();
	}
	
	public void replaceSpinText(int val)
	{
		// Called from the dealing system's spin rollup; for example, win text "50" and a spin of
		// 300 give "50 + 300".
		BonusWinIndicatorLabel.Text = WinIndicatorLabel.Text + " + " + val;
	}
	
	public int getBet()
	{
		return Bet;
	}
	
}
