/*
 * Puts a locked game into preview mode. Awake reads the game type from the scene's
 * GameMenuBehaviour and finds the paytable owner, and for a locked game it collects all
 * GameMenuButtons. Start looks for the button whose SceneToLoad matches the current scene name,
 * ignoring case; if that game is not available in demo, preview mode turns on with the unlock
 * panel and hands shown. Preview mode shows four toggle tabs whose on/off states SetMenuMode keeps
 * consistent, and it lays the paytable buttons over a placeholder. Buying this game clears demo
 * mode and reloads the scene.
 */
using UnityEngine;
using System.Collections;

public class PocketPokerPreviewMode : CorePreviewScript
{
	public UIStateToggleBtn unlockGameButton;
	public UIStateToggleBtn aboutGameButton;
	public UIStateToggleBtn aboutPaytableButton;
	public UIStateToggleBtn whyBuyButton;
	
	public PackedSprite paytablePlaceHolder;
	
	public UIButton blankButton;
	
	/// <summary>
	/// Found by type in Awake; ShowPaytable moves, scales and shows its PayTableButtons and
	/// HidePaytable hides them.
	/// </summary>
	private StandardCreditsAndPaytablesInterfaceBehaviour creditPay;
	private PocketPokerAboutGameInterface aboutGameInterface;
	
	/// <summary>
	/// Defaults to Closed, the first member, so the first SetMenuMode call has no old tab to turn
	/// off.
	/// </summary>
	protected MenuMode currentMenuMode;
    /// <summary>
    /// Filled only when the game is locked at Awake. Start reads it only after the same locked
    /// check, and the &amp;&amp; stops before Length when the game is unlocked.
    /// </summary>
    private GameMenuButton[] gameMenuButtons;

    public enum MenuMode
	{
		Closed,
		UnlockGame,
		AboutGame,
		AboutPaytable,
		WhyBuy
	};
	
	protected virtual void Awake()
	{
		GameMenuBehaviour GMB = FindObjectOfType(typeof(GameMenuBehaviour)) as GameMenuBehaviour;
		GameType = GMB.GameType;
		
		creditPay = FindObjectOfType(typeof(StandardCreditsAndPaytablesInterfaceBehaviour)) as StandardCreditsAndPaytablesInterfaceBehaviour;
        if (!InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(GameType))
        {
            gameMenuButtons = FindObjectsOfType(typeof(GameMenuButton)) as GameMenuButton[];
        }
		// The placeholder serves only as a position and size reference and is kept hidden.
		paytablePlaceHolder.Hide(true);
	}

	protected override void Start () 
	{
		SetupButtons();

        // When the game is locked but no button matches the scene, the loop ends without calling
        // EnablePreviewMode.
        if (!InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(GameType) && gameMenuButtons.Length > 0) 
        {

            Debug.LogWarning("Game is not unlocked, checking for demo mode " + gameMenuButtons.Length);
            foreach (GameMenuButton game in gameMenuButtons)
            {

                if(Application.loadedLevelName.Equals(game.SceneToLoad, System.StringComparison.OrdinalIgnoreCase))
                {
                    Debug.LogWarning("Level " + Application.loadedLevelName + " demo mode " + game.bAvailableInDemo);
                    if (!game.bAvailableInDemo)
		            {
                        Debug.LogWarning("Enabling Preview Mode");
			            // Passing true for delayPaytable defers ShowPaytable by two frames through
			            // DelayShowPaytable.
			            EnablePreviewMode(true, true);
			            PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerUnlockOpen, 0 );
			            PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerShowHands, 0 );
                        PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.DisableFeaturesNotAvailableInPreviewMode, true);
		            }
		            else
		            {
			            EnablePreviewMode(false, false);
                        PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.EnableFeaturesNotAvailableInPreviewMode, true);
		            }
                    
                    break;
                }
                
            }
        }
        else
        {
            EnablePreviewMode(false, false);
        }
	}
	
	//------------------------------------------------
	//	Enable/ DIsable
	//------------------------------------------------
	protected virtual void EnablePreviewMode(bool flag, bool delayPaytable = false)
	{
		// Enabling brings in the panel and tabs and selects the unlock tab. It fills the price
		// label, disables close and paytable help, shows more-games, lays out the paytable and
		// hides ads. PreviewModeEnabled is broadcast last, which PocketPokerPreviewModeHider uses
		// to push its object back. Disabling restores those controls, dismisses the panel, hides
		// tabs and paytable, and broadcasts PreviewModeDisabled.
		if(flag == true)
		{
			Debug.Log("Enabling Preview mode");
			
			bEnabled = true;
			
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.PreviewCanvasOn, true);
			
			PreviewPanel.BringIn();
			
			ShowMenuButtons();
			
			SetMenuMode(MenuMode.UnlockGame);
			
			// The label shows the store price only when in-app purchasing is available, and a
			// fixed notice otherwise.
			if(!InAppPurchasingBehaviour.GetInstance().IsInAppPurchasingAvailable())
			{
				PriceLabel.Text = "Unlocking unavailable";
				Debug.LogWarning("In App purchase unavailable");
			}
			else
			{
				PriceLabel.Text = InAppPurchasingBehaviour.GetInstance().GetPriceOfGamePurchase(GameType);

                Debug.LogWarning("In App purchase available " + PriceLabel.Text);
			}
			
			
			
			if(CloseButton != null)
			{
				CloseButton.controlIsEnabled = false;
			}
			if(PayTableHelpButton != null)
			{
				PayTableHelpButton.controlIsEnabled = false;
			}
			
			if(MoreGamesButton != null)
			{
				MoreGamesButton.Hide(false);
				MoreGamesButton.controlIsEnabled = true;
			}
			
			if(delayPaytable)
			{
				StartCoroutine("DelayShowPaytable");
			}
			else
			{
				ShowPaytable();
			}
			
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0 );
			
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.EnableFeaturesNotAvailableInPreviewMode, true);
			
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.PreviewModeEnabled, true );
		}
		else
		{
			Debug.Log("Disabling Preview mode");
			
			bEnabled = false;
			
			if(CloseButton != null)
			{
				CloseButton.controlIsEnabled = true;
			}
			if(PayTableHelpButton != null)
			{
				PayTableHelpButton.controlIsEnabled = true;
			}
			
			if(MoreGamesButton != null)
			{
				MoreGamesButton.Hide(true);
				MoreGamesButton.controlIsEnabled = false;
			}
			
			PreviewPanel.Dismiss();
			
			HideMenuButtons();
			
			HidePaytable();
			
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.PreviewModeDisabled, true );
		}
	}
	
	IEnumerator DelayShowPaytable()
	{
		// Two single-frame yields, so the paytable appears two frames after the call.
		yield return 1;
		yield return 1;
		ShowPaytable();
	}
	
	//------------------------------------
	//		SETUP BUTTONS
	//------------------------------------
	protected override void SetupButtons()
	{
		// Clearing the targets leaves the buttons without any target until DelaySetupButtons
		// assigns them two frames later.
		BuyButton.scriptWithMethodToInvoke = null;
		MoreGamesButton.scriptWithMethodToInvoke = null;
		
		unlockGameButton.scriptWithMethodToInvoke = null;
		aboutGameButton.scriptWithMethodToInvoke = null;
		aboutPaytableButton.scriptWithMethodToInvoke = null;
		whyBuyButton.scriptWithMethodToInvoke = null;
		
		StartCoroutine("DelaySetupButtons");
		
		StartCoroutine("SetupMoreGamesButtonForInput");
	}
	
	protected override void MoreGames()
	{
		Debug.Log("More Games");
        LoginSystem.PostStats();
		// Preview mode is torn down before the base more-games behaviour, and the close-options
		// message follows it.
		EnablePreviewMode(false, false);
		
		base.MoreGames();
		
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCloseOptions_NoAds, 0 );
	}
	
	protected virtual IEnumerator DelaySetupButtons()
	{
		yield return 1;
		yield return 1;
		
		BuyButton.methodToInvoke = "BuyNow";
		BuyButton.scriptWithMethodToInvoke = this;
		BuyButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		
		MoreGamesButton.methodToInvoke = "MoreGames";
		MoreGamesButton.scriptWithMethodToInvoke = this;
		MoreGamesButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		MoreGamesButton.controlIsEnabled = false;
		
		unlockGameButton.methodToInvoke 	= "SelectUnlockGame";
		unlockGameButton.scriptWithMethodToInvoke = this;
		unlockGameButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		
		aboutGameButton.methodToInvoke 	= "SelectAboutGame";
		aboutGameButton.scriptWithMethodToInvoke = this;
		aboutGameButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		
		aboutPaytableButton.methodToInvoke 	= "SelectAboutPaytable";
		aboutPaytableButton.scriptWithMethodToInvoke = this;
		aboutPaytableButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		
		whyBuyButton.methodToInvoke 	= "SelectWhyBuy";
		whyBuyButton.scriptWithMethodToInvoke = this;
		whyBuyButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
	}
	

	#region Select Full Screen Menus
	//------------------------------------
	//		Full Screen Menu Buttons
	//------------------------------------
	protected virtual void SelectUnlockGame()
	{
		// SetMenuMode runs first because leaving UnlockGame dismisses the panel and hides the
		// paytable. Clicking unlock while already on it therefore closes and reopens: dismiss,
		// hide, state 0, close message, then state 1, BringIn, ShowPaytable and the open message.
		AudioManagerBehaviour.PlayButtonClick();
		
		SetMenuMode(MenuMode.UnlockGame);
		
		PreviewPanel.BringIn();
	
		ShowPaytable();
		
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerUnlockOpen, 0 );
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerShowHands, 0 );
	}
	
	protected virtual void SelectAboutGame()
	{
		Debug.Log("Preview mode - select about game");
		AudioManagerBehaviour.PlayButtonClick();
		SetMenuMode(MenuMode.AboutGame);
		
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerAboutGameOpen, 0 );
	}
	
	protected virtual void SelectAboutPaytable()
	{
		Debug.Log("Preview mode - select about paytable");
		AudioManagerBehaviour.PlayButtonClick();
		SetMenuMode(MenuMode.AboutPaytable);
		
		// Sends the same open message as SelectAboutGame but with 1, and both tabs are closed by
		// the same AboutGameClose message.
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerAboutGameOpen, 1 ); // paytable
	}
	
	protected virtual void SelectWhyBuy()
	{
		AudioManagerBehaviour.PlayButtonClick();
		SetMenuMode(MenuMode.WhyBuy);
		
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerWhyBuyOpen, 0 );
	}
	#endregion Select Full Screen Menus
	
	//----------------------------
	//		SET MODE
	//----------------------------
	protected void SetMenuMode(MenuMode newMode)
	{
		// turn OFF the old mode
		switch(currentMenuMode)	
		{
			case MenuMode.UnlockGame:
				
				PreviewPanel.Dismiss();
			
				HidePaytable();
				
				// SetState(0) shows a tab as off and SetState(1) as on.
				unlockGameButton.SetState(0);
				
				PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerUnlockClose, 0 );
			
			break;
			
			case MenuMode.WhyBuy:
			
				PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerWhyBuyClose, 0 );
				whyBuyButton.SetState(0);
					
			break;
			
			case MenuMode.AboutGame:
			
				PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerAboutGameClose, 0 );
				aboutGameButton.SetState(0);
				
			break;
			
			case MenuMode.AboutPaytable:
			
				PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerAboutGameClose, 0 );
				aboutPaytableButton.SetState(0);
				
			break;
		}
		
		
		// Turn ON the new mode
		switch(newMode)
		{
			
			case MenuMode.UnlockGame:
			
				unlockGameButton.SetState(1);
			
			break;
		
			case MenuMode.WhyBuy:
			
				whyBuyButton.SetState(1);
				
			break;
			
			case MenuMode.AboutGame:
			
				aboutGameButton.SetState(1);
				
			break;
			
			case MenuMode.AboutPaytable:
			
				aboutPaytableButton.SetState(1);
				
			break;
		}
	
		currentMenuMode = newMode;
	}
	
	#region Show / Hide Menu Buttons
	private void HideMenuButtons()
	{
		unlockGameButton.Hide(true);
		aboutGameButton.Hide(true);
		aboutPaytableButton.Hide(true);
		whyBuyButton.Hide(true);
		blankButton.Hide(true);
	}
	
	private void ShowMenuButtons()
	{
		unlockGameButton.Hide(false);
		aboutGameButton.Hide(false);
		aboutPaytableButton.Hide(false);
		whyBuyButton.Hide(false);
		blankButton.Hide(false);
	}
	#endregion Show / Hide Menu Buttons 
	
	#region Show/ Hide Paytable
	private void ShowPaytable()
	{
		// The first button starts at the placeholder position. With 1 to 3 buttons it shifts right
		// by 0.75 widths, scales to 1.5 and spaces by 1.5 widths; with width 100 and two buttons,
		// x offsets are 75 and 225. With 4 buttons it shifts width/2 − 20, scales to 1.2 and
		// spaces by 1.2 widths, giving 30, 150, 270, 390. With 5 there is no shift, the
		// placeholder's scale and spacing of one width. For counts above 5 no case matches, so
		// every button lands at the same spot with its scale unchanged.
		Vector3 pos = paytablePlaceHolder.transform.position;
	
		switch(creditPay.PayTableButtons.Length)
		{
			case 1:
			case 2:
			case 3:
		
				pos.x += paytablePlaceHolder.width*1.5f/2.0f;
		
			break;
			
			case 4:
			
				pos.x += paytablePlaceHolder.width/2.0f - 20;
			
			break;
		}

		
		for(int i=0; i<creditPay.PayTableButtons.Length; i++)
		{
			creditPay.PayTableButtons[i].transform.position = pos;
			
			switch(creditPay.PayTableButtons.Length)
			{
				case 1:
				case 2:
				case 3:
		
					creditPay.PayTableButtons[i].transform.localScale = new Vector3(1.5f,1.5f,1.0f);	

					pos.x += paytablePlaceHolder.width*1.5f;
		
				break;
			
				case 4:
				
					creditPay.PayTableButtons[i].transform.localScale = new Vector3(1.2f,1.2f,1.0f);
					
					pos.x += paytablePlaceHolder.width*1.2f;
				
				break;
				
				case 5:

					creditPay.PayTableButtons[i].transform.localScale = paytablePlaceHolder.transform.localScale;
					
					pos.x += paytablePlaceHolder.width;
				
				break;
			}
			
			// Every button gets the placeholder's size; the transform scale set above then applies
			// on top of it.
			creditPay.PayTableButtons[i].SetSize(paytablePlaceHolder.width, paytablePlaceHolder.height);
			
			creditPay.PayTableButtons[i].Hide(false);
		}
		
		paytablePlaceHolder.Hide(true);
	}
	
	private void HidePaytable()
	{
		paytablePlaceHolder.Hide(true);
	
		for(int i=0; i<creditPay.PayTableButtons.Length; i++)
		{
			creditPay.PayTableButtons[i].Hide(true);
		}
	}
	#endregion Show/ Hide Paytable
	

	
	#region unused functions
	//---------------------------
	//	Unused Functions
	//---------------------------
	protected override void Enable(bool ChangeState){}
	protected override void Disable(bool ChangeState){}
	#endregion unused functions
	
	//-------------------------------
	//			BUY Now
	//-------------------------------
	protected override void BuyNow()
    {
		// This only requests the unlock; the scene changes only when OnGamePurchased reports this
		// GameType.
		AudioManagerBehaviour.PlayButtonClick();
        InAppPurchasingBehaviour.GetInstance().UnlockGame(GameType);
	}
	
	protected override void OnGamePurchased( InAppPurchasingBehaviour.GamePurchaseType Game )
	{
		// Purchases of other game types are ignored.
		if(Game != GameType)	return;
		
		UnlockMe();
	}
	
	private void UnlockMe()
	{
		// Demo mode is cleared before the current scene reloads, so Start runs again with the game
		// unlocked.
		Messenger<bool>.Broadcast(MessengerMessageType.SetDemoMode, false);
		Application.LoadLevel(Application.loadedLevelName);
	}
}
