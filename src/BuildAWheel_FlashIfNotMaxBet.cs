/*
 * Blinks this object's renderer while the game is in BlinkState and no bonus bet is placed; while
 * a bonus bet exists the renderer stays off.
 */
using UnityEngine;

public class BuildAWheel_FlashIfNotMaxBet : MonoBehaviour
{
    public float BlinkLength = 1f;
    private float startTime;
    public GameStateBehaviour.GameStateType BlinkState = GameStateBehaviour.GameStateType.WaitingForDeal;
    GameStateBehaviour.GameStateType currentState = GameStateBehaviour.GameStateType.None;
    BuildAWheel_BettingSystem betSystem;
    // Use this for initialization
    void Start()
    {
        startTime = Time.time;
        currentState = GameStateBehaviour.GameStateType.None;
        betSystem = (BuildAWheel_BettingSystem)BettingSystem.GetInstance();
    }

    // Update is called once per frame
    void Update()
    {
        if (betSystem.getBonusAmount() > 0)
        {
            renderer.enabled = false;
            return;
        }

        GameStateBehaviour.GameStateType newState = GameStateManagerBehaviour.GetState();
        // Entering BlinkState restarts the cycle, so the blinking always begins with a visible
        // phase.
        if (currentState != BlinkState && newState == BlinkState)
        {
            startTime = Time.time;
        }
        currentState = newState;

        float timeToEval = Time.time - startTime;
        // One cycle lasts twice BlinkLength: with BlinkLength 1, the renderer is on from 0 to 1s
        // and off from 1 to 2s, then the timer resets.
        if (timeToEval >= BlinkLength * 2)
        {
            startTime = Time.time;
        }
        renderer.enabled = (Time.time - startTime) < BlinkLength && currentState == BlinkState;
    }
}
