/*
 * Records each final hand result, in arrival order, into an array that is sized to the dealing
 * system's hand count and reset when evaluations begin.
 */
using UnityEngine;
using P31RestKit;

public class EDF_BonusManager : BonusManager {

	protected override void onFinalEvaluationReceived (EvalManagerBehaviour.HandResultType result)
	{
		HandResults[ResultIndex] = result;
        ResultIndex++;
	}
	
 	protected override void onEvaluationsBegin (bool unused)
    {
        ResultIndex = 0;
		EDF_DealingSystem dSys = (EDF_DealingSystem)DealingSystem.GetInstance();
        this.HandResults = new EvalManagerBehaviour.HandResultType[dSys.GetNumberOfHands()];
    }
}
