/*
 * Passes the WaitingForDraw and CollectWinnings state changes to the linked KenoManager and
 * returns its answer as the intercept result, while any other state returns false. Awake gives the
 * manager a back-reference to this controller, through which it can call
 * ContinueWithCollectWinnings.
 */
using UnityEngine;

public class KenoGameStateController : GameStateController
{
    public KenoManager kenoManager;
    
    public override bool InterceptGameState(GameStateBehaviour.GameStateType NextState)
    {
        
        if (NextState == GameStateBehaviour.GameStateType.WaitingForDraw)
        {
            return kenoManager.HandleWaitingForDraw();
        }
        else if (NextState == GameStateBehaviour.GameStateType.CollectWinnings)
        {
            return kenoManager.HandleCollectWinnings();
        }
        else
            return false;
    }
    
    public void ContinueWithCollectWinnings()
    {
        Debug.Log("Continue with Collect Winnings Game State");
        Continue();
    }
    
    void Awake()
    {
        kenoManager.gameStateController = this;
    }
    
}
