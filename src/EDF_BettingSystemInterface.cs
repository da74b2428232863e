/*
 * Blocks bet-button activation outside edfState.irrelevent, while edf_ActivateAllBetButtons calls
 * the base activation with 0 in any state.
 */
using UnityEngine;

public class EDF_BettingSystemInterface : SplitBettingSystemInterfaceBehaviour {

	public override void ActivateAllBetButtons (float f)
	{
		EDF_DealingSystem ds = (EDF_DealingSystem)DealingSystem.GetInstance ();
		if (ds.getEDFState() == EDF_DealingSystem.edfState.irrelevent)
		{
			base.ActivateAllBetButtons(f);	
		}
	}
	
	public void edf_ActivateAllBetButtons(){
		base.ActivateAllBetButtons(0f);
	}
}
