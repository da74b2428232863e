/*
 * Turns off turbo time, setting the flag before base.Start so the base start-up sees it.
 */
using UnityEngine;

public class VP100_GameStateManagerBehaviour : GameStateManagerBehaviour
{
	
	public override void Start()
	{
		bUseTurboTime = false;
		base.Start();
	}
}
