/*
 * Runs a credits-and-paytable overlay in which opening either panel hides the main screen buttons
 * (credits, more games, see pays, options) and the top-bar items, and Close puts them back. Mode
 * records the open panel: CreditsButtonHit sets Credits, Options sets PayTable, and Close reads
 * Mode to decide which buttons to restore before setting Closed. Running out of credits opens the
 * credits panel by itself through the two credit callbacks. bAlwaysShowCreditsButtons keeps the
 * credit amount buttons visible at start and after closing.
 */
using UnityEngine;

public class NewCreditsAndPaytablesInterfaceBehaviour : StandardCreditsAndPaytablesInterfaceBehaviour
{
	private enum ModeType 		{ Closed, PayTable, Credits };
	
	/// <summary>
	/// Stays Closed until a panel opens; Close reads it to choose what to restore.
	/// </summary>
	private ModeType Mode;
	
	/// <summary>
	/// Holds CreditsButton's enabled flag between StoreAllControls and RestoreAllControls.
	/// </summary>
	protected bool CreditsButtonState;
	
	public UIButton CreditsButton;
	public UIButton BigMoreGamesButton;
    public UIButton SeePaysHelpButton;

    // VP-13145
    public bool bAlwaysShowCreditsButtons = false;
	
	protected override void PreviewPaytableButtons(bool b)
	{
		// Opens the paytable panel before the base class handles the preview request.
		Options();
		base.PreviewPaytableButtons(b);
	}
	
	protected override void DisableAllControls()
	{
		// CreditsButton is handled here before the inherited buttons, and only when it is
		// assigned.
		if(CreditsButton != null)
			CreditsButton.controlIsEnabled = false;
		
		base.DisableAllControls();
	}
	
	protected override void StoreAllControls()
	{
		if(CreditsButton != null)
			CreditsButtonState = CreditsButton.controlIsEnabled;
		
		base.StoreAllControls();
	}
	
	protected override void RestoreAllControls()
	{
		// Restores whatever StoreAllControls saved. If Store never ran, the flag is the bool
		// default false and the button stays disabled.
		if(CreditsButton != null)
			CreditsButton.controlIsEnabled = CreditsButtonState;
		
		base.RestoreAllControls();
	}
	
	
	protected override void CloseCreditsAndPays(bool b)
	{
		// The bool payload is ignored; any close request runs the full Close, including its click
		// sound.
		Close();
	}
	
	// Set instances for buttons
	protected override void OnStart () 
	{
		// Options is hidden along with the rest and shown again at the end, leaving it the only
		// visible control of this group.
		if(OptionsButton != null)
		{
			OptionsButton.Hide(true);
			OptionsButton.controlIsEnabled = false;
		}
		if (CloseButton != null)
		{
			CloseButton.Hide(true);
			CloseButton.controlIsEnabled = false;
		}
        // With bAlwaysShowCreditsButtons set, the credit amount buttons keep their scene state at
        // start.
        if (!bAlwaysShowCreditsButtons)
        {
            HideCreditsButtons();
        }
		HidePaytableButtons();
		
		if(OptionsButton != null)
		{
			OptionsButton.Hide(false);
			OptionsButton.controlIsEnabled = true;
		}
		
		// Caches Credits100Button's starting _Color in CreditButtonColor. Credits100Button must be
		// assigned, as it is read without a null check.
		CreditButtonColor = Credits100Button.gameObject.renderer.material.GetColor("_Color");
		
	}

	// Set callbacks for buttons
	protected override void SetButtonCallbacks () 
	{
		base.SetButtonCallbacks();
		
		if(CreditsButton != null)
		{
			CreditsButton.scriptWithMethodToInvoke = this;
			// The handler name is looked up when the tap fires, so it must match the
			// CreditsButtonHit method below.
			CreditsButton.methodToInvoke = "CreditsButtonHit";
			CreditsButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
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
	
	
	/// <summary>
	/// Tap target for CreditsButton; it always plays the click.
	/// </summary>
	void CreditsButtonHit()
	{
		CreditsButtonHit(true);
	}

	/// <summary>
	/// Opens the credits panel without checking the current Mode, so calling it while the panel is
	/// already open repeats the broadcasts and the click.
	/// </summary>
	void CreditsButtonHit(bool PlayClick)
	{
		if(PlayClick)
			AudioManagerBehaviour.PlayButtonClick();
		
		Debug.Log("Mode is Credits");
		Mode = ModeType.Credits;
		Messenger<bool>.Broadcast(MessengerMessageType.DisableVPLogo, true);
		ShowCreditsButtons();
		if(BigMoreGamesButton != null)
		{
			BigMoreGamesButton.Hide(true);
			BigMoreGamesButton.controlIsEnabled = false;	
		}
        if (SeePaysHelpButton != null)
        {
            SeePaysHelpButton.Hide(true);
            SeePaysHelpButton.controlIsEnabled = false;
        }
		if(CloseButton != null)
		{
			CloseButton.Hide(false);
			CloseButton.controlIsEnabled = true;
		}
		if(OptionsButton != null)
		{
			OptionsButton.Hide(true);
			Debug.Log("Hide OptionsButton");
			OptionsButton.controlIsEnabled = false;
		}
		if(CreditsButton != null)
		{
			CreditsButton.Hide(true);
			CreditsButton.controlIsEnabled = false;
		}
        
			
		// Paytable buttons are hidden in case the paytable panel was open, since Mode is
		// overwritten without closing that panel first.
		HidePaytableButtons();
		
	}
	
	// Pretty much the same as parent methods, but now we're using show/hide methods instead of disabling/enabling objects
	protected override void SufficientCredits()
	{
		// Numerical credit buttons reappear only while the credits panel is open.
		bFlashCreditsButtons2 = false;
		if(Mode == ModeType.Credits)
			ShowNumericalCreditsButtons();
	}
	
	protected override void CreditsNonZero()
	{
		bFlashCreditsButtons = false;
		// Holds back while bFlashCreditsButtons2 is set, so an insufficient-credits state keeps
		// the buttons from reappearing.
		if(!bFlashCreditsButtons2)
			if(Mode == ModeType.Credits)
				ShowNumericalCreditsButtons();
	}
	
	public override void InsufficientCreditsCallback(bool bInsufficientCredits)
	{
		if(bInsufficientCredits)
		{
			InsufficientCreditsReached();
			// Opens the credits panel only if it is not already open, so no repeated click plays
			// while it stays open.
			if(Mode != ModeType.Credits)
			{
				CreditsButtonHit();
			}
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
			// Opens credits first, so Mode is already Credits when ZeroCreditsReached runs. Unlike
			// the insufficient case, this does not check whether the panel is open.
			CreditsButtonHit();
			ZeroCreditsReached();
		}
		else
		{
			CreditsNonZero();
		}
	}
	
	
	protected override void FlashCreditsButtons()
	{
		// Flashing happens only while the credits panel is open.
		if(Mode == ModeType.Credits)
			base.FlashCreditsButtons();
	}
	
	// Control elements for charity credit buttons
	private void ShowCreditsButtons()
	{
		// Top-bar items are hidden whenever the credit buttons are shown, including when
		// CreditsButtonHit opens the panel.
		Messenger<bool>.Broadcast(MessengerMessageType.HideStuffInTopBar, true);
		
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
	protected override void Options()
	{
		// Sets PayTable mode without checking the game state or the current Mode; a later Close
		// restores buttons according to this Mode.
		Messenger<bool>.Broadcast(MessengerMessageType.HideStuffInTopBar, true);
		Mode = ModeType.PayTable;
		Debug.Log("Mode Is Paytable");
		Messenger<bool>.Broadcast(MessengerMessageType.DisableVPLogo, true);
		if(BigMoreGamesButton != null)
		{
			BigMoreGamesButton.Hide(true);
			BigMoreGamesButton.controlIsEnabled = false;	
		}
        if (SeePaysHelpButton != null)
        {
            SeePaysHelpButton.Hide(true);
            SeePaysHelpButton.controlIsEnabled = false;
        }
		if(CreditsButton != null)
		{
			CreditsButton.Hide(true);
			CreditsButton.controlIsEnabled = false;
		}
		AudioManagerBehaviour.PlayButtonClick();
		if(CloseButton != null)
		{
			CloseButton.Hide(false);
			CloseButton.controlIsEnabled = true;
		}
		if(OptionsButton != null)
		{
			OptionsButton.Hide(true);
			OptionsButton.controlIsEnabled = false;
		}
		
		ShowPaytableButtons();
	}
	
	protected override void Close()
	{
		// The click, the close button and Options are handled on every call, even when Mode is
		// Closed; only the switch below depends on Mode.
		AudioManagerBehaviour.PlayButtonClick();
		if(CloseButton != null)
		{
			CloseButton.Hide(true);
			CloseButton.controlIsEnabled = false;
		}
		if(OptionsButton != null)
		{
			OptionsButton.Hide(false);
			OptionsButton.controlIsEnabled = true;
		}
		
		// PayTable restores the options, credits, more games and see pays buttons and hides the
		// paytable buttons. Credits restores all of these except options and hides the credit
		// buttons unless bAlwaysShowCreditsButtons is set. Closed matches no case.
		switch(Mode)
		{
			case ModeType.PayTable:
			if(OptionsButton != null)
			{
				OptionsButton.Hide(false);
				OptionsButton.controlIsEnabled = true;
			}
			if(CreditsButton != null)
			{
				CreditsButton.Hide(false);
				CreditsButton.controlIsEnabled = true;
			}
			if(BigMoreGamesButton != null)
			{
				BigMoreGamesButton.Hide(false);
				BigMoreGamesButton.controlIsEnabled = true;	
			}
            if (SeePaysHelpButton != null)
            {
                SeePaysHelpButton.Hide(false);
                SeePaysHelpButton.controlIsEnabled = true;
            }
			HidePaytableButtons();
			break;
			
			case ModeType.Credits:
			if(CreditsButton != null)
			{
				CreditsButton.Hide(false);
				CreditsButton.controlIsEnabled = true;
			}
			if(BigMoreGamesButton != null)
			{
				BigMoreGamesButton.Hide(false);
				BigMoreGamesButton.controlIsEnabled = true;	
			}
            if (SeePaysHelpButton != null)
            {
                SeePaysHelpButton.Hide(false);
                SeePaysHelpButton.controlIsEnabled = true;
            }
            if (!bAlwaysShowCreditsButtons)
            {
                HideCreditsButtons();
            }
			break;
		}
		
		Mode = ModeType.Closed;
		Debug.Log("Mode Is Closed");
		
		// Sent on every Close, undoing the HideStuffInTopBar broadcast sent when a panel opened.
		Messenger<bool>.Broadcast(MessengerMessageType.ShowStuffInTopBar, true);
	}
	
}
