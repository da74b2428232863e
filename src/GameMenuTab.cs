/*
 * Binds one tab's panel, its toggle button and its menu buttons, and broadcasts its own clicks
 * with itself as the payload. When TabButton2 is set, its Button is the toggle used, and its On
 * and Off labels are shown to match. The caller sets the index and reads it back to tell which tab
 * was clicked.
 */
using UnityEngine;

public class GameMenuTab : MonoBehaviour
{
	public GameMenuTabButton	TabButton2;
	
	public UIStateToggleBtn		TabButton;
	
	public GameMenuButton[]		Buttons;
	
	
	private UIPanel				MyPanel;
	
	private int					iIndex;
	
	// Use this for initialization
	void Awake()
	{
		MyPanel = GetComponent<UIPanel>();
		
		if(TabButton != null)
		{
			// A default state of 0 shows the On label. Any other state shows the Off label.
			if(TabButton.defaultState == 0)
			{
				if(TabButton2 != null)
				{
					TabButton2.OnLabel.Hide(false);
					TabButton2.OffLabel.Hide(true);
				}
			}
			else
			{
				if(TabButton2 != null)
				{
					TabButton2.OnLabel.Hide(true);
					TabButton2.OffLabel.Hide(false);
				}
			}
		}
	}
	
	public UIPanel GetMyPanel()
	{
		return MyPanel;
	}
	
	public UIStateToggleBtn GetMyTabButton()
	{
		if(TabButton2 == null)
		{
			return TabButton;
		}
		
		return TabButton2.Button;
	}
	
	public GameMenuButton[] GetMyButtons()
	{
		return Buttons;
	}
	
	public void SetIndex(int iTab)
	{
		iIndex = iTab;
	}
	
	public int GetIndex()
	{
		return iIndex;
	}
	
	public void TabButtonClicked()
	{
		Messenger<GameMenuTab>.Broadcast(MessengerMessageType.GameMenuTabButtonClicked,this);
		
		// Only this tab's labels change here.
		if(TabButton2 != null)
		{
			TabButton2.OnLabel.Hide(false);
			TabButton2.OffLabel.Hide(true);
		}
	}
}
