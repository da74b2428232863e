/*
 * Runs the on-screen controls and money readouts of a card game's play screen. Start links each
 * assigned button to a method of this class by name, restores the saved volume, hides the win and
 * draw controls and builds the win-digit sprites. OnEnable and OnDisable add and remove the same
 * set of message listeners, and the game logic drives the screen through them. Credits and wins
 * are drawn either as one sprite per digit or as text labels. Winnings count up frame by frame in
 * a coroutine that commits the new cash only when it ends. Pausing saves the enabled flag of most
 * controls into private fields and disables them, and resuming writes those fields back.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// General Play Screen Interface System
/// 
/// The basic system consists of:
/// -Buttons
/// -A Cash Labels
/// -A Win label with graphic
/// -A Game Over label with graphic
/// 
/// All these attributes are optional, 
/// and any unspecified attributes will just be ignored
/// 
/// </summary>
public class PlayScreenInterfaceBehaviour : MonoBehaviour
{
    /// <summary>
    /// Number of digit positions in the win readout. CreateWinMoneySprites and HideWinMoneyLabel
    /// use a literal 6 for the same bound, so changing this value alone leaves the sprite grid and
    /// those loops at six.
    /// </summary>
    private const int NumDigits = 6;

    private const float RollUpSpeed = 6.0f;
    private const float MinRollUpDuration = 0.5f;

    //Button attributes
    public UIButton		DrawButton;
    public UIButton		DealButton;
	public UIButton		JamButton;
    /// <summary>
    /// Multi-state toggles. Their StateNum is passed straight to the game state manager as the
    /// speed or volume setting.
    /// </summary>
    public UIStateToggleBtn SpeedButton;
    public UIStateToggleBtn TurboButton;
    public UIStateToggleBtn VolumeButton;
    public UIButton		MoreGamesButton;
	public UIButton		PickButton;
	public UIButton		AboutButton;
	public UIButton		BigMoreGamesButton;
	public UIButton		PayTableHelpButton;
	public UIButton		SeePaysButton;
	public UIButton		PoweredByVPButton;
	public UIButton		BuyButton;
	public SpriteText 	BuyLabel;
	public UIButton		HelpButton;
	
	/// <summary>
	/// Becomes true once this game's purchase is known to be unlocked. While it is true the buy
	/// button and label stay hidden, and the pause logic leaves the buy button alone.
	/// </summary>
	protected bool bBought;

    public SpriteText   GameOverLabel;

    public SpriteText BetLabel;
    /// <summary>
    /// When true, SetTotalBet puts the word "Bet " in front of the bet text.
    /// </summary>
    public bool PrefaceBetWithBetWord = true;

    private GameObject[] BetSprites;

    /// <summary>
    /// When true, SetupButtons neither links the deal button nor applies the zero-cash check to it,
    /// so pressing it calls nothing here. The Deal message can still start a deal.
    /// </summary>
    public bool ignoreDealButtonClick = false;

    /// <summary>
    /// The purchase type this screen sells and checks. OnBuy ignores purchase messages for any
    /// other type.
    /// </summary>
    public InAppPurchasingBehaviour.GamePurchaseType gameType = InAppPurchasingBehaviour.GamePurchaseType.BlackJack;

    /// <summary>
    /// Chooses between digit sprites built from NumberSprites and plain text. When false,
    /// CreditsLabel and WinLabelLabel must be assigned, because SetCash and ShowWinMoneyLabel write
    /// to them without a null check.
    /// </summary>
    public bool UseSpritesForNumbers = true;
    public bool UseTurboSpeed;

    /// <summary>
    /// Passed to SetGameSpeed together with the turbo toggle's state.
    /// </summary>
    public float NonTurboSpeed = 0.03f;

    /// <summary>
    /// Added to the sprite positions of the credit and win digits. HideAds moves CreditPosOffsetY
    /// by 90 on each call.
    /// </summary>
    public float CreditPosOffsetX;
    public float CreditPosOffsetY;
    public float WinPosOffsetX;
    public float WinPosOffsetY;

    /// <summary>
    /// Screen x around which the win digits are centred when bCenterWinText is true.
    /// </summary>
    public float bCenterX = 480.0f;

    /// <summary>
    /// Digit prefabs indexed by digit value, so element 3 must draw a 3. Both readouts instantiate
    /// from this array.
    /// </summary>
    public UnityEngine.Object[] NumberSprites;
    /// <summary>
    /// Credit digit objects from the last SetCash call. The next call destroys and rebuilds them.
    /// </summary>
    protected GameObject[] CreditsSprites;

    public SpriteText   CreditsLabel;
    public SpriteText   WinLabelLabel;

    public PackedSprite  WinLabel;
    /// <summary>
    /// Records which digit sprite is visible at each win position, so hiding needs only one Hide
    /// per position. It starts all zero.
    /// </summary>
    protected int[]            WinMoneyDigits;
    /// <summary>
    /// Grid indexed as [position, digit]. Position 0 is the ones place, and each position holds all
    /// ten digit sprites stacked and hidden.
    /// </summary>
    protected PackedSprite[,]  WinMoneySprites;

    private bool bFlashCreditsButtons;
    private bool bFlashOn;

    private float FlashTime;

    /// <summary>
    /// Set by the first paytable-view message. Until then Deal and PickButtonClicked do nothing.
    /// </summary>
    protected bool bInitialized;
	
    /// <summary>
    /// Set by the preview-mode messages. While it is true, EnablePickButton and RestoreAllControls
    /// keep the pick button off.
    /// </summary>
    protected bool bPreviewMode;

    /// <summary>
    /// Each flag holds a control's enabled state as saved by StoreAllControls and written back by
    /// RestoreAllControls. A control that was never saved restores as disabled.
    /// </summary>
    private bool DrawButtonState;
    private bool DealButtonState;
    private bool JamButtonState;
    private bool SpeedButtonState;
    private bool VolumeButtonState;
    private bool MoreGamesButtonState;
	private bool AboutButtonState;
	private bool BigMoreGamesButtonState;
	private bool PayTableHelpButtonState;
	private bool HelpButtonState;
	private bool SeePaysButtonState;
	private bool PoweredByVPButtonState;
	private bool BuyButtonState;
	private bool BuyLabelState;
	private bool PickButtonState;
	/// <summary>
	/// Local position of the see-pays button, captured when controls are disabled and reapplied on
	/// restore.
	/// </summary>
	private Vector3 SeePaysButtonPos;
	
    public bool bCenterWinText;

    /// <summary>
    /// True while the roll-up coroutine runs. Jam clears it to cut the count short.
    /// </summary>
    protected bool RollingUp;

    public delegate void AboutThisGameCallback();
    /// <summary>
    /// Handler for BuyButton. It hides the buy controls at once and asks the purchasing singleton
    /// to unlock gameType. bBought is set later, by OnBuy, when the purchase message arrives.
    /// </summary>
    private void BuyNow()
	{
		if(BuyButton != null)
		{
			BuyButton.Hide( true );
		}
		if(BuyLabel != null)
		{
			BuyLabel.Hide(true);
		}
		InAppPurchasingBehaviour.GetInstance().UnlockGame(gameType);	
	}
	
	/// <summary>
	/// Purchase message handler. For this screen's gameType it marks the game bought and re-enables
	/// the two buttons that PreviewOn disables.
	/// </summary>
	private void OnBuy( InAppPurchasingBehaviour.GamePurchaseType G )
	{
		if(G == gameType)
		{
			bBought= true;
			if(AboutButton != null)
			{
				AboutButton.controlIsEnabled = true;
			}
			if(PayTableHelpButton != null)
			{
				PayTableHelpButton.controlIsEnabled = true;
			}
		}
	}
	
	/// <summary>
	/// Disables the About and paytable help buttons whatever the flag says. OnBuy and
	/// EnableMoreGamesButtons are the paths that enable them again.
	/// </summary>
	private void PreviewOn( bool b )
	{
		if(AboutButton != null)
		{
			AboutButton.controlIsEnabled = false;
		}
		if(PayTableHelpButton != null)
		{
			PayTableHelpButton.controlIsEnabled = false;
		}
	}
	
	/// <summary>
	/// Each UIButton calls the method named in methodToInvoke on this component when the pointer is
	/// released, so those strings must match method names in this class. Renaming Deal or Jam
	/// without changing the string leaves the button doing nothing. Unassigned buttons are skipped.
	/// </summary>
	protected virtual void SetupButtons()
	{
        if( DealButton != null && !ignoreDealButtonClick)
        {
            DealButton.scriptWithMethodToInvoke = this;
            DealButton.methodToInvoke = "Deal";
            DealButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
			
			// With no cash at all, the deal button starts disabled. SetDealButtonEnabled or
			// EnableDealButton turn it back on.
			if (GameStateManagerBehaviour.GetCash() == 0)
			{
				DealButton.controlIsEnabled = false;
			}
        }
		
        if( DrawButton != null )
        {
            DrawButton.scriptWithMethodToInvoke = this;
            DrawButton.methodToInvoke = "Draw";
            DrawButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
        }
		
		//Temporarily clone the DrawButton to create the JamButton
		if(JamButton == null && DrawButton != null)
		{
            GameObject go = (GameObject)Instantiate(DrawButton.gameObject);
			go.name = "JamButton";
			JamButton = go.GetComponent<UIButton>();
			// The copy shares the draw button's parent and sits 30 units lower on z. It gets a
			// blank material and stays hidden and disabled until SetJamButtonEnabled shows it.
			JamButton.transform.parent = DrawButton.transform.parent;
			Vector3 p = DrawButton.transform.position;
			p.z -= 30;
			JamButton.transform.position = p;
			// Resources.Load finds the material only if it sits under a Resources folder at this
			// path; otherwise the cast gives null.
			JamButton.renderer.material = Resources.Load("Materials/BlankMaterial") as Material;
			JamButton.Hide(true);
			JamButton.controlIsEnabled = false;
		}
		
        if( JamButton != null )
        {
            JamButton.scriptWithMethodToInvoke = this;
            JamButton.methodToInvoke = "Jam";
            JamButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
        }

        if( BigMoreGamesButton != null )
        {
			BigMoreGamesButton.scriptWithMethodToInvoke = this;
			BigMoreGamesButton.methodToInvoke = "BigMoreGames";
			BigMoreGamesButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
        }
		
        if( MoreGamesButton != null )
        {
            MoreGamesButton.scriptWithMethodToInvoke = this;
            MoreGamesButton.methodToInvoke = "MoreGames";
            MoreGamesButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
        }
		
		if( SpeedButton != null )
		{
			SpeedButton.scriptWithMethodToInvoke = this;
            SpeedButton.methodToInvoke = "SetSpeed";
            SpeedButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;     
        }

        if (TurboButton != null)
        {
            TurboButton.scriptWithMethodToInvoke = this;
            TurboButton.methodToInvoke = "ToggleTurbo";
            TurboButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
        }

        if( VolumeButton != null )
        {
            VolumeButton.scriptWithMethodToInvoke = this;
            VolumeButton.methodToInvoke = "SetVolume";
            VolumeButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
        }

        if (AboutButton != null)
        {
            AboutButton.scriptWithMethodToInvoke = this;
            AboutButton.methodToInvoke = "AboutThisGame";
            AboutButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
        }
		
		if (HelpButton != null)
        {
            HelpButton.scriptWithMethodToInvoke = this;
            HelpButton.methodToInvoke = "Help";
            HelpButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
        }

		
		if( PayTableHelpButton != null )
		{
			PayTableHelpButton.scriptWithMethodToInvoke = this;
			PayTableHelpButton.methodToInvoke = "PayTableHelp";
			PayTableHelpButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		}
		
		
		if( SeePaysButton != null )
		{
			SeePaysButton.scriptWithMethodToInvoke = this;
			SeePaysButton.methodToInvoke = "SeePays";
			SeePaysButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		}

		
		if( PoweredByVPButton != null )
		{
			PoweredByVPButton.scriptWithMethodToInvoke = this;
			PoweredByVPButton.methodToInvoke = "PoweredByVP";
			PoweredByVPButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		}
		
		if( BuyButton != null )
		{
			BuyButton.scriptWithMethodToInvoke = this;
			BuyButton.methodToInvoke = "BuyNow";
			BuyButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;	
			
		}
		
		if( PickButton != null )
		{
			PickButton.scriptWithMethodToInvoke = this;
			PickButton.methodToInvoke = "PickButtonClicked";
			PickButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;	
		}
		
		// The price text is read after a one-frame wait; see SetBuyLabel.
		StartCoroutine(SetBuyLabel());
    }

    /// <summary>
    /// Waits one frame before querying the purchasing singleton, then shows the price or hides the
    /// label if purchasing is unavailable. CheckBought, started later in Start, writes the same
    /// label after the same one-frame wait.
    /// </summary>
    private IEnumerator SetBuyLabel()
    {
        yield return (1);
		
		if(BuyLabel!= null)
		{
			if(InAppPurchasingBehaviour.GetInstance().IsInAppPurchasingAvailable())
			{
				BuyLabel.Text = InAppPurchasingBehaviour.GetInstance().GetPriceOfGamePurchase( gameType) ;
			}
			else
			{
				BuyLabel.Hide(true);
			}
		}
    }

    /// <summary>
    /// Hook for subclasses. It runs at the end of Start, after the buttons, labels and win sprites
    /// exist.
    /// </summary>
    protected virtual void OnStart()
    {

    }
    private void Start()
    {
        SetupButtons();

        if(VolumeButton != null)
        {
			// Volume state 2 is used until SetVolume has stored an AudioVolume preference.
			int iVolume = 2;
			if (PlayerPrefs.HasKey("AudioVolume"))
			{
				iVolume = PlayerPrefs.GetInt("AudioVolume");
			}
			
			VolumeButton.SetToggleState(iVolume);
			AudioManagerBehaviour.SetVolume(iVolume);
        }

        //Make sure the double up button is turned off!
        if (DrawButton != null)
        {
            DrawButton.Hide(true);
            DrawButton.controlIsEnabled = false;
        }

        if (WinLabel != null)
        {
            WinLabel.Hide(true);
        }

		//Hide the Win Label!
        if(WinLabelLabel != null)
        {
            WinLabelLabel.Hide(true);
        }

        if(GameOverLabel != null)
        {
            GameOverLabel.Hide(true);
        }

        HideWinMoneyLabel();

        if(SpeedButton != null)
		{
			// Pushes the speed toggle's current state into the game state before play starts.
			GameStateManagerBehaviour.SetGameSpeed(SpeedButton.StateNum);
		}

        // Must run before anything that indexes WinMoneySprites, such as ShiftWin or
        // ShowWinMoneyLabel in sprite mode.
        CreateWinMoneySprites();

        OnStart();
		StartCoroutine(CheckBought());
    }
	
	/// <summary>
	/// After one frame, hides and disables the buy controls if gameType is already unlocked, then
	/// sets the label text to the price or to an unavailable notice. bBought can become true here
	/// only when BuyButton is assigned.
	/// </summary>
	private IEnumerator CheckBought()
	{
		yield return(1);
		bBought = false;
		if( BuyButton != null )
		{
			if( InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(gameType) )
			{
				bBought = true; 
				BuyButton.Hide( true );
				BuyButton.controlIsEnabled = false;
				if(BuyLabel != null)
				{
					BuyLabel.Hide(true);
				}
			}
		}
		
		if(BuyLabel!= null)
		{
			if(InAppPurchasingBehaviour.GetInstance().IsInAppPurchasingAvailable())
			{
				BuyLabel.Text = "Available for " + InAppPurchasingBehaviour.GetInstance().GetPriceOfGamePurchase( gameType) ;
			}
			else
			{
				BuyLabel.Text = "Unlocking unavailable";
			}
		}		
	}

    /// <summary>
    /// Moves all 60 win-digit sprites vertically by fOffset. The move is relative, so repeated
    /// calls add up. It does nothing in text mode.
    /// </summary>
    private void ShiftWin(float fOffset)
    {
        if (UseSpritesForNumbers)
        {
            for (int i = 0; i < NumDigits; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    Vector3 v = WinMoneySprites[i, j].transform.position;
                    v.y += fOffset;
                    WinMoneySprites[i, j].transform.position = v;
                }
            }
        }
    }

    /// <summary>
    /// Instantiates ten digit sprites under this transform for each of six positions. Position i
    /// sits at the prefab's x plus WinPosOffsetX plus 474, minus 25 per place: the ones digit at
    /// +474, the tens at +449 and the hundred-thousands at +349.
    /// </summary>
    private void CreateWinMoneySprites()
    {
        if (UseSpritesForNumbers)
        {
            WinMoneySprites = new PackedSprite[6, 10];

            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 10; j++)
                {

                    // NumberSprites[j] is the prefab for digit j, so the array needs at least ten
                    // entries.
                    GameObject s = (GameObject)Instantiate(NumberSprites[j]);
                    s.transform.parent = this.transform;

                    Vector3 v = s.transform.position;
                    v.x += WinPosOffsetX + 474;
                    v.x -= i * 25;
                    v.y += WinPosOffsetY;
                    s.transform.position = v;

                    WinMoneySprites[i, j] = s.GetComponent<PackedSprite>();
                    WinMoneySprites[i, j].Hide(true);
                }
            }

            // Filled with zeros, so the first hide pass hides the 0 sprites, which are already
            // hidden.
            WinMoneyDigits = new int[NumDigits];
        }
    }

    /// <summary>
    /// Hides only the sprite that WinMoneyDigits records at each position, which is the one
    /// ShowWinMoneyLabel last made visible.
    /// </summary>
    protected virtual void HideWinMoneyLabel()
    {
        if (WinMoneySprites != null)
        {
            for (int i = 0; i < 6; i++)
            {
                WinMoneySprites[i, WinMoneyDigits[i]].Hide(true);
            }
        }
    }

    protected virtual void Enable()
    {

    }

    /// <summary>
    /// Subscribes every handler the game logic uses to drive this screen. OnDisable removes the
    /// same list, so any listener added here needs a matching removal there. Enable runs after
    /// subscribing, and Disable runs before unsubscribing.
    /// </summary>
    protected virtual void OnEnable()
    {
        Messenger<float>.AddListener(MessengerMessageType.EnableDrawButton, EnableDrawButton);
        Messenger<float>.AddListener(MessengerMessageType.EnableDealButton, EnableDealButton);
        Messenger<int>.AddListener(MessengerMessageType.ShowWinnings, ShowWinnings);
        Messenger<WinningsInfo>.AddListener(MessengerMessageType.RollUpWinnings, RollUpWinnings);
        Messenger<int>.AddListener(MessengerMessageType.HideWinnings, HideWinnings);
        Messenger<int>.AddListener(MessengerMessageType.SetCash, SetCash);
        Messenger<int>.AddListener(MessengerMessageType.SetWinLabel, ShowWinMoneyLabel);
        Messenger<float>.AddListener(MessengerMessageType.PauseMainScreen, Pause);
        Messenger<float>.AddListener(MessengerMessageType.AltPauseMainScreen, AltPause);
        Messenger<float>.AddListener(MessengerMessageType.UnpauseMainScreen, Resume);
        Messenger<float>.AddListener(MessengerMessageType.ReallyDraw, ReallyDraw);
        Messenger<float>.AddListener(MessengerMessageType.EnableMoreGamesButtons, EnableMoreGamesButtons);
        Messenger<float>.AddListener(MessengerMessageType.DisableMoreGamesButtons, DisableMoreGamesButtons);
        Messenger<float>.AddListener(MessengerMessageType.EnablePickButton, EnablePickButton);
        Messenger<float>.AddListener(MessengerMessageType.DisablePickButton, DisablePickButton);
        Messenger<string>.AddListener(MessengerMessageType.NewTotalDisplayBet, SetTotalBet);
        Messenger<float>.AddListener(MessengerMessageType.Deal, Deal);
        Messenger<float>.AddListener(MessengerMessageType.SetDealButtonEnabled, SetDealButtonEnabled);
        Messenger<float>.AddListener(MessengerMessageType.SetDealButtonDisabled, SetDealButtonDisabled);
        Messenger<float>.AddListener(MessengerMessageType.SetJamButtonEnabled, SetJamButtonEnabled);
        Messenger<float>.AddListener(MessengerMessageType.SetJamButtonDisabled, SetJamButtonDisabled);
        Messenger<bool>.AddListener(MessengerMessageType.EnableVPLogo, EnableVPLogo);
        Messenger<bool>.AddListener(MessengerMessageType.DisableVPLogo, DisableVPLogo);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.DisableFeaturesNotAvailableInPreviewMode,DisableFeaturesNotAvailableInPreviewMode);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.EnableFeaturesNotAvailableInPreviewMode,EnableFeaturesNotAvailableInPreviewMode);

		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.AboutThisGame,InterceptAboutGame);
		
        Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, OnPayTableView);
        
		Messenger<bool>.AddListener(MessengerMessageType.HideStuffInTopBar, HideStuffInTopBar);
		Messenger<bool>.AddListener(MessengerMessageType.ShowStuffInTopBar, ShowStuffInTopBar);

   		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.HideAds, this.HideAds );
   		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.AdsShown, this.AdsShown );
		
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PreviewCanvasOn, this.PreviewOn );
		
		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType >.AddListener(PublicMessengerMessageType.GamePurchased, this.OnBuy	);
		
        Enable();
    }

    protected virtual void Disable()
    {

    }
	
    protected virtual void OnDisable()
    {
        Disable();
        Messenger<float>.RemoveListener(MessengerMessageType.EnableDrawButton, EnableDrawButton);
        Messenger<float>.RemoveListener(MessengerMessageType.EnableDealButton, EnableDealButton);
        Messenger<int>.RemoveListener(MessengerMessageType.ShowWinnings, ShowWinnings);
        Messenger<WinningsInfo>.RemoveListener(MessengerMessageType.RollUpWinnings, RollUpWinnings);
        Messenger<int>.RemoveListener(MessengerMessageType.HideWinnings, HideWinnings);
        Messenger<int>.RemoveListener(MessengerMessageType.SetCash, SetCash);
        Messenger<int>.RemoveListener(MessengerMessageType.SetWinLabel, ShowWinMoneyLabel);
        Messenger<float>.RemoveListener(MessengerMessageType.PauseMainScreen, Pause);
        Messenger<float>.RemoveListener(MessengerMessageType.AltPauseMainScreen, AltPause);
        Messenger<float>.RemoveListener(MessengerMessageType.UnpauseMainScreen, Resume);
        Messenger<float>.RemoveListener(MessengerMessageType.ReallyDraw, ReallyDraw);
        Messenger<float>.RemoveListener(MessengerMessageType.EnableMoreGamesButtons, EnableMoreGamesButtons);
        Messenger<float>.RemoveListener(MessengerMessageType.DisableMoreGamesButtons, DisableMoreGamesButtons);
        Messenger<float>.RemoveListener(MessengerMessageType.EnablePickButton, EnablePickButton);
        Messenger<float>.RemoveListener(MessengerMessageType.DisablePickButton, DisablePickButton);
        Messenger<string>.RemoveListener(MessengerMessageType.NewTotalDisplayBet, SetTotalBet);
        Messenger<float>.RemoveListener(MessengerMessageType.Deal, Deal);
        Messenger<float>.RemoveListener(MessengerMessageType.SetDealButtonEnabled, SetDealButtonEnabled);
        Messenger<float>.RemoveListener(MessengerMessageType.SetDealButtonDisabled, SetDealButtonDisabled);
        Messenger<float>.RemoveListener(MessengerMessageType.SetJamButtonEnabled, SetJamButtonEnabled);
        Messenger<float>.RemoveListener(MessengerMessageType.SetJamButtonDisabled, SetJamButtonDisabled);
        Messenger<bool>.RemoveListener(MessengerMessageType.EnableVPLogo, EnableVPLogo);
        Messenger<bool>.RemoveListener(MessengerMessageType.DisableVPLogo, DisableVPLogo);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.DisableFeaturesNotAvailableInPreviewMode,DisableFeaturesNotAvailableInPreviewMode);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.EnableFeaturesNotAvailableInPreviewMode,EnableFeaturesNotAvailableInPreviewMode);

		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.AboutThisGame,InterceptAboutGame);
		
        Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, OnPayTableView);
        
		Messenger<bool>.RemoveListener(MessengerMessageType.HideStuffInTopBar, HideStuffInTopBar);
		Messenger<bool>.RemoveListener(MessengerMessageType.ShowStuffInTopBar, ShowStuffInTopBar);  

   		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.HideAds, this.HideAds );
   		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.AdsShown, this.AdsShown );
		
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PreviewCanvasOn, this.PreviewOn );
		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType >.RemoveListener(PublicMessengerMessageType.GamePurchased, this.OnBuy	);

    }

    /// <summary>
    /// Inverts the flag: "ads shown" becomes HideAds(false).
    /// </summary>
    private void AdsShown(bool b)
    {
		HideAds( !b );
    }

    /// <summary>
    /// With false, moves the win digits and the credit offset down by 90; with true, moves them up
    /// by 90. It then redraws the credits at the current cash so they pick up the new offset. The
    /// shifts are relative, so calls must alternate for the digits to return to where they started.
    /// </summary>
    private void HideAds( bool bHide )
    {
		if( false == bHide )
		{
	    	ShiftWin(-90);
	    	CreditPosOffsetY -= 90.0f;
		}
		else
		{
	    	ShiftWin(90);
	    	CreditPosOffsetY += 90.0f;
		}
		
        Debug.Log("Hide Ads");
        SetCash(GameStateManagerBehaviour.GetCash());
    }
	
	/// <summary>
	/// Hides the paytable help button, the logo and the buy controls. ShowStuffInTopBar reverses
	/// this, but shows the buy controls only while the game is not bought.
	/// </summary>
	private void HideStuffInTopBar( bool b )
	{
		if( null != PayTableHelpButton )
		{
			PayTableHelpButton.Hide( true );
		}
		
		DisableVPLogo(true);
		
		if(BuyButton != null)
		{
			BuyButton.Hide( true );
		}
		if(BuyLabel != null)
		{
			BuyLabel.Hide(true);
		}
	}
	
	protected void ShowStuffInTopBar( bool b )
	{
		if( null != PayTableHelpButton )
		{
			PayTableHelpButton.Hide( false );
		}
		
		EnableVPLogo(true);
		if(!bBought)
		{
			if(BuyButton != null)
			{
				BuyButton.Hide( false );
			}
			if(BuyLabel != null)
			{
				BuyLabel.Hide(false);
			}
		}
		else
		{
			if(BuyButton != null)
			{
				BuyButton.Hide( true );
			}
			if(BuyLabel != null)
			{
				BuyLabel.Hide(true);
			}
		}
	}
	
	
	
    /// <summary>
    /// The first paytable view is what sets bInitialized and so unlocks Deal and PickButtonClicked.
    /// </summary>
    public void OnPayTableView(PayTableBehaviour P)
    {
        bInitialized = true;
    }
	
	/// <summary>
	/// Lets the public AboutThisGame message open the about interface, just as the About button
	/// does.
	/// </summary>
	private void InterceptAboutGame( bool b )
	{
		b = b;
		AboutThisGame();
	}
	
	/// <summary>
	/// Leaves preview mode and shows the pick button. Clearing the flag also lets EnablePickButton
	/// and RestoreAllControls turn the pick button on again.
	/// </summary>
	private void EnableFeaturesNotAvailableInPreviewMode(bool b)
	{
		Debug.Log("Enable Features Not Found In Preview Mode");
		bPreviewMode = false;
		
		//Enable Buttons!
		if( null != PickButton )
		{
			PickButton.Hide( false );
			PickButton.controlIsEnabled = true;
		}
	}
	
	
	
	/// <summary>
	/// Entering preview mode hides and disables the pick button and sets the flag that other
	/// handlers check.
	/// </summary>
	private void DisableFeaturesNotAvailableInPreviewMode(bool b)
	{
		Debug.Log("Disable Features Not Found In Preview Mode");

		//Disable Buttons!
		bPreviewMode = true;
		
		if( null != PickButton )
		{
			PickButton.Hide( true );
			PickButton.controlIsEnabled= false;
		}
		else
		{
			Debug.Log("No Pick Button");
		}

	}
	
	/// <summary>
	/// Visibility and input of the logo button change together. DisableAllControls and
	/// RestoreAllControls go through these methods, so a paused logo is also hidden.
	/// </summary>
	private void EnableVPLogo(bool bNothing)
	{
		if(null != PoweredByVPButton)
		{
			PoweredByVPButton.Hide( false );
			PoweredByVPButton.controlIsEnabled = true;
		}
	}
	
	private void DisableVPLogo(bool bNothing)
	{
		if(null != PoweredByVPButton)
		{
			PoweredByVPButton.Hide( true );
			PoweredByVPButton.controlIsEnabled = false;
		}
	}
	
	
	
	private void SetDealButtonEnabled( float f )
	{
		if(null != DealButton)
		{
			DealButton.controlIsEnabled = true;
		}
	}
	
	private void SetDealButtonDisabled( float f )
	{
		if(null != DealButton)
		{
			DealButton.controlIsEnabled = false;
		}
	}
	/// <summary>
	/// Shows and enables the jam button, whose press calls Jam to cut a roll-up short.
	/// </summary>
	public void SetJamButtonEnabled( float f )
	{
		if(null != JamButton)
		{
			Debug.Log("Show Jam Button");
			JamButton.Hide(false);
			JamButton.controlIsEnabled = true;
		}
	}
	
	public void SetJamButtonDisabled( float f )
	{
		if(null != JamButton)
		{
			Debug.Log("Hide Jam Button");
			JamButton.Hide(true);
			JamButton.controlIsEnabled = false;
		}
	}

    /// <summary>
    /// Message route into the same checks the deal button uses.
    /// </summary>
    private void Deal(float f)
    {
        Deal();
    }

    /// <summary>
    /// For example, "25" is shown as "Bet 25" when PrefaceBetWithBetWord is set, otherwise as "25".
    /// </summary>
    public virtual void SetTotalBet(string iTotalBet)
    {
        if( BetLabel != null )
        {
			if(PrefaceBetWithBetWord)
			{
	            BetLabel.Text =  "Bet " +  iTotalBet;
			}
			else
			{
	            BetLabel.Text =  iTotalBet;
			}
        }
    }
	
	/// <summary>
	/// Ignored in preview mode, so the pick button cannot reappear there.
	/// </summary>
	protected virtual void EnablePickButton(float f)
	{
		if( false == bPreviewMode )
		{
			if(null != PickButton)
			{
				PickButton.Hide(false);
				PickButton.controlIsEnabled = true;
			}
		}
	}
	
	protected virtual void DisablePickButton(float f)
	{
		if(null != PickButton)
		{
			PickButton.Hide(true);
			PickButton.controlIsEnabled = false;
		}
	}
	
	/// <summary>
	/// Changes input only. The visibility of these buttons is left as it is.
	/// </summary>
	private void EnableMoreGamesButtons(float f)
	{
        if( MoreGamesButton != null )
        {
            MoreGamesButton.controlIsEnabled= true;
        }
		
		if( BigMoreGamesButton != null )
		{
			BigMoreGamesButton.controlIsEnabled = true;
		}
		
		if( SeePaysButton != null )
		{
			SeePaysButton.controlIsEnabled = true;
		}
		
		if( AboutButton != null )
		{
			AboutButton.controlIsEnabled = true;
		}
		
		if( PayTableHelpButton != null )
		{
			PayTableHelpButton.controlIsEnabled = true;
		}		
	}
	
	private void DisableMoreGamesButtons(float f)
	{
		if( MoreGamesButton != null )
		{
			MoreGamesButton.controlIsEnabled= false;
		}
		
		if( BigMoreGamesButton != null )
		{
			BigMoreGamesButton.controlIsEnabled = false;
		}
		
		if( SeePaysButton != null )
		{
			SeePaysButton.controlIsEnabled = false;
		}
		
		if( AboutButton != null )
		{
			AboutButton.controlIsEnabled = false;
		}
		
		if( PayTableHelpButton != null )
		{
			PayTableHelpButton.controlIsEnabled = false;
		}		
	}
	
    /// <summary>
    /// Turns off input on every assigned control except the turbo toggle, and also hides the logo.
    /// The buy button is touched only while the game is not bought.
    /// </summary>
    protected virtual void DisableAllControls()
    {
        
		if( DrawButton != null )
		{
			DrawButton.controlIsEnabled = false;
		}
		
		if( DealButton != null )
		{
			DealButton.controlIsEnabled = false;
		}
		
		if( JamButton != null )
		{
			JamButton.controlIsEnabled = false;
		}
		
		if( SpeedButton != null )
		{
			SpeedButton.controlIsEnabled = false;
		}
		
		if( VolumeButton != null )
		{
			VolumeButton.controlIsEnabled = false;
		}
		
		if( MoreGamesButton != null )
		{
			MoreGamesButton.controlIsEnabled= false;
		}
		
		if( AboutButton != null )
		{
			AboutButton.controlIsEnabled = false;
		}
		
		if( BigMoreGamesButton != null )
		{
			BigMoreGamesButton.controlIsEnabled = false;
		}
		
		if( HelpButton != null )
		{
			HelpButton.controlIsEnabled = false;
		}
		
		if( PayTableHelpButton != null )
		{
			PayTableHelpButton.controlIsEnabled =false;
		}
		
		if( SeePaysButton != null )
		{
			// The position is read before the flag changes and written back after it.
			// RestoreAllControls applies it again, so the button ends where it was when controls
			// were disabled.
			SeePaysButtonPos = SeePaysButton.transform.localPosition;
			SeePaysButton.controlIsEnabled =false;
			SeePaysButton.transform.localPosition = SeePaysButtonPos;
		}
		
		if( PoweredByVPButton != null )
		{
			DisableVPLogo(true);
		}
		
		if(!bBought)
		{
			if(BuyButton != null)
			{
				BuyButton.controlIsEnabled= false;
			}
			
			if(BuyLabel != null)
			{
			}
		}
		
		if(PickButton != null)
		{
			PickButton.controlIsEnabled= false;
		}
	}
	
	/// <summary>
	/// Saves the enabled flags for the same controls that RestoreAllControls writes back. It must
	/// run before DisableAllControls, as Pause does, or every saved flag would be false.
	/// </summary>
	protected virtual void StoreAllControls()
	{
		
		if( DrawButton != null )
		{
			DrawButtonState = DrawButton.controlIsEnabled;
		}
		
		if( DealButton != null )
		{
			DealButtonState = DealButton.controlIsEnabled;
		}
		
		if( JamButton != null )
		{
			JamButtonState = JamButton.controlIsEnabled;
		}
		
		if( SpeedButton != null )
		{
			SpeedButtonState = SpeedButton.controlIsEnabled;
		}
		
		if( VolumeButton != null )
		{
			VolumeButtonState = VolumeButton.controlIsEnabled;
		}
		
		if( MoreGamesButton != null )
		{
			MoreGamesButtonState = MoreGamesButton.controlIsEnabled;
		}
		
		if( AboutButton != null )
		{
			AboutButtonState = AboutButton.controlIsEnabled;
		}
		
		if( BigMoreGamesButton != null )
		{
			BigMoreGamesButtonState = BigMoreGamesButton.controlIsEnabled;
		}
		
		if( HelpButton != null )
		{
			HelpButtonState = HelpButton.controlIsEnabled;
		}
		
		if( PayTableHelpButton != null )
		{
			PayTableHelpButtonState = PayTableHelpButton.controlIsEnabled;
		}
		
		if( SeePaysButton != null )
		{
			SeePaysButtonState = SeePaysButton.controlIsEnabled;
		}
		
		if( PoweredByVPButton != null )
		{
			PoweredByVPButtonState = PoweredByVPButton.controlIsEnabled;;
		}
		
		if(!bBought)
		{
			if(BuyButton != null)
			{
				BuyButtonState = BuyButton.controlIsEnabled;
			}
			
			if(BuyLabel != null)
			{
			}
		}
		if(PickButton != null)
		{
			PickButtonState = PickButton.controlIsEnabled;;
		}		
	}
	
	/// <summary>
	/// Writes back the flags saved by StoreAllControls. The logo goes through EnableVPLogo or
	/// DisableVPLogo, so its visibility follows the saved flag too.
	/// </summary>
	protected virtual void RestoreAllControls()
	{
		if( DrawButton != null )
		{
			DrawButton.controlIsEnabled = DrawButtonState;
		}
		
		if( DealButton != null )
		{	
			DealButton.controlIsEnabled = DealButtonState;
		}
		
		if( JamButton != null )
		{	
			JamButton.controlIsEnabled = JamButtonState;
		}
		
		if( SpeedButton != null )
		{
			SpeedButton.controlIsEnabled = SpeedButtonState;
		}
		
		if( VolumeButton != null )
		{
			VolumeButton.controlIsEnabled = VolumeButtonState;
		}
		
		if( MoreGamesButton != null )
		{
			MoreGamesButton.controlIsEnabled = MoreGamesButtonState;
		}
		
		if( AboutButton != null )
		{
			AboutButton.controlIsEnabled = AboutButtonState;
		}
		
		if( BigMoreGamesButton != null )
		{
			BigMoreGamesButton.controlIsEnabled = BigMoreGamesButtonState;
		}

		if( HelpButton != null )
		{
			HelpButton.controlIsEnabled = HelpButtonState;
		}
		
		if( PayTableHelpButton != null )
		{
			PayTableHelpButton.controlIsEnabled =PayTableHelpButtonState;
		}
		
		if( SeePaysButton != null )
		{
			SeePaysButton.controlIsEnabled =SeePaysButtonState;
			SeePaysButton.transform.localPosition = SeePaysButtonPos;
		}
		
		if( PoweredByVPButton != null )
		{
			if(PoweredByVPButtonState)
			{
				EnableVPLogo(true);
			}
			else
			{
				DisableVPLogo(true);
			}
		}
		
		if(!bBought)
		{
			if(BuyButton != null)
			{
				BuyButton.controlIsEnabled =	BuyButtonState;
			}
			
			if(BuyLabel != null)
			{
			}
		}
		if(PickButton != null)
		{
			// In preview mode, a pick button that was enabled when the flags were saved stays
			// disabled. A saved false is still applied.
			if(bPreviewMode && PickButtonState )
			{
				//Do nothing...we want to leave it disabled
			}
			else
			{
				PickButton.controlIsEnabled =	PickButtonState;
			}
		}
		
	}

    /// <summary>
    /// Saves the flags first, then disables. Reversing the order would save all-false, and Resume
    /// would leave every control off.
    /// </summary>
    private void Pause (float f)
    {
        StoreAllControls();
        DisableAllControls();
    }
    
    /// <summary>
    /// Disables without saving the flags, so a later Resume restores whatever the last Pause saved.
    /// </summary>
    private void AltPause (float f)
    {
        DisableAllControls();
    }
    private void Resume (float f)
    {
        RestoreAllControls();
    }

    /// <summary>
    /// Hides the digits shown last, then lights one digit sprite per character of iCash, starting
    /// from the right. For 305, position 0 shows 5, position 1 shows 0 and position 2 shows 3, and
    /// iCount ends at 3. iCash must not be negative, since a minus sign would reach int.Parse as a
    /// digit.
    /// </summary>
    protected virtual void ShowWinMoneyLabel(int iCash)
    {

        if (UseSpritesForNumbers)
        {
            if (WinMoneySprites != null)
            {
                for (int i = 0; i < NumDigits; i++)
                {
                    WinMoneySprites[i, WinMoneyDigits[i]].Hide(true);
                }
            }

            string s = iCash.ToString();
            
            // Longer values keep their first six characters, so 1234567 is displayed as 123456.
            if(s.Length > NumDigits )
            {
                s = s.Substring(0,NumDigits);
            }

            int iIndex = s.Length-1;

            bool bDone = false;

            int iCount = 0;

            int icur = 0;

            while (!bDone)
            {
                icur = int.Parse(s.Substring(iIndex, 1));

                WinMoneyDigits[iCount] = icur;
                WinMoneySprites[iCount, WinMoneyDigits[iCount]].Hide(false);

                Vector3 v = WinMoneySprites[iCount, WinMoneyDigits[iCount]].gameObject.transform.position;
                // The post-decrement on this line moves iIndex one character left for the next
                // pass.
                v.y = iIndex--;
                
                iCount++;
                
                if(iIndex < 0)
                {
                    bDone = true;
                }
                else if(iCount > NumDigits)
                {
                    bDone = true;
                }
            }
            
            // Centring lays out only the digits just shown, left to right from the highest place.
            // For n = 3, w = 20*3 + 5*2 = 70 and fStart = 480 - 35 = 445 with the default
            // bCenterX, so the digits land at x = 445, 470 and 495.
            if (bCenterWinText)
            {
                int n = iCount;   

                Vector3 v;
                float w = (20*n) + (5*(n-1)); //Each digit is 20 wide with 5 pixels between digits

                float fStart = bCenterX - (w * 0.5f);
                
                for(int i = n-1;i>=0; i--)
                {  
                    v = WinMoneySprites[i, WinMoneyDigits[i]].transform.position;
                    v.x = fStart;
                    WinMoneySprites[i, WinMoneyDigits[i]].transform.position = v;

                    fStart += 25;
                
                }
            }
        }
        else
        {
            // Text mode requires WinLabelLabel to be assigned.
            WinLabelLabel.Text = iCash.ToString();
        }
    }
	
	public virtual void OnDestroy()
	{
	}

    /// <summary>
    /// Rebuilds the credit readout from scratch on every call. The previous digit objects are
    /// destroyed and new ones are instantiated from NumberSprites, right to left from x = 1024 +
    /// CreditPosOffsetX in steps of 25. Only the on-screen figure changes; the game state's cash is
    /// left as it is.
    /// </summary>
    private void SetCash(int iCash)
    {
        if (UseSpritesForNumbers)
        {
            //Destory all credit sprites
            if (CreditsSprites != null)
            {
                foreach (GameObject o in CreditsSprites)
                {
                    DestroyObject(o);
                }
            }

            string s = iCash.ToString();

            int iIndex = s.Length - 1;

            bool bDone = false;

            int iCount = 0;

            List<GameObject> glist = new List<GameObject>();

            while (!bDone)
            {
                GameObject g = (GameObject)Instantiate(NumberSprites[int.Parse(s.Substring(iIndex, 1))]);
                g.transform.parent = this.transform;

                Vector3 v = g.transform.position;
                v.x += 1024 + CreditPosOffsetX;
                v.x -= iCount * 25;
                v.y += CreditPosOffsetY;
                
                // z is this object's z plus the prefab's own z, so the digits are layered relative
                // to this screen.
                v.z = this.transform.position.z;
                v.z += g.transform.position.z;
                
                g.transform.position = v;

                g.GetComponent<PackedSprite>().Hide(false);

                glist.Add(g);

                iIndex--;
                iCount++;

                // The loop stops after seven digits, when iCount reaches 7 > NumDigits. For
                // 12345678 only 2345678 is drawn, because the value is not cut to its first digits
                // as the win readout's is.
                if (iIndex < 0)
                {
                    bDone = true;
                }
                else if (iCount > NumDigits)
                {
                    bDone = true;
                }
            }

            CreditsSprites = glist.ToArray();
        }
        else
        {
            CreditsLabel.Text = iCash.ToString();
        }
    }
	
    /// <summary>
    /// Swaps the draw button for the deal button. DrawButton is used without a null check, so it
    /// must be assigned whenever DealButton is. EnableDrawButton makes the opposite swap and needs
    /// DealButton in the same way.
    /// </summary>
    protected virtual void EnableDealButton(float fTime)
    {
        if (DealButton != null)
        {
            Debug.Log("Deal Button Enabled #2");
            DealButton.Hide(false);
            DealButton.controlIsEnabled = true;
            DrawButton.Hide(true);
        }
    }
    
    protected virtual void EnableDrawButton (float fTime)
    {
        if (DrawButton != null)
        {
            DrawButton.Hide(false);
            DrawButton.controlIsEnabled = true;
            DealButton.Hide(true);
        }
    }

    /// <summary>
    /// Only a positive win shows the labels and starts the count. For zero or less nothing happens
    /// and RollUpFinished is never broadcast.
    /// </summary>
    private void RollUpWinnings(WinningsInfo I)
    {
        if (I.Win > 0)
        {
            if (WinLabel != null)
            {
                WinLabel.Hide(false);
            }

            if (WinLabelLabel != null)
            {
                WinLabelLabel.Hide(false);
            }

            if (GameOverLabel != null)
            {
                GameOverLabel.Hide(false);
            }

            StartCoroutine(RollUpWinnings(I,true));
        }
    }

	/// <summary>
	/// Clearing RollingUp ends the roll-up loop on its next frame. The coroutine then shows the
	/// final amounts and commits the cash as usual.
	/// </summary>
	protected virtual void Jam()
	{
		RollingUp = false;
		Messenger<bool>.Broadcast( MessengerMessageType.JamRollup, true );
	}

    /// <summary>
    /// Counts the win from 0 to I.Win and the credits from the starting cash to cash plus win over
    /// I.Duration seconds, redrawing both each frame. For example, with a win of 100, cash of 500
    /// and a duration of 2, the display shows 50 and 550 after one second. With a duration of zero
    /// or less the loop is skipped. Either way, the final values are shown and committed after the
    /// loop.
    /// </summary>
    private IEnumerator RollUpWinnings(WinningsInfo I,bool bUtterlyPointlessBool)
    {
        Debug.Log("RollupWinnings");

        RollingUp = true;

        float fDuration = I.Duration;

        float fTime = 0.0f;

        float Tween = 0.0f;

        int iCurrentWin = 0;

        int iStartCredits = GameStateManagerBehaviour.GetCash();
        int iCurrentCredits = iStartCredits;
        int iEndCredits = iCurrentCredits + I.Win;
		
        while (RollingUp && fTime < fDuration)
        {
            fTime += Time.deltaTime;
            Tween = Mathf.Clamp01(fTime / fDuration);
			
            // Mathf.Lerp clamps its t to the range 0 to 1, so a last frame that overshoots the
            // duration still stops at I.Win.
            iCurrentWin = (int)Mathf.Lerp(0, I.Win, fTime / fDuration);
            iCurrentCredits = (int)Mathf.Lerp(iStartCredits, iEndCredits, fTime / fDuration);

            ShowWinMoneyLabel(iCurrentWin);
            SetCash(iCurrentCredits);

            yield return 1;
        }
		
        ShowWinMoneyLabel(I.Win);
        ShowFinalWin(I.Win);

        // Cash is committed once, here. The per-frame SetCash calls only redraw the display.
        GameStateManagerBehaviour.SetCash(iEndCredits);
        AudioManagerBehaviour.SkipRollUpSound();

		
        // When this fires, listeners can rely on the new cash already being committed.
        Messenger<float>.Broadcast( MessengerMessageType.RollUpFinished,0);
    }

    protected virtual void ShowFinalWin(int Win)
    {

    }

    /// <summary>
    /// Shows a positive win at once, without counting up.
    /// </summary>
    private void ShowWinnings(int Win)
    {
        if (Win > 0)
        {
            if (WinLabel != null)
            {
                WinLabel.Hide(false);
            }

            if (WinLabelLabel != null)
            {
                WinLabelLabel.Hide(false);
            }

            if (GameOverLabel != null)
            {
                GameOverLabel.Hide(false);
            }

            ShowWinMoneyLabel(Win);
        }
    }

    protected void HideWinnings(int i)
    {
        if (WinLabel != null)
        {
            WinLabel.Hide(true);
        }

        if (WinLabelLabel != null)
        {
            WinLabelLabel.Hide(true);
        }

        if (GameOverLabel != null)
        {
            GameOverLabel.Hide(true);
        }

        HideWinMoneyLabel();
    }

    /// <summary>
    /// The click sound plays in any state, but the game is paused and the menu opened only while it
    /// is waiting for a deal. MoreGames behaves the same way.
    /// </summary>
    public void BigMoreGames()
    {
		Debug.Log("Big More Games");
        AudioManagerBehaviour.StopAll();
        AudioManagerBehaviour.PlayButtonClick();
        
        if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
        {
            GameStateManagerBehaviour.Pause();
			Messenger<float>.Broadcast( MessengerMessageType.OpenInGameMenu , 0);   
        }
    }

    protected virtual void MoreGames()
    {
		Debug.Log("More Games");
        AudioManagerBehaviour.StopAll();
        AudioManagerBehaviour.PlayButtonClick();

        if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
        {
            GameStateManagerBehaviour.Pause();
			Messenger<float>.Broadcast( MessengerMessageType.OpenInGameMenu , 0);      
        }
    }

    protected virtual void ToggleTurbo()
    {
        AudioManagerBehaviour.PlayButtonClick();
        GameStateManagerBehaviour.SetGameSpeed(TurboButton.StateNum, NonTurboSpeed);
    }

    protected virtual void SetSpeed()
    {
        AudioManagerBehaviour.PlayButtonClick();
        GameStateManagerBehaviour.SetGameSpeed(SpeedButton.StateNum);
    }

    /// <summary>
    /// Stores the toggle state under the same key that Start reads, so the volume carries over to
    /// the next run.
    /// </summary>
    private void SetVolume()
    {
        AudioManagerBehaviour.PlayButtonClick();
        
        int iVolume = VolumeButton.StateNum;
        PlayerPrefs.SetInt("AudioVolume", iVolume);
        
        GameStateManagerBehaviour.SetAudioVolume(iVolume);
    }

    /// <summary>
    /// Only asks for a stop-light check, and only while waiting for the draw. The draw itself
    /// starts in ReallyDraw when that message arrives.
    /// </summary>
    protected virtual void Draw()
    {
        if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDraw)
        {     
			Messenger<float>.Broadcast( MessengerMessageType.CheckStopLight, 0 );
        }
    }

    /// <summary>
    /// The draw button is disabled before the state changes to Drawing.
    /// </summary>
    protected virtual void ReallyDraw(float f)
    {
        AudioManagerBehaviour.PlayButtonClick();
        
        DrawButton.controlIsEnabled = false;
        GameStateManagerBehaviour.SetState( GameStateBehaviour.GameStateType.Drawing);
    }
	

    /// <summary>
    /// Starts a deal only when bInitialized is set, the state is waiting for a deal and the cash
    /// covers the total bet. In the wrong state it only logs. The deal button is disabled before
    /// the state moves to Dealing.
    /// </summary>
    protected virtual void Deal()
    {
        if(bInitialized)
        {
            if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
            {
                if (GameStateManagerBehaviour.GetCash() >= GameStateManagerBehaviour.GetTotalBet())
                {
                    Messenger<bool>.Broadcast(MessengerMessageType.CloseCreditsAndPaytables,true);

                    DealButton.controlIsEnabled = false;
                    
                    GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.Dealing);
                    
                }
            }
            else
            {
                Debug.Log("GameMode is :" + GameStateManagerBehaviour.GetState());
            }
        }
    }
   
    private void AboutThisGame()
    {
        AudioManagerBehaviour.PlayButtonClick();
		Messenger<float>.Broadcast(MessengerMessageType.OpenAboutInterface,0);
    }
	
	private void Help()
	{
        AudioManagerBehaviour.PlayButtonClick();
        Messenger<float>.Broadcast(MessengerMessageType.OpenHelpInterface,0);
	}
	
	private void PayTableHelp()
	{
		AudioManagerBehaviour.PlayButtonClick();
		Messenger<float>.Broadcast(MessengerMessageType.OpenPayTableHelpInterface,0);
	}
	
    protected virtual void SeePays()
    {
        AudioManagerBehaviour.PlayButtonClick();
        Messenger<float>.Broadcast(MessengerMessageType.OpenSeePayTableInterface,0);
    }
	
    private void PoweredByVP()
    {
		Debug.Log("Powered by VP");
        AudioManagerBehaviour.PlayButtonClick();
        
        //Go To URL
        {
            // The link opens only when some network is reachable. Otherwise the press just plays
            // the click.
            if(Application.internetReachability != NetworkReachability.NotReachable )           
			{
				Application.OpenURL("http://www.gamestudio.example/ipad/bestofvp");
			}
        }
    }
	
    /// <summary>
    /// Only broadcasts; the message's listeners decide what happens to the paytable buttons.
    /// </summary>
    private void ShowPaytableButtons()
    {
		Messenger<float>.Broadcast( MessengerMessageType.ShowPaytableButtons, 0 );
    }

    private void HidePaytableButtons()
    {
		Messenger<float>.Broadcast( MessengerMessageType.HidePaytableButtons, 0 );
    }
	
	/// <summary>
	/// Gated on bInitialized, like Deal. It pauses the game before asking for the pick screen.
	/// </summary>
	protected virtual void PickButtonClicked()
	{
        if(bInitialized)
        {
    		AudioManagerBehaviour.PlayButtonClick();
    
    		GameStateManagerBehaviour.Pause();
    		Messenger<float>.Broadcast( MessengerMessageType.OpenPickScreen , 0);   
        }
	}
}
