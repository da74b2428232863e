/*
 * Single-hand play screen that adds credit flashing, a zoom-aware pick button, a delayed More
 * Games hookup and a guarded deal. Messenger events record the zoom state and whether credits are
 * sufficient. Update flashes the credits while they are insufficient. If Pick is pressed while
 * zoomed in, it broadcasts a fake tap-to-return click and waits half a second before opening the
 * pick screen. When that screen closes, it broadcasts a fake gold banner click once. A refund of
 * this game clears bBought and redraws the top bar.
 */
using UnityEngine;
using System.Collections;

public class PocketSingleHandPlayInterface : SH_PlayScreenInterfaceBehaviour
{
	/// <summary>
	/// Seconds each shown or hidden phase of the credits flash lasts.
	/// </summary>
	protected const float FlashDuration = 1.0f;

	protected bool bFlashCredits = false;
	protected bool bShowingCredits = true;
	protected float FlashCreditTime = 0;
    private bool bZoomedIn = false;
    /// <summary>
    /// Set when Pick is pressed while zoomed, so PickScreenClosed sends its fake banner click once
    /// and then clears the flag.
    /// </summary>
    private bool bWasZoomedIn = false;
    

    protected override void SetupButtons()
    {
        base.SetupButtons();
        StartCoroutine(setupMoreGamesButton());
    }

	protected override void PickButtonClicked()
	{
        Debug.Log("Pick Button Clicked");
		if( bInitialized )
		{
            if(bZoomedIn)
            {
                Debug.Log("Zoomed In");
                bWasZoomedIn = true;
                Messenger<bool>.Broadcast( MessengerMessageType.FakeTapToReturnClick, true );
                // Opening waits 0.5 s after the faked tap; the unzoomed path passes 0, which still
                // yields once before opening.
                StartCoroutine(Pick(.5f));
            }
            else
            {
                Debug.Log("Not Zoomed In");
                StartCoroutine(Pick(0f));
            }
		}
	}

    private IEnumerator Pick(float Delay)
    {
        yield return new WaitForSeconds(Delay);
        AudioManagerBehaviour.PlayButtonClick();
        GameStateManagerBehaviour.Pause();
        Messenger<float>.Broadcast( MessengerMessageType.OpenPickScreen, 0 );
    }

	protected override void OnEnable()
	{
		base.OnEnable();
		Messenger<bool>.AddListener ( MessengerMessageType.PPCameraZoomIn, CameraZoomIn );
		Messenger<bool>.AddListener ( MessengerMessageType.PPCameraZoomOut, CameraZoomOut );
		Messenger<bool>.AddListener ( MessengerMessageType.PickScreenClosed, PickScreenClosed );

		Messenger<bool>.AddListener ( MessengerMessageType.CreditsAreInsufficient, InsufficientCreditsCallback );
        PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(PublicMessengerMessageType.GameRefunded, OnRefund);
	}

	protected override void OnDisable()
	{
		Messenger<bool>.RemoveListener ( MessengerMessageType.PPCameraZoomIn, CameraZoomIn );
		Messenger<bool>.RemoveListener ( MessengerMessageType.PPCameraZoomOut, CameraZoomOut );
		Messenger<bool>.RemoveListener ( MessengerMessageType.PickScreenClosed, PickScreenClosed );
		Messenger<bool>.RemoveListener ( MessengerMessageType.CreditsAreInsufficient, InsufficientCreditsCallback );
        PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(PublicMessengerMessageType.GameRefunded, OnRefund);
		
		base.OnDisable();
	}

	void Update()
	{
		FlashCreditsLabel();
	}

	private void FlashCreditsLabel()
	{
		if( bFlashCredits )
		{
			// At a deltaTime of 0.016, the timer passes 1.0 on the 63rd frame (1.008). The credits
			// then toggle and the timer restarts at zero, so each phase lasts just over a second.
			FlashCreditTime+=Time.deltaTime;
			if( FlashCreditTime > FlashDuration )
			{
				if( bShowingCredits )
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
			// When not flashing, credits are forced visible every frame, so they reappear even if
			// flashing stopped during a hidden phase.
			ShowCredits();
		}
	}

	/// <summary>
	/// Uses the number sprites or the single label, depending on UseSpritesForNumbers; HideCredits
	/// mirrors this.
	/// </summary>
	private void ShowCredits()
	{
		if( UseSpritesForNumbers )
		{
			foreach (GameObject g in CreditsSprites)
			{
				g.GetComponent<PackedSprite>().Hide(false);
			}
		}
		else
		{
			CreditsLabel.Hide(false);
		}
	}

	private void HideCredits()
	{
		if( UseSpritesForNumbers )
		{
			foreach (GameObject g in CreditsSprites)
			{
				g.GetComponent<PackedSprite>().Hide(true);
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

	private void InsufficientCreditsCallback( bool b )
	{
		if( b )
			InsufficientCreditsReached();
		else
			SufficientCredits();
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

    private IEnumerator setupMoreGamesButton()
    {
        // Waits one frame before binding BigMoreGamesButton, and skips binding when none is
        // assigned.
        yield return 1;
        if(BigMoreGamesButton != null)
        {
            BigMoreGamesButton.scriptWithMethodToInvoke = this;
            BigMoreGamesButton.methodToInvoke = "BigMoreGames";
            BigMoreGamesButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }

    }

    /// <summary>
    /// Posts login stats before the base More Games handling.
    /// </summary>
    protected override void MoreGames()
    {
        LoginSystem.PostStats();
        base.MoreGames();
    }

    /// <summary>
    /// The bet label stays hidden while the win amount shows, and HideWinMoneyLabel brings it back.
    /// </summary>
    protected override void ShowWinMoneyLabel( int iCash )
    {
        base.ShowWinMoneyLabel(iCash);
        BetLabel.Hide(true);
    }

    protected override void HideWinMoneyLabel()
    {
        base.HideWinMoneyLabel();
        BetLabel.Hide(false);
    }

	protected override void Deal()
	{
		if( bInitialized )
		{ 
			// Outside WaitingForDeal this only logs the state. Inside it, a deal starts only when
			// cash covers the total bet; for example, 4 cash against a bet of 5 does nothing.
			if( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
			{
				if( GameStateManagerBehaviour.GetCash() >= GameStateManagerBehaviour.GetTotalBet() ) 
				{
					Messenger<bool>.Broadcast(MessengerMessageType.CloseCreditsAndPaytables, true);
					DealButton.controlIsEnabled = false;
				
					PublicMessenger<float>.Broadcast ( PublicMessengerMessageType.PocketPokerDeal, 0 );
					GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.Dealing);
				}
			}
			else
			{
				Debug.Log( "GameMode is :" + GameStateManagerBehaviour.GetState() );
			}
		}
	}

    private void OnRefund(InAppPurchasingBehaviour.GamePurchaseType G)
    {
        // Only a refund of this screen's gameType clears bBought and redraws the top bar.
        if( G == gameType )
        {
            bBought = false;
            ShowStuffInTopBar( bBought );
        }
    }
}
