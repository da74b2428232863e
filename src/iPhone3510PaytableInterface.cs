/*
 * Drives an options panel that switches between a closed state, a pay-table picker and a credits
 * picker, tracked in Mode. Options and CreditsButtonHit open it by stretching the background,
 * showing a full-screen invisible button and hiding the menu buttons. Close, reached from the
 * close button or a tap on the invisible button, restores the menu according to the listener's
 * purchase state and hides whichever picker Mode names. Messenger events move the panel, toggle
 * its controls and open the pay table when a preview canvas appears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class iPhone3510PaytableInterface : StandardCreditsAndPaytablesInterfaceBehaviour
{
	/// <summary>
	/// Closed means no picker is open. Close always resets to it, and Options and CreditsButtonHit
	/// set the other two values.
	/// </summary>
	private enum ModeType
	{ 
		Closed, 
		PayTable, 
		Credits 
	} 
	
	/// <summary>
	/// This starts as Closed, the enum's default value, so the credit callbacks do nothing until a
	/// picker opens.
	/// </summary>
	private ModeType Mode;
	public UIButton CreditsButton;
	public UIButton CreditsButtonAds;
	public UIButton OptionsButtonAds;
	public UIButton SeePaysHelpButton;
	public UIButton invisibleButton;
	public PackedSprite background;
	public Iphone3510Listener listener;
	
	protected override void PreviewPaytableButtons(bool b)
	{
		Options ();
		base.PreviewPaytableButtons(b);
	}
	
	protected override void OnStart()
	{
		OptionsButton.Hide(false);
		OptionsButton.controlIsEnabled = true;
		
		invisibleButton.Hide(true);
		invisibleButton.scriptWithMethodToInvoke = this;
		invisibleButton.methodToInvoke = "invisibleButtonListener";
		invisibleButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		
		//hide the credit buttons
		HideCreditsButtons();
		//hide the paytable buttons
		HidePaytableButtons();
		
		CreditButtonColor = Credits100Button.gameObject.renderer.material.GetColor("_Color");
		
		// In the unpurchased layout the ad buttons take over. The help button moves 600 units
		// right and 12 down, the two ad buttons drop 10, the main menu hides, and their callbacks
		// stay null until setupCallBacks attaches them.
		if (!listener.isPurchased())
		{
			if (SeePaysHelpButton != null)
			{
				Vector3 pos = CreditsButtonAds.transform.position;
				pos.y -= 10.0f;
				CreditsButtonAds.transform.position = pos;
				pos = OptionsButtonAds.transform.position;
				pos.y -= 10.0f;
				OptionsButtonAds.transform.position = pos;
				pos = SeePaysHelpButton.transform.position;
				pos.x += 600.0f;
				pos.y -= 12.0f;
				SeePaysHelpButton.transform.position = pos;
			}
			hideMenu();
			OptionsButtonAds.scriptWithMethodToInvoke = null;
			CreditsButtonAds.scriptWithMethodToInvoke = null;
			// Each yield of a plain value waits one frame, so the ad buttons ignore presses for
			// the first two frames.
			StartCoroutine(setupCallBacks());
		}
		else
		{
			// Purchased players never see the ad buttons.
			CreditsButtonAds.Hide(true);
			OptionsButtonAds.Hide(true);
		}
	}
	
	protected IEnumerator setupCallBacks()
	{
		yield return 1;
		yield return 1;
		OptionsButtonAds.scriptWithMethodToInvoke = this;
		OptionsButtonAds.methodToInvoke = "Options";
		OptionsButtonAds.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		CreditsButtonAds.scriptWithMethodToInvoke = this;
		CreditsButtonAds.methodToInvoke = "CreditsButtonHit";
		CreditsButtonAds.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
	}
	
	// Overrides, so the base panel's subscriptions (pause, credits, pay-table previews) are made too; a private
	// OnEnable/OnDisable here hid them.
	public override void OnEnable()
	{
		// The base subscriptions are made first, then six panel handlers; OnDisable removes the
		// same six after the base's.
		base.OnEnable();
		Messenger<float>.AddListener(MessengerMessageType.EnableMoreGamesButtons, EnableMoreGamesButtons);
		Messenger<float>.AddListener(MessengerMessageType.DisableMoreGamesButtons, DisableMoreGamesButtons);
		PublicMessenger<bool>.AddListener (PublicMessengerMessageType.iPhoneShiftUp, new PublicCallback<bool>(ShiftUp));
		PublicMessenger<bool>.AddListener (PublicMessengerMessageType.PreviewCanvasOn, new PublicCallback<bool>(DisableFeatures));
		PublicMessenger<float>.AddListener (PublicMessengerMessageType.EnableCreditPay, new PublicCallback<float>(EnableCreditPay));
		PublicMessenger<float>.AddListener (PublicMessengerMessageType.DisableCreditPay, new PublicCallback<float>(DisableCreditPay));
	}
	
	public override void OnDisable()
	{
		base.OnDisable();
		Messenger<float>.RemoveListener(MessengerMessageType.EnableMoreGamesButtons, EnableMoreGamesButtons);
		Messenger<float>.RemoveListener(MessengerMessageType.DisableMoreGamesButtons, DisableMoreGamesButtons);
		PublicMessenger<bool>.RemoveListener (PublicMessengerMessageType.iPhoneShiftUp, new PublicCallback<bool>(ShiftUp));
		PublicMessenger<bool>.RemoveListener (PublicMessengerMessageType.PreviewCanvasOn, new PublicCallback<bool>(DisableFeatures));
		PublicMessenger<float>.RemoveListener (PublicMessengerMessageType.EnableCreditPay, new PublicCallback<float>(EnableCreditPay));
		PublicMessenger<float>.RemoveListener (PublicMessengerMessageType.DisableCreditPay, new PublicCallback<float>(DisableCreditPay));
	}

	private void DisableFeatures(bool b)
	{
		// The flag is ignored; the pay-table picker opens two frames later through
		// ShowPayPanelSoon.
		StartCoroutine(ShowPayPanelSoon());
	}

	private IEnumerator ShowPayPanelSoon()
	{
		yield return 1;
		yield return 1;
		Options();
	}

    private void ShiftUp(bool b)
    {
		// Each iPhoneShiftUp message raises the panel a further 58 units, and no code in this
		// class moves it back, so two messages lift it 116.
		Vector3 pos = this.transform.position;
		pos.y += 58.0f;
		this.transform.position = pos;
	}
	
	private void EnableCreditPay(float f)
	{
		CreditsButton.controlIsEnabled = true;
		CreditsButtonAds.controlIsEnabled = true;
		OptionsButton.controlIsEnabled = true;
		OptionsButtonAds.controlIsEnabled = true;
		if (SeePaysHelpButton != null) SeePaysHelpButton.controlIsEnabled = true;
		// Every element of PayTableButtons is dereferenced, so the array must hold no null
		// entries.
		for(int i = 0; i < PayTableButtons.Length; i++)
		{
			PayTableButtons[i].controlIsEnabled = true;
		}
	}
	
	private void DisableCreditPay(float f)
	{
		CreditsButton.controlIsEnabled = false;
		CreditsButtonAds.controlIsEnabled = false;
		OptionsButton.controlIsEnabled = false;
		OptionsButtonAds.controlIsEnabled = false;
		if (SeePaysHelpButton != null) SeePaysHelpButton.controlIsEnabled = false;
		for(int i = 0; i < PayTableButtons.Length; i++)
		{
			PayTableButtons[i].controlIsEnabled = false;
		}
	}

	private void EnableMoreGamesButtons(float f)
	{
		// Only the regular options and credits buttons are toggled, each checked for null; the ad
		// buttons are left as they are.
		if(OptionsButton != null)
		{
			OptionsButton.controlIsEnabled = true;
		}
		if(CreditsButton != null)
		{
			CreditsButton.controlIsEnabled = true;
		}
	}
	
	private void DisableMoreGamesButtons(float f)
	{
		if(OptionsButton != null)
		{
			OptionsButton.controlIsEnabled = false;
		}
		if(CreditsButton != null)
		{
			CreditsButton.controlIsEnabled = false;
		}
	}

	protected override void SetButtonCallbacks()
	{
		//connect the base class buttons
		base.SetButtonCallbacks();
		
		// After the base wiring, credits, close and options are bound to this class's handlers by
		// method name; unassigned buttons are skipped.
		if (CreditsButton != null)
		{
			CreditsButton.scriptWithMethodToInvoke = this;
			CreditsButton.methodToInvoke = "CreditsButtonHit";
			CreditsButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		}

		if (CloseButton != null)
		{
			CloseButton.scriptWithMethodToInvoke = this;
			CloseButton.methodToInvoke = "Close";
			CloseButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		}
				
		if (OptionsButton != null)
		{
			OptionsButton.scriptWithMethodToInvoke = this;
			OptionsButton.methodToInvoke = "Options";
			OptionsButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		}
	}
	
	/// <summary>
	/// Opens the credits picker. The background stretches to 2.5 on y, taller than the pay table's
	/// 2, the invisible catcher appears, and the menu buttons hide so that close stays the only
	/// usable one.
	/// </summary>
	protected virtual void CreditsButtonHit()
	{
		background.Hide(false);
		background.transform.localScale = new Vector3(1.0f, 2.5f, 1.0f);
		invisibleButton.Hide(false);
		AudioManagerBehaviour.PlayButtonClick();
		
		// Mode has to be Credits before the credit callbacks below will redraw the numerical
		// buttons.
		Mode = ModeType.Credits;
		Messenger<bool>.Broadcast(MessengerMessageType.DisableVPLogo, true);
		
		ShowCreditsButtons();
		if (SeePaysHelpButton != null)
		{
			SeePaysHelpButton.Hide(true);
			SeePaysHelpButton.controlIsEnabled = false;
		}
		if (CloseButton != null)
		{
			CloseButton.Hide(false);
			CloseButton.controlIsEnabled = true;
		}
		if (OptionsButton != null)
		{
			OptionsButton.Hide(true);
			OptionsButton.controlIsEnabled = false;
		}
		if (CreditsButton != null)
		{
			CreditsButton.Hide(true);
			CreditsButton.controlIsEnabled = false;
		}
	}

	protected override void SufficientCredits()
	{
		// This clears the insufficient-credits flash flag. The numerical buttons are redrawn only
		// while the credits picker is open.
		bFlashCreditsButtons2 = false;
		if (Mode == ModeType.Credits)
		{
			ShowNumericalCreditsButtons();
		}
	}

	protected override void CreditsNonZero()
	{
		bFlashCreditsButtons = false;
		// Both flash flags must be false before the numerical buttons are redrawn, so clearing
		// zero credits alone changes nothing while the insufficient flag is still set.
		if (!bFlashCreditsButtons2 && Mode == ModeType.Credits)
		{
			ShowNumericalCreditsButtons();
		}
	}

	public override void InsufficientCreditsCallback(bool bInsufficientCredits)
	{
		if(bInsufficientCredits)
		{
			InsufficientCreditsReached();
			// Running low on credits opens the credits picker automatically, unless it is already
			// showing.
			if (Mode != ModeType.Credits)	CreditsButtonHit();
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
		// Flashing happens only while the credits picker is open; in any other mode the call does
		// nothing.
		if (Mode == ModeType.Credits)
		{
			base.FlashCreditsButtons();
		}
	}

	private void ShowCreditsButtons()
	{
		// Each of the five credit buttons, for 100, 1000, 5000 and 10000 credits and reset, is
		// shown and enabled if assigned. HideCreditsButtons does the reverse.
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

    protected void hideMenu()
    {
		// This only hides: controlIsEnabled is left as it was, and only the help button is
		// null-checked.
		background.Hide(true);
		CreditsButton.Hide(true);
		OptionsButton.Hide(true);
		if (SeePaysHelpButton != null)
		{
			SeePaysHelpButton.Hide(true);
		}
    }
    
    private void showMenu()
    {
		background.Hide(false);
		CreditsButton.Hide(false);
		OptionsButton.Hide(false);
		if (SeePaysHelpButton != null)
		{
			SeePaysHelpButton.Hide(false);
		}
    }
	
	protected override void Options()
	{
		// Close runs first so that any open picker is hidden and Mode is reset before the
		// pay-table picker opens.
		Close();
		background.Hide(false);
		background.transform.localScale = new Vector3(1.0f, 2f, 1f);
		invisibleButton.Hide(false);

		Mode = ModeType.PayTable;
		Messenger<bool>.Broadcast(MessengerMessageType.DisableVPLogo, true);
		if (SeePaysHelpButton != null)
		{
			// The plain video-poker game is Jacks (GameType has no VIDEO_POKER).
			if (GameStateManagerBehaviour.GetPayTable().GetGameType() == PublicConstants.GameType.Jacks && !listener.isPurchased())
			{
				SeePaysHelpButton.Hide(false);
				SeePaysHelpButton.controlIsEnabled = true;
			}
			else
			{
				SeePaysHelpButton.Hide(true);
				SeePaysHelpButton.controlIsEnabled = false;
			}
		}
		
		CreditsButton.Hide(true);
		CreditsButton.controlIsEnabled = false;
		
		AudioManagerBehaviour.PlayButtonClick();
		
		if (CloseButton != null)
		{
			CloseButton.Hide(false);
			CloseButton.controlIsEnabled = true;
		}
		OptionsButton.Hide(true);
		OptionsButton.controlIsEnabled = false;
		
		//show the paytable buttons
		ShowPaytableButtons();
	}

	public void CloseTopMenu()
	{
		Close();
	}

	protected override void Close()
	{
		// This resets the background to its closed height of 1.2; whether it stays visible depends
		// on the purchase state.
		background.transform.localScale = new Vector3(1.0f, 1.2f, 1f);
		AudioManagerBehaviour.PlayButtonClick();
		// Purchased players get the regular menu back. Otherwise the background hides and, in the
		// Jacks game, so does the help button.
		if (listener.isPurchased())
		{
			OptionsButton.Hide(false);
			OptionsButton.controlIsEnabled = true;
			CreditsButton.Hide(false);
			CreditsButton.controlIsEnabled = true;
			if (SeePaysHelpButton != null)
			{
				SeePaysHelpButton.Hide(false);
				SeePaysHelpButton.controlIsEnabled = true;
			}
		}
		else
		{
			background.Hide(true);
			// The plain video-poker game is Jacks (GameType has no VIDEO_POKER).
			if (GameStateManagerBehaviour.GetPayTable().GetGameType() == PublicConstants.GameType.Jacks && SeePaysHelpButton != null)
			{
				SeePaysHelpButton.Hide(true);
				SeePaysHelpButton.controlIsEnabled = false;
			}
		}
		
		// Only the picker that Mode names is hidden; in Closed mode nothing extra is hidden.
		switch (Mode)
		{
			case ModeType.PayTable:
				HidePaytableButtons();
				break;
			case ModeType.Credits:
				HideCreditsButtons();
				break;
		}
		
		Mode = ModeType.Closed;
		// The VP logo that was disabled on opening is enabled again here.
		Messenger<bool>.Broadcast(MessengerMessageType.EnableVPLogo, true);
	}
	
	private void invisibleButtonListener()
	{
		// Close leaves the invisible catcher alone, so it has to hide itself after closing the
		// panel.
		Close();
		invisibleButton.Hide(true);
	}
}
