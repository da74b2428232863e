/*
 * Drives one game's panel: its logo, game-type labels, purchase cover and price, five mini cards,
 * stop-light sprites and statistics labels. Start hides every logo and light and shows only the
 * logo for GameMode. It also wires the cover and toggle buttons, finds the mini card manager,
 * makes five mini-card slots and finally calls OnStart for subclasses. CardDealt fills the slots
 * hidden, ShowBestHolds reveals them and HideLights destroys them. The on and off callbacks must
 * be set before any button or toggle fires.
 */
using UnityEngine;
using System;

/// <summary>
/// Pairs a win amount with a duration; KenoPanelInterface reads only Win from it.
/// </summary>
public class WinningsInfo
{
    public WinningsInfo(int iWin, float fDuration)
    {
        Win = iWin;
        Duration = fDuration;
    }

    public int Win;
    public float Duration;
}

public class StopLightInterfaceBehaviour : MonoBehaviour {
    /// <summary>
    /// Taken from the same GameObject in Start. It is needed by CardDealt.
    /// </summary>
    protected MiniCardManagerBehaviour MiniCardManager;
    public PackedSprite BonusPokerLogo;
    public PackedSprite DoubleBonusPokerLogo;
    public PackedSprite TripleDoubleBonusPokerLogo;
    public PackedSprite DoubleDoubleBonusPokerLogo;
    public PackedSprite DeucesWildPokerLogo;
    public PackedSprite DeucesWildBonusPokerLogo;
    public PackedSprite BonusPokerDeluxeLogo;
    public PackedSprite JacksOrBetterLogo;
    public PackedSprite TripleBonusLogo;
    public UIButton ActiveToggleButton;
    public UIStateToggleBtn OnButton;
    public UIStateToggleBtn OffButton;
    public UIButton ResetButton;
    public UIButton Cover;
    public SpriteText PriceLabel;
    public PackedSprite StopLightOn;
    public PackedSprite StopLightOff;
    public PackedSprite StopLightGreen;
    public PackedSprite StopLightYellow;
    public PackedSprite StopLightRed;
    public SpriteText TotalHandsLabel;
    public SpriteText PlayedCorrectlyLabel;
    public SpriteText PercentCorrectLabel;
    public SpriteText GameTypeLabel;
    public SpriteText[] GameTypeLabels;
    public UIButton[] MiniBacks;
    /// <summary>
    /// Created in Start with five slots, so CardDealt, HideLights and ShowBestHolds work only after
    /// Start has run.
    /// </summary>
    protected PackedSprite[] MiniFronts;
    /// <summary>
    /// Chooses which logo is shown and what text the game-type labels get.
    /// </summary>
    public PublicConstants.GameType GameMode;
    /// <summary>
    /// Checked against purchase messages and used to look up the unlock status and price.
    /// </summary>
    public InAppPurchasingBehaviour.GamePurchaseType GameType;
    /// <summary>
    /// Both delegates are called without a null check.
    /// </summary>
    protected PublicConstants.ButtonClickDelegate StopLightOffButtonClicked;
    protected PublicConstants.ButtonClickDelegate StopLightOnButtonClicked;

    /// <summary>
    /// Flipped by toggleStopLight. True means a toggle press calls the off callback.
    /// </summary>
    public bool stopLightActiveStatus = true;

    public void SetHandsPlayed(string s)
    {
        TotalHandsLabel.Text = s;
    }

    
    public void SetHandsCorrect(string s)
    {
        PlayedCorrectlyLabel.Text = s;
    }

    protected virtual void OnEnable()
    {
        PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(PublicMessengerMessageType.GamePurchased, OnGamePurchased);
    }
    protected virtual void OnDisable()
    {
        PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(PublicMessengerMessageType.GamePurchased, OnGamePurchased);
    }

    void OnGamePurchased(InAppPurchasingBehaviour.GamePurchaseType Game)
    {
        // Purchases of other games are ignored. The price label is hidden only when a cover
        // exists.
        if (Game == GameType)
        {
            if (Cover != null)
            {
                Cover.Hide(true);
                Cover.controlIsEnabled = false;

                if (PriceLabel != null)
                {
                    PriceLabel.Hide(true);
                }
            }

        }
    }

    public void SetPercentageCorrect(string s)
    {
        PercentCorrectLabel.Text = s;
    }

    /// <summary>
    /// iIndex must be 0–4. The new front copies its back's position and scale and stays hidden
    /// until ShowBestHolds.
    /// </summary>
    public virtual void CardDealt(int iIndex, Card C)
    {
        MiniFronts[iIndex] = MiniCardManager.LoadMiniCard(C);
        MiniFronts[iIndex].transform.position = MiniBacks[iIndex].transform.position;
        MiniFronts[iIndex].transform.localScale = MiniBacks[iIndex].transform.localScale;
        MiniFronts[iIndex].Hide(true);
    }

    /// <summary>
    /// Fixed at five cards. Destroy is given the mini card's GameObject, so the
    /// slot keeps a reference that now compares equal to null.
    /// </summary>
    public virtual void HideLights()
    {
        for (int i = 0; i < 5; i++)
        {
            if (MiniFronts[i] != null)
            {
                Destroy(MiniFronts[i].gameObject);
            }
            // The back is shown again but set not to respond to presses.
            MiniBacks[i].Hide(false);
            MiniBacks[i].controlIsEnabled = false;
        }
    }

    /// <summary>
    /// Needs all five fronts filled by CardDealt and at least five BestHolds entries. Held cards
    /// are full colour; others are drawn at half brightness and kept opaque.
    /// </summary>
    public virtual void ShowBestHolds(bool[] BestHolds)
    {
        for (int i = 0; i < 5; i++)
        {
            MiniBacks[i].Hide(true);
            MiniFronts[i].Hide(false);
            if (BestHolds[i] == true)
            {
                MiniFronts[i].SetColor(new Color(1f, 1f, 1f, 1f));
            }
            else
            {
                MiniFronts[i].SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
            }
        }
    }

    /// <summary>
    /// Every back is shown. Fronts are hidden only when the array exists and slot 0 holds a card,
    /// so the slots are expected to be filled together.
    /// </summary>
    public virtual void ShowBacks()
    {
        foreach (UIButton miniBack in MiniBacks)
        {
            miniBack.Hide(false);
        }

        if (MiniFronts != null && MiniFronts[0] != null)
        {
            foreach (PackedSprite mini in MiniFronts)
            {
                mini.Hide(true);
            }
        }
    }
		// Use this for initialization
		
		private void Start () {
        // All nine logos are hidden first, so ShowGameLogo leaves only the logo for GameMode
        // visible.
        if( BonusPokerLogo != null )
        {
            BonusPokerLogo.Hide(true);
        }
        if (DoubleBonusPokerLogo != null)
        {
            DoubleBonusPokerLogo.Hide(true);
        }
        if (TripleDoubleBonusPokerLogo != null)
        {
            TripleDoubleBonusPokerLogo.Hide(true);
        }
        if (DoubleDoubleBonusPokerLogo != null)
        {
            DoubleDoubleBonusPokerLogo.Hide(true);
        }
        if (DeucesWildPokerLogo != null)
        {
            DeucesWildPokerLogo.Hide(true);
        }
        if (DeucesWildBonusPokerLogo != null)
        {
            DeucesWildBonusPokerLogo.Hide(true);
        }
        if (BonusPokerDeluxeLogo != null)
        {
            BonusPokerDeluxeLogo.Hide(true);
        }
        if (JacksOrBetterLogo != null)
        {
            JacksOrBetterLogo.Hide(true);
        }
        if (TripleBonusLogo != null)
        {
            TripleBonusLogo.Hide(true);
        }

        ShowGameLogo();

        StopLightGreen.Hide(true);
        StopLightOff.Hide(true);
        StopLightOn.Hide(true);
        StopLightRed.Hide(true);
        StopLightYellow.Hide(true);

        // Every label gets the same text. A GameMode not listed below leaves the labels as they
        // were.
        foreach (SpriteText GameTypeLabel in GameTypeLabels)
        {
            if (GameTypeLabel != null)
            {

                switch (GameMode)
                {
                    case PublicConstants.GameType.Bonus:
                        GameTypeLabel.Text = "Bonus Poker";
                        break;
                    case PublicConstants.GameType.BonusDeluxe:
                        GameTypeLabel.Text = "Bonus Deluxe";
                        break;
                    case PublicConstants.GameType.Deuces:
                        GameTypeLabel.Text = "Deuces Wild";
                        break;
                    case PublicConstants.GameType.DeucesWildBonus:
                        GameTypeLabel.Text = "Deuces Wild Bonus";
                        break;
                    case PublicConstants.GameType.DoubleBonus:
                        GameTypeLabel.Text = "Double Bonus";
                        break;
                    case PublicConstants.GameType.DoubleDoubleBonus:
                        GameTypeLabel.Text = "Double Dbl Bonus";
                        break;
                    case PublicConstants.GameType.Jacks:
                        GameTypeLabel.Text = "Jacks or Better";
                        break;
                    case PublicConstants.GameType.TripleDoubleBonus:
                        GameTypeLabel.Text = "Triple Dbl Bonus";
                        break;
                    case PublicConstants.GameType.TripleBonus:
                        GameTypeLabel.Text = "Triple Bonus Plus";
                        break;
                }
            }
        }

        // Presses on the cover call Buy by name. PriceLabel is used here without a null check.
        if (Cover != null)
        {
            Cover.methodToInvoke = "Buy";
            Cover.scriptWithMethodToInvoke = this;
            Cover.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;

            if (InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(GameType))
            {
                Cover.Hide(true);
                Cover.controlIsEnabled = false;
                PriceLabel.Hide(true);
            }
            else
            {
                string s = InAppPurchasingBehaviour.GetInstance().GetPriceOfGamePurchase(GameType);
                Debug.Log("Text:" + s);
                PriceLabel.Text = s;
            }
        }

        if (ActiveToggleButton != null)
        {
            ActiveToggleButton.methodToInvoke = "toggleStopLight";
            ActiveToggleButton.scriptWithMethodToInvoke = this;
            ActiveToggleButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }

        // When this is missing, Debug.Break pauses the editor so the problem is noticed.
        MiniCardManager = GetComponent<MiniCardManagerBehaviour>();
        if (MiniCardManager == null)
        {
            Debug.Log("Broken MiniCardManager");
            Debug.Break();
        }
        MiniFronts = new PackedSprite[5];

        // Runs last, so subclass code sees the cover, the buttons and the mini-card slots ready.
        OnStart();

	}

    protected virtual void OnStart()
    {
    }

    /// <summary>
    /// Requests the unlock. The cover is hidden by OnGamePurchased when a GamePurchased message for
    /// this GameType arrives.
    /// </summary>
    private void Buy()
    {
        AudioManagerBehaviour.PlayButtonClick();
        InAppPurchasingBehaviour.GetInstance().UnlockGame(GameType);
    }


    private void ShowGameLogo()
    {
        SetGameLogoHidden(false);
    }


    private void HideGameLogo()
    {
        SetGameLogoHidden(true);
    }

    
    /// <summary>
    /// Changes only the logo for GameMode, and skips a logo that is not assigned.
    /// </summary>
    private void SetGameLogoHidden( bool bHide )
    {
        switch (GameMode)
        {
            case PublicConstants.GameType.Bonus :
                if( BonusPokerLogo != null )
                {
                  BonusPokerLogo.Hide( bHide );
                }
                break;
            case PublicConstants.GameType.DoubleBonus:
                if (DoubleBonusPokerLogo != null)
                {
                    DoubleBonusPokerLogo.Hide(bHide);
                }
                break;
            case PublicConstants.GameType.TripleDoubleBonus:
                if (TripleDoubleBonusPokerLogo != null)
                {
                    TripleDoubleBonusPokerLogo.Hide(bHide);
                }
                break;
            case PublicConstants.GameType.DoubleDoubleBonus:
                // Unity's bool conversion of an object gives the same test as != null here.
                if (DoubleDoubleBonusPokerLogo)
                {
                    DoubleDoubleBonusPokerLogo.Hide(bHide);
                }
                break;
            case PublicConstants.GameType.Deuces:
                if (DeucesWildPokerLogo != null)
                {
                    DeucesWildPokerLogo.Hide(bHide);
                }
                break;
            case PublicConstants.GameType.DeucesWildBonus:
                if (DeucesWildBonusPokerLogo != null)
                {
                    DeucesWildBonusPokerLogo.Hide(bHide);
                }
                break;
            case PublicConstants.GameType.BonusDeluxe:
                if (BonusPokerDeluxeLogo != null)
                {
                    BonusPokerDeluxeLogo.Hide(bHide);
                }
                break;
            case PublicConstants.GameType.Jacks:
                if (JacksOrBetterLogo != null)
                {
                    JacksOrBetterLogo.Hide(bHide);
                }
                break;
            case PublicConstants.GameType.TripleBonus:
                if (TripleBonusLogo != null)
                {
                    TripleBonusLogo.Hide(bHide);
                }
                break;

        }
    }

    public virtual void AnnounceGameType()
    {
        Messenger<PublicConstants.GameType>.Broadcast(MessengerMessageType.AnnounceGameType, GameMode);
    }

	
	/// <summary>
	/// Each state has its own sprite, and only that sprite is changed; the others keep their
	/// visibility.
	/// </summary>
	public virtual void SetCurrentStopLightHidden( StopLightBehaviour.StopLightState State, bool bHide )
	{
	    switch( State )
        {
	           case StopLightBehaviour.StopLightState.Off:
	               StopLightOff.Hide( bHide );
	               break;
	           case StopLightBehaviour.StopLightState.On:
	               StopLightOn.Hide( bHide );
	               break;
	           case StopLightBehaviour.StopLightState.Red:
	               StopLightRed.Hide( bHide );
	               break;
	           case StopLightBehaviour.StopLightState.Yellow:
	               StopLightYellow.Hide( bHide );
	               break;
	           case StopLightBehaviour.StopLightState.Green:
	               StopLightGreen.Hide( bHide );
	               break;
	       }
	}

    public void SetOffButtonClickedCallback(PublicConstants.ButtonClickDelegate CB)
    {
        StopLightOffButtonClicked = CB;
    }

    public void SetOnButtonClickedCallback(PublicConstants.ButtonClickDelegate CB)
    {
        StopLightOnButtonClicked = CB;
    }

    /// <summary>
    /// Makes the on button the selected one: it is set to state 1 if it was 0, and the off button
    /// is forced to 0. The callback runs after the states change.
    /// </summary>
    public void OnButtonClicked()
    {

        AudioManagerBehaviour.PlayButtonClick();

        if (OnButton.StateNum == 0)
        {
            OnButton.SetToggleState(1);
        }

        OffButton.SetToggleState( 0 );

        StopLightOnButtonClicked();

    }

    /// <summary>
    /// Mirror of OnButtonClicked with the roles swapped, plus a log of which panel's button was
    /// pressed.
    /// </summary>
    public void OffButtonClicked()
    {
        AudioManagerBehaviour.PlayButtonClick();

        if (OffButton.StateNum == 0)
        {
            OffButton.SetToggleState(1);
        }

        OnButton.SetToggleState(0);
       
        Debug.Log("OffButtonClicked:" + gameObject.name);

        StopLightOffButtonClicked();

    }

    public void toggleStopLight()
    {
        // Outside WaitingForDeal the press does nothing, not even the click sound.
        if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
        {
            AudioManagerBehaviour.PlayButtonClick();

            if (stopLightActiveStatus)
            {
                StopLightOffButtonClicked();
            }
            else
            {
                Debug.Log("Toggle On");
                StopLightOnButtonClicked();
            }

            // Flipped after the callback runs, so a first press from the default true calls the
            // off callback and leaves the flag false.
            stopLightActiveStatus = !stopLightActiveStatus;
	}
    }

    /// <summary>
    /// Plays the click and clears the shared statistics through the static
    /// StopLightStatsBehaviour.Reset.
    /// </summary>
    private void ResetButtonClicked()
    {
        AudioManagerBehaviour.PlayButtonClick();
        StopLightStatsBehaviour.Reset();
    }
}
