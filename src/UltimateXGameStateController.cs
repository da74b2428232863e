/*
 * Stops the game state machine when it is about to enter Dealing and hands control to an
 * UltimateXEventListener; Deal later calls the inherited Continue.
 */
using UnityEngine;


public class UltimateXGameStateController   :   GameStateController
{
    public UltimateXEventListener   Listener;        

    public override bool InterceptGameState(GameStateBehaviour.GameStateType NextState)
    {
        if ( NextState == GameStateBehaviour.GameStateType.Dealing )
        {
            // Returning true tells the base controller the Dealing transition was taken over here.
            Listener.onDealIntercepted();
            return true;
        }
        else
        {
            return false;
        }
    }

    public void Deal()
    {
        this.Continue();
    }
}
