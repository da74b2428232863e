using UnityEngine;

/// <summary>
/// Holds the deal so the listener can close the last round's multipliers first; deal() lets it go on.
/// </summary>
public class HyperBonusGameStateController : GameStateController
{
	public HyperBonusListener listener;

	public override bool InterceptGameState(GameStateBehaviour.GameStateType NextState)
	{
		if (NextState == GameStateBehaviour.GameStateType.Dealing)
		{
			listener.interceptDeal();
			return true;
		}
		return false;
	}

	public void deal()
	{
		Continue();
	}
}
