/// <summary>
/// Decides how many hands the draw covers. While extra hands are live, it is the hands bet plus 4,
/// 8 or 12 mini hands for stage 0, stage 1, or any other index including -1. Otherwise the betting
/// system's count is used.
/// </summary>
public class EA_GameStateManager : GameStateManagerBehaviour
{
	override public int GetHandsToDrawTo()
	{
		EA_DealingSystem dealingSystem = (EA_DealingSystem)DealingSystem.GetInstance();
		if(dealingSystem.areExtraHandsActive() == true)
		{
			EA_BettingSystem bettingSys = (EA_BettingSystem)BettingSystem.GetInstance ();

			if (bettingSys.getBonusIndex() == 0) {
				return dealingSystem.GetHandsBet() + 4;
			} else if (bettingSys.getBonusIndex() == 1) {
				return dealingSystem.GetHandsBet() + 8;
			} else {
				return dealingSystem.GetHandsBet() + 12;
			}
		}
	
		int iRatHandsToDrawTo = BettingSystem.GetInstance().GetHandsToDrawTo();

		return iRatHandsToDrawTo;
	}
}
