using UnityEngine;

/// <summary>
/// One selectable game in a tab. Its UIStateToggleBtn has to be on the same object, because Awake
/// looks it up there.
/// </summary>
public class GameMenuButton : MonoBehaviour
{
	// Stores whether or not the button's available in the demo, "Play all spins" doesn't for example :)
	// Should set to "false" anywhere you plan to place something in the premium part of the app
	public  bool				bAvailableInDemo;
	public string				SceneToLoad;
	public int					HandCount;
	public PublicConstants.GameType
								GameType;

	private UIStateToggleBtn	MyButton;			// Reference to this game object's button script
													
	private int					TabIndex;			// Make it easy for a parent to acces me if a panel's tab is clicked
	
	private int					ButtonIndex;		// Used for when narrowing down where to return to

	// Use this for initialization
	void Awake()
	{
		MyButton = GetComponent<UIStateToggleBtn>();
	}
	
	// Returns a reference to the Button script determining
	// what state it's in
	public UIStateToggleBtn GetMyButton()
	{
		return MyButton;
	}

	public bool IsAvailableInDemo()
	{
		return bAvailableInDemo;
	}
	
	public string GetLevelToLoad()
	{
		return SceneToLoad;
	}
	
	// Broadcast event for the game menu to set ativity
	public void ButtonClicked()
	{
		Messenger<GameMenuButton>.Broadcast(MessengerMessageType.GameMenuButtonClicked,this);
	}
	
	/// <summary>
	/// Set by GameMenuBehaviour.Start from the button's position in its tab, and sent back through
	/// ButtonClicked so the menu can find it without a reference.
	/// </summary>
	public void SetIndices(int iTab,int iButton)
	{
		TabIndex = iTab;
		ButtonIndex = iButton;
	}
	
	// Getter for tab index, used when a button in a panel is clicked
	public int GetTabIndex()
	{
		return TabIndex;
	}
	
	// Getter for the button index, used when a button in a panel is clicked
	public int GetButtonIndex()
	{
		return ButtonIndex;
	}
}
