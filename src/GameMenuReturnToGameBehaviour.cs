/*
 * Remembers the tab and button last chosen, so a menu can reopen on them. While enabled,
 * SetReturnToGame takes a ReturnToGameInfo from the Messenger and stores it in a static field, so
 * it stays set when another instance replaces this one. Instance points at the most recently
 * awakened component.
 */
using UnityEngine;

public class GameMenuReturnToGameBehaviour : MonoBehaviour
{
	public static GameMenuReturnToGameBehaviour					Instance;
	
	private static ReturnToGameInfo								ReturnGameInfo;
	
	void Awake()
	{
		Instance = this;
	}
	
	void OnEnable()
	{
		Messenger<ReturnToGameInfo>.AddListener(MessengerMessageType.SetReturnToGame,SetReturnToGame);
	}
	
	void OnDisable()
	{
		Messenger<ReturnToGameInfo>.RemoveListener(MessengerMessageType.SetReturnToGame,SetReturnToGame);
	}
	
	void SetReturnToGame(ReturnToGameInfo Info)
	{
		ReturnGameInfo = Info;
	}
	
	public void Clear()
	{
		ReturnGameInfo = null;
	}
	
	public bool CanReturnToGame()
	{
		// Check this first, because GetTab and GetButton read the stored info without a null
		// check, both before anything is set and after Clear.
		return (ReturnGameInfo == null) ? false : true;
	}
	
	public int GetTab()
	{
		return ReturnGameInfo.GetTab();
	}
	
	public int GetButton()
	{
		return ReturnGameInfo.GetButton();
	}
}

public class ReturnToGameInfo
{
	private int				Tab;
	private int				Button;
	
	public ReturnToGameInfo(int iTab,int iButton)
	{
		Tab = iTab;
		Button = iButton;
	}
	
	public int GetTab()
	{
		return Tab;
	}
	
	public int GetButton()
	{
		return Button;
	}
}
