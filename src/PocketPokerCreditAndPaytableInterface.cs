/*
 * Shows and hides the credit-purchase and paytable controls in answer to PocketPoker open and
 * close messages, and keeps CreditLabel in step with the current cash. OnStart hides both panels
 * and wires the return button and optional close button, which both broadcast
 * PocketPokerCloseOptions. The close button appears only after a PocketPokerNoStoplight message,
 * while hiding either panel always hides it.
 */
using UnityEngine;


public class PocketPokerCreditAndPaytableInterface : StandardCreditsAndPaytablesInterfaceBehaviour
{

	//custom credit addition vars
	public PackedSprite		CreditPanel;

	public SpriteText	CreditLabel;
	
	
	//paytable
	public SpriteText	AboutPaytableTitle;
	public SpriteText	ABoutPaytableDescription;
	
	public UIButton		returnToGameButton;

	public UIButton closeButton;

	protected bool	bInsufficient;

	/// <summary>
	/// False until SetNoStopLight runs; after that it stays true whatever bool that message
	/// carried.
	/// </summary>
	private bool	showCloseButton = false;

	protected override void OnStart()
	{
		// Both panels are hidden before any wiring, so nothing shows until an open message
		// arrives.
		base.OnStart();
		HidePaytableButtons();
		HideCreditsButtons();

		if (closeButton != null){
			closeButton.scriptWithMethodToInvoke = this;
			// Handlers are named by string, so these values must match SelectClose and
			// SelectReturnToGame exactly.
			closeButton.methodToInvoke = "SelectClose";
			closeButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}

		returnToGameButton.scriptWithMethodToInvoke = this;
		returnToGameButton.methodToInvoke = "SelectReturnToGame";
		returnToGameButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	}
	
	public override void OnEnable()
	{	
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerPaytableOpen, OpenPaytable);
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerPaytableClose, ClosePaytable);
		
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerCreditsOpen, OpenCredits);
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerCreditsClose, CloseCredits);

		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PocketPokerNoStoplight, SetNoStopLight);

	}
	
	public override void OnDisable()
	{
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PocketPokerNoStoplight, SetNoStopLight);

		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerPaytableOpen, OpenPaytable);
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerPaytableClose, ClosePaytable);
		
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerCreditsOpen, OpenCredits);
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerCreditsClose, CloseCredits);
	}

	void SetNoStopLight(bool b)
	{
		showCloseButton = true;
	}

	protected void ShowCreditsButtons()
	{
		// Each credit button is optional and skipped when unassigned, but CreditPanel and
		// CreditLabel are used without a null check and must be set.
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
		
		CreditPanel.Hide(false);
		
		CreditLabel.Hide(false);	


		// The close button appears only once showCloseButton has been set by a no-stoplight
		// message.
		if (closeButton != null && showCloseButton == true){
			closeButton.Hide(false);
		}	
	}
	
	protected void HideCreditsButtons()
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
		
		CreditPanel.Hide(true);
		
		CreditLabel.Hide(true);

		
		// Hidden without checking showCloseButton, so closing the credits always removes it.
		if (closeButton != null){
			closeButton.Hide(true);
		}	
	}


	void OpenPaytable(float f)
	{
		ShowPaytableButtons();

	}

	void ClosePaytable(float f)
	{
		HidePaytableButtons();
	}

	void OpenCredits(float f)
	{
		ShowCreditsButtons();

		// The label is filled on open so it shows the cash at that moment, not whatever was last
		// written.
		CreditLabel.Text = GameStateManagerBehaviour.GetCash().ToString();
	}

	void CloseCredits(float f)
	{
		HideCreditsButtons();
	}

	
	protected override void Credits100()
	{
		
		// The label is read after the base call, so it shows the cash that call left; the three
		// overrides below follow the same order.
		base.Credits100();
		
		CreditLabel.Text = GameStateManagerBehaviour.GetCash().ToString();
	}
	
	protected override void Credits1000()
	{
		
		base.Credits1000();
		
		CreditLabel.Text = GameStateManagerBehaviour.GetCash().ToString();
		
		
	}
	
	protected override void Credits5000()
	{
		
		base.Credits5000();
		
		CreditLabel.Text = GameStateManagerBehaviour.GetCash().ToString();
		
	}
	
	protected override void Credits10000()
	{
		
		base.Credits10000();
		
		CreditLabel.Text = GameStateManagerBehaviour.GetCash().ToString();
		
	}
	
	protected override void CreditsReset()
	{
		// Reset works only while waiting for a deal, then tells the bet buttons and credit
		// selection that the cash was cleared; in other states only the label is refreshed.
		if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
			AudioManagerBehaviour.PlayButtonClick();
			GameStateManagerBehaviour.ClearCash();
			
			Messenger<float>.Broadcast(MessengerMessageType.TestBetButtons, 0f);

			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerReselectCredit, 0);
		}	
		
		CreditLabel.Text = GameStateManagerBehaviour.GetCash().ToString();
	}


	protected override void HidePaytableButtons()
	{
		// The base hide runs first, then the paytable title, description, return button and close
		// button are hidden as well.
		base.HidePaytableButtons();

		AboutPaytableTitle.Hide(true);

		ABoutPaytableDescription.Hide(true);
		
		returnToGameButton.Hide(true);

		if (closeButton != null){
			closeButton.Hide(true);
		}
	}

	protected override void ShowPaytableButtons()
	{
		base.ShowPaytableButtons();

		AboutPaytableTitle.Hide(false);
		ABoutPaytableDescription.Hide(false);

		returnToGameButton.Hide(false);

		// As with the credits panel, the close button shows only after a no-stoplight message.
		if (closeButton != null && showCloseButton == true){
			closeButton.Hide(false);
		}
	}

	protected void SelectReturnToGame()
	{
		AudioManagerBehaviour.PlayButtonClick();
		// Return and close send the same PocketPokerCloseOptions message, so listeners can't tell
		// which one was tapped.
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCloseOptions, 0);
	}

	void SelectClose()
	{
		AudioManagerBehaviour.PlayButtonClick();

		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCloseOptions, 0);
	}
}
