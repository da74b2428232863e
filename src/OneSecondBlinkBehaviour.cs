/*
 * Blinks this object's renderer, one whole second on and the next off, while the game waits for a
 * deal and the total bet is not at its maximum.
 */
using UnityEngine;

public class OneSecondBlinkBehaviour : MonoBehaviour
{
	private float startTime;
	
	private GameStateBehaviour.GameStateType currentState;
	
	private int currentBet;
	
	public BettingSystem BetSystem;
	
	public bool CanWinOnDeals;
	
	void Start()
	{ 		
		startTime = Time.time;		
		currentState = GameStateBehaviour.GameStateType.None;
	}
	
	void Update()
	{
		GameStateBehaviour.GameStateType newState  = GameStateManagerBehaviour.GetState();
		
		if(currentState != GameStateBehaviour.GameStateType.WaitingForDeal && newState == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
			startTime = Time.time;
		}
		
		currentState = newState;
		
		int totalbet = GameStateManagerBehaviour.GetTotalBet();
		int handsavailable = GameStateManagerBehaviour.GetHandsAvailable();
		
		// The maximum is the per-hand limit times the available hands, doubled when deal bets can
		// also win.
		int maxbet = BetSystem.MaximumBetPerHand * handsavailable;
		
		if(CanWinOnDeals)
		{
			maxbet *= 2;
		}
		
		//if it was max before and it changes, restart the blink timer
		if(currentBet == 30 && totalbet != currentBet)
		{
			startTime = Time.time;
		}
		
		currentBet = totalbet;
		
		// An elapsed time of 2.4 seconds floors to 2, an even second, so the renderer shows; 3.1
		// floors to 3 and it hides.
		if(Mathf.Floor(Time.time - startTime) % 2 != 1 && currentState == GameStateBehaviour.GameStateType.WaitingForDeal && currentBet != maxbet )
		{
			renderer.enabled = true;
		}
		else
		{            
			renderer.enabled = false;
		}
	}
}
