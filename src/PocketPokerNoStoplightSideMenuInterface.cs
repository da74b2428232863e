using UnityEngine;

/// <summary>
/// Side menu without a stoplight; in Awake it hands control to the Android variant and disables
/// itself.
/// </summary>
public class PocketPokerNoStoplightSideMenuInterface : PocketPokerSideMenuInterface {

	// Some stuff we need for this to work correctly
	public GameObject iPhoneInterface;
	public GameObject AndroidInterface;
	
	bool reselectCreditOn;

	// Use this for initialization
	protected override void Awake () {
		// base.Awake runs before the script turns itself off, so shared setup still happens.
		base.Awake();
		
		// Android menu interface
		PocketPokerAndroidNoStoplightSideMenuInterface AndroidSideMenuInterface = GetComponent<PocketPokerAndroidNoStoplightSideMenuInterface>();
		// Throws if the Android component is missing from this object.
		AndroidSideMenuInterface.enabled = true;
		
		// Kill this script
		enabled = false;
	}
	
	// Use this for initialization
	protected override void Start () 
	{
		// Because derived classes have to call Start
		base.Start();
		
		// Purchased players get the logo and full menu at once; others keep the logo hidden.
		if( adController.isPurchased() )
		{
			Debug.Log("Purchased!");
			vpLogoButton.Hide(false);
			UnHideMenuButtons();
			SetMenuMode(MenuMode.None);
		}
		else
		{
			Debug.Log("Not purchased!");
			vpLogoButton.Hide(true);
		}
	}
	
	protected override void SelectHelp()
	{
		// Every menu opens only while waiting for deal or draw; at other times a tap just closes
		// any open menu.
		if( GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal &&
			GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDraw )
		{
			UnselectMenus();
			return;
		}
		
		AudioManagerBehaviour.PlayButtonClick();
		
		// Tapping the open menu's button again closes it.
		if( currentMenuMode == MenuMode.Help )
		{
			UnselectMenus();
			return;
		}
		
		// The sound button is hidden while a menu is open and restored in UnselectMenus.
		if( soundButton != null ) soundButton.Hide(true);
		
		SetMenuMode(MenuMode.Help);
		blankButton.Hide(false);
		
		// close the ads
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
		// Help sends AboutGameOpen, which PocketPokerMenuHider uses to move side panels aside.
		PublicMessenger<float>.Broadcast( PublicMessengerMessageType.PocketPokerAboutGameOpen, 0);
	}
	
	protected override void SelectPaytable()
	{
		// Disable the paytable button if the game has just started (waiting for deal state, or after draw)
		if( GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal &&
			GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDraw )
		{
			UnselectMenus();
			return;
		}
		
		AudioManagerBehaviour.PlayButtonClick();	// Play menu sound
		
		if( currentMenuMode == MenuMode.Paytable )
		{
			UnselectMenus();
			return;
		}
		
		if( soundButton != null ) soundButton.Hide(true);
		
		SetMenuMode(MenuMode.Paytable);					// Open paytable mode
		blankButton.Hide(false);
		
		// close the ads
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
		PublicMessenger<float>.Broadcast( PublicMessengerMessageType.PocketPokerPaytableOpen, 0);
	}
	
	protected override void SelectCredits()
	{
		// Disable the credits button if the game has just started (waiting for deal state, or after draw)
		if( GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal &&
			GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDraw )
		{
			UnselectMenus();
			return;
		}
		
		AudioManagerBehaviour.PlayButtonClick();	// Play menu sound
		
		if( currentMenuMode == MenuMode.Credits )
		{
			UnselectMenus();
			return;
		}
		
		if( soundButton != null ) soundButton.Hide(true);
		
		SetMenuMode(MenuMode.Credits);					// Open credits mode
		blankButton.Hide(false);
		
		// close the ads
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
		PublicMessenger<float>.Broadcast( PublicMessengerMessageType.PocketPokerCreditsOpen, 0);
	}
	
	/// <summary>
	/// Reopens credits without the game-state check or toggle, so it runs even mid-hand.
	/// </summary>
	private void ReselectCredit( float f )
	{
		UnselectMenus();
		SetMenuMode(MenuMode.Credits);					// Open credits mode
		blankButton.Hide(false);
		
		// close the ads
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
		PublicMessenger<float>.Broadcast( PublicMessengerMessageType.PocketPokerCreditsOpen, 0);
	}

	protected override void SelectAboutVP()
	{
		// Disable menu if the game has just started (waiting for deal state, or after draw)
		if( GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal &&
			GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDraw )
		{
			UnselectMenus();
			return;
		}
		
		AudioManagerBehaviour.PlayButtonClick();
		
		if( currentMenuMode == MenuMode.AboutVP )
		{
			UnselectMenus();
			return;
		}
		
		if( soundButton != null ) soundButton.Hide(true);
		
		SetMenuMode(MenuMode.AboutVP);
		blankButton.Hide(false);
		
		// close the ads
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
		PublicMessenger<float>.Broadcast( PublicMessengerMessageType.PocketPokerAboutVPOpen, 0);
	}
	
	protected override void SelectWhyBuy()
	{
		// Disable menu if the game has just started (waiting for deal state, or after draw)
		if( GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal &&
			GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDraw )
		{
			UnselectMenus();
			return;
		}
		
		AudioManagerBehaviour.PlayButtonClick();
		
		if( currentMenuMode == MenuMode.WhyBuy )
		{
			UnselectMenus();
			return;
		}
		
		if( soundButton != null ) soundButton.Hide(true);
		
		SetMenuMode(MenuMode.WhyBuy);
		blankButton.Hide(false);
		
		// close the ads
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
		PublicMessenger<float>.Broadcast( PublicMessengerMessageType.PocketPokerWhyBuyOpen, 0);
	}
	
	protected override void SelectPlayerPoints()
	{
		// Disable menu if the game has just started (waiting for deal state, or after draw)
		if( GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal &&
			GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDraw )
		{
			UnselectMenus();
			return;
		}
		
		AudioManagerBehaviour.PlayButtonClick();
		
		if( currentMenuMode == MenuMode.PlayerPoints )
		{
			UnselectMenus();
			return;
		}
		
		if( soundButton != null ) soundButton.Hide(true);
		
		SetMenuMode(MenuMode.PlayerPoints);
		blankButton.Hide(false);
		
		// close the ads
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
		PublicMessenger<float>.Broadcast( PublicMessengerMessageType.PocketPokerPlayerPointsOpen, 0);
	}
	
	protected override void CloseOptions_OpenAds( float f )
	{
		UnselectMenus();
	}
	
	protected override void SelectUnlock()
	{
		// Unlike the other menus, an early tap does not close an open menu.
		if( GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal &&
			GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDraw )
		{
			return;
		}
		
		Debug.Log("Select Unlock");
		SelectWhyBuy();
	}
	
	protected override void LoginAttempt( float f )
	{
		// Any open menu is closed first so the points panel is laid out from a clean state.
		if( currentMenuMode != MenuMode.Closed )
		{
			SetMenuMode(MenuMode.Closed);
		}
		
		if( LoginSystem.IsLoggedIn() )
		{
			IsLoggedIn = true;
			pointsLoginPanel.Hide(true);
			pointsLoginPanel.Hide(true);
			pointsLoggedInButton.Hide( false );
			playerPoints.transform.position = logInPlayerPointsPos;
		}
		else
		{
			IsLoggedIn = false;
			pointsLoginPanel.Hide(false);
			pointsLoggedInButton.Hide( true );
			playerPoints.transform.position = logOutPlayerPointsPos;
			logoffButton.Hide( true );
		}
		
		LoginSystem.GetPointsToShow( playerPoints );
		
		if( LoginSystem.IsCapped() )
		{
			pointsLockedButton.Hide( false );
		}
		else
		{
			pointsLockedButton.Hide( true );
		}
		
		// Also check to see whether to unhide the logoff button or not
		if( adController.isPurchased() )
		{
			if( LoginSystem.IsLoggedIn() )
			{
				logoffButton.Hide( false );
			}
		}
		
		else
		{
			// Also check to see whether to unhide the unlock button or not
			whyBuyButton.Hide( false );
		}
	}

	protected override void UnHideMenuButtons()
	{
		Debug.Log("Unhiding Menu buttons (Side bar)");
		
		if( closeButton != null )
			closeButton.Hide(false);
		
		paytableButton.Hide( false );
		helpButton.Hide( false );
		aboutVPButton.Hide( false );
		
		creditsButton.Hide( false );
		playerPointsButton.Hide( false );
		// The credits renderer is switched on directly, on top of Hide.
		creditsButton.GetComponent<MeshRenderer>().enabled = true;
		
		vpLogoButton.Hide(false);
		
		// Also check to see whether to unhide the logoff button or not
		if( adController.isPurchased() )
		{
			if( LoginSystem.IsLoggedIn() )
			{
				logoffButton.Hide( false );
			}
		}
		
		else
		{
			// Also check to see whether to unhide the unlock button or not
			whyBuyButton.Hide( false );
		}
	}
	
	protected override void OnEnable()
	{
		base.OnEnable();
		
		// The flag keeps the listener from being added twice and lets it be removed only when it
		// was added.
		if( !reselectCreditOn )
		{
			PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerReselectCredit, new PublicCallback<float>(ReselectCredit) );
			reselectCreditOn = true;
		}
	}
	
	protected override void OnDisable()
	{
		if( reselectCreditOn )
		{
			PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerReselectCredit, new PublicCallback<float>(ReselectCredit) );
			reselectCreditOn = false;
		}
		
		base.OnDisable();
	}
	
	// Play Max Bet was turned off
	protected override void PreviewModeDisabled( bool b )
	{
		// Turning preview off restores the full side bar.
		base.PreviewModeDisabled(b);
		UnHideMenuButtons();
	}
	
	// Unselects the open menu (e.g. credits, paytable, help)
	private void UnselectMenus()
	{
		if( soundButton != null ) soundButton.Hide(false);
		
		// None is the normal, menu-free state; Closed is used only by LoginAttempt.
		SetMenuMode(MenuMode.None);						// Dealer mode (nothing to do)
		blankButton.Hide(true);
		
		// Re-Open the ads
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerShowAds, 0);
	}
}
