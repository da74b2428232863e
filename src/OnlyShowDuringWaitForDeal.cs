/*
 * Polls the game state every frame and shows this object's renderer only during WaitingForDeal.
 */
using UnityEngine;

public class OnlyShowDuringWaitForDeal : MonoBehaviour {
		
	void Start()
	{ 		
	}
	
	void Update()
	{
		GameStateBehaviour.GameStateType newState  = GameStateManagerBehaviour.GetState();
		
		if(newState == GameStateBehaviour.GameStateType.WaitingForDeal )
		{			
			renderer.enabled = true;
		}
		else
		{            
			renderer.enabled = false;
		}
	}
}
