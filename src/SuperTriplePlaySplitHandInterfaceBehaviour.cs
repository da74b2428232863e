/*
 * Enables the hand indicator button only when bGold is set, sets it to OVER for a four-of-a-kind
 * at bet 6, then calls the base evaluation display.
 */
using UnityEngine;

public class SuperTriplePlaySplitHandInterfaceBehaviour : StandardSplitHandInterfaceBehaviour
{
	public override void ShowStandardEvaluation(EvalManagerBehaviour.HandResultType Result)
	{
		if(bGold) HandIndicatorButton.controlIsEnabled = true;
		else HandIndicatorButton.controlIsEnabled = false;
		
		if(Bet == 6)
		{
			if(BonusManager.IsFourOfAKind(Result))
			{
				HandIndicatorButton.SetControlState(UIButton.CONTROL_STATE.OVER);
			}
		}
		
		BaseShowStandardEvaluation(Result);
	}
}
