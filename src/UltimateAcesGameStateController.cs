/*
 * Holds back the WaitingForDraw and CollectWinnings states while the multiplier manager on the
 * same object is active. For those it logs the request with the manager and returns true; every
 * other case returns false.
 */
using UnityEngine;

public class UltimateAcesGameStateController : GameStateController
{
    private UltimateAcesMultiplierManager UAMM;
    
    protected void Awake()
    {
        // InterceptGameState uses UAMM without a null check, so the component must be present on
        // this object.
        UAMM = GetComponent<UltimateAcesMultiplierManager>();
    }
    
    public override bool InterceptGameState(GameStateBehaviour.GameStateType NextState)
    {
        if (NextState == GameStateBehaviour.GameStateType.WaitingForDraw && UAMM.IsCurrentlyActive() == true)
        {            
            UAMM.LogGameStateChangeRequest();
            return true;
        }
        
        if (NextState == GameStateBehaviour.GameStateType.CollectWinnings && UAMM.IsCurrentlyActive() == true)
        {            
            UAMM.LogGameStateChangeRequest();
            return true;
        }
        
        return false;
    }
}
