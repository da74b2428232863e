/*
 * Shows one hand's rank and winnings in the 25-hand layout. For FourTwoPlusAce the rank label
 * grows to 1.25; for any other result it goes back to the scale cached in OnStart. Enable, Disable
 * and SetCurrentBet go straight to the base helpers.
 */
using UnityEngine;
using P31RestKit;
public class Combo25HandInterface : StandardNoSplitHandInterfaceBehaviour
{
	Vector3 _handIndicatorScale;
	
	
	protected override void OnStart()
	{
		base.OnStart();
		
		// Cached once, so a result after an enlarged FourTwoPlusAce puts the label back to its
		// starting size.
		if(HandIndicatorLabel != null)
			_handIndicatorScale = HandIndicatorLabel.transform.localScale;
		
	}
	
	public override void Disable()
	{
		BaseDisable();

	}


	public override void Enable()
	{
		BaseEnable();
	}
	
	
	
	public override void SetCurrentBet(int iBet)
	{
		BaseSetCurrentBet(iBet);
	}
	
	public override void ShowStandardEvaluation(EvalManagerBehaviour.HandResultType Result)
	{
		if(WinIndicatorLabel != null)
		{
			HandIndicatorButton.Hide(false);
			HandIndicatorLabel.Hide(false);
			
			HandIndicatorLabel.Text = SetHandIndicatorLabel(Result);
			if (Result == EvalManagerBehaviour.HandResultType.FourTwoPlusAce) {
				HandIndicatorLabel.transform.localScale = new Vector3 (1.25f, 1.25f, 1f);
			} else {
				HandIndicatorLabel.transform.localScale = _handIndicatorScale;
			}
		}
	}

	public override void ShowFinalEvaluation(EvalManagerBehaviour.HandResultType Result)
	{
		if(WinIndicatorLabel != null)
		{
			WinIndicatorLabel.Hide(false);
			HandIndicatorButton.Hide(false);
			if (Result == EvalManagerBehaviour.HandResultType.FourTwoPlusAce) {
				HandIndicatorLabel.transform.localScale = new Vector3 (1.25f, 1.25f, 1f);
			} else {
				HandIndicatorLabel.transform.localScale = _handIndicatorScale;
			}
			
		}
		
		// Winnings are collected even when no win label exists; the label only mirrors the amount.
		Winnings = GameStateManagerBehaviour.CollectWinnings(Result, BettingSystem.GetInstance().GetCurrentBet(HandIndex), HandIndex, true);
			
		if(Winnings > 0 && WinIndicatorLabel != null)
		{	
			if(BettingSystem.GetInstance().bPermitPerHandMultipliers)
			{
				int iMult = DealingSystem.GetInstance().GetHandMultiplier(HandIndex);
				// With multipliers on, a hand with multiplier 3 that won 15 reads "3 x 15"; a
				// multiplier of 1 shows just "15".
				if(iMult > 1)
					WinIndicatorLabel.Text = iMult.ToString() + " x " + Winnings.ToString();
				else
					WinIndicatorLabel.Text = Winnings.ToString();
			}else
				WinIndicatorLabel.Text = Winnings.ToString();
			
		}
	}

}
