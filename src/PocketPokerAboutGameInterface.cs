/*
 * Runs the about-game panel. The last ViewPayTable message sets the game, which fixes the title.
 * An open message shows the widgets and fills a scroll list with that game's description when its
 * argument is 0, or its paytable text for any other value. Body text is wrapped into list items of
 * at most maxLine characters. A close message hides the widgets and moves the list off-screen, and
 * a single static instance is kept for GetInstance.
 */
using System;
using System.Text;
using UnityEngine;

public class PocketPokerAboutGameInterface : MonoBehaviour
{
	//Widgets/screen aree
	public SpriteText aboutTitle;
	public SpriteText aboutDescription;
	public UIButton HelpButton;
	public UIButton SeePayButton;
	public UIStateToggleBtn aboutThisPaytableButton;
	public UIStateToggleBtn aboutThisGameButton;
	public PackedSprite aboutPanel;
	public PackedSprite[] gameBadges;
	public PackedSprite gameBadge;
	public UIButton closeButton;

	//body text
	//about game texts
	public TextAsset aboutBonusDeluxe;
	public TextAsset aboutBonusPoker;
	public TextAsset aboutDeucesWild;
	public TextAsset aboutDeucesWildBonus;
	public TextAsset aboutDoubleBonus;
	public TextAsset aboutDoubleDoubleBonus;
	public TextAsset aboutJacks;
	public TextAsset aboutTripleBonus;
	public TextAsset aboutTripleDoubleBonus;

	//Paytable texts
	public TextAsset paytableBonusDeluxe;
	public TextAsset paytableBonusPoker;
	public TextAsset paytableDeucesWild;
	public TextAsset paytableDeucesWildBonus;
	public TextAsset paytableDoubleBonus;
	public TextAsset paytableDoubleDoubleBonus;
	public TextAsset paytableJacks;
	public TextAsset paytableTripleBonus;
	public TextAsset paytableTripleDoubleBonus;

	public UIScrollList bodyScrollArea;
	public UISlider slider;
	public GameObject textLine;
	public SimpleSprite textBackground;

	/// <summary>
	/// Set in Awake, so the last instance to wake is the one GetInstance returns; before that it is
	/// null.
	/// </summary>
	private static PocketPokerAboutGameInterface instance;
	private bool showCloseButton=false;
	private AboutMode currentMode;
	private PublicConstants.GameType Game;
	/// <summary>
	/// Saved in Awake, before Start calls HideInterface and moves the list to x = -5000, so
	/// ShowInterface can put it back.
	/// </summary>
	private Vector3 scrollListPosition;
	private int firstTime=0;
	protected enum AboutMode{Game,
						   Paytable};
	/// <summary>
	/// Most characters placed on one scroll-list line by SetBodyText.
	/// </summary>
	private int maxLine=50;

	void Awake()
	{
		instance = this;
		scrollListPosition = bodyScrollArea.transform.position;
	}

	// Use this for initialization
	void Start () 
	{
		//button listeners
		if (HelpButton!=null)
		{
			HelpButton.scriptWithMethodToInvoke = this;
			HelpButton.methodToInvoke = "SelectHelp";
			HelpButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		}
		
		SeePayButton.scriptWithMethodToInvoke = this;
		SeePayButton.methodToInvoke = "SelectSeePay";
		SeePayButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		
		aboutThisGameButton.scriptWithMethodToInvoke = this;
		aboutThisGameButton.methodToInvoke = "SelectAboutThisGame";
		aboutThisGameButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		
		aboutThisPaytableButton.scriptWithMethodToInvoke = this;
		aboutThisPaytableButton.methodToInvoke = "SelectAboutThisPaytable";
		aboutThisPaytableButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;

		if (closeButton!=null)
		{
			closeButton.scriptWithMethodToInvoke = this;
			closeButton.methodToInvoke = "SelectClose";
			closeButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		}

		// The panel starts hidden until a PocketPokerAboutGameOpen message arrives.
		HideInterface(0.0f);
	}

	#region Messenger Callbacks/Overrides

	public static PocketPokerAboutGameInterface GetInstance()
	{
		return instance;
	}

	void OnEnable()
	{
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerAboutGameOpen, ShowInterface);
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerAboutGameClose, HideInterface);
		Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable,SetPayTable);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PocketPokerNoStoplight, SetNoStopLight);
	}
	
	void OnDisable()
	{
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PocketPokerNoStoplight, SetNoStopLight);
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerAboutGameOpen, ShowInterface);
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerAboutGameClose, HideInterface);
		Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable,SetPayTable);
	}

	private void SetNoStopLight(bool b)
	{
		// Any PocketPokerNoStoplight message, whatever its value, lets ShowInterface show the
		// close button; nothing here turns it back off.
		showCloseButton = true;
	}
	
	

	private void HideInterface(float f) {
		Debug.Log("Hiding interface");
		aboutTitle.Hide(true);
		aboutDescription.Hide(true);
		if (HelpButton != null) HelpButton.Hide(true);
		SeePayButton.Hide(true);
		aboutThisGameButton.Hide(true);
		aboutThisPaytableButton.Hide(true);
		aboutPanel.Hide(true);
		if (closeButton != null) closeButton.Hide(true);
		foreach (PackedSprite p in gameBadges)
		{
			p.Hide(true);
		}
		if (gameBadge != null) gameBadge.Hide(true);
		
		
		// The list is parked far off-screen and emptied; ShowInterface restores the saved
		// position, and SetMode refills it.
		bodyScrollArea.transform.position = new Vector3(-5000, 0, 0);
		bodyScrollArea.ClearList(true);
		
		slider.Hide(true);
		if (textBackground != null) textBackground.Hide(true);
	}

	private void ShowInterface(float f) {
		Debug.Log("Showing interface");
		bodyScrollArea.transform.position = this.scrollListPosition;
		aboutTitle.Hide(false);
		aboutDescription.Hide(false);
		if (HelpButton != null) HelpButton.Hide(false);
		SeePayButton.Hide(false);
		aboutThisGameButton.Hide(false);
		aboutThisPaytableButton.Hide(false);
		aboutPanel.Hide(false);
		if (closeButton != null && showCloseButton) closeButton.Hide(false);
		// An argument of 0 opens on the game description and any other value opens on the
		// paytable; the slider is reset and the toggle states are set to match.
		if (f == 0f)
		{
			slider.Value = 0.0f;
			SetMode(AboutMode.Game);
			aboutThisGameButton.SetState(1);
			aboutThisPaytableButton.SetState(0);
		}
		else
		{
			slider.Value = 0.0f;
			SetMode(AboutMode.Paytable);
			aboutThisPaytableButton.SetState(1);
			aboutThisGameButton.SetState(0);
		}
		slider.Hide(false);
		if (gameBadge != null) gameBadge.Hide(false);
		if (textBackground != null) textBackground.Hide(false);
	}

	#endregion

	#region Button HOOKS

	private void SelectHelp()
	{
		AudioManagerBehaviour.PlayButtonClick();
		Messenger<float>.Broadcast(MessengerMessageType.OpenHelpInterface, 0.0f);
	}
	
	private void SelectSeePay()
	{
		AudioManagerBehaviour.PlayButtonClick();
		Messenger<float>.Broadcast(MessengerMessageType.OpenSeePayTableInterface, 0.0f);
	}

	/// <summary>
	/// Shows every badge whose name contains an underscore followed by the suffix. Matching is by
	/// substring, so DW also matches names containing _DWB. Badges are never hidden here, so ones
	/// shown earlier stay visible until HideInterface.
	/// </summary>
	private void SetBadge(string Suffix)
	{
		foreach (PackedSprite p in gameBadges)
		{
			if (p.name.Contains("_" + Suffix))
			{
				p.Hide(false);
			}
		}
	}

	/// <summary>
	/// Picks the text asset from both the mode and the stored Game. A game type with no case
	/// changes nothing, so the list keeps whatever it held before. Game keeps the enum default
	/// until SetPayTable runs.
	/// </summary>
	private void SetMode(AboutMode newMode)
	{
		currentMode = newMode;
		if (newMode == AboutMode.Game)
		{
			switch (Game)
			{
			case PublicConstants.GameType.Bonus:
				SetBodyText(aboutBonusPoker.text);
				SetBadge("BP");
				break;
			case PublicConstants.GameType.BonusDeluxe:
				SetBodyText(aboutBonusDeluxe.text);
				SetBadge("BD");
				break;
			case PublicConstants.GameType.Deuces:
				SetBodyText(aboutDeucesWild.text);
				SetBadge("DW");
				break;
			case PublicConstants.GameType.DeucesWildBonus:
				SetBodyText(aboutDeucesWildBonus.text);
				SetBadge("DWB");
				break;
			case PublicConstants.GameType.DoubleBonus:
				SetBodyText(aboutDoubleBonus.text);
				SetBadge("DB");
				break;
			case PublicConstants.GameType.DoubleDoubleBonus:
				SetBodyText(aboutDoubleDoubleBonus.text);
				SetBadge("DDB");
				break;
			case PublicConstants.GameType.Jacks:
				SetBodyText(aboutJacks.text);
				SetBadge("JB");
				break;
			case PublicConstants.GameType.TripleDoubleBonus:
				SetBodyText(aboutTripleDoubleBonus.text);
				SetBadge("TDB");
				break;
			case PublicConstants.GameType.TripleBonus:
				SetBodyText(aboutTripleBonus.text);
				SetBadge("TDB");
				break;
			}
		}
		else
		{
			switch (Game)
			{
			case PublicConstants.GameType.Bonus:
				SetBodyText(paytableBonusPoker.text);
				SetBadge("BP");
				break;
			case PublicConstants.GameType.BonusDeluxe:
				SetBodyText(paytableBonusDeluxe.text);
				SetBadge("BD");
				break;
			case PublicConstants.GameType.Deuces:
				SetBodyText(paytableDeucesWild.text);
				SetBadge("DW");
				break;
			case PublicConstants.GameType.DeucesWildBonus:
				SetBodyText(paytableDeucesWildBonus.text);
				SetBadge("DWB");
				break;
			case PublicConstants.GameType.DoubleBonus:
				SetBodyText(paytableDoubleBonus.text);
				SetBadge("DB");
				break;
			case PublicConstants.GameType.DoubleDoubleBonus:
				SetBodyText(paytableDoubleDoubleBonus.text);
				SetBadge("DDB");
				break;
			case PublicConstants.GameType.Jacks:
				SetBodyText(paytableJacks.text);
				SetBadge("JB");
				break;
			case PublicConstants.GameType.TripleDoubleBonus:
				SetBodyText(paytableTripleDoubleBonus.text);
				SetBadge("TDB");
				break;
			case PublicConstants.GameType.TripleBonus:
				SetBodyText(paytableTripleBonus.text);
				SetBadge("TDB");
				break;
			}
		}
	}

	/// <summary>
	/// Stores the game type that later SetMode calls use and sets the title. An already open body
	/// is not refilled until the mode is selected again.
	/// </summary>
	protected virtual void SetPayTable(PayTableBehaviour P)
	{
		Game = P.GetGameType();
		switch (Game)
		{
		case PublicConstants.GameType.Bonus:
			aboutTitle.Text = "About Bonus Poker";
			break;
		case PublicConstants.GameType.BonusDeluxe:
			aboutTitle.Text = "About Bonus Deluxe";
			break;
		case PublicConstants.GameType.Deuces:
			aboutTitle.Text = "About Deuces Wild";
			break;
		case PublicConstants.GameType.DeucesWildBonus:
			aboutTitle.Text = "About Deuces Wild Bonus";
			break;
		case PublicConstants.GameType.DoubleBonus:
			aboutTitle.Text = "About Double Bonus";
			break;
		case PublicConstants.GameType.DoubleDoubleBonus:
			aboutTitle.Text = "About Double Double Bonus";
			break;
		case PublicConstants.GameType.Jacks:
			aboutTitle.Text = "About Jacks or Better";
			break;
		case PublicConstants.GameType.TripleDoubleBonus:
			aboutTitle.Text = "About Triple Double Bonus";
			break;
		case PublicConstants.GameType.TripleBonus:
			aboutTitle.Text = "About Triple Bonus";
			break;
		}
	}

	public void SelectAboutThisGame() //about this game settings . . . .
	{
		Debug.Log("ABOUT THIS GAME SELECTED");
		// Both tab handlers scroll back to the top, switch the text and flip the two toggles so
		// exactly one shows as selected.
		slider.Value = 0f;
		AudioManagerBehaviour.PlayButtonClick();
		SetMode(AboutMode.Game);
		aboutThisGameButton.SetState(1);
		aboutThisPaytableButton.SetState(0);
	}

	public void SelectAboutThisPaytable()
	{
		Debug.Log("ABOUT THIS PT SELECTED");
		slider.Value = 0f;
		AudioManagerBehaviour.PlayButtonClick();
		SetMode(AboutMode.Paytable);
		aboutThisPaytableButton.SetState(1);
		aboutThisGameButton.SetState(0);
	}
	#endregion

	/// <summary>
	/// Wraps text into list items. In each pass, the first curSize characters (the smaller of the
	/// length and maxLine) are searched for a newline. If one is found, it becomes a space and
	/// everything up to it is emitted. If not, and fewer than maxLine characters remain, the rest
	/// becomes the last line. Otherwise the code scans back for a space or newline to break after.
	/// Example: "Hello world\nBye" gives "Hello world " and then "Bye". Empty text just clears the
	/// list.
	/// </summary>
	private void SetBodyText(string text)
	{
		Debug.Log("Setting body text");
		// The old lines are removed first, so each call replaces the body rather than adding to
		// it.
		this.bodyScrollArea.ClearList(true);
		StringBuilder message = new StringBuilder(text);
		while (message.Length > 0)
		{
			int curSize;
			if (message.Length > maxLine)
			{
				curSize = maxLine;
			}
			else
			{
				curSize = message.Length;
			}

			//Check for the empty line case
			bool isEmpty = false;
			int i;
			for (i = 0; i < curSize; i++)
			{
				if (message[i] == '\n')
				{
					message[i] = ' ';
					isEmpty = true;
					break;
				}
			}
			if (isEmpty)
			{
				UIListItem item = (UIListItem)this.bodyScrollArea.CreateItem(this.textLine);
				item.Text = message.ToString(0,i + 1);
				message.Remove(0,i + 1);
			}
			else if (i == curSize && message.Length < maxLine)
			{
				UIListItem lastItem = (UIListItem)this.bodyScrollArea.CreateItem(this.textLine);
				lastItem.Text = message.ToString(0, message.Length);
				break;
			}
			else
			{
				// This scan stops at index 1. If no space or newline is found, i ends at 0 and
				// only the first character is emitted in this pass.
				for (i = curSize - 1; i > 0; i--)
				{
					if (message[i] == ' ')
					{
						break;
					}
					if (message[i] == '\n')
					{
						message[i] = ' ';
						break;
					}
				}
				UIListItem item = (UIListItem)this.bodyScrollArea.CreateItem(this.textLine);
				item.Text = message.ToString(0, i + 1);
				message.Remove(0,i + 1);
			}
		}
		// Counts SetBodyText calls.
		firstTime ++;
	}

	private void SelectClose()
	{
		AudioManagerBehaviour.PlayButtonClick();
		// Closing is requested through a broadcast rather than by hiding the widgets directly.
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCloseOptions, 0f);
	}
}
