/*
 * Runs a two-panel overlay for a card game screen: one set of buttons picks a paytable and one set
 * adds or resets credits. Each panel opens from its own button and is dismissed by a close button.
 * Opening either panel is allowed only in the WaitingForDeal state. Opening pauses the game once
 * through the bPaused flag, shows the close button and a dimming sprite, and records the open
 * panel in Mode. Close, the delayed close after a paytable pick and the CompilationClosePayTab
 * message all set Mode back to Closed and undo the pause, and credit-state messages only show or
 * flash credit buttons while the credits panel is open.
 */
using UnityEngine;
using System.Collections;

// Added Options/Paytable button functionality.
public class CompilationCreditsAndPaytablesInterfaceBehaviour : StandardCreditsAndPaytablesInterfaceBehaviour
{

	// A reference to the generic "creditsButton"
	public UIButton creditsButton;

	// A reference to the generic "paytableButton"
	public UIButton paytablesButton;

	/// <summary>
	/// Records which panel is open. Paytables and Credits switch it and hide the other panel first,
	/// and Close or CloseDelayed set it back to Closed.
	/// </summary>
	private enum ModeType {Closed, PayTable, Credits};
	private ModeType Mode;
	
	// Reference to the transparent black background used to obscure option buttons
	public SimpleSprite transparentBlack;

    /// <summary>
    /// True only while this object holds a pause it requested. It keeps Pause from being called
    /// twice when switching panels and makes closing call Unpause once.
    /// </summary>
    private bool bPaused;

	// Set instances for buttons
	protected override void OnStart () 
	{
		// Everything starts hidden and disabled so the first frame shows no overlay. The base
		// Start calls this before SetButtonCallbacks.
		if (CloseButton != null)
		{
			CloseButton.Hide(true);
			CloseButton.controlIsEnabled = false;
		}
		HideCreditsButtons();
		HidePaytableButtons();
		transparentBlack.Hide(true);
	}

	// Set callbacks for buttons
	protected override void SetButtonCallbacks () 
	{
		base.SetButtonCallbacks();

		if (creditsButton != null)
		{
			// Buttons invoke their handler by method name, so renaming Credits, Paytables, Close
			// or Options breaks these taps without a compile error.
			creditsButton.scriptWithMethodToInvoke = this;
			creditsButton.methodToInvoke = "Credits";
			creditsButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}
		
		if (paytablesButton != null)
		{
			paytablesButton.scriptWithMethodToInvoke = this;
			paytablesButton.methodToInvoke = "Paytables";
			paytablesButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}
		
		if(CloseButton != null)
		{
			CloseButton.scriptWithMethodToInvoke = this;
			CloseButton.methodToInvoke = "Close";
			CloseButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}
		
		if(OptionsButton != null)
		{
			OptionsButton.scriptWithMethodToInvoke = this;
			OptionsButton.methodToInvoke = "Options";
			OptionsButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}
	}
	
	public override void SetPayTable(ref POINTER_INFO Ptr)
	{
		// Acts only on a completed tap whose target is a paytable toggle button.
		if (Ptr.isTap && Ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			IUIObject targetObj = Ptr.targetObj;
			if (targetObj is UIStateToggleBtn)
			{
				UIStateToggleBtn uIStateToggleBtn = (UIStateToggleBtn)targetObj;
				if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
				{
					// The tapped button's position in PayTableButtons is the paytable index. For
					// example, the third button calls SetPayTable(2) and then schedules the
					// overlay to close.
					for (int i = 0; i < PayTableButtons.Length; i++)
					{
						if (uIStateToggleBtn == PayTableButtons[i])
						{
							Debug.Log("Paytable selected");
							AudioManagerBehaviour.PlayButtonClick();
							SetPayTable(i);
							StartCoroutine(CloseDelayed());
						}
					}
				}
				else
				{
					// Outside WaitingForDeal no paytable is chosen; the button's ToggleState is
					// called instead.
					uIStateToggleBtn.ToggleState();
				}
			}
		}
	}
	
	    
    /// <summary>
    /// Closes the paytable panel after a 0.1 second wait. Unlike Close, it plays no click, leaves
    /// credit buttons alone and sends no TestBetButtons message.
    /// </summary>
    IEnumerator CloseDelayed()
    {
        yield return new WaitForSeconds(.1f);
		HidePaytableButtons();
		Mode = ModeType.Closed;
		CloseButton.Hide(true);
		CloseButton.controlIsEnabled = false;
		
        // Unpauses only if this object paused the game, so a pause held elsewhere is not released.
        if (bPaused)
        {
            GameStateManagerBehaviour.Unpause();
            bPaused = false;
        }
		transparentBlack.Hide(true);
    }
	
	
	// Control elements for charity credit buttons
	private void ShowCreditsButtons()
	{
		if (Credits100Button != null)
		{
			Credits100Button.Hide(false);
			Credits100Button.controlIsEnabled = true;
		}
		if (Credits1000Button != null)
		{
			Credits1000Button.Hide(false);
			Credits1000Button.controlIsEnabled = true;
		}
		if (Credits5000Button != null)
		{
			Credits5000Button.Hide(false);
			Credits5000Button.controlIsEnabled = true;
		}
		if (Credits10000Button != null)
		{
			Credits10000Button.Hide(false);
			Credits10000Button.controlIsEnabled = true;
		}
		if (CreditsResetButton != null)
		{
			CreditsResetButton.Hide(false);
			CreditsResetButton.controlIsEnabled = true;
		}
	}
	
	// Control elements for charity credit buttons
	private void HideCreditsButtons()
	{
		if (Credits100Button != null)
		{
			Credits100Button.Hide(true);
			Credits100Button.controlIsEnabled = false;
		}
		if (Credits1000Button != null)
		{
			Credits1000Button.Hide(true);
			Credits1000Button.controlIsEnabled = false;
		}
		if (Credits5000Button != null)
		{
			Credits5000Button.Hide(true);
			Credits5000Button.controlIsEnabled = false;
		}
		if (Credits10000Button != null)
		{
			Credits10000Button.Hide(true);
			Credits10000Button.controlIsEnabled = false;
		}
		if (CreditsResetButton != null)
		{
			CreditsResetButton.Hide(true);
			CreditsResetButton.controlIsEnabled = false;
		}
	}
	
	// Methods for Options buttons
	private void Paytables()
	{
		// Ignored outside WaitingForDeal and when the paytable panel is already open, so repeated
		// taps do not play the click or pause again.
		if(GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal)
			return;
		if(Mode == ModeType.PayTable)
			return;
		if(Mode == ModeType.Credits)
			HideCreditsButtons();

		Mode = ModeType.PayTable;

        // When switching from the credits panel the game is already paused by this object, so
        // bPaused skips a second Pause.
        if (!bPaused)
        {
            GameStateManagerBehaviour.Pause();
            bPaused = true;
        }
		ShowPaytableButtons();
		AudioManagerBehaviour.PlayButtonClick();
		CloseButton.Hide(false);
		CloseButton.controlIsEnabled = true;
		transparentBlack.Hide(false);
	}
	
	private void Credits()
	{
		// Works like Paytables with the two panels swapped.
		if(GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal)
			return;
		if(Mode == ModeType.Credits)
			return;
		if(Mode == ModeType.PayTable)
			HidePaytableButtons();

		Mode = ModeType.Credits;

        if (!bPaused)
        {
            GameStateManagerBehaviour.Pause();
            bPaused = true;
        }
		ShowCreditsButtons();
		AudioManagerBehaviour.PlayButtonClick();
		CloseButton.Hide(false);
		CloseButton.controlIsEnabled = true;
		transparentBlack.Hide(false);
	}
    
    protected override void Enable()
    {
        base.Enable();
        // These handlers run alongside the base class's own handlers for the same pause messages,
        // so a pause both runs OnPause and locks the two panel buttons.
        PublicMessenger<float>.AddListener(PublicMessengerMessageType.CompilationClosePayTab, CloseTab);
        Messenger<float>.AddListener(MessengerMessageType.PauseMainScreen, PauseMainGame);
        Messenger<float>.AddListener(MessengerMessageType.AltPauseMainScreen, PauseMainGame);
        Messenger<float>.AddListener(MessengerMessageType.UnpauseMainScreen, UnpauseMainGame);
    }

    protected override void Disable()
    {
        // Removes exactly the listeners Enable added, before base.Disable runs.
        Messenger<float>.RemoveListener(MessengerMessageType.PauseMainScreen, PauseMainGame);
        Messenger<float>.RemoveListener(MessengerMessageType.AltPauseMainScreen, PauseMainGame);
        Messenger<float>.RemoveListener(MessengerMessageType.UnpauseMainScreen, UnpauseMainGame);
        PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.CompilationClosePayTab, CloseTab);
        base.Disable();
    }

    void CloseTab(float f)
    {
        // Skips Close when nothing is open; otherwise Close would still play a click sound.
        if (Mode != ModeType.Closed)
            Close();
    }
    void PauseMainGame(float f)
    {
        // creditsButton and paytablesButton must be assigned, as both pause handlers use them
        // without null checks.
        creditsButton.controlIsEnabled = false;
        paytablesButton.controlIsEnabled = false;
    }
    void UnpauseMainGame(float f)
    {
        creditsButton.controlIsEnabled = true;
        paytablesButton.controlIsEnabled = true;
    }
	
	protected override void Close()
	{
		// Only the open panel's buttons are hidden. With Mode already Closed, this still plays the
		// click and hides the close button and the sprite.
		if(Mode == ModeType.Credits)
			HideCreditsButtons();
		if(Mode == ModeType.PayTable)
			HidePaytableButtons();
		
		Mode = ModeType.Closed;
		AudioManagerBehaviour.PlayButtonClick();
		
		CloseButton.Hide(true);
		CloseButton.controlIsEnabled = false;

        if (bPaused)
        {
            GameStateManagerBehaviour.Unpause();
            bPaused = false;
        }
		transparentBlack.Hide(true);

		// Sent last, with a payload of 0, after the overlay and the pause are cleared.
		Messenger<float>.Broadcast(MessengerMessageType.TestBetButtons, 0f);		
	}

	
	// Pretty much the same as parent methods, but now we're using show/hide methods instead of disabling/enabling objects
	protected override void SufficientCredits()
	{
		// Clears the insufficient-credit flash flag. Numerical credit buttons are shown only if
		// the credits panel is open; otherwise they stay hidden.
		bFlashCreditsButtons2 = false;
		if(Mode == ModeType.Credits)
			ShowNumericalCreditsButtons();
	}
	
	protected override void CreditsNonZero()
	{
		bFlashCreditsButtons = false;
		// Does not re-show the buttons while bFlashCreditsButtons2 is still set, so a change from
		// zero to nonzero credits does not override an active insufficient-credits state.
		if(!bFlashCreditsButtons2)
			if(Mode == ModeType.Credits)
				ShowNumericalCreditsButtons();
	}
	
	/// <summary>
	/// Same dispatch as the base class, but false now reaches the SufficientCredits override above,
	/// which respects Mode.
	/// </summary>
	public override void InsufficientCreditsCallback(bool bInsufficientCredits)
	{
		if(bInsufficientCredits)
		{
			InsufficientCreditsReached();
		}
		else
		{
			SufficientCredits();
		}
	}
	
	
	public override void ZeroCreditsCallback(bool bZeroCredits)
	{
		if(bZeroCredits)
		{
			ZeroCreditsReached();
		}
		else
		{
			CreditsNonZero();
		}
	}
	
	
	protected override void FlashCreditsButtons()
	{
		// Flashing is limited to times when the credits panel is open.
		if(Mode == ModeType.Credits)
			base.FlashCreditsButtons();
	}
	
	protected override void CreditsReset()
	{
		// ClearCash runs only while WaitingForDeal; otherwise the tap does nothing, not even a
		// click.
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
			AudioManagerBehaviour.PlayButtonClick();
			GameStateManagerBehaviour.ClearCash();
		}
	}

    protected override void Credits100()
    {
		// Resets the button's _Color to CreditButtonColor, then adds cash. For example, a tap
		// while WaitingForDeal adds 100, while a tap during play does nothing.
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
	        Credits100Button.gameObject.renderer.material.SetColor("_Color", CreditButtonColor);
	        AudioManagerBehaviour.PlayButtonClick();
	        GameStateManagerBehaviour.AddCash(100);
        }
    }

    protected override void Credits1000()
    {
		// Same as Credits100 but adds 1000. The next two differ only in the amount added.
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
        	Credits1000Button.gameObject.renderer.material.SetColor("_Color", CreditButtonColor);
	        AudioManagerBehaviour.PlayButtonClick();
	        GameStateManagerBehaviour.AddCash(1000);
        }
    }

    protected override void Credits5000()
    {
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
        	Credits5000Button.gameObject.renderer.material.SetColor("_Color", CreditButtonColor);
	        AudioManagerBehaviour.PlayButtonClick();
	        GameStateManagerBehaviour.AddCash(5000);
        }
    }

    protected override void Credits10000()
    {
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
	        Credits10000Button.gameObject.renderer.material.SetColor("_Color", CreditButtonColor);
	        AudioManagerBehaviour.PlayButtonClick();
	        GameStateManagerBehaviour.AddCash(10000);
        }
    }
    
    public PayTableBehaviour getPaytable(int index)
    {
        // Has no bounds check: an index outside PayTables throws.
        return PayTables[index];
    }
}
