/*
 * Drives a Unity menu screen with a scrolling list of games, a detail area with buy and play
 * buttons, a sound toggle and a login panel. Awake wires each button's tap to a handler on this
 * component by method name and fills the scroller from MiniButtons. Each time the scroller snaps
 * to an item, ScrollerSnapped copies that item's title, description, game and price into the
 * labels and into CurrentGame. Buy, Play and the purchase and refund messages then act on
 * CurrentGame. Login goes through LoginSystem, and bLoggingIn blocks a second attempt or a cancel
 * until a two-second close finishes.
 */
using UnityEngine;
using System.Collections;

public class NewMotherApp : MonoBehaviour
{
    
    public UIScrollList Scroller;
    /// <summary>
    /// One entry per game; FillScroller makes each array position that item's scroller index, and
    /// GetGameIndex and ReturnGameTypeFromString search this array.
    /// </summary>
    public NewMotherAppMiniButton[] MiniButtons;
	public UIButton LeftButton;
	public UIButton RightButton;
    public UIButton RetrievePurchasesButton;
    public UIButton LoginBanner;
    public UIButton LoggedInBanner;
    public SpriteText UsernameLabel;
    public UIButton NoNetBanner;
    public UIButton LoginButton;
    public UIButton CancelButton;
    public UIButton UsernameButton;
    public UIButton PasswordButton;
    public UIButton ForgotPasswordButton;
    public UITextField UsernameTextfield;
    public UITextField PasswordTextfield;
    public UIButton signupButton;
	public UIButton LoginVPLogoButton;
	public UIButton AboutPlayerClubButton;
    public UIButton AboutVideoPokerButton;
	public UIStateToggleBtn soundButton;
	public SpriteText LoginStatusLabel;
	public SpriteText TotalGamesLabel;
	public SpriteText CurrentGameLabel;
	

    public UIButton BuyButton;
    public UIButton PlayButton;
    public SpriteText BuyLabel1;
	public SpriteText BuyLabel2;
    public UIButton VPButton;
	
    public SpriteText TitleLabel;
    public SpriteText DescriptionLabel;
    public SpriteText DescriptionLabel2;
    public PackedSprite NewSprite;
    public UIPanelManager PanelManager;
    public UIPanel MotherPanel;
    public UIPanel LoginPanel;
    
    /// <summary>
    /// True from a submitted login until DelayClose finishes; LoginButtonClicked and
    /// CancelButtonClicked do nothing while it is set.
    /// </summary>
    protected bool bLoggingIn = false;
    /// <summary>
    /// Set only by a successful OnLogin and never cleared in this class.
    /// </summary>
    protected bool bLoggedIn = false;

    /// <summary>
    /// Index of the shown item, kept by ScrollerSnapped, the arrow buttons and ScrollToItem.
    /// </summary>
    protected int ScrollerIndex=0;
    /// <summary>
    /// Game of the snapped item; Buy, Play and the purchase message handlers all act on it.
    /// </summary>
    protected InAppPurchasingBehaviour.GamePurchaseType CurrentGame;
    /// <summary>
    /// Sprite of the snapped item; ScrollerSnapped hides the previous one so only this one is
    /// visible.
    /// </summary>
    protected UIButton CurrentSprite;
    protected bool bLoading = false;

    /// <summary>
    /// Sent as the src value in every external link this screen opens.
    /// </summary>
    protected string DevType = "androidp";
	#region Startup Functions

    /// <summary>
    //  Hooks up the buttons and calls fill scroller
    /// </summary>
    private void Awake()
    {
        // Handlers are bound by name, so each string must match its method's name exactly, or the
        // tap has no handler.
        VPButton.scriptWithMethodToInvoke = this;
        VPButton.methodToInvoke = "VPButtonClicked";
        VPButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
        
        LeftButton.methodToInvoke = "LeftButtonClicked";
        LeftButton.scriptWithMethodToInvoke = this;
        LeftButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
        RightButton.methodToInvoke = "RightButtonClicked";
        RightButton.scriptWithMethodToInvoke = this;
        RightButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
        
        LoginBanner.methodToInvoke = "LoginBannerClicked";
        LoginBanner.scriptWithMethodToInvoke = this;
        LoginBanner.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
        CancelButton.methodToInvoke = "CancelButtonClicked";
        CancelButton.scriptWithMethodToInvoke = this;
        CancelButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
        LoginButton.methodToInvoke = "LoginButtonClicked";
        LoginButton.scriptWithMethodToInvoke = this;
        LoginButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;

        signupButton.scriptWithMethodToInvoke = this;
        signupButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
        signupButton.methodToInvoke = "SelectSignUp";

        RetrievePurchasesButton.methodToInvoke = "RetrievePurchasesButtonClicked";
        RetrievePurchasesButton.scriptWithMethodToInvoke = this;
        RetrievePurchasesButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
        UsernameButton.methodToInvoke = "UsernameButtonClicked";
        UsernameButton.scriptWithMethodToInvoke = this;
        UsernameButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
        PasswordButton.methodToInvoke = "PasswordButtonClicked";
        PasswordButton.scriptWithMethodToInvoke = this;
        PasswordButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
        ForgotPasswordButton.methodToInvoke = "ForgotPasswordButtonClicked";
        ForgotPasswordButton.scriptWithMethodToInvoke = this;
        ForgotPasswordButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
        PlayButton.methodToInvoke = "PlayButtonClicked";
        PlayButton.scriptWithMethodToInvoke = this;
        PlayButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;

        BuyButton.methodToInvoke = "BuyButtonClicked";
        BuyButton.scriptWithMethodToInvoke = this;
        BuyButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;

        // The snap callback fills the detail area, so it must be registered before FillScroller
        // scrolls to the first item.
        Scroller.AddItemSnappedDelegate(ScrollerSnapped);

		// Only these three optional buttons are null-checked; the others above must be assigned in
		// the scene.
		if(LoginVPLogoButton != null)
		{
			LoginVPLogoButton.methodToInvoke = "VPButtonClicked";
			LoginVPLogoButton.scriptWithMethodToInvoke = this;
			LoginVPLogoButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}
		
		if(AboutPlayerClubButton != null)
		{
			AboutPlayerClubButton.methodToInvoke = "SelectAboutPlayerClub";
			AboutPlayerClubButton.scriptWithMethodToInvoke = this;
			AboutPlayerClubButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}

        if(AboutVideoPokerButton != null)
        {
            AboutVideoPokerButton.methodToInvoke = "SelectAboutVideoPoker";
            AboutVideoPokerButton.scriptWithMethodToInvoke = this;
            AboutVideoPokerButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
        }

        FillScroller();
    }
    
    private void Start()
	{
		// A stored volume of 0 means muted and shows toggle state 1; any other stored value shows
		// state 0.
		if(soundButton != null)
		{	
			
			if(PlayerPrefs.HasKey("AudioVolume"))
			{
				int iVolume = PlayerPrefs.GetInt("AudioVolume");
				Debug.Log("AV is "+iVolume);
				AudioManagerBehaviour.SetVolume(iVolume);
				if(iVolume == 0)
				{
					soundButton.SetToggleState(1);
				}else{
					soundButton.SetToggleState(0);
				}
			}else{
				// With no stored volume, sound starts on at volume 2 and that value is saved for
				// later starts.
				soundButton.SetToggleState(0);
				AudioManagerBehaviour.SetVolume(2);
				PlayerPrefs.SetInt("AudioVolume", 2);
				
			}
			
			soundButton.methodToInvoke = "ToggleSound";
			soundButton.scriptWithMethodToInvoke = this;
			soundButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}
	}
	
	private void ToggleSound()
	{
		AudioManagerBehaviour.PlayButtonClick();
		Debug.Log("State is "+soundButton.StateNum);
		// StateNum 1 is read as muted; saving 0 or 2 keeps the choice for Start on the next
		// launch.
		if(soundButton.StateNum == 1)
		{
			AudioManagerBehaviour.SetVolume(0);
			PlayerPrefs.SetInt("AudioVolume", 0);
		}else{
			AudioManagerBehaviour.SetVolume(2);
			PlayerPrefs.SetInt("AudioVolume", 2);
		}
	}

    protected virtual void VPButtonClicked()
    {
        // Does nothing, not even the click sound, when no network is reachable.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            AudioManagerBehaviour.PlayButtonClick();
            Application.OpenURL("http://www.links.example/app/link?src=" + DevType + "&dest=main");
        }
    }

    /// <summary>
    /// Opens the same destination as VPButtonClicked.
    /// </summary>
    protected virtual void SelectAboutVideoPoker()
    {
        if(Application.internetReachability != NetworkReachability.NotReachable)
        {
            AudioManagerBehaviour.PlayButtonClick();
            Application.OpenURL("http://www.links.example/app/link?src="+DevType+"&dest=main");
        }
    }
	protected virtual void SelectAboutPlayerClub()
	{
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            AudioManagerBehaviour.PlayButtonClick();
            Application.OpenURL("http://www.links.example/app/link?src="+DevType+"&dest=club");
        }
	}

    void BuyButtonClicked()
    {
        // If no price is available for CurrentGame, the tap is ignored without a click sound.
        if (!InAppPurchasingBehaviour.GetInstance().CanGetPriceOfGamePurchase(CurrentGame))
        {
            return;
        }
        AudioManagerBehaviour.PlayButtonClick();
        // The unlock result arrives later as a GamePurchased message, which OnGameUnlocked
        // handles.
        InAppPurchasingBehaviour.GetInstance().UnlockGame(CurrentGame);
    }

    public void PlayButtonClicked()
    {
        AudioManagerBehaviour.PlayButtonClick();
        PlayGame(CurrentGame);
    }

    private void OnEnable()
    {
        // Listeners are added here and removed in OnDisable in matching pairs, so a disabled
        // screen gets no purchase updates.
        PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(PublicMessengerMessageType.GamePurchased, OnGameUnlocked);
        PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(PublicMessengerMessageType.GameRefunded, OnGameLocked);
        Messenger<bool>.AddListener(MessengerMessageType.ProductListReceived, OnProductListReceived);
    }

    private void OnDisable()
    {
        PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(PublicMessengerMessageType.GamePurchased, OnGameUnlocked);
        PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(PublicMessengerMessageType.GameRefunded, OnGameLocked);
        Messenger<bool>.RemoveListener(MessengerMessageType.ProductListReceived, OnProductListReceived);
    }

    void OnProductListReceived(bool b)
    {
        // Refreshes the buy area for the shown game once prices are known; the bool argument is
        // not read.
        if (InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(CurrentGame))
        {
            HideBuy();
        }else{
            ShowBuy();
            BuyButton.spriteText.Text = InAppPurchasingBehaviour.GetInstance().GetPriceOfGamePurchase(CurrentGame);
        }
    }

    void OnGameLocked(InAppPurchasingBehaviour.GamePurchaseType G)
    {
        Debug.Log("Game Locked!");
        // Acts only when the refunded game is the one being shown.
        if (CurrentGame == G)
        {
            ShowBuy();
        }
    }

    void OnGameUnlocked(InAppPurchasingBehaviour.GamePurchaseType G)
    {
        Debug.Log("Game Unlocked!");

        if ( CurrentGame == G)
        {
            HideBuy();
        }
    }

    /// <summary>
    /// The four elements are shown and hidden together; DescriptionLabel2 holds the buy
    /// instructions.
    /// </summary>
    void HideBuy()
    {
        BuyButton.Hide(true);
        BuyLabel1.Hide(true);
		BuyLabel2.Hide(true);
        DescriptionLabel2.Hide(true);
    }

    void ShowBuy()
    {
        BuyButton.Hide(false);
        BuyLabel1.Hide(false);
		BuyLabel2.Hide(false);
        DescriptionLabel2.Hide(false);
    }

    void ScrollerSnapped(IUIListObject I)
    {
        
		
		// List items that are not containers are ignored.
		UIListItemContainer gObj = I as UIListItemContainer;
		
		if(gObj != null)
		{
            // The container is expected to carry a NewMotherAppMiniButton; its fields feed every
            // label below.
            NewMotherAppMiniButton M = gObj.gameObject.GetComponent<NewMotherAppMiniButton>();
            

            TitleLabel.Text = M.Title;
            DescriptionLabel.Text = M.Description;
            // The two texts differ only in whether Training Mode is listed as a purchased feature.
            if (M.HasStoplight)
            {
                DescriptionLabel2.Text = "Hit PLAY NOW to play free Jacks or Better, or hit BUY NOW to purchase all game variations and to enable the PICK and Training Mode features";
            }else {
                DescriptionLabel2.Text = "Hit PLAY NOW to play free Jacks or Better, or hit BUY NOW to purchase all game variations and to enable the PICK feature";
            }

            ScrollerIndex = M.GetIndex();
            // The previous item's sprite is hidden before switching, so only one sprite shows at a
            // time.
            if (CurrentSprite != null)
            {
                CurrentSprite.Hide(true);
            }
            CurrentSprite = M.Sprite;
            // Tapping the item's sprite starts the game just as the Play button does.
            CurrentSprite.methodToInvoke = "PlayButtonClicked";
            CurrentSprite.scriptWithMethodToInvoke = this;
            CurrentSprite.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
            if (CurrentSprite != null)
            {
                CurrentSprite.Hide(false);
            }

            // Shown 1-based next to TotalGamesLabel, e.g. index 0 reads 1.
            CurrentGameLabel.Text = (M.GetIndex()+1).ToString();
            CurrentGame = M.Game;
            Debug.Log("IsGameUnlocked?" + M.Game);
            // Chooses the buy area from the unlock state; when locked, the button text becomes the
            // store price.
            if (InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(M.Game))
            {
                HideBuy();
            }else{
                Debug.Log("Game Not Bought!");
                ShowBuy();
                BuyButton.spriteText.Text = InAppPurchasingBehaviour.GetInstance().GetPriceOfGamePurchase(M.Game);
            }

            if (M.bNew)
            {
                NewSprite.Hide(false);
            }else{
                HideNew();
            }
        }
    }

    public void HideNew()
    {
        NewSprite.Hide(true);
    }
	#endregion
	
	#region Scroller Control Functions
	public int GetCurrentItem()
	{
		return ScrollerIndex;
	}
	
	/// <summary>
	/// Sets the index at once, scrolls over 0.25 seconds and selects the item; the snap callback
	/// then refreshes the detail area.
	/// </summary>
	public void ScrollToItem(int i)
    {
		ScrollerIndex = i;
        Scroller.ScrollToItem(i, 0.25f);
        Scroller.SetSelectedItem(i);
    }

	public void LeftButtonClicked()
	{
		// Stops at the first item; only the scroll moves here, and the details update when the
		// scroller snaps.
		if(ScrollerIndex > 0)
		{
			ScrollerIndex--;
			Scroller.ScrollToItem(ScrollerIndex, 0.25f);
		}
	}
	public void RightButtonClicked()
	{
		// Stops at the last item, e.g. with three items the index never passes 2.
		if(ScrollerIndex < Scroller.Count-1)
		{
			ScrollerIndex++;
			Scroller.ScrollToItem(ScrollerIndex, 0.25f);
		}
	}
    
    private void FillScroller()
    {
        int i = 0;
        // Items are added in array order, and each gets its position as its index.
        foreach(NewMotherAppMiniButton T in MiniButtons)
        {
            Scroller.AddItem(T.GetItem(this));
            T.SetIndex(i);
            i++;
        }
		// After the loop, i equals the number of games.
		TotalGamesLabel.Text = i.ToString();
        int g = 0;
        // Picks the starting item in one of three ways: the numeric LastGamePlayed key, else the
        // LastGameNamePlayed key, else item 1.
        if(PlayerPrefs.HasKey("LastGamePlayed"))
        {
            g = PlayerPrefs.GetInt("LastGamePlayed");
            // A stored number past the end of the array falls back to 0.
            if(g >= MiniButtons.Length)
            {
                g=0;
            }
            // Stored values 0, 1 and 2 map to the array positions of three game types; other
            // in-range values are used directly, e.g. a stored 4 with six games scrolls to item 4.
            switch(g)
            {
                case 0:
                    g = GetGameIndex(InAppPurchasingBehaviour.GamePurchaseType.iPhoneVP3510);
                    break;
                case 1:
                    g = GetGameIndex(InAppPurchasingBehaviour.GamePurchaseType.iPhoneSpin);
                    break;
                case 2:
                    g = GetGameIndex(InAppPurchasingBehaviour.GamePurchaseType.iPhoneSTP3510);
                    break;
            }
            // Turns the numeric key into a name key and deletes it, so later starts use the name
            // path.
            PlayerPrefs.SetString("LastGameNamePlayed", MiniButtons[g].Game.ToString());
            
            PlayerPrefs.DeleteKey("LastGamePlayed");
            Scroller.ScrollToItem(g, 0.25f);
        }else if(PlayerPrefs.HasKey("LastGameNamePlayed"))
        {
            // An unmatched name yields VP3510, and GetGameIndex returns 0 if that game is not in
            // the array.
            int i2 = GetGameIndex(ReturnGameTypeFromString(PlayerPrefs.GetString("LastGameNamePlayed")));
            Scroller.ScrollToItem(i2, 0.25f);
        }else{
            Scroller.ScrollToItem(1, 0.25f);
        }

        ShowCorrectBanner();
        
    }
    /// <summary>
    /// Returns the first match, or 0 when none matches, so unknown games land on the first item.
    /// </summary>
    protected int GetGameIndex(InAppPurchasingBehaviour.GamePurchaseType gameType)
    {
        for(var x=0; x<MiniButtons.Length; x++)
        {
            if(MiniButtons[x].Game == gameType)
            {
                return x;
            }
        }
        return 0;
    }

    /// <summary>
    /// Matches on the enum's name text, as saved in LastGameNamePlayed.
    /// </summary>
    protected InAppPurchasingBehaviour.GamePurchaseType ReturnGameTypeFromString(string gameType)
    {
        for (var x = 0; x < MiniButtons.Length; x++)
        {
            if (MiniButtons[x].Game.ToString() == gameType)
            {
                return MiniButtons[x].Game;
            }
        }
        return InAppPurchasingBehaviour.GamePurchaseType.VP3510;
    }
	#endregion
	#region Banner Button Functions

    private void RetrievePurchasesButtonClicked()
    {
        AudioManagerBehaviour.PlayButtonClick();
        InAppPurchasingBehaviour.GetInstance().RetrievePurchases();
    }

    void LoginBannerClicked()
    {
        // Swaps to the login panel, fills the username from the saved login_username value and
        // clears the password.
        PanelManager.DismissImmediate();
        PanelManager.BringInImmediate(LoginPanel);
        UsernameTextfield.controlIsEnabled = true;
        int i=0;
        UsernameTextfield.SetInputText(PlayerPrefs.GetString("login_username"), ref i);
        PasswordTextfield.controlIsEnabled = true;
        PasswordTextfield.Text = string.Empty;
        
    }
    void CancelButtonClicked()
    {
        // Ignored while a login is pending, so the panel stays open until DelayClose closes it.
        if (!bLoggingIn)
        {
            LoginStatusLabel.Text = string.Empty;
            PanelManager.DismissImmediate();
            PanelManager.BringInImmediate(MotherPanel);
            ShowCorrectBanner();
        }
        
    }

    void ShowCorrectBanner()
    {
        // Three states: no network shows only NoNetBanner; logged in shows the name and
        // LoggedInBanner; otherwise the login banner shows and is enabled.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (LoginSystem.IsLoggedIn())
            {
                UsernameLabel.Hide(false);
                UsernameLabel.Text = LoginSystem.GetLoginName();
                LoggedInBanner.Hide(false);
                LoginBanner.Hide(true);
                NoNetBanner.Hide(true);
            }
            else
            {
                LoginBanner.Hide(false);
                LoginBanner.controlIsEnabled = true;
                LoggedInBanner.Hide(true);
                UsernameLabel.Hide(true);
                NoNetBanner.Hide(true);
            }
        }
        else
        {
            NoNetBanner.Hide(false);
            LoggedInBanner.Hide(true);
            UsernameLabel.Hide(true);
            LoginBanner.Hide(true);
        }
    }
    void ShowCorrectBanner(bool b)
    {
        // Hides and disables the login banner only when bLoggedIn is set; otherwise nothing
        // changes.
        if (bLoggedIn)
        {
            LoginBanner.Hide(true);
            LoginBanner.controlIsEnabled = false;
            NoNetBanner.Hide(true);
        }
    }
    void UsernameButtonClicked()
    {

    }
    void PasswordButtonClicked()
    {

    }
    void ForgotPasswordButtonClicked()
    {

        // The click sound plays even offline, unlike VPButtonClicked, but the page opens only with
        // a network.
        AudioManagerBehaviour.PlayButtonClick();
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL("http://www.links.example/app/link?src="+DevType+"&dest=password");
        }
    }

    void SelectSignUp()
    {
        AudioManagerBehaviour.PlayButtonClick();
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL("http://www.links.example/app/link?src="+DevType+"&dest=join");
        }
    }
    void LoginButtonClicked()
    {
        if (!bLoggingIn)
        {
            string username = UsernameTextfield.text;
            string password = PasswordTextfield.text;
            // If either field is empty, both are cleared and a prompt is shown instead of posting.
            if (username == string.Empty || password == string.Empty)
            {
                UsernameTextfield.Text = string.Empty;
                PasswordTextfield.Text = string.Empty;
                LoginStatusLabel.Text = "Please enter email address and password!";
            }
            else
            {
                LoginStatusLabel.Text = "Logging In...";
                // The flag is set and the fields are locked before posting, so edits and repeat
                // taps cannot change a pending login.
                bLoggingIn = true;
                UsernameTextfield.controlIsEnabled = false;
                PasswordTextfield.controlIsEnabled = false;
                // Subscribing before PostLogin ensures the result is received even if it is raised
                // during the call.
                LoginSystem.OnLogin += OnLogin;
                LoginSystem.PostLogin(UsernameTextfield.text, PasswordTextfield.text);
            }
        }
    }
    void OnLogin(string Result)
    {
        // Unsubscribing first means a later login does not call this handler twice.
        LoginSystem.OnLogin -= OnLogin;
        // An empty result or exactly "success=0" counts as failure; any other text counts as
        // success.
        if (Result == string.Empty || Result == "success=0")
        {
            LoginStatusLabel.Text="Login Failed!";
           
            // Both outcomes show their status for two seconds before the panel closes.
            StartCoroutine(DelayClose(2.0f));


        }
        else
        {
            bLoggedIn = true;
            LoginStatusLabel.Text="Login Complete!";
            StartCoroutine(DelayClose(2.0f));

        }
    }
    IEnumerator DelayClose(float Delay)
    {
        yield return new WaitForSeconds(Delay);
        // Clearing the flag here re-enables login and cancel only after the status has been shown.
        bLoggingIn = false;

        
        LoginStatusLabel.Text=string.Empty;
        PanelManager.DismissImmediate();
        PanelManager.BringInImmediate(MotherPanel);
        ShowCorrectBanner();
        // When bLoggedIn is set, this overrides the banner choice above, so the login banner stays
        // hidden and disabled even if LoginSystem does not report a login.
        if (bLoggedIn)
        {
            LoginBanner.Hide(true);
            LoginBanner.controlIsEnabled = false;
        }
    }
	#endregion
	
	#region Generic Functions
    protected virtual void PlayGame(InAppPurchasingBehaviour.GamePurchaseType GameType)
    {
        Debug.Log("Play Game:" + GameType);
        // Starting a game is requested by broadcasting NewGameStarted; subclasses can override
        // this method.
        Messenger<InAppPurchasingBehaviour.GamePurchaseType>.Broadcast(MessengerMessageType.NewGameStarted, GameType);

        if (!bLoading)
        {
            InAppPurchasingBehaviour.GamePurchaseType G = GameType;
            bLoading = false;
        }
    }

    void Update()
    {
        // Escape, which Unity also reports for the Android back button, quits the application.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
	#endregion

}
