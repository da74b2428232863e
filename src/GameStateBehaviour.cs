/*
 * Reports the type of this class's own static CurrentState, or None when it is null; this is
 * separate from the manager's state.
 */
using UnityEngine;

public class GameStateBehaviour : MonoBehaviour {
	public enum GameStateType {None, WaitingForDeal, Dealing, WaitingForDraw, Drawing, CollectWinnings, Custom, Pause};
	
	static GameState CurrentState = null;
	
	static public GameStateType GetState () {
		if (CurrentState != null)
			return CurrentState.GetState();
		return GameStateType.None;
	}
	
	void Awake () {

	}
}
