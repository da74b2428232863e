/*
 * Holds back the CollectWinnings state until the pay box controller has shown the winning lines,
 * then resumes it through ContinueWithCollectWinnings.
 */
using UnityEngine;

public class TripleSpinGameStateController : GameStateController 
{
	public TripleSpinPayBoxController payBoxController;
	
	/// <summary>
	/// Returns true only for CollectWinnings when the no-win count differs from the number of bet
	/// hand lines; if every bet line reported no win, nothing is held back.
	/// </summary>
	override public bool InterceptGameState(GameStateBehaviour.GameStateType NextState)
	{
		if (NextState == GameStateBehaviour.GameStateType.CollectWinnings)
		{
			Debug.Log("TotalHandLinesBet " + payBoxController.iTotalHandLinesBet + " No Wins" + payBoxController.iNoWins);
			if(payBoxController.iTotalHandLinesBet == payBoxController.iNoWins)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		else
		{
			return false;
		}
	}
	
	public void ContinueWithCollectWinnings()
	{
		Continue();
	}
}
