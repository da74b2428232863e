/*
 * Runs the single-hand play screen. It binds each assigned UI button to a handler on this script
 * by method name, plays a two-part sound when Deal is pressed, and shows or hides the About and
 * paytable help buttons. Enable and Disable add and remove the GamePurchased listener as a pair.
 * OnStart sets the starting visibility of those two buttons from the purchase state, and a later
 * SingleHand purchase message hides them. SetupButtons can also clone a hidden Jam button from the
 * Draw button when none is assigned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SH_PlayScreenInterfaceBehaviour : PlayScreenInterfaceBehaviour
{
    public AudioClip dealButtonSound;
    public AudioClip dealCardsSound;
    public PublicConstants.GameType gameMode;

    protected override void Enable()
    {
        PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(PublicMessengerMessageType.GamePurchased, OnGamePurchased);
    }

    protected override void Disable()
    {
        PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(PublicMessengerMessageType.GamePurchased, OnGamePurchased);
    }

    private void OnGamePurchased(InAppPurchasingBehaviour.GamePurchaseType Game)
    {
        // Purchases of any other game type leave both buttons unchanged.
        if (Game == InAppPurchasingBehaviour.GamePurchaseType.SingleHand)
        {
            this.AboutButton.Hide(true);
            this.PayTableHelpButton.Hide(true);
        }
    }
    
    /// <summary>
    /// Reached by name through DealButton.methodToInvoke. It plays the press sound at once, starts
    /// the delayed card sound so it runs alongside the deal, broadcasts that draw audio should
    /// play, and then calls Deal.
    /// </summary>
    protected void DealButtonClick() {
        Debug.LogWarning("Play Deal Button Sound");
        AudioManagerBehaviour.Instance.PlayClip(dealButtonSound);
        StartCoroutine(PlayDealDelayedSound());
        PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.SH_PlayDrawAudio, true);
        Deal();
    }

    protected override void OnStart()
    {
        // In Jacks mode the two buttons keep whatever visibility they already have.
        if (gameMode != PublicConstants.GameType.Jacks)
        {
            if (InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(InAppPurchasingBehaviour.GamePurchaseType.SingleHand))
            {
                this.AboutButton.Hide(false);
                this.PayTableHelpButton.Hide(false);
            }
            else
            {
                this.AboutButton.Hide(true);
                this.PayTableHelpButton.Hide(true);
            }
        }
    }
    
    IEnumerator PlayDealDelayedSound() {
        // The 0.25 second wait makes the card sound follow the button sound instead of overlapping
        // it.
        yield return new WaitForSeconds(0.25f);
        AudioManagerBehaviour.Instance.PlayClip(dealCardsSound);
    }
    
    // Multi-hand games create a light version of the SpinButton to press in the flash.
    protected override void SetupButtons()
    {
        // With ignoreDealButtonClick set, the Deal button keeps any handler it already had.
        if (null != this.DealButton && !ignoreDealButtonClick)
        {
            // Handlers are looked up on this script by the string in methodToInvoke. Renaming a
            // handler without changing its string breaks that button.
            DealButton.scriptWithMethodToInvoke = this;
            DealButton.methodToInvoke = "DealButtonClick";
            DealButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }
        
        if (null != DrawButton)
        {
            DrawButton.scriptWithMethodToInvoke = this;
            DrawButton.methodToInvoke = "Draw";
            DrawButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }
        
        // If JamButton is unset, one is cloned from DrawButton, if there is one. The clone sits
        // 10 units lower in z, starts hidden and disabled, and uses a blank material.
        if (null == JamButton && null != DrawButton)
        {
            GameObject NewButton = (GameObject)Instantiate(DrawButton.gameObject);
            NewButton.name = "JamButton";
            JamButton = NewButton.GetComponent<UIButton>();
            JamButton.transform.parent = DrawButton.transform.parent;
            Vector3 V = DrawButton.transform.position;
            V.z -= 10;
            JamButton.transform.position = V;
            // Resources.Load searches Resources folders for this path, and the as cast leaves null
            // if nothing is found or the asset is not a Material.
            JamButton.renderer.material = Resources.Load("Materials/BlankMaterial") as Material;
            JamButton.Hide(true);
            JamButton.controlIsEnabled = false;
        }
        
        // Covers both an assigned JamButton and the clone just created above.
        if (null != JamButton)
        {
            JamButton.scriptWithMethodToInvoke = this;
            JamButton.methodToInvoke = "Jam";
            JamButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }
        
        // The remaining blocks follow one pattern: a button left unassigned is skipped, and an
        // assigned one fires its named handler on press instead of on release.
        if (null != BigMoreGamesButton)
        {
            BigMoreGamesButton.scriptWithMethodToInvoke = this;
            BigMoreGamesButton.methodToInvoke = "BigMoreGames";
            BigMoreGamesButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }
        
        if (null != MoreGamesButton)
        {
            MoreGamesButton.scriptWithMethodToInvoke = this;
            MoreGamesButton.methodToInvoke = "MoreGames";
            MoreGamesButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }

        if (null != SpeedButton)
        {
            SpeedButton.scriptWithMethodToInvoke = this;
            SpeedButton.methodToInvoke = "SetSpeed";
            SpeedButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }

        if (null != TurboButton)
        {
            TurboButton.scriptWithMethodToInvoke = this;
            TurboButton.methodToInvoke = "ToggleTurbo";
            TurboButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }
        
        if (null != VolumeButton)
        {
            VolumeButton.scriptWithMethodToInvoke = this;
            VolumeButton.methodToInvoke = "SetVolume";
            VolumeButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }
        
        if (null != AboutButton)
        {
            AboutButton.scriptWithMethodToInvoke = this;
            AboutButton.methodToInvoke = "AboutThisGame";
            AboutButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }

        if (null != HelpButton)
        {
            HelpButton.scriptWithMethodToInvoke = this;
            HelpButton.methodToInvoke = "Help";
            HelpButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }

        if (null != PayTableHelpButton)
        {
            PayTableHelpButton.scriptWithMethodToInvoke = this;
            PayTableHelpButton.methodToInvoke = "PayTableHelp";
            PayTableHelpButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }
        
        if (null != SeePaysButton)
        {
            SeePaysButton.scriptWithMethodToInvoke = this;
            SeePaysButton.methodToInvoke = "SeePays";
            SeePaysButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }
        
        if (null != PoweredByVPButton)
        {
            PoweredByVPButton.scriptWithMethodToInvoke = this;
            PoweredByVPButton.methodToInvoke = "PoweredByVP";
            PoweredByVPButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }
        
        
        if (null != PickButton)
        {
            PickButton.scriptWithMethodToInvoke = this;
            PickButton.methodToInvoke = "PickButtonClicked";
            PickButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }
    }
}
