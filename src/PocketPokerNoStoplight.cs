using UnityEngine;

public class PocketPokerNoStoplight : NoStopLightBehaviour {

	public override void Awake()
	{
		// Takes GameType from the scene's GameMenuBehaviour before base.Awake, which may rely on
		// it; fails if no such object exists.
		GameMenuBehaviour gameMenuComponent = FindObjectOfType( typeof(GameMenuBehaviour) ) as GameMenuBehaviour;
		GameType = gameMenuComponent.GameType;

		// Call the base's awake function
		base.Awake();
	}
	
	public override void Start () {
		base.Start();
		
		// Broadcast that this game has no stoplight
		PublicMessenger<bool>.Broadcast( PublicMessengerMessageType.PocketPokerNoStoplight, true);
	}
}
