/*
 * Returns true for a move to WaitingForDeal while the dealing system's bonus state is not
 * irrelevent, and false for every other transition or stage.
 */
using UnityEngine;

public class EDF_GameState_preWaitingForDeal : GameStateController
{
    public override bool InterceptGameState(GameStateBehaviour.GameStateType NextState)
    {
        EDF_DealingSystem ds = (EDF_DealingSystem)DealingSystem.GetInstance();
        if (NextState == GameStateBehaviour.GameStateType.WaitingForDeal && (ds.getEDFState() != EDF_DealingSystem.edfState.irrelevent))
        {
            return true;
        }
        else
            return false;
    }
}
