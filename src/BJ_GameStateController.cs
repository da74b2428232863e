/*
 * Intercepts game-state changes for the blackjack bonus. With a top bonus, it shows the top
 * indicator before WaitingForDraw and hides it before WaitingForDeal. With an active non-top
 * bonus, it shows the all-hands bug at CollectWinnings. Each intercepted case calls Continue and
 * returns true; any other state returns false and is left to normal handling.
 */
using UnityEngine;

public class BJ_GameStateController : GameStateController
{

	public override bool InterceptGameState(GameStateBehaviour.GameStateType NextState)
    {
		if( NextState == GameStateBehaviour.GameStateType.WaitingForDraw &&
			BonusManager.GetInstance().IsTopBJBonus())
		{
			showTopBJ( true );
			MoveOn();
			return true;
		}
		else if( NextState == GameStateBehaviour.GameStateType.WaitingForDeal &&
			BonusManager.GetInstance().IsTopBJBonus())
		{
			showTopBJ( false );		
			MoveOn();
			return true;
		}
		else if( NextState == GameStateBehaviour.GameStateType.CollectWinnings &&
			BonusManager.GetInstance().IsActiveBJBonus())
		{
			if( !BonusManager.GetInstance().IsTopBJBonus() )
			{
				showBJBug( true );
			}
			MoveOn();
			return true;
		}
		
		
		return false;
	}
	
	
	public void showBJBug( bool show )
	{			
		GameObject go = GameObject.Find("BJBonus");
		// SendMessage finds the method by name, so the string must keep matching a method on
		// BJ_Bonus.
		go.GetComponent<BJ_Bonus>().SendMessage("ShowBugIndicator", show);
	}
	
	public void showTopBJ( bool show )
	{			
		GameObject go = GameObject.Find("BJBonus");
		go.GetComponent<BJ_Bonus>().SendMessage("ShowTopIndicator", show);
	}
	
	public void MoveOn()
	{
		Continue();
	}
	
	
}
