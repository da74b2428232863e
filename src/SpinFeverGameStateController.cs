/*
 * Routes game-state transitions to the listener. In bonus mode it starts badge collection, the
 * wait-for-deal checks, and dealing cleanup; otherwise it shows or hides the bet prompt. Every
 * incoming state is logged as a warning.
 */
using UnityEngine;

public class SpinFeverGameStateController : GameStateController {
    
    public SpinFeverListener listener;

    public override bool InterceptGameState (GameStateBehaviour.GameStateType nextState) {
        bool handled = false;
        Debug.LogWarning(nextState);
        // Only the `CollectWinnings` case reports the state as handled. The listener later calls
        // `Continue` on this controller once its delayed badge coroutines have run.
        if (listener.bonus) {
            if (nextState == GameStateBehaviour.GameStateType.CollectWinnings) {
                listener.removeWinLabels();
                handled = true;
            } else if (nextState == GameStateBehaviour.GameStateType.WaitingForDeal) {
                Debug.Log("KIM------------------------------------------NOW");
                listener.waitingForDeal();
            
            } else if (nextState == GameStateBehaviour.GameStateType.Dealing) {
                listener.dealing();       
            }
        } else {
            if (nextState == GameStateBehaviour.GameStateType.WaitingForDeal) {
                listener.showBetPrompt();
            } else if (nextState == GameStateBehaviour.GameStateType.Dealing) {
                listener.hideBetPrompt();
            }
        }
        
        return handled;
    }
}
