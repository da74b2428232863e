/// <summary>
/// Extends hiding of hand indicators and cards to the mini hands. Each override first runs the base
/// version for the normal hands, then repeats the same step on every mini hand held by the dealing
/// system's play screen.
/// </summary>
public class EA_DealingSystemInterface : DealingSystemInterfaceBehaviour
{
	override public void HideAllHandIndicators()
	{
		base.HideAllHandIndicators();
		
		EA_DealingSystem dealingSystem = (EA_DealingSystem)DealingSystem.GetInstance();
		
		Hand [] miniHands = dealingSystem.playScreen.miniHands;
		for (int i=0, iEnd = miniHands.Length; i<iEnd; ++i)
		{
			miniHands[i].Interface.HideHandIndicator();
		}
	}
	
	override public void HideAllCards()
	{
		base.HideAllCards();
		EA_DealingSystem dealingSystem = (EA_DealingSystem)DealingSystem.GetInstance();
		
		Hand [] miniHands = dealingSystem.playScreen.miniHands;
		for (int i=0, iEnd = miniHands.Length; i<iEnd; ++i)
		{
			miniHands[i].Interface.HideAllCards();
		}
	}
}
