/*
 * Keeps the last speed settings for each game type across scene loads and reapplies them. A single
 * persistent instance survives. StoreGameSpeed updates or adds the entry for a game type.
 * ApplyGameSpeed pushes the stored speed to the spin screen or to GameStateManagerBehaviour, then
 * sets the speed and turbo buttons to match.
 */
using System.Collections.Generic;
using UnityEngine;

public class LastGameSpeed {
	public InAppPurchasingBehaviour.GamePurchaseType lastGameType;
	public int lastGameSpeed;
	public bool lastTurbo;
	public float lastGameSpeedInSeconds;
}

public class LastGameLoaded : MonoBehaviour
{
	public int   lastTab    = -1;
	public int   lastButton = -1;
	List<LastGameSpeed> lastGameSpeed = new List<LastGameSpeed>();
	
	void Awake ()
	{
		// When another copy already exists, this one destroys itself; the survivor is kept across
		// scene loads.
		LastGameLoaded[] outcome = FindObjectsOfType (typeof(LastGameLoaded)) as LastGameLoaded[];
		if (outcome.Length > 1) {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
	}
	
	public void StoreGameSpeed (InAppPurchasingBehaviour.GamePurchaseType gameType, int speed, bool turbo, float gameSpeedInSeconds)
	{
		Debug.Log("Store Game Speed "+speed+ " turbo "+ turbo);
		// Each game type has at most one entry, and an existing entry is overwritten in place.
		foreach(LastGameSpeed g in lastGameSpeed) {
			if (g.lastGameType == gameType) {
				g.lastGameSpeed = speed;
				g.lastTurbo = turbo;
				g.lastGameSpeedInSeconds = gameSpeedInSeconds;
				return;
			}
		}
		LastGameSpeed newGameSpeed = new LastGameSpeed();
		newGameSpeed.lastGameType = gameType;
		newGameSpeed.lastGameSpeed = speed;
		newGameSpeed.lastTurbo = turbo;
		newGameSpeed.lastGameSpeedInSeconds = gameSpeedInSeconds;
		lastGameSpeed.Add(newGameSpeed);
	}
	
	public void ApplyGameSpeed (InAppPurchasingBehaviour.GamePurchaseType gameType)
	{
		Debug.Log("Apply Game Speed");
		foreach(LastGameSpeed g in lastGameSpeed) {
			if (g.lastGameType == gameType) {
				switch(gameType) {
				case InAppPurchasingBehaviour.GamePurchaseType.TripleSpin:
				case InAppPurchasingBehaviour.GamePurchaseType.VPSpin:
					Debug.Log("Setting speed for VP Spin "+g.lastTurbo);
					SpinPlayScreenInterface speedControl = FindObjectOfType (typeof(SpinPlayScreenInterface)) as SpinPlayScreenInterface;
			
					if (speedControl != null) {
						speedControl.SetSpinTurbo(g.lastTurbo);	
					}
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.STP3510:
					// Turbo passes 3, which SetGameSpeed(int, float) treats as turbo with 0
					// seconds per card; the stored seconds apply only when GS is 0.
					if (g.lastTurbo) {
						GameStateManagerBehaviour.SetGameSpeed(3, g.lastGameSpeedInSeconds);
					}
					else {
						GameStateManagerBehaviour.SetGameSpeed(g.lastGameSpeed);
					}
					break;
				default:
					GameStateManagerBehaviour.SetGameSpeed(g.lastGameSpeed);
					break;
				}
					
				PlayScreenInterfaceBehaviour play = FindObjectOfType(typeof(PlayScreenInterfaceBehaviour)) as PlayScreenInterfaceBehaviour;
				if (play != null) {
					if (play.SpeedButton != null) {
						// Matches the 3 passed to SetGameSpeed for turbo above.
						if (gameType == InAppPurchasingBehaviour.GamePurchaseType.STP3510 && g.lastTurbo) {
							play.SpeedButton.SetToggleState(3);							
						}
						else {
							play.SpeedButton.SetToggleState(g.lastGameSpeed);
						}
					}
					if (play.TurboButton != null) {
						if (g.lastTurbo) {
							play.TurboButton.SetToggleState("On");							
						}
						else {
							play.TurboButton.SetToggleState("Off");
						}
					}
				}
				return;
			}
		}
		Debug.Log("No prior game speed setting found");
	}
}
