/*
 * Adds pocket-specific behaviour to the deal-draw play screen. It rewires the deal button, and a
 * coroutine one frame later wires the big more-games button. Camera zoom messages keep a zoom
 * flag. A pick request made while zoomed in first sends a fake tap-to-return and waits half a
 * second before pausing the game and opening the pick screen. When that screen closes, a fake
 * gold-banner click is sent. An insufficient-credits message turns on a flag that Update uses to
 * blink the credits display.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PocketDealDrawPlayInterface: PlayScreenInterfaceBehaviour_DealDraw
{
    /// <summary>
    /// Seconds each visible or hidden phase of the credits blink lasts, compared against time
    /// summed from Time.deltaTime.
    /// </summary>
    protected const float FlashDuration=1;
    protected bool bFlashCredits;
    protected float FlashCreditTime;
    /// <summary>
    /// Set and cleared only by the PPCameraZoomIn and PPCameraZoomOut messages; it decides whether
    /// a pick waits for the zoom-out.
    /// </summary>
    private bool bZoomedIn;
    /// <summary>
    /// Remembers that the pick screen was opened from the zoomed-in state, so PickScreenClosed
    /// knows to send the gold banner click and then clear it.
    /// </summary>
    private bool bWasZoomedIn;
    /// <summary>
    /// Current blink phase; it starts true, so the first flip after a second hides the credits.
    /// </summary>
    protected bool bShowingCredits=true;

    protected override void SetupButtons()
    {
        base.SetupButtons ();
        // The button calls the method named by this string on the given script, so renaming Deal
        // is not caught by the compiler.
        DealButton.scriptWithMethodToInvoke = this;
        DealButton.methodToInvoke = "Deal";
        DealButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        // Runs as a coroutine so the more-games button is wired one frame later rather than inside
        // SetupButtons.
        StartCoroutine(setupMoreGamesButton());
    }
   
    
    
   
 
    protected override void OnStart()
    {
        // Speed is reset to 1 before the base start logic runs.
        GameStateManagerBehaviour.SetGameSpeed(1);
        base.OnStart();
    }

	protected override void PickButtonClicked ()
	{
		Debug.Log("Pick Button Clicked");
		// Clicks before bInitialized is set are ignored.
		if (bInitialized){
			if(bZoomedIn)
			{
				Debug.Log("Zoomed In");
				bWasZoomedIn = true;
				// While zoomed in, a fake tap-to-return is sent first and the pick waits 0.5 s;
				// otherwise it runs with no delay.
				Messenger<bool>.Broadcast(MessengerMessageType.FakeTapToReturnClick, true);
				StartCoroutine(Pick(0.5f));
			}
			else
			{
				Debug.Log("Not Zoomed In");
				StartCoroutine(Pick(0.0f));
			}
		}
	}

	/// <summary>
	/// Waits Delay seconds, then plays the click, pauses the game and asks for the pick screen, in
	/// that order.
	/// </summary>
	private IEnumerator Pick(float Delay){
		
		yield return new WaitForSeconds(Delay);
		AudioManagerBehaviour.PlayButtonClick();
		GameStateManagerBehaviour.Pause();
		Messenger<float>.Broadcast(MessengerMessageType.OpenPickScreen,0.0f);
	}
    
    protected override void OnEnable()
    {
        base.OnEnable ();
        Messenger<bool>.AddListener(MessengerMessageType.PPCameraZoomIn, CameraZoomIn);
        Messenger<bool>.AddListener(MessengerMessageType.PPCameraZoomOut, CameraZoomOut);
        Messenger<bool>.AddListener(MessengerMessageType.PickScreenClosed, PickScreenClosed);  
        Messenger<bool>.AddListener(MessengerMessageType.CreditsAreInsufficient,InsufficientCreditsCallback);
        PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(PublicMessengerMessageType.GameRefunded,OnRefund);
    }

    protected override void OnDisable()
    {
        Messenger<bool>.RemoveListener(MessengerMessageType.PPCameraZoomIn, CameraZoomIn);
        Messenger<bool>.RemoveListener(MessengerMessageType.PPCameraZoomOut, CameraZoomOut);
        Messenger<bool>.RemoveListener(MessengerMessageType.PickScreenClosed, PickScreenClosed); 
        Messenger<bool>.RemoveListener(MessengerMessageType.CreditsAreInsufficient,InsufficientCreditsCallback); 
        PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(PublicMessengerMessageType.GameRefunded,OnRefund);
        
        // Base teardown runs after this class removes its listeners, mirroring OnEnable where the
        // base goes first.
        base.OnDisable();
    }

    private void Update()
    {
        FlashCreditsLabel();
    }
    
    /// <summary>
    /// With the flag on, time builds up each frame; once it passes 1 s the credits switch between
    /// hidden and shown and the timer restarts, giving phases of just over one second. With the
    /// flag off, the credits are shown every frame, and the phase and timer keep their last values
    /// for the next flash.
    /// </summary>
    private void FlashCreditsLabel()
    {
        if (bFlashCredits)
        {
            FlashCreditTime += Time.deltaTime;
            if (FlashCreditTime > FlashDuration)
            {
                if (bShowingCredits)
                {
                    HideCredits();
                    FlashCreditTime = 0;
                    bShowingCredits = false;
                }
                else
                {
                    ShowCredits();
                    FlashCreditTime = 0;
                    bShowingCredits = true;
                }
            }
            
        }
        else
        {
            ShowCredits();
        }
    }

    private void ShowCredits()
    {
        // Credits are drawn either as one sprite per digit or as a single text label; both paths
        // must be toggled the same way.
        if(UseSpritesForNumbers)
        {
            foreach (GameObject T in CreditsSprites)
            {
                T.GetComponent<PackedSprite>().Hide(false);
            }
        }
        else
        {
            CreditsLabel.Hide(false);
        }
    }

    private void HideCredits()
    {
        if(UseSpritesForNumbers)
        {
            foreach (GameObject T in CreditsSprites)
            {
                T.GetComponent<PackedSprite>().Hide(true);
            }
        }
        else
        {
            CreditsLabel.Hide(true);
        }
    }

    private void InsufficientCreditsReached()
    {
        bFlashCredits = true;
    }

    private void SufficientCredits()
    {
        bFlashCredits = false;
    }

    /// <summary>
    /// True means credits are too low and starts the blink; false stops it.
    /// </summary>
    private void InsufficientCreditsCallback(bool b)
    {
        if(b)
        {
            InsufficientCreditsReached();
        }
        else
        {
            SufficientCredits();
        }
    }

    private void PickScreenClosed(bool b)
    {
        if(bWasZoomedIn)
        {
            Messenger<bool>.Broadcast(MessengerMessageType.FakeGoldBannerClick, true);
            bWasZoomedIn = false;
        }
    }
    
    private void CameraZoomIn(bool b)
    {
        bZoomedIn = true;
    }

    private void CameraZoomOut(bool b)
    {
        bZoomedIn = false;
    }
    
    IEnumerator setupMoreGamesButton()
    {
        // Waits one frame before checking BigMoreGamesButton, which may be null.
        yield return 1;
        if (BigMoreGamesButton != null)
        {
            BigMoreGamesButton.scriptWithMethodToInvoke = this;
            BigMoreGamesButton.methodToInvoke = "BigMoreGames";
            BigMoreGamesButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }
    }

    protected override void MoreGames()
    {
        // Stats are posted before the base more-games handling runs.
        LoginSystem.PostStats();
        base.MoreGames();
    }

    protected override void ShowWinMoneyLabel(int iCash)
    {
        // The bet label stays hidden while a win amount is shown, and comes back in
        // HideWinMoneyLabel.
        base.ShowWinMoneyLabel(iCash);
        BetLabel.Hide(true);
    }
    
    protected override void HideWinMoneyLabel()
    {
        base.HideWinMoneyLabel();
        BetLabel.Hide(false);
    }
    
    private void OnRefund(InAppPurchasingBehaviour.GamePurchaseType G)
    {
        // Only a refund for this screen's own purchase type clears the bought flag and redraws the
        // top bar.
        if (G == gameType)
        {
            bBought = false;
            ShowStuffInTopBar(bBought);
        }
    }

}
