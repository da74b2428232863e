/*
 * Runs a Unity panel where the player adds credits in fixed amounts, resets credits, and picks one
 * of several paytables. Options and Close switch the panel between a credits view and a paytable
 * view. Button presses are wired by method name in SetButtonCallbacks. Paytable toggles go through
 * SetPayTable, which passes the chosen PayTableBehaviour (and, when wins pay on the deal, its
 * matching deal paytable) to GameStateManagerBehaviour. Credit and paytable presses act only in
 * the WaitingForDeal state. OnUpdate flashes the numeric credit buttons while zero or insufficient
 * credits are flagged, and OnPause and OnResume save and restore which controls were enabled.
 */
using UnityEngine;

public class StandardCreditsAndPaytablesInterfaceBehaviour : CreditsAndPaytablesInterfaceBehaviour 
{
	public UIButton CreditsResetButton;
	public UIButton Credits100Button;
	public UIButton Credits1000Button;
	public UIButton Credits5000Button;
	public UIButton Credits10000Button;
	/// <summary>
	/// Index i here matches PayTables[i] and DealPayTables[i], built in SetupPaytableButtons. The
	/// loops over this array do not check for null, so it must be assigned.
	/// </summary>
	public UIStateToggleBtn[] PayTableButtons;
	public UIButton OptionsButton;
	public UIButton CloseButton;
	public SpriteText AvailableInPaytablesLabel;
	/// <summary>
	/// When true, picking a different paytable broadcasts HideWinnings.
	/// </summary>
	public bool HideWinningsOnPaytableSelect = false;
	
	/// <summary>
	/// Set while credits are insufficient and cleared by SufficientCredits. Either this flag or
	/// bFlashCreditsButtons alone turns on flashing.
	/// </summary>
	protected bool bFlashCreditsButtons2 = false;
	protected bool bFlashCreditsButtons = false;
	/// <summary>
	/// Current flash phase: true shows CreditButtonColor, false shows a fully transparent black.
	/// </summary>
	protected bool bFlashOn = false;
	/// <summary>
	/// Seconds gathered since the last phase flip, reset to 0 at each flip.
	/// </summary>
	protected float FlashTime;
	protected PayTableBehaviour[] PayTables;
	/// <summary>
	/// Allocated only when GetWinOnDeal is true during setup; otherwise it stays null.
	/// </summary>
	protected PayTableBehaviour[] DealPayTables;
	/// <summary>
	/// Index of the last paytable picked. It begins at the int default of 0 unless set elsewhere,
	/// so a first press on button 0 takes the deselect branch of SetPayTable(int).
	/// </summary>
	public int CurrentlySetPayTableIndex;
	/// <summary>
	/// The "on" colour for all four numeric credit buttons, taken from Credits100Button's material
	/// in OnAwake. It stays the default colour if that button is null.
	/// </summary>
	protected Color CreditButtonColor;
	public  bool bAdFriendly;
 	
	/// <summary>
	/// Holds whichever instance ran OnAwake last and is returned by GetStandardCNP.
	/// </summary>
	protected static StandardCreditsAndPaytablesInterfaceBehaviour Instance;
	
	/// <summary>
	/// Snapshots of each control's enabled flag, written by StoreAllControls and read back by
	/// RestoreAllControls.
	/// </summary>
	private bool CreditsResetButtonState;
	private bool Credits100ButtonState;
	private bool Credits1000ButtonState;
	private bool Credits5000ButtonState;
	private bool Credits10000ButtonState;
	private bool OptionsButtonState;
	private bool CloseButtonState;

	public static StandardCreditsAndPaytablesInterfaceBehaviour GetStandardCNP()
	{
		// Returns null until some instance has run OnAwake.
		return Instance;
	}
	
	protected override void OnAwake()
	{
		Instance = this;
	
		if (Credits100Button != null)
		{
			// Reads the "_Color" shader property once so that flashing can later restore it.
			CreditButtonColor = Credits100Button.gameObject.renderer.material.GetColor("_Color");
		}
	}
	
	/// <summary>
	/// Hides Options and shows the numeric credit buttons in their stored colour. With bAdFriendly
	/// set, it then calls Close at once, which shows Options again, hides Close and the paytable
	/// buttons, and shows every credit button including reset.
	/// </summary>
	protected override void OnStart() 
	{
		//hide some controls initially
		if (OptionsButton != null)
		{
			OptionsButton.Hide(true);
			OptionsButton.controlIsEnabled = false;
		}

		if (Credits100Button != null)
		{
			Credits100Button.Hide(false);	
			Credits100Button.gameObject.renderer.material.SetColor("_Color",CreditButtonColor);
		}
		if (Credits1000Button != null)
		{
			Credits1000Button.Hide(false);
			Credits1000Button.gameObject.renderer.material.SetColor("_Color",CreditButtonColor);
		}
		if (Credits5000Button != null)
		{
			Credits5000Button.Hide(false);
			Credits5000Button.gameObject.renderer.material.SetColor("_Color",CreditButtonColor);
		}
		
		if (Credits10000Button != null)
		{
			Credits10000Button.Hide(false);
			Credits10000Button.gameObject.renderer.material.SetColor("_Color",CreditButtonColor);
		}
		if (bAdFriendly)
			Close();
	}

	/// <summary>
	/// The flag is ignored: every paytable button is disabled.
	/// </summary>
	protected override void PreviewPaytableButtons(bool b)
	{
		foreach (UIStateToggleBtn pt in PayTableButtons)
		{
			pt.controlIsEnabled = false;
		}
	}
	
	/// <summary>
	/// The flag is ignored: every paytable button is enabled.
	/// </summary>
	protected override void NonPreviewPaytableButtons(bool b)
	{
		foreach (UIStateToggleBtn pt in PayTableButtons)
		{
			pt.controlIsEnabled = true;
		}
	}
	
	/// <summary>
	/// Each button calls a method of this object by name on PRESS. The strings must match the
	/// method names declared below. Paytable buttons are wired afterwards through
	/// SetupPaytableButtons.
	/// </summary>
	protected override void SetButtonCallbacks()
	{
		if (CreditsResetButton != null)
		{
			CreditsResetButton.scriptWithMethodToInvoke = this;
			CreditsResetButton.methodToInvoke = "CreditsReset";
			CreditsResetButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		}
		
		if (Credits100Button != null)
		{
			Credits100Button.scriptWithMethodToInvoke = this;
			Credits100Button.methodToInvoke = "Credits100";
			Credits100Button.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		}
		
		if (Credits1000Button != null)
		{
			Credits1000Button.scriptWithMethodToInvoke = this;
			Credits1000Button.methodToInvoke = "Credits1000";
			Credits1000Button.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		}
		
		if (Credits5000Button != null)
		{
			Credits5000Button.scriptWithMethodToInvoke = this;
			Credits5000Button.methodToInvoke = "Credits5000";
			Credits5000Button.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		}
		
		if (Credits10000Button != null)
		{
			Credits10000Button.scriptWithMethodToInvoke = this;
			Credits10000Button.methodToInvoke = "Credits10000";
			Credits10000Button.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		}

		if (OptionsButton != null)
		{
			OptionsButton.scriptWithMethodToInvoke = this;
			OptionsButton.methodToInvoke = "Options";
			OptionsButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		}
		
		if (CloseButton != null)
		{
			CloseButton.scriptWithMethodToInvoke = this;
			CloseButton.methodToInvoke = "Close";
			CloseButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		}

		SetupPaytableButtons();
		
	}

	private void EnableAllPaytableButtons()
	{
		foreach (UIStateToggleBtn pt in PayTableButtons)
		{
			pt.controlIsEnabled = true;
		}
	}
	private void DisableAllPaytableButtons()
	{
		foreach (UIStateToggleBtn pt in PayTableButtons)
		{
			pt.controlIsEnabled = false;
		}		
	}
	private void SetupPaytableButtons()
	{
		//We grab the pay tables to show on the paytable buttons themselves
		//These buttons can be placed outside of the panel and shown/hidden as
		//Required.
		PayTables = new PayTableBehaviour[PayTableButtons.Length];
		
		for (int i = 0; i < PayTableButtons.Length; i++)
		{
			// It looks on the button itself first, then in its children. If neither has one, the
			// entry stays null.
			PayTables[i] = PayTableButtons[i].gameObject.GetComponent<DrawPayTableBehaviour>();
			
			//If Any button uses sub pay table mesh, then we want to find that instead.
			if (PayTables[i] == null)
			{
				PayTables[i] = PayTableButtons[i].gameObject.GetComponentInChildren<DrawPayTableBehaviour>();
			}
			// All paytable buttons share one delegate, which finds the pressed button by comparing
			// references.
			PayTableButtons[i].SetInputDelegate(SetPayTable);
		}
		
		//If we award wins on the deal, we need to record the paytable values
		//so that we know if we should show a win when a new paytable is loaded.
		if (GameStateManagerBehaviour.GetWinOnDeal())
		{
			// These are kept parallel to PayTables so that SetPayTable(int) can pass the matching
			// deal paytable.
			DealPayTables = new PayTableBehaviour[PayTableButtons.Length];
			for (int i = 0; i < PayTableButtons.Length; i++)
			{
				DealPayTables[i] = PayTableButtons[i].gameObject.GetComponent<DealPayTableBehaviour>();
			
				//If Any button uses sub pay table mesh, then we want to find that instead.
				if (DealPayTables[i] == null)
				{
					DealPayTables[i] = PayTableButtons[i].gameObject.GetComponentInChildren<DealPayTableBehaviour>();	
				}
			} 	
		}
	}

	public virtual void SetPayTable(ref POINTER_INFO ptr)
	{
		// Only a tap whose event is PRESS is handled; anything else does nothing.
		if (ptr.isTap)
		{
			//Make sure we're on press
			if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
			{
				//Check which button we tapped.
				UIStateToggleBtn btn;
				
				if (ptr.targetObj is UIStateToggleBtn)
				{
					btn = (UIStateToggleBtn)ptr.targetObj;
					// Outside WaitingForDeal the tapped button's state is toggled and the game's
					// paytable is left unchanged.
					if( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
					{
						for (int i = 0; i < PayTableButtons.Length; i++)
						{
							if (btn == PayTableButtons[i])
							{
								AudioManagerBehaviour.PlayButtonClick();
								// There is no break, so the loop keeps scanning; only a button
								// listed twice would be set twice.
								SetPayTable(i);
							}
						}
					}
					else
						btn.ToggleState();
				}
			}
		}
	}
	
	/// <summary>
	/// Example: with index 1 current, pressing button 2 sets the deal paytable (if wins pay on the
	/// deal) and the paytable, toggles button 1 off if its StateNum is 1, and stores 2. Pressing
	/// button 2 again only toggles button 2; the game's paytable stays as it was and the index
	/// stays 2.
	/// </summary>
	protected void SetPayTable(int i)
	{
		if (CurrentlySetPayTableIndex == i)
		{
			//Deselect, otherwise do nothing.
			PayTableButtons[i].ToggleState();
		}
		else
		{
			//If the wins are awarded upon deal, we also need to set the 
			//deal win paytable.
			if (GameStateManagerBehaviour.GetWinOnDeal())
			{
				// This needs DealPayTables, which exists only if GetWinOnDeal was true when
				// SetupPaytableButtons ran.
				GameStateManagerBehaviour.SetDealPayTable(DealPayTables[i]);
			}
			
			GameStateManagerBehaviour.SetPayTable(PayTables[i]);
		
			for (int j = 0; j < PayTableButtons.Length; j++)
			{
				// StateNum 1 is taken to mean selected.
				if ((i != j) && (PayTableButtons[j].StateNum == 1))
				{
					//Deselect any other button that are in selected state.
					PayTableButtons[j].ToggleState();
				}
			}
			if (HideWinningsOnPaytableSelect)
			{
				Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);					
			}
		}
		CurrentlySetPayTableIndex = i;
	}
	
	protected override void OnUpdate() {

		FlashCreditsButtons();	
		
	}
	
	/// <summary>
	/// FlashTime adds up deltaTime, and once it passes 1 second the phase flips and the timer
	/// returns to 0, dropping any excess. For example, at 0.3 s per frame the flip comes on the
	/// fourth frame, at 1.2. The phase flips even while flashing is off, so flashing may begin in
	/// either phase.
	/// </summary>
	protected virtual void FlashCreditsButtons()
	{
		FlashTime += Time.deltaTime;
		if (FlashTime > 1f)
		{
			bFlashOn = !bFlashOn;
			FlashTime= 0;
			// When both flags clear, the colours are not reset here; the buttons keep the last
			// phase until ShowNumericalCreditsButtons runs.
			if (bFlashCreditsButtons || bFlashCreditsButtons2)
			{
				if (bFlashOn)
				{
					if (Credits100Button != null)
					{
						Credits100Button.gameObject.renderer.material.SetColor("_Color",CreditButtonColor);
					}
					if (Credits1000Button != null)
					{
						Credits1000Button.gameObject.renderer.material.SetColor("_Color",CreditButtonColor);
					}
					if (Credits5000Button != null)
					{
						Credits5000Button.gameObject.renderer.material.SetColor("_Color",CreditButtonColor);
					}
					if (Credits10000Button != null)
					{
						Credits10000Button.gameObject.renderer.material.SetColor("_Color",CreditButtonColor);
					}
				}
				else
				{
					if (Credits100Button != null)
					{
						Credits100Button.gameObject.renderer.material.SetColor("_Color",new Color(0,0,0,0));
					}
					if (Credits1000Button != null)
					{
						Credits1000Button.gameObject.renderer.material.SetColor("_Color",new Color(0,0,0,0));
					}
					if (Credits5000Button != null)
					{
						Credits5000Button.gameObject.renderer.material.SetColor("_Color",new Color(0,0,0,0));
					}
					if (Credits10000Button != null)
					{
						Credits10000Button.gameObject.renderer.material.SetColor("_Color",new Color(0,0,0,0));
					}
				}
			}
		}
	}

	
	protected override void Enable() 
	{
	}

	protected override void Disable() 
	{
	}	
	
	protected override void InsufficientCreditsReached()
	{
		if (bAdFriendly)
			Debug.Log("Credits Insufficient");
		// Flashing starts at the next phase flip in FlashCreditsButtons.
		bFlashCreditsButtons2 = true;

	}

	/// <summary>
	/// If the zero-credit flag is still set, the next phase flip resumes flashing.
	/// </summary>
	protected override void SufficientCredits()
	{
		bFlashCreditsButtons2 = false;
		ShowNumericalCreditsButtons();
	}

	protected override void ZeroCreditsReached()
	{
		bFlashCreditsButtons = true;
	}
	
	/// <summary>
	/// The colours are restored only when the insufficient flag is also clear, so the buttons keep
	/// flashing while credits stay insufficient.
	/// </summary>
	protected override void CreditsNonZero()
	{
		bFlashCreditsButtons = false;
		if (!bFlashCreditsButtons2)
		{
			ShowNumericalCreditsButtons();
		}
	}
	
	/// <summary>
	/// Shows the four numeric buttons in the "on" colour. The reset button is not touched.
	/// </summary>
	protected void ShowNumericalCreditsButtons()
	{
		if (Credits100Button != null)
		{
			Credits100Button.Hide(false);	
			Credits100Button.gameObject.renderer.material.SetColor("_Color",CreditButtonColor);
		}
		if (Credits1000Button != null)
		{
			Credits1000Button.Hide(false);
			Credits1000Button.gameObject.renderer.material.SetColor("_Color",CreditButtonColor);		
		}
		if (Credits5000Button != null)
		{
			Credits5000Button.Hide(false);
			Credits5000Button.gameObject.renderer.material.SetColor("_Color",CreditButtonColor);
		}
		if (Credits10000Button != null)
		{
			Credits10000Button.Hide(false);
			Credits10000Button.gameObject.renderer.material.SetColor("_Color",CreditButtonColor);
		}		
	}
	/// <summary>
	/// Like ShowNumericalCreditsButtons, but it also shows the reset button and reaches the
	/// renderer through the component rather than its gameObject.
	/// </summary>
	protected void ShowCreditsButtons()
	{
		if (CreditsResetButton != null)
		{
			CreditsResetButton.Hide(false);	
			CreditsResetButton.renderer.material.SetColor("_Color",CreditButtonColor);
		}
		if (Credits100Button != null)
		{
			Credits100Button.Hide(false);	
			Credits100Button.renderer.material.SetColor("_Color",CreditButtonColor);
		}
		if (Credits1000Button != null)
		{
			Credits1000Button.Hide(false);
			Credits1000Button.renderer.material.SetColor("_Color",CreditButtonColor);		
		}
		if (Credits5000Button != null)
		{
			Credits5000Button.Hide(false);
			Credits5000Button.renderer.material.SetColor("_Color",CreditButtonColor);
		}
		if (Credits10000Button != null)
		{
			Credits10000Button.Hide(false);
			Credits10000Button.renderer.material.SetColor("_Color",CreditButtonColor);
		}		
	}

	protected void HideCreditsButtons()
	{
		//hide credits buttons
		if (CreditsResetButton != null)
		{
			CreditsResetButton.Hide(true);	
		}
		if (Credits100Button != null)
		{
			Credits100Button.Hide(true);	
		}
		if (Credits1000Button != null)
		{
			Credits1000Button.Hide(true);		
		}
		if (Credits5000Button != null)
		{
			Credits5000Button.Hide(true);
		}
		if (Credits10000Button != null)
		{
			Credits10000Button.Hide(true);
		}		
	}

	/// <summary>
	/// The paytable buttons are left alone; OnPause disables them separately.
	/// </summary>
	protected virtual void DisableAllControls()
	{
		if (CreditsResetButton != null)
		{
			CreditsResetButton.controlIsEnabled = false;	
		}
		if (Credits100Button != null)
		{
			Credits100Button.controlIsEnabled = false;	
		}
		if (Credits1000Button != null)
		{
			Credits1000Button.controlIsEnabled = false;
		}
		if (Credits5000Button != null)
		{
			Credits5000Button.controlIsEnabled = false;
		}
		if (Credits10000Button != null)
		{
			Credits10000Button.controlIsEnabled = false;
		}
		if (OptionsButton != null)
		{
			OptionsButton.controlIsEnabled = false;	
		}
		if (CloseButton != null)
		{
			CloseButton.controlIsEnabled = false;
		}	
	
	}

	/// <summary>
	/// Records each present control's enabled flag; a null control keeps its earlier snapshot.
	/// </summary>
	protected virtual void StoreAllControls()
	{
		if (CreditsResetButton != null)
		{
			CreditsResetButtonState = CreditsResetButton.controlIsEnabled;	
		}
		if (Credits100Button != null)
		{
			Credits100ButtonState= Credits100Button.controlIsEnabled;	
		}
		if (Credits1000Button != null)
		{
			Credits1000ButtonState = Credits1000Button.controlIsEnabled;
		}
		if (Credits5000Button != null)
		{
			Credits5000ButtonState  = Credits5000Button.controlIsEnabled;
		}
		if (Credits10000Button != null)
		{
			Credits10000ButtonState  = Credits10000Button.controlIsEnabled;
		}
		if (OptionsButton != null)
		{
			OptionsButtonState  = OptionsButton.controlIsEnabled;	
		}
		if (CloseButton != null)
		{
			CloseButtonState = CloseButton.controlIsEnabled;
		}	
	
	}
	
	protected virtual void RestoreAllControls()
	{
		if (CreditsResetButton != null)
		{
			CreditsResetButton.controlIsEnabled = CreditsResetButtonState;	
		}
		if (Credits100Button != null)
		{
			Credits100Button.controlIsEnabled = Credits100ButtonState;	
		}
		if (Credits1000Button != null)
		{
			Credits1000Button.controlIsEnabled = Credits1000ButtonState;
		}
		if (Credits5000Button != null)
		{
			Credits5000Button.controlIsEnabled = Credits5000ButtonState;
		}
		if (Credits10000Button != null)
		{
			Credits10000Button.controlIsEnabled = Credits10000ButtonState;
		}
		if (OptionsButton != null)
		{
			OptionsButton.controlIsEnabled = OptionsButtonState;	
		}
		if (CloseButton != null)
		{
			CloseButton.controlIsEnabled = CloseButtonState;
		}	
	
	}
	
	protected override void OnPause()
	{
		// The store must come before the disable; in the reverse order every saved flag would be
		// false.
		StoreAllControls();
		DisableAllControls();
		DisableAllPaytableButtons();
	}
	
	protected override void OnResume()
	{
		RestoreAllControls();
		// Every paytable button is re-enabled whatever its state before the pause, including
		// buttons hidden under the credits view.
		EnableAllPaytableButtons();
	}

	protected virtual void CreditsReset()
	{
		if( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
		{
			AudioManagerBehaviour.PlayButtonClick();
			// Clearing cash can leave the current bet above the credits, so the bet buttons are
			// re-tested just after.
			GameStateManagerBehaviour.ClearCash();
			
			//Periodically test the bet buttons, resets
			//if bet is too high.
			Messenger<float>.Broadcast(MessengerMessageType.TestBetButtons, 0);			
		}
	}
	
	protected virtual void Credits100()
	{
		if( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
		{
			// Puts this button back to the "on" colour in case it was pressed during the dark
			// flash phase.
			Credits100Button.gameObject.renderer.material.SetColor("_Color",CreditButtonColor);
			AudioManagerBehaviour.PlayButtonClick();
			// Adds cash only in WaitingForDeal; in any other state the press does nothing.
			GameStateManagerBehaviour.AddCash(100);
			
			//Periodically test the bet buttons, resets
			//if bet is too high.
			Messenger<float>.Broadcast(MessengerMessageType.TestBetButtons, 0);
		}
	}
	
	protected virtual void Credits1000()
	{
		if( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
		{
			Credits1000Button.gameObject.renderer.material.SetColor("_Color",CreditButtonColor);
			AudioManagerBehaviour.PlayButtonClick();
			GameStateManagerBehaviour.AddCash(1000);
			
			//Periodically test the bet buttons, resets
			//if bet is too high.
			Messenger<float>.Broadcast(MessengerMessageType.TestBetButtons, 0);	
		}
	}
	
	protected virtual void Credits5000()
	{
		if( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
		{
			Credits5000Button.gameObject.renderer.material.SetColor("_Color",CreditButtonColor);
			AudioManagerBehaviour.PlayButtonClick();
			GameStateManagerBehaviour.AddCash(5000);		
			
			//Periodically test the bet buttons, resets
			//if bet is too high.
			Messenger<float>.Broadcast(MessengerMessageType.TestBetButtons, 0);	
		}
	}
	
	protected virtual void Credits10000()
	{
		if( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
		{
			Credits10000Button.gameObject.renderer.material.SetColor("_Color",CreditButtonColor);
			AudioManagerBehaviour.PlayButtonClick();
			GameStateManagerBehaviour.AddCash(10000);
			
			//Periodically test the bet buttons, resets
			//if bet is too high.
			Messenger<float>.Broadcast(MessengerMessageType.TestBetButtons, 0);	
		}
	}	
	
	/// <summary>
	/// Switches to the credits view: Options shows, Close hides, the paytable buttons and label
	/// hide, and all credit buttons show. With bAdFriendly, the top bar items are shown again.
	/// </summary>
	protected virtual void Close()
	{
		Debug.Log("Close");
		if (bAdFriendly)
			Messenger<bool>.Broadcast(MessengerMessageType.ShowStuffInTopBar, true);
		AudioManagerBehaviour.PlayButtonClick();
		if (OptionsButton)
		{
			OptionsButton.Hide(false);
			OptionsButton.controlIsEnabled = true;
		}
		
		CloseButton.Hide(true);
		CloseButton.controlIsEnabled = false;
		
		HidePaytableButtons();
		ShowCreditsButtons();	
	}
	
	protected virtual void ShowPaytableButtons()
	{
		// The label is optional; the paytable buttons are shown and enabled whether or not it is
		// present.
		if (AvailableInPaytablesLabel != null)
		{	
			AvailableInPaytablesLabel.Hide(false);	
		}	
			
		foreach(UIStateToggleBtn btn in PayTableButtons)
		{
			btn.Hide(false);
			btn.controlIsEnabled = true;
		}
	}
	
	/// <summary>
	/// Hides and disables the label (if present) and every paytable button, so they cannot be
	/// pressed while hidden.
	/// </summary>
	protected virtual void HidePaytableButtons()
	{
		if (AvailableInPaytablesLabel != null)
		{	
			AvailableInPaytablesLabel.Hide(true);	
		}	
				
		foreach(UIStateToggleBtn btn in PayTableButtons)
		{
			btn.Hide(true);
			btn.controlIsEnabled = false;
		}
	}
	
	/// <summary>
	/// Switches to the paytable view, the reverse of Close. With bAdFriendly, it also hides the
	/// credit buttons and the top bar items, which Close brings back.
	/// </summary>
	protected virtual void Options()
	{
		if (bAdFriendly)
		{
			HideCreditsButtons();
			Messenger<bool>.Broadcast(MessengerMessageType.HideStuffInTopBar, true);
		}
		AudioManagerBehaviour.PlayButtonClick();	
		
		CloseButton.Hide(false);
		CloseButton.controlIsEnabled = true;
		
		OptionsButton.Hide(true);
		OptionsButton.controlIsEnabled = false;
		
		ShowPaytableButtons();	
	}
}
