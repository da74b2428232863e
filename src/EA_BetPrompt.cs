/*
 * Shows this object's renderer only while the game state is WaitingForDeal and the betting system
 * reports no bonus amount. Update rechecks both every frame, and a bonus amount above 0 hides the
 * renderer before the state is read.
 */
using UnityEngine;

public class EA_BetPrompt : MonoBehaviour
{
    GameStateBehaviour.GameStateType currentState;
    EA_BettingSystem betSystem;

    void Start()
    {
        currentState = GameStateBehaviour.GameStateType.None;
        betSystem = (EA_BettingSystem)BettingSystem.GetInstance();
    }

    void Update()
    {

        if (betSystem.getBonusAmount() > 0)
        {
            renderer.enabled = false;
            return;
        }

        currentState = GameStateManagerBehaviour.GetState();

        if (currentState == GameStateBehaviour.GameStateType.WaitingForDeal)
        {
            renderer.enabled = true;
        }
        else
        {
            renderer.enabled = false;
        }
    }
}
