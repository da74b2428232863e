/*
 * Android side menu without the stoplight: it swaps the iPhone layout for the Android one and
 * opens the help, paytable and credits panels by broadcasting messages. Each panel opener acts
 * only in WaitingForDeal or WaitingForDraw, hides ads before opening, and closes its panel instead
 * if that mode is already current. Closing through UnselectMenus shows ads again. Login results
 * and the points cap decide what the points panel, logoff button and lock button show.
 */
using UnityEngine;


public class PocketPokerAndroidNoStoplightSideMenuInterface :  PocketPokerSideMenuInterface
{
	public GameObject	iPhoneInterface;
	public GameObject	AndroidInterface;

	public GameObject	optionsVisible;
	public GameObject	optionsHidden;

	protected override void Start()
	{
		base.Start ();

		iPhoneInterface.SetActive(false);
		AndroidInterface.SetActive(true);


		// The VP logo shows only for a bought game, and the logoff button is hidden while nobody
		// is logged in.
		if (adController.isPurchased() == true)
		{
			vpLogoButton.Hide(false);
		}
		else
		{
			vpLogoButton.Hide(true);
		}

		if (LoginSystem.IsLoggedIn() == false)
		{
			logoffButton.Hide(true);
		}
	}

	protected override void HideMenuButtons()
	{
		// optionsVisible and optionsHidden act as a pair: a closed menu shows optionsVisible, an
		// open one shows optionsHidden.
		optionsVisible.SetActive(true);
		optionsHidden.SetActive(false);

		closeButton.Hide(true);
	}

	protected override void UnHideMenuButtons()
	{

		closeButton.Hide(false);


		optionsVisible.SetActive(false);
		optionsHidden.SetActive(true);

		// whyBuyButton is only ever hidden here, for a bought game; this method never shows it
		// again.
		if (adController.isPurchased() == true)
		{
			whyBuyButton.Hide(true);
		}
	}
	
	protected override void SelectOptions()
	{
		// Unlike the panel openers, outside a waiting state this just returns without calling
		// UnselectMenus, so ads and menu mode stay as they were.
		if (GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal &&
		    GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDraw)
		{
			return;
		}

		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);

		UnHideMenuButtons();
		SelectPlayerPoints();
	}
	
	protected override void SelectHelp()
	{
		if (GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal &&
		    GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDraw)
		{
			UnselectMenus();
			return;
		}
		
		AudioManagerBehaviour.PlayButtonClick();
		
		// Choosing Help again while it is open closes it and shows ads again through
		// UnselectMenus; Paytable and Credits below work the same way.
		if (currentMenuMode == MenuMode.Help)
		{
			UnselectMenus();
			return;
		}
		
		SetMenuMode(MenuMode.Help);
		
		blankButton.Hide(false);

		// Ads are hidden before the panel-open message goes out; UnselectMenus reverses this.
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);

		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerAboutGameOpen, 0f);

	}
	
	protected override void SelectPaytable()
	{
		if (GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal &&
		    GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDraw)
		{
			UnselectMenus();
			return;
		}
		
		AudioManagerBehaviour.PlayButtonClick();
		
		if (currentMenuMode == MenuMode.Paytable)
		{
			UnselectMenus();
			return;
		}
		
		SetMenuMode(MenuMode.Paytable);
		
		blankButton.Hide(false);

		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);

		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerPaytableOpen, 0f);	
	}
	
	protected override void SelectCredits()
	{
		if (GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal &&
		    GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDraw)
		{
			UnselectMenus();
			return;
		}
		
		AudioManagerBehaviour.PlayButtonClick();
		
		if (currentMenuMode == MenuMode.Credits)
		{
			UnselectMenus();
			return;
		}
		
		SetMenuMode(MenuMode.Credits);
		
		blankButton.Hide(false);

		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);

		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCreditsOpen, 0);
		
	}
	
	
	protected override void LoginAttempt(float f)
	{
		// Any open menu is collapsed first, then the points panel is set for the new login state.
		if (currentMenuMode != MenuMode.Closed)
		{
			HideMenuButtons();
			SetMenuMode(MenuMode.Closed);
		}
		
		
		if (LoginSystem.IsLoggedIn() == true)
		{
			Debug.Log("Login Attempt success");
			IsLoggedIn = true;
			pointsLoginPanel.Hide(true);		
			
			pointsLoginPanel.Hide(true);		
			pointsLoggedInButton.Hide(false);
			
			playerPoints.transform.position = logInPlayerPointsPos;
			
			logoffButton.Hide(false);
			
		}
		else
		{
			IsLoggedIn = false;
			pointsLoginPanel.Hide(false);
			pointsLoggedInButton.Hide(true);
			
			playerPoints.transform.position = logOutPlayerPointsPos;
			
			logoffButton.Hide(true);
		}
		
		// playerPoints is filled for both outcomes, and the lock button then shows only while the
		// points are capped.
		LoginSystem.GetPointsToShow(playerPoints);



		if (LoginSystem.IsCapped() == true)
		{
			pointsLockedButton.Hide(false);
		}
		else
		{
			pointsLockedButton.Hide(true);
		}
		
	}

	void UnselectMenus()
	{
		// Sets MenuMode.None, not Closed, and broadcasts PocketPokerShowAds to undo the hide done
		// on opening.
		SetMenuMode(MenuMode.None);
		
		blankButton.Hide(true);

		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerShowAds, 0);
	}

	protected override void InsufficientCredits(bool b)
	{
		// Only a true argument acts: it opens the credits panel, or closes it if already open,
		// like SelectCredits but without the state check or click sound.
		if (b == true)
		{
			if (currentMenuMode == MenuMode.Credits)
			{
				UnselectMenus();
				return;
			}
 
			SetMenuMode(MenuMode.Credits);

			blankButton.Hide(false);

			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);

			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCreditsOpen, 0);
		}
	}
}
