/*
 * Hooks the custom-state hand-off. When CustomGameStateBegins arrives, a subclass can claim it by
 * overriding InterceptGameState to return true, and must then call Continue itself; otherwise
 * CustomGameStateEnds is broadcast at once.
 */
using UnityEngine;

public class GameStateController : MonoBehaviour  {
	void OnEnable () {
		Messenger<GameStateBehaviour.GameStateType>.AddListener(MessengerMessageType.CustomGameStateBegins, Intercept);
	}
	
	void OnDisable () {
		Messenger<GameStateBehaviour.GameStateType>.RemoveListener(MessengerMessageType.CustomGameStateBegins, Intercept);
	}
	
	void Intercept (GameStateBehaviour.GameStateType T) {
		if (!InterceptGameState(T))
			ContinueImmediately();
	}
	
	virtual public bool InterceptGameState (GameStateBehaviour.GameStateType NextState) {
		return false;
	}
	
	void ContinueImmediately () {
		Continue(false);
	}
	
	public void Continue () {
		Continue(true);
	}
	
	public void Continue (bool bCloseCustom) {
		Messenger<float>.Broadcast(MessengerMessageType.CustomGameStateEnds, 0.0f);
	}
	
}
