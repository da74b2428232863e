/*
 * Shows this object's renderer for BlinkLength seconds and hides it for the next BlinkLength, a
 * cycle of twice BlinkLength, but only while the game state equals BlinkState; in any other state
 * it stays hidden.
 */
using UnityEngine;

public class BlinkBehaviour : MonoBehaviour 
{
	public float BlinkLength = 1.0f;
	public GameStateBehaviour.GameStateType BlinkState = GameStateBehaviour.GameStateType.WaitingForDeal;
	
	private float startTime;
	private GameStateBehaviour.GameStateType currentState;
	
	
	// Use this for initialization
	void Start () 
	{
		startTime = Time.time;
		currentState = GameStateBehaviour.GameStateType.None;
	}
	
	// Update is called once per frame
	void Update () 
	{
		GameStateBehaviour.GameStateType newState = GameStateManagerBehaviour.GetState();
		
		// Restarting the timer on entering BlinkState makes each visit begin with the visible
		// half.
		if(currentState != BlinkState && newState == BlinkState)
		{
			startTime = Time.time;
		}
		currentState = newState;
		
		float delta = Time.time - startTime;
		if(delta >= BlinkLength * 2)
		{
			startTime = Time.time;
		}
		
		renderer.enabled = ((Time.time - startTime) < BlinkLength) && (currentState == BlinkState);
	}
}
