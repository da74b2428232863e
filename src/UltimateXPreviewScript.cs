/*
 * Controls the preview panel shown while a game is locked, offering a buy button, a price label
 * and links. It reacts to PublicMessenger events: preview mode on and off, the in-game menu
 * opening and closing, and a purchase. bEnabled holds whether preview mode is logically on. Enable
 * and Disable take a flag: true changes that state and the related buttons; false only shows or
 * hides the panel, so the menu can cover it and then restore it.
 */
using UnityEngine;

public class UltimateXPreviewScript : MonoBehaviour 
{
    public UIPanel  PreviewPanel;
    
    public UIButton BuyButton;
    public UIButton PoweredByVPButton;
    public UIButton MoreGamesButton;

    public UIButton PayTableHelpButton;
    public UIButton CloseButton;
    
    public SpriteText PriceLabel;

    /// <summary>
    /// True between Enable(true) and Disable(true); Enable(false) uses it to decide whether the
    /// panel should reappear.
    /// </summary>
    bool        bEnabled    =   false;

    /// <summary>
    /// The purchase this panel sells and answers to; purchases of other game types are ignored.
    /// </summary>
    public InAppPurchasingBehaviour.GamePurchaseType    GameType    =   InAppPurchasingBehaviour.GamePurchaseType.UltimateX;
    
    void OnEnable()
    {
        PublicMessenger<bool>.AddListener( PublicMessengerMessageType.PreviewModeEnabled, OnPreviewModeEnabled );
        PublicMessenger< bool >.AddListener( PublicMessengerMessageType.PreviewModeDisabled, OnPreviewModeDisabled );
        PublicMessenger<float>.AddListener( PublicMessengerMessageType.InGameMenuOpened, InGameMenuOpens );
        PublicMessenger<float>.AddListener( PublicMessengerMessageType.InGameMenuClosed, InGameMenuCloses );
        
        PublicMessenger< InAppPurchasingBehaviour.GamePurchaseType >.AddListener( PublicMessengerMessageType.GamePurchased, OnGamePurchased );
    }

    void OnDisable()
    {
        PublicMessenger< bool >.RemoveListener( PublicMessengerMessageType.PreviewModeEnabled, OnPreviewModeEnabled );
        PublicMessenger< bool >.RemoveListener( PublicMessengerMessageType.PreviewModeDisabled, OnPreviewModeDisabled );
        PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.InGameMenuOpened, InGameMenuOpens );
        PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.InGameMenuClosed, InGameMenuCloses );
        
        PublicMessenger< InAppPurchasingBehaviour.GamePurchaseType >.RemoveListener( PublicMessengerMessageType.GamePurchased, OnGamePurchased );
    }

    void OnGamePurchased( InAppPurchasingBehaviour.GamePurchaseType Game )
    {
        // Only a purchase of this panel's own game type hides it for good and announces that
        // preview mode is off.
        if ( Game == GameType )
        {
            Disable( true );
            PublicMessenger<bool>.Broadcast( PublicMessengerMessageType.PreviewModeDisabled, true );
        }
    }

    /// <summary>
    /// The buttons call methods by name, so these strings must match the method names below
    /// exactly; a rename breaks the button silently. All three fire on press, not on release.
    /// </summary>
    void SetupButtons()
    {
        BuyButton.methodToInvoke            =   "BuyNow";
        BuyButton.scriptWithMethodToInvoke  =   this;
        BuyButton.whenToInvoke              =   POINTER_INFO.INPUT_EVENT.PRESS;
        
        MoreGamesButton.methodToInvoke          =   "MoreGames";
        MoreGamesButton.scriptWithMethodToInvoke    =   this;
        MoreGamesButton.whenToInvoke            =   POINTER_INFO.INPUT_EVENT.PRESS;
        
        PoweredByVPButton.methodToInvoke            =   "PoweredByVP";
        PoweredByVPButton.scriptWithMethodToInvoke  =   this;
        PoweredByVPButton.whenToInvoke              =   POINTER_INFO.INPUT_EVENT.PRESS;
    }

    void MoreGames()
    {
        AudioManagerBehaviour.PlayButtonClick();
        GameStateManagerBehaviour.Pause();
        Messenger<float>.Broadcast( MessengerMessageType.OpenInGameMenu, 0.0f );
    }
    
    void PoweredByVP()
    {
        AudioManagerBehaviour.PlayButtonClick();
        Application.OpenURL( "http://www.vendor.example/ipad/bestofvp" );    
    }
    
    void BuyNow()
    {
        AudioManagerBehaviour.PlayButtonClick();
        InAppPurchasingBehaviour.GetInstance().UnlockGame( GameType );    
    }
    
    /// <summary>
    /// Hides the panel under the menu without touching bEnabled, so InGameMenuCloses can bring it
    /// back.
    /// </summary>
    void InGameMenuOpens( float f )
    {    
        Disable( false );
    }
    
    void InGameMenuCloses( float f )
    {
        Enable( false );
    }
    
	void Start() 
    {
        // Buttons are wired once, and the panel starts hidden, with the close and help buttons
        // enabled.
        SetupButtons();

        Disable( true );
    }

	void Enable( bool ChangeStage )
    {
        if ( ChangeStage )
        {
            bEnabled    =   true;    
            PreviewPanel.BringIn();
            // Without in-app purchasing, a fixed message replaces the price.
            if( InAppPurchasingBehaviour.GetInstance().IsInAppPurchasingAvailable() == false )
            {
                PriceLabel.Text             =   "Unlocking unavailable";
            }
            else
            {
                PriceLabel.Text             =   InAppPurchasingBehaviour.GetInstance().GetPriceOfGamePurchase(GameType);
            }
        
            // The close and help buttons are optional; when present they are locked while the
            // preview is showing.
            if ( CloseButton != null )
            {
                CloseButton.controlIsEnabled    =   false;
            }
        
            if ( PayTableHelpButton != null )
            {
                PayTableHelpButton.controlIsEnabled =   false;
            }        
        }
        else
        {
            // A temporary re-show only happens if preview mode is still on, so closing the menu
            // never reveals a panel that was turned off.
            if ( bEnabled )
            {
                PreviewPanel.BringIn();
            }
        }
    }

    void Disable( bool ChangeState )
    {
        if ( ChangeState )
        {
            bEnabled    =   false;

            if ( CloseButton != null )
            {
                CloseButton.controlIsEnabled    =   true;
            }
        
            if ( PayTableHelpButton != null )
            {
                PayTableHelpButton.controlIsEnabled =   true;
            }
        }

        // The panel is dismissed in both modes; only a state change re-enables the close and help
        // buttons.
        PreviewPanel.Dismiss();
    }

    void OnPreviewModeEnabled( bool bNothing )
    {
        // Tells the pay-table buttons to switch to their preview layout before the panel appears.
        Messenger< float >.Broadcast( MessengerMessageType.PreviewPaytableButtons, 0.0f );

        Enable( true );   
    }
    
    void OnPreviewModeDisabled( bool bNothing )
    {
        // Only switches the pay-table buttons back; it leaves the panel and bEnabled as they are.
        Messenger<float>.Broadcast( MessengerMessageType.NonPreviewPaytableButtons, 0.0f );

    }
}
