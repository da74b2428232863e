using UnityEngine;
using System.Collections;

/// <summary>
/// Menu over the tab panels of game variants. Tab and button indices set in Start must match the
/// positions in Tabs and in each tab's Buttons, because clicks and the return-to-game record are
/// looked up by those indices.
/// </summary>
public class GameMenuBehaviour : MonoBehaviour 
{
	public bool					bAlwaysActive;				// use this for Entire Collection Menu and All Games
	protected bool				bLoading;					// Flag so as not to allow multiple clicks
															// Clicking on a button can result in a slight delay
															// dependent on the phone
	
	public UIPanel				MenuInterfacePanel;
	
	public GameMenuTab[]		Tabs;						// Tab UIToggleButtons and their corresponding panels
	public UIPanelManager		GameTypePanelManager;		// The panel Manager
	public UIButton				BottomBanner;				// The Banner which provides a link to the best site on the internet :)
	public UIButton				AllGamesButton;
	
	// Premium App Stuff
	public InAppPurchasingBehaviour.GamePurchaseType
								GameType;
	public UIButton				UnlockUnavailableBanner;
	public UIButton				DemoBanner;
	public SpriteText			DemoBannerLabel;
	public SpriteText			DemoBannerLabel2;
	public SpriteText			CreditsLabel;
	
	public UIButton				RetrievePurchasesButton;
	public UIButton				ReturnToGameButton;

	public bool					bLoadSeparateScenes = true;	// Set this to false if you want to use All Games
															// allows you to decide between scenes loaded via
															// the mother, or the mother loaded directly
	public string				AllLevelsSceneName = string.Empty;
	
	private bool				bOpen = true;				// If the menu's currently appearing or not
															
	private bool				bDemo = true;				// Turn this flag to true when loading the actual
															// game you want until a way of provding premium
															// products is in place
	
	private bool 				ButtonClicksAccepted = false;

	protected bool AllGamesButtonEnabled = false;

	private int					ActivePanel;

	private void Update()
	{
		ExtendedUpdate();
		
		PollAndroidInput();
		
		
	}
	
	
	protected virtual void ExtendedUpdate()
	{
		
	}
	
	protected virtual void OnOpen()
	{
		CheckUnlocked();
	}
	
	protected void CheckUnlocked()
	{
		// The unlock state is read again on every open, so a purchase made while the menu was
		// closed is picked up here.
		bDemo = !(InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(GameType));
		
		if(bDemo == false)
		{
			Unlock();
		}
	}
	
	// Has to be private to be shown to work with the UIButton
	private void BuyGame()
	{
		if(InAppPurchasingBehaviour.GetInstance().CanGetPriceOfGamePurchase(GameType))
		{	
			AudioManagerBehaviour.PlayButtonClick();
			InAppPurchasingBehaviour.GetInstance().UnlockGame(GameType);
		}
	}
	
	protected virtual void AllGames()
	{
		if(!bLoading)
		{
			if(AllGamesButtonEnabled == true)
			{
				// Stop all music & soundx
				AudioManagerBehaviour.StopAll();
				AudioManagerBehaviour.PlayButtonClick();
				
				// Make sure we don't click the banner again as we're already predicting to visit the AppStore
				if(BottomBanner!=null)
					BottomBanner.controlIsEnabled = false;
			
				// LoadLevel is synchronous, so bLoading is set and cleared within the same call
				// and only guards re-entry during it.
				bLoading		= true;
				Application.LoadLevel("Mother");
				bLoading		= false;
				
				// Cannot be asynchronous because setting up done in mother, so if
				// I wish this to work directly, then I need a way for throwing all the
				// loaders to mother methodology, tricky :(
			}
		}
	}
	
	private void DoDemoChecks()
	{
		if(DemoBanner != null)
		{
			DemoBanner.scriptWithMethodToInvoke = this;
			DemoBanner.methodToInvoke = "BuyGame";
			DemoBanner.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
			
			// Button callbacks are wired before the unlock check so the banner still calls BuyGame
			// if it is shown later by OnProductListReceived.
			bDemo = !(InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(GameType));
			
			// Kept disabled until SetupDemoBannerForInput turns it on half a second later, so a
			// touch carried over from the previous screen can't start a purchase.
			DemoBanner.controlIsEnabled = false;
			
			
			if(bDemo)
			{
				
				if(InAppPurchasingBehaviour.GetInstance().IsInAppPurchasingAvailable())
				{
					// When no price can be got, the "unavailable" banner replaces the buy banner
					// if one is assigned; otherwise the price label shows "N/A". DemoBannerLabel2
					// takes priority over DemoBannerLabel for the price text.
					if(InAppPurchasingBehaviour.GetInstance().CanGetPriceOfGamePurchase(GameType))
					{
						if(UnlockUnavailableBanner!=null)
							UnlockUnavailableBanner.Hide(true);
							
						if(DemoBannerLabel2!=null)
						{
							DemoBannerLabel2.Text = InAppPurchasingBehaviour.GetInstance().GetPriceOfGamePurchase(GameType);
						}
						else
						{
							DemoBannerLabel.Text  = InAppPurchasingBehaviour.GetInstance().GetPriceOfGamePurchase(GameType);
						}
					}
					else
					{
						if(UnlockUnavailableBanner!=null)
						{
							UnlockUnavailableBanner.Hide(false);
							DemoBanner.Hide(true);
							
							if(DemoBannerLabel!=null)
								DemoBannerLabel.Hide(true);
							
							if(DemoBannerLabel2!=null)
								DemoBannerLabel2.Hide(true);
						}
						else
						{
							if(DemoBannerLabel2!=null)
							{
								DemoBannerLabel2.Text = "N/A";
							}
							else
							{	
								DemoBannerLabel.Text = "N/A";
							}
						}
					}
				}
				else
				{
					if(UnlockUnavailableBanner!=null)
					{
						UnlockUnavailableBanner.Hide(false);
						DemoBanner.Hide(true);
						if(DemoBannerLabel!=null)
							DemoBannerLabel.Hide(true);
						
						if(DemoBannerLabel2!=null)
							DemoBannerLabel2.Hide(true);
					}
					else
					{
						if(DemoBannerLabel2!=null)
						{
							DemoBannerLabel2.Text = "N/A";
						}
						else
						{	
							DemoBannerLabel.Text = "N/A";
						}
					}
				}
				
				
			}
			else // Game Unlocked?
			{
				if(UnlockUnavailableBanner!=null)
					UnlockUnavailableBanner.Hide(true);
					
				DemoBanner.controlIsEnabled = false;
				DemoBanner.Hide(true);
				
				if(DemoBannerLabel!=null)
					DemoBannerLabel.Hide(true);
					
				if(DemoBannerLabel2!=null)
					DemoBannerLabel2.Hide(true);
				}
		}
	}
	
	// Start is called just before the first frame update, note buttons call
	// their corresponding methods via themselves
	protected virtual void Start()
	{
		// Check for purchasing the demo product
		// Having two methods of buying for testing purposes
		// the menu buttons or the nice fancy buy the dvp game button
		// during gameplay
		DoDemoChecks();
		
		if(RetrievePurchasesButton != null)
		{
			RetrievePurchasesButton.scriptWithMethodToInvoke	= this;
			RetrievePurchasesButton.methodToInvoke				= "RetrievePurchases";
			RetrievePurchasesButton.whenToInvoke				= POINTER_INFO.INPUT_EVENT.TAP;
		}
		
		// Set the bottom banner to go the iStore when clicked on
		StartCoroutine(SetupBottomBanner());
		
		StartCoroutine(SetupDemoBannerForInput());
		
		if(Application.platform != RuntimePlatform.OSXEditor)
		{
			// The returned value isn't used; the call is skipped only in the macOS editor.
			int success = StopLightBinding.CreateGameManager();
		}
		
		// If this is the Spin All Menu, then also activate the correct panel
		if(bAlwaysActive)
		{
			// Menus that are always active open at once instead of waiting for an OpenInGameMenu
			// message.
			StartCoroutine(InitializeActivePanel());
			OnOpen();
		}
		
		// Setup the Return To Game button on each app
		// When clicking "Return To Game" the previous game's panel will display
		if(ReturnToGameButton != null)
		{
			ReturnToGameButton.Hide(true);
			ReturnToGameButton.controlIsEnabled = false;
		}
		
		// Put game menu at the back
		Vector3 vPos = transform.position;
		// A z of -200 is written straight to the world position.
		vPos.z = -200;
		transform.position = vPos;
		
		
		// Setup other buttons
		if(AllGamesButton != null)
		{
			AllGamesButton.scriptWithMethodToInvoke	= this;
			AllGamesButton.methodToInvoke			= "AllGames";
			AllGamesButton.whenToInvoke				= POINTER_INFO.INPUT_EVENT.TAP;
		}
			
		// Set the appropriate indices in all the Tabs and
		// their corresponding buttons (this is used when returning to game)
		UIStateToggleBtn UITemp;
		int iTab = -1;
		int iButton;
		foreach(GameMenuTab Tab in Tabs)
		{
			iButton = -1;
			iTab++;
			
			Tab.SetIndex(iTab);
			
			UITemp = Tab.GetMyTabButton();
			if(UITemp != null)
			{
				UITemp.scriptWithMethodToInvoke = Tab;
				UITemp.methodToInvoke			= "TabButtonClicked";
				UITemp.whenToInvoke				= POINTER_INFO.INPUT_EVENT.TAP;
			}
			
			// Indices start at zero within each tab, so for example the third button of the second
			// tab gets (1, 2).
			foreach(GameMenuButton Button in Tab.GetMyButtons())
			{
				iButton++;
				
				Button.SetIndices(iTab,iButton);
				
				UITemp = Button.GetMyButton();
				// Unlike tab buttons, every game button must have a UIStateToggleBtn, or this
				// throws.
				UITemp.scriptWithMethodToInvoke = Button;
				UITemp.methodToInvoke			= "ButtonClicked";
				UITemp.whenToInvoke				= POINTER_INFO.INPUT_EVENT.TAP;
			}
		}
		
		if(!bAlwaysActive)
		{
			// Close with 0 also broadcasts InGameMenuClosed, since this branch only runs when
			// bAlwaysActive is false.
			Close(0);
		}
		
		// Disable instant clicks
		StartCoroutine(AcceptButtonClicks());
		
	}
	
	void RetrievePurchases()
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		InAppPurchasingBehaviour.GetInstance().RetrievePurchases();
	}
	
	// Set up the Banner at the bottom of the screen
	// to go to the AppStore if clicked on
	IEnumerator SetupBottomBanner()
	{
		// Waits one frame before wiring the banner.
		yield return 1;
		
		if(BottomBanner != null)
		{
			BottomBanner.scriptWithMethodToInvoke = this;
			BottomBanner.methodToInvoke = "BottomBannerClicked";
			BottomBanner.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}
	}
	
	IEnumerator SetupDemoBannerForInput()
	{
		yield return new WaitForSeconds(0.5f);
		
		if(DemoBanner!=null)
			DemoBanner.controlIsEnabled = true;
	}
	
	IEnumerator AcceptButtonClicks()
	{
		yield return new WaitForSeconds(0.5f);
		
		ButtonClicksAccepted = true;
	}
	
	
	/////////////////////////////////////////////////////

	/* Step 5: Unlocking the Game */
	/* Fires when you unlock the game */
	/* Notes: Don't forget to add "bDemo = false" inside or before this */
	/////////////////////////////////////////////////////
	
	void Unlock()
	{
		
		bDemo = false;
		
		if(DemoBanner != null)
		{
			DemoBanner.controlIsEnabled = false;
			DemoBanner.Hide(true);
			if(DemoBannerLabel!=null)
				DemoBannerLabel.Hide(true);
			
			if(DemoBannerLabel2!=null)
				DemoBannerLabel2.Hide(true);
		}
		
		ReactivatePanel();
	}
	
	/////////////////////////////////////////////////////

	/* Step 7: Add the appropriate message members */
	/////////////////////////////////////////////////////
	
	protected virtual void OnEnable()
	{
		// Every listener added here has to be removed in OnDisable with the same delegate, or a
		// disabled menu keeps getting messages.
		Messenger<float>.AddListener(MessengerMessageType.OpenInGameMenu,Open);
		Messenger<float>.AddListener(MessengerMessageType.CloseInGameMenu,Close);
		Messenger<GameMenuButton>.AddListener(MessengerMessageType.GameMenuButtonClicked,MenuButtonClicked);
		Messenger<GameMenuTab>.AddListener(MessengerMessageType.GameMenuTabButtonClicked,MenuTabButtonClicked);
		
		
		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(PublicMessengerMessageType.GamePurchased,OnGamePurchased);
		
		Messenger<bool>.AddListener(MessengerMessageType.ProductListReceived,OnProductListReceived);
	}
	
	/////////////////////////////////////////////////////

	/* Step 7: Remove the appropriate message members */
	/////////////////////////////////////////////////////
	
	protected virtual void OnDisable()
	{
		Messenger<float>.RemoveListener(MessengerMessageType.OpenInGameMenu,Open);
		Messenger<float>.RemoveListener(MessengerMessageType.CloseInGameMenu,Close);
		Messenger<GameMenuButton>.RemoveListener(MessengerMessageType.GameMenuButtonClicked,MenuButtonClicked);
		Messenger<GameMenuTab>.RemoveListener(MessengerMessageType.GameMenuTabButtonClicked,MenuTabButtonClicked);
		
		
		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(PublicMessengerMessageType.GamePurchased,OnGamePurchased);
		
		Messenger<bool>.RemoveListener(MessengerMessageType.ProductListReceived,OnProductListReceived);
	}
	
	/////////////////////////////////////////////////////

	/* Step 6: Configuring the appropriate message members */
	/////////////////////////////////////////////////////
	
	void OnProductListReceived(bool b)
	{
		if(InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(GameType))
			{
				Unlock();
				return;
			}
						
			// DemoBanner is used without a null check here, unlike in DoDemoChecks.
			DemoBanner.Hide(false);
			if(UnlockUnavailableBanner!=null)
				UnlockUnavailableBanner.Hide(true);
			
			if(DemoBannerLabel2!=null)
			{
				DemoBannerLabel2.Hide(false);
				DemoBannerLabel2.Text = InAppPurchasingBehaviour.GetInstance().GetPriceOfGamePurchase(GameType);
				
				if(DemoBannerLabel!=null)
					DemoBannerLabel.Hide(false);
			}
			else
			if(DemoBannerLabel!=null)
			{	
				DemoBannerLabel.Hide(false);
				DemoBannerLabel.Text = InAppPurchasingBehaviour.GetInstance().GetPriceOfGamePurchase(GameType);
			}
	}
	
	void OnGamePurchased(InAppPurchasingBehaviour.GamePurchaseType Game)
	{
		// A purchase that arrives while the menu is closed is picked up by CheckUnlocked the next
		// time it opens.
		if(bOpen)
		{
			if(Game == GameType)
			{
				Unlock();
			}
		}
	}
	
	// Triggered by outside Scripts, eg. a Play/Pause Button
	protected virtual void Close(float f)
	{
		if(!bAlwaysActive)
		{
			// Only menus that aren't always active tell other scripts about opening and closing.
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.InGameMenuClosed,0.0f);
		}
		
		bOpen = false;
		
		SetStatus(false);
		
	}
	
	// Triggered by outside scripts, eg. a Play/Pause button
	// Displays Menu
	protected virtual void Open(float f)
	{
		if(CreditsLabel != null)
		{	
			CreditsLabel.Text = GameStateManagerBehaviour.GetCash().ToString();
		}
		
		if(!bAlwaysActive)
		{
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.InGameMenuOpened,0.0f);
		}
			
		// OnOpen runs before the panels are shown, so the unlock state is already current when the
		// buttons are drawn.
		OnOpen();
		
		bOpen = true;
		
		SetStatus(true);
		
		// Start a new thread so the activepanel's different from the current
		// game's active panel
			StartCoroutine(InitializeActivePanel());
	}
	
	// Activate/Deactivate the gameplay menu and all subsidiaries
	void SetStatus(bool s)
	{		
		if(s)
		{
			MenuInterfacePanel.BringIn();
		}
		else
		{
			MenuInterfacePanel.Dismiss();
		}
		
		UIStateToggleBtn Temp;
		foreach(GameMenuTab Tab in Tabs)
		{
			Temp = Tab.GetMyTabButton();
			
			if(Temp != null)
			{
				Temp.controlIsEnabled = s;
				Temp.Hide(!s);
			}
		}
		
		if(s)
		{
			for(int i=0;i<Tabs.Length;i++)
			{
				Tabs[i].GetMyPanel().BringIn();
			}
		}
		else
		{
			for(int i=0;i<Tabs.Length;i++)
			{
				Tabs[i].GetMyPanel().Dismiss();
			}
		}
	}
	
	// To be completed in each gameplay menu
	void ReturnToGame()
	{		
		Close(0);
		GameStateManagerBehaviour.Unpause();
	}
	
	void MakeAllButtonsInactive()
	{
		UIStateToggleBtn Ref;
		GameMenuButton[] Buttons;
		
		foreach(GameMenuTab Tab in Tabs)
		{
			Buttons = Tab.GetMyButtons();
			
			foreach(GameMenuButton Button in Buttons)
			{
				Ref = Button.GetMyButton();
				Ref.SetToggleState(1);
			}
		}
	}
	
	IEnumerator InitializeActivePanel()
	{
		// Two frames are skipped so that SetStatus's BringIn calls come first and ActivatePanel's
		// Dismiss calls are not undone by them.
		yield return 1;
		yield return 1;
		
		MakeAllButtonsInactive();
		
		if(GameMenuReturnToGameBehaviour.Instance.CanReturnToGame())
		{
			int iTab = GameMenuReturnToGameBehaviour.Instance.GetTab();
			int iButton = GameMenuReturnToGameBehaviour.Instance.GetButton();
			
			Debug.Log("iTab:"+iTab);
			Debug.Log("Tabs:"+Tabs.Length);
			
			// A stored tab past the end is clamped to the last tab. Negative values are not
			// checked.
			if(iTab>Tabs.Length-1)
			{
				Debug.Log("Fix - iTab becomes :"+(Tabs.Length-1));
				iTab = Tabs.Length-1;
			}
			
			TabToggled(iTab,false);
			
			SetTabButtons(iTab);
			
			ActivatePanel(iTab);
		}
		else
		{
			SetTabButtons(0);
			
			ActivatePanel(0);
		}
		
		// AllGames does nothing until this point, so it can't load before the panels are set up.
		AllGamesButtonEnabled = true;
	}
	
	void SetMenuButtons(int iTab,int iIndex)
	{
		GameMenuTab Tab = Tabs[iTab];
		
		GameMenuButton[] Buttons = Tab.GetMyButtons();
		
		bool bFinished = false;
		
		for(int c=0;c<Buttons.Length;c++)
		{
			if(c == iIndex)
			{
				// Toggle states used here: 0 is the selected button, 1 is unselected, 2 is greyed
				// out because it is locked in the demo.
				if(bDemo)
				{
					if(Buttons[c].IsAvailableInDemo())
					{
						bFinished = true;
						Buttons[c].GetMyButton().SetToggleState(0);
					}
					else
					{
						Buttons[c].GetMyButton().SetToggleState(2);
					}
				}
				else
				{
					bFinished = true;
					Buttons[c].GetMyButton().SetToggleState(0);
				}
			}
			else
			{
				if(bDemo)
				{
					if(Buttons[c].IsAvailableInDemo())
					{
						Buttons[c].GetMyButton().SetToggleState(1);
					}
					else
					{
						Buttons[c].GetMyButton().SetToggleState(2);
					}
				}
				else
				{
					Buttons[c].GetMyButton().SetToggleState(1);
				}
			}
		}
		
		// If the wanted index is locked or past the end, the first button is shown as selected
		// instead, even when it is locked itself. This needs at least one button.
		if(!bFinished)
		{
			Buttons[0].GetMyButton().SetToggleState(0);
		}
	}
	
	void SetTabButtons(int iIndex)
	{
		for(int i=0;i<Tabs.Length;i++)
		{
			UIStateToggleBtn UITemp = Tabs[i].GetMyTabButton();
			if(UITemp != null)
			{
				if(i == iIndex)
					continue;
				
				UITemp.SetToggleState(1);
			}
		}
	}
	
	// Turns off all buttons, then activates whichever on
	void ToggleHandsButtons(UIStateToggleBtn On)
	{
		
		foreach(GameMenuTab Tab in Tabs)
		{
			UIStateToggleBtn TempButton = Tab.GetMyTabButton();
			
			if(TempButton != null)
			{
				if(TempButton != On)
				{
					// Only buttons in "Active" or "Inactive" get toggled, so a "Disabled" tab
					// stays as it is.
					if(TempButton.StateName == "Active")
					{
						TempButton.ToggleState();
						if(Tab.TabButton2!=null)
						{
							Debug.Log("Off");
							Tab.TabButton2.OnLabel.Hide(true);
							Tab.TabButton2.OffLabel.Hide(false);
						}
					}
				}
				else	
				{
					if(TempButton.StateName == "Inactive")
					{
						TempButton.ToggleState();
						if(Tab.TabButton2!=null)
						{
							Debug.Log("On");
							Tab.TabButton2.OnLabel.Hide(false);
							Tab.TabButton2.OffLabel.Hide(true);
						}
					}
				}
			}
		}
	}
	
	void ReactivatePanel()
	{
		ActivatePanel(ActivePanel);
	}
	
	void ActivatePanel(int iIndex)
	{
		// The index is remembered so Unlock can redraw the same panel with its locked buttons
		// enabled.
		ActivePanel = iIndex;
		
		for(int i=0;i<Tabs.Length;i++)
		{
			if(i==iIndex)
				((UIPanelBase)Tabs[i].GetMyPanel()).BringIn();
			else
				((UIPanelBase)Tabs[i].GetMyPanel()).Dismiss();
		}
		
		if(GameMenuReturnToGameBehaviour.Instance.CanReturnToGame())
		{
			SetMenuButtons(iIndex,GameMenuReturnToGameBehaviour.Instance.GetButton());
		}
		else
		{
			SetMenuButtons(iIndex,0);
		}
	}
	
	
	// Tab's Index
	public void TabToggled(int iIndex)
	{
		TabToggled(iIndex,true);
	}
	
	public void TabToggled(int iIndex,bool PlayClick)
	{
		Debug.Log("TabToggled: " + iIndex + " Number of tabs: " + Tabs.Length);
		
		UIStateToggleBtn UITemp = Tabs[iIndex].GetMyTabButton();
		
		if(UITemp != null)
		{
			if(UITemp.StateName != "Disabled")
			{
				if(PlayClick)
				{
					AudioManagerBehaviour.PlayButtonClick();
				}
				
				ToggleHandsButtons(Tabs[iIndex].GetMyTabButton());
				ActivatePanel(iIndex);
			}
		}
	}
	
	// Clicking on non-id buttons
	public void MenuButtonClicked(GameMenuButton B)
	{
		ButtonClicked(B.GetTabIndex(),B.GetButtonIndex());
	}
	
	// Initially coded for the "Play All Spins" Screen
	// to be used directly from its menu
	public void ButtonClicked(int iTab,int iButton)
	{
		if(ButtonClicksAccepted)
		{
			// Both indices must be in range for Tabs and that tab's Buttons, or this throws.
			GameMenuButton Button = Tabs[iTab].GetMyButtons()[iButton];
			
			// Demo mode is set only when the chosen game is locked, so games available in the demo
			// load fully even before a purchase.
			bool bDemoMode = bDemo && !Button.IsAvailableInDemo();
			
			Messenger<bool>.Broadcast(MessengerMessageType.SetDemoMode,bDemoMode);
			
			// The choice is recorded before loading, so the next menu reopens on this tab and
			// button.
			Messenger<ReturnToGameInfo>.Broadcast(MessengerMessageType.SetReturnToGame, new ReturnToGameInfo(iTab,iButton));
			
			if(bDemoMode) // For Greying out demo actived products that are selected, but are locked.
			{
				Button.GetMyButton().SetToggleState(2);
			}
			else
			{
				// Deactivate all other buttons in the same panel
				foreach(GameMenuButton OtherButton in Tabs[ActivePanel].GetMyButtons())
				{
					UIStateToggleBtn Ref = OtherButton.GetMyButton();

					if(Ref != Button.GetMyButton())
					{
						if(bDemo)
						{
							if(!OtherButton.IsAvailableInDemo())
							{
								Ref.SetToggleState(2);
							}
							else
							{
								Ref.SetToggleState(1);
							}
						}
						else
						{
							Ref.SetToggleState(1);
						}
					}
					else
					{
						Ref.SetToggleState(0);
					}
				}
			}
			
			if(!bLoading)
			{
				// Stop all music & sound
				AudioManagerBehaviour.StopAll();
				AudioManagerBehaviour.PlayButtonClick();
				
				// Load up game specific assets, videos etc.
				// Free up memory, then load level
				
				if(bLoadSeparateScenes)
				{
					bLoading = true;
					Messenger<string>.Broadcast(MessengerMessageType.SetLoadingScreenScene,Button.GetLevelToLoad());
					Debug.Log("Finished Loading");
					bLoading = false;
				}
				else
				// Play all levels loaded via the mother
				{
					bLoading = true;
					
					// We need to set the Handcount & gametype now
					SceneSettingsBehaviour.SetHandCount(Button.HandCount);
					SceneSettingsBehaviour.SetGameType(Button.GameType);

					SceneManagerBehaviour.UseLoadedScene(AllLevelsSceneName,Button.HandCount,Button.GameType);
					Debug.Log("Finished Loading");
					bLoading = false;
					// The game object is renamed after the scene has been handed over.
					gameObject.name = "BigglyBoo";
				}
			}
		}
	}
	
	public void MenuTabButtonClicked(GameMenuTab T)
	{
		int i=T.GetIndex();
		
		TabButtonToggled(i);
	}
	
	// Tab's index
	public void TabButtonToggled(int i)
	{
		UIStateToggleBtn UITemp = Tabs[i].GetMyTabButton();
	
		if(UITemp != null)
		{
			if(UITemp.StateName != "Disabled")
			{
				AudioManagerBehaviour.PlayButtonClick();
				ToggleHandsButtons(Tabs[i].GetMyTabButton());
				ActivatePanel(i);
			}
		}
	}
	
	public virtual void BottomBannerClicked()
	{
		// The site is opened only when a network is reachable. Otherwise the tap does nothing.
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL("http://www.cardsite.example/ipad/bestofvp");
		}
	}
	
	public void ReturnToGameButtonClicked()
	{
		AudioManagerBehaviour.PlayButtonClick();
		ReturnToGame();
	}
	
	private void PollAndroidInput()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			
			// Scene names are compared in lower case. A "_root" scene goes back to the top-level
			// scene, and a game scene goes back to its family's root. Any other name only hides
			// the ads.
			string sCurrentLevel = Application.loadedLevelName.ToLower();
						
			if(sCurrentLevel.IndexOf("_root") != -1)
			{
				TapItAndroidPlugin.HideAllAds();
				Application.LoadLevel("iMotherAndroid");
			}
			else
			{
				TapItAndroidPlugin.HideAllAds();
				if(sCurrentLevel.IndexOf("android3510_") != -1)
				{
					Application.LoadLevel("android3510_root");
				}
				else if(sCurrentLevel.IndexOf("androidspin_") != -1)
				{
					Application.LoadLevel("androidspin_root");
				}
				else if(sCurrentLevel.IndexOf("androidstp3510_") != -1)
				{
					Application.LoadLevel("AndroidSTP3510_Root");
				}
				
			}
		}
	}
	
}
