/*
 * Runs the poker play screen's input and credit display. SetupButtons points the deal button at
 * Deal, and one frame later points the big more-games button at BigMoreGames. While the component
 * is enabled, messenger listeners track camera zoom, pick-screen closing, credit shortage and
 * refunds. A pick made while zoomed broadcasts a fake tap-to-return, opens the pick screen half a
 * second later, and sends a fake gold-banner click when that screen closes. Update flashes the
 * credits once per FlashDuration for as long as credits are flagged insufficient.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PocketPokerPlayScreenInterface : PlayScreenInterfaceBehaviour {
	
	/// <summary>
	/// Length in seconds of each visible or hidden phase of the credits flash; FlashCreditTime
	/// counts up toward it.
	/// </summary>
	protected const float FlashDuration = 1.0f;
	protected bool bFlashCredits = false;
	protected float FlashCreditTime = 0.0f;
	
	/// <summary>
	/// Set by the zoom-in message and cleared by the zoom-out message; PickButtonClicked reads it
	/// to choose between the delayed and the immediate pick.
	/// </summary>
	private bool bZoomedIn = false;
	
	/// <summary>
	/// Marks that a pick began while zoomed, so PickScreenClosed sends the gold-banner click once
	/// and then clears it.
	/// </summary>
	private bool bWasZoomedIn = false;

    public bool hideBetLabelOnWin = true;

    /// <summary>
    /// Current phase of the flash; it starts true because the credits begin visible.
    /// </summary>
    protected bool bShowingCredits = true;
	
	protected override void SetupButtons()
	{
		base.SetupButtons();
	
		DealButton.scriptWithMethodToInvoke = this;
		DealButton.methodToInvoke = "Deal";
		DealButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		
		// The big more-games button is wired one frame later by the coroutine, and only if it is
		// non-null at that point.
		StartCoroutine(setupMoreGamesButton());
	}
	
	// Use this for initialization
	protected override void OnStart () 
	{
		GameStateManagerBehaviour.SetGameSpeed(1);
	}

	#region input
	protected override void PickButtonClicked()
	{
		Debug.Log("Pick Button Clicked");
		// Clicks that arrive before initialization are ignored.
		if(bInitialized)
		{
			if(bZoomedIn)
			{
				Debug.Log("Zoomed In");
				bWasZoomedIn = true;
				
				// The fake tap-to-return is broadcast first, and Pick then waits 0.5 s before it
				// pauses the game and opens the pick screen.
				Messenger<bool>.Broadcast(MessengerMessageType.FakeTapToReturnClick, true );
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
	/// Pauses game state before broadcasting OpenPickScreen, so the game stays paused while the
	/// pick screen is open.
	/// </summary>
	IEnumerator Pick(float Delay)
	{
		yield return new WaitForSeconds(Delay);
		
		AudioManagerBehaviour.PlayButtonClick();
		GameStateManagerBehaviour.Pause();
		
		Messenger<float>.Broadcast(MessengerMessageType.OpenPickScreen, 0 );
	}
	#endregion input
	
	protected override void OnEnable()
	{
		base.OnEnable();
		
		Messenger<bool>.AddListener(MessengerMessageType.PPCameraZoomIn, CameraZoomIn);
		Messenger<bool>.AddListener(MessengerMessageType.PPCameraZoomOut, CameraZoomOut);
		
		Messenger<bool>.AddListener(MessengerMessageType.PickScreenClosed, PickScreenClosed);
		
		Messenger<bool>.AddListener(MessengerMessageType.CreditsAreInsufficient, InsufficientCreditsCallback );
		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(PublicMessengerMessageType.GameRefunded, OnRefund);
	}

	protected override void OnDisable()
	{
		// Removes the same five listeners that OnEnable added, before the base teardown runs.
		Messenger<bool>.RemoveListener(MessengerMessageType.PPCameraZoomIn, CameraZoomIn);
		Messenger<bool>.RemoveListener(MessengerMessageType.PPCameraZoomOut, CameraZoomOut);
		
		Messenger<bool>.RemoveListener(MessengerMessageType.PickScreenClosed, PickScreenClosed);		
	
		Messenger<bool>.RemoveListener(MessengerMessageType.CreditsAreInsufficient, InsufficientCreditsCallback );
		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(PublicMessengerMessageType.GameRefunded, OnRefund);
		
		base.OnDisable();
	}
	
	void Update ()
	{
		FlashCreditsLabel();
	}
	
	/// <summary>
	/// While flashing, time accumulates, and each time it passes 1.0 s the visibility flips and the
	/// timer resets; at 60 fps (about 0.0167 s per frame) a flip comes roughly every 61 frames.
	/// While not flashing, ShowCredits runs every frame, so the credits end up visible whichever
	/// phase was active.
	/// </summary>
	void FlashCreditsLabel()
	{
		if(bFlashCredits)
		{
			FlashCreditTime += Time.deltaTime;
			
			if(FlashCreditTime>FlashDuration)
			{
				if(bShowingCredits)
				{
					HideCredits();
					FlashCreditTime = 0.0f;
					bShowingCredits = false;
				}
				else
				{
					ShowCredits();
					FlashCreditTime = 0.0f;
					bShowingCredits = true;
				}
			}
		}
		else
		{
			ShowCredits();
		}
	}
	
	void ShowCredits()
	{
		// Acts on every sprite in CreditsSprites or on the single CreditsLabel, depending on
		// UseSpritesForNumbers; HideCredits mirrors this.
		if(UseSpritesForNumbers)
		{
			foreach (GameObject GO in CreditsSprites)
			{
				GO.GetComponent<PackedSprite>().Hide(false);
			}
		}
		else
		{
			CreditsLabel.Hide(false);
		}
	}
	void HideCredits()
	{
		if(UseSpritesForNumbers)
		{
			foreach (GameObject GO in CreditsSprites)
			{
				GO.GetComponent<PackedSprite>().Hide(true);
			}
		}
		else
		{
			CreditsLabel.Hide(true);
		}
	}
	
	void InsufficientCreditsReached()
	{
		bFlashCredits = true;
	}
	
	void SufficientCredits()
	{
		bFlashCredits = false;
	}
	
	void InsufficientCreditsCallback(bool b)
	{
		// True from the insufficient-credits message starts the flash; false stops it.
		if(b)	InsufficientCreditsReached();
		else	SufficientCredits();
	}
	
	void PickScreenClosed(bool b)
	{
		// The argument is ignored; only a pick that began while zoomed triggers the gold-banner
		// click.
		if(bWasZoomedIn)
		{
			Messenger<bool>.Broadcast(MessengerMessageType.FakeGoldBannerClick, true );
			bWasZoomedIn = false;
		}
	}
	
	void CameraZoomIn(bool b)
	{
		bZoomedIn = true;
	}
	
	void CameraZoomOut(bool b)
	{
		bZoomedIn = false;
	}
	
	IEnumerator setupMoreGamesButton()
	{
		// Yielding 1 waits one frame before the button is wired.
		yield return 1;
		
		if(BigMoreGamesButton != null)
		{
			BigMoreGamesButton.scriptWithMethodToInvoke = this;
			BigMoreGamesButton.methodToInvoke = "BigMoreGames";
			BigMoreGamesButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		}
	}
	
	protected override void MoreGames()
	{
        // Login stats are posted before the base more-games behaviour runs.
        LoginSystem.PostStats();
		base.MoreGames();
	}

    protected override void ShowWinMoneyLabel(int iCash)
    {
        base.ShowWinMoneyLabel(iCash);
        // With hideBetLabelOnWin set, the bet label is hidden for as long as the win label is
        // shown and returns in HideWinMoneyLabel.
        if (hideBetLabelOnWin)
        {
            BetLabel.Hide(true);
        }
    }
    protected override void HideWinMoneyLabel()
    {
        base.HideWinMoneyLabel();

        if (hideBetLabelOnWin)
        {
            BetLabel.Hide(false);
        }
    }

    protected override void Deal()
    {
        // All three checks must pass: initialized, state WaitingForDeal, and cash at least the
        // total bet. For example, cash 40 against a total bet of 50 does nothing and sends no
        // message.
        if(bInitialized)
        {
            if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
            {
                if (GameStateManagerBehaviour.GetCash() >= GameStateManagerBehaviour.GetTotalBet())
                {
                    Messenger<bool>.Broadcast(MessengerMessageType.CloseCreditsAndPaytables, true);

                    // Disabling the deal button and moving to Dealing means a repeat tap fails the
                    // WaitingForDeal check.
                    DealButton.controlIsEnabled = false;
                    PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerDeal, 0);
                    GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.Dealing);
                }
                
            }
            else
            {
                Debug.Log("GameMode is :" + GameStateManagerBehaviour.GetState());
               
            }
        }
    }
    void OnRefund(InAppPurchasingBehaviour.GamePurchaseType G)
    {
        // Only a refund for this screen's gameType clears bBought and refreshes the top bar; other
        // game types are ignored.
        if (G == gameType)
        {
            bBought = false;
            ShowStuffInTopBar(bBought);
        }
    }
}
