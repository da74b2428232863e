using UnityEngine;


public class BlankGameMenuBehaviour : MenuBehaviour3510
{
	//the main menu select scene to come back to
    public string RootSceneToLoad;
	
	protected override void OnEnable()
	{
		Messenger<float>.AddListener(MessengerMessageType.OpenInGameMenu, Open);
	}
	
	protected override void OnDisable()
	{
		Messenger<float>.RemoveListener(MessengerMessageType.OpenInGameMenu, Open);
	}
	
	protected override void Start()
	{
	}
	
	
	//called to open the in game menu
	protected override void Open(float f)
	{
		// Saving the speed is skipped when no LastGameLoaded exists, and the selector scene still
		// loads.
		LastGameLoaded lastGame = FindObjectOfType(typeof(LastGameLoaded)) as LastGameLoaded;
		if(lastGame != null)
		{
			lastGame.StoreGameSpeed(GameType, GameStateManagerBehaviour.GetGameSpeed(), GameStateManagerBehaviour.IsTurboSpeed(), GameStateManagerBehaviour.GetGameSpeedInSeconds());
		}
		
		// Opening this menu does not show a menu; it saves the current game speed and leaves for
		// the selector scene.
		Application.LoadLevel(RootSceneToLoad);
	}
}
