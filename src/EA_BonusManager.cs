/// <summary>
/// Stores each final hand result in arrival order in HandResults. Every evaluation round resets the
/// index and sizes the array to the hands bet, plus twelve slots while the mini hands are live.
/// </summary>
public class EA_BonusManager : BonusManager {

	override protected void onFinalEvaluationReceived(EvalManagerBehaviour.HandResultType result) {
		HandResults[ResultIndex] = result;
		ResultIndex++;
	}

	override protected void onEvaluationsBegin(bool unused) {
		ResultIndex = 0;
		
		EA_DealingSystem dealingSystem = (EA_DealingSystem)DealingSystem.GetInstance();
		
		if (dealingSystem.areExtraHandsActive ()) {
			HandResults = new EvalManagerBehaviour.HandResultType[dealingSystem.GetHandsBet () + 12];
		} else {
			HandResults = new EvalManagerBehaviour.HandResultType[dealingSystem.GetHandsBet ()];
		}
	}
}
