using UnityEngine;
using System.Collections;

public class SpinPlayScreenInterface : PlayScreenInterfaceBehaviour
{
	public UIButton StopButton;					// button to stop spinning
	public UIButton DealFlashButton;			// flashes the Deal button and tells pplayer to bet at least 9 lines
	public SpriteText CenterMessage;			// displays messages in the center
	public SpriteText GamePaysLabel;			// label that shows how much you won
	public float spinLength = 5f;				// how long it takes for the reels to stop
	
	private bool bTurbo = false;					// is turbo mode on
	private bool bFlashDeal = true;					// is the deal button currently flashing
	private bool bDrawCard = true;				// Stop button will disable some features so I keep track of the state
	private float NextFlashTime;				// when to flash the deal button
	
	// variables to store state so that they can be reenabled after pause menu
	bool StopButtonState;
	bool DealFlashButtonState;
	
	// setup functions
	protected override void SetupButtons()
	{
		// run base button setup
		base.SetupButtons();
		
		// setup stop button and hide it initially
		if (StopButton != null)
		{
			// Methods are invoked by name through EZ GUI, so renaming SpinStop breaks this button
			// without a compile error.
			StopButton.scriptWithMethodToInvoke = this;
			StopButton.methodToInvoke = "SpinStop";
			StopButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
			StopButton.Hide(true);
		}
		
		// setup Flash Deal button and hide it initially
		if (DealFlashButton != null)
		{
			DealFlashButton.scriptWithMethodToInvoke = this;
			// Tapping the flash copy runs the same Deal as the real button, so the flash never
			// changes what a tap does.
			DealFlashButton.methodToInvoke = "Deal";
			DealFlashButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
			DealFlashButton.Hide(true);
		}
		
		// send spinlength because spinpanel didn't get to start before here -_-'
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.SpinLengthSet, spinLength);
		
		SetTurboInterval(bTurbo);
		
		CenterMessage.Hide(true);
		GamePaysLabel.Hide(true);
		
		// remove more games functionality and open it next runcycle so that player can't accidentally go to more games
		if (MoreGamesButton != null)
		{
			// Clearing the target leaves the button tappable but inert until EnableMoreGameButton
			// rewires it.
			MoreGamesButton.scriptWithMethodToInvoke = null;
		}
		// Started by string name, so it can only be stopped with StopCoroutine using the same
		// name.
		StartCoroutine("EnableMoreGameButton");
	}
	
	IEnumerator EnableMoreGameButton()
	{
		// For the first second after setup, a tap on More Games does nothing.
		yield return new WaitForSeconds(1f);
		
		if(MoreGamesButton != null)
		{
			MoreGamesButton.scriptWithMethodToInvoke = this;
			MoreGamesButton.methodToInvoke = "MoreGames";
			MoreGamesButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}
	}
	
	// this function is called by the toggle turbo button
	public void SetSpinTurbo(bool turbo) 
	{
		bTurbo = turbo;
		// Game speed is applied here and the spindle is told through the broadcast. Both must
		// happen or the reels and game state disagree about turbo.
		SetTurboInterval(bTurbo);
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.SpinTurboSet, bTurbo);
	}
								
	protected override void Enable()
	{
		PublicMessenger<bool>.AddListener (PublicMessengerMessageType.StopLightPreventsDraw, OnStopLightPreventsDraw);
		PublicMessenger<bool>.AddListener (PublicMessengerMessageType.PreviewModeEnabled, OnPreviewModeEnabled);
		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(PublicMessengerMessageType.GamePurchased, OnGamePurchased);
	}
	
	protected override void Disable ()
	{
		PublicMessenger<bool>.RemoveListener (PublicMessengerMessageType.PreviewModeEnabled, OnPreviewModeEnabled);
		PublicMessenger<bool>.RemoveListener (PublicMessengerMessageType.StopLightPreventsDraw, OnStopLightPreventsDraw);
		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(PublicMessengerMessageType.GamePurchased, OnGamePurchased);
	}
	
	// state functions
	protected override void ToggleTurbo ()
	{
		// toggle based on toggletornow button
		AudioManagerBehaviour.PlayButtonClick();
		
		// Any nonzero toggle state counts as turbo on, and 0 counts as off.
		bTurbo = System.Convert.ToBoolean(TurboButton.StateNum);
		Debug.Log("Spin Turbo state" + bTurbo);
		SetTurboInterval(bTurbo);
		
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.SpinTurboSet, bTurbo);
	}
	
	// when we are actually able to deal
	protected override void EnableDealButton (float f)
	{
		// normal operation
		base.EnableDealButton(f);
		
		// hide the stop button when the deal button is clicked
		StopButton.Hide(true);
		
		// hide center display and payback labels
		CenterMessage.Hide(true);
		GamePaysLabel.Hide(true);
		
		// handle flashing the deal button
		bFlashDeal = true;
		DealFlashButton.Hide(true);
		DealFlashButton.controlIsEnabled = true;
	}
	
	// when we can draw
	protected override void EnableDrawButton (float f)
	{
		// normal operation
		base.EnableDrawButton(f);
		
		// hide the FLASH DEAL button
		DealFlashButton.Hide(true);
		// Kept disabled as well as hidden, so a tap cannot deal during the draw phase.
		DealFlashButton.controlIsEnabled = false;
		
		// disable the stop button while drawing
		StopButton.Hide(true);
		StopButton.controlIsEnabled = false;
		
		// repeat over for spin panel
		CenterMessage.Hide(false);
		// Resets the label in case Update last left it on the yellow flash text.
		GameOverLabel.Text = "GAME OVER";
		GameOverLabel.SetColor(Color.white);
	}
	
	// when we are dealing (subscribes to messages)
	protected override void Deal ()
	{
		GamePaysLabel.Hide(true);
		
		// set interval to turbo if need be
		SetTurboInterval(bTurbo);
		
		base.Deal();
		
		AudioManagerBehaviour.PlayButtonClick();
		
		// don't show stop deal button if turbo is on
		if (bTurbo)
			return;
		
		// show the stop drawing button if we are dealing
		if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing)
		{
			StopButton.controlIsEnabled = true;
			StopButton.Hide(false);
		}
	}
	
	// when we are drawing (subscribes to messages)
	protected override void Draw ()
	{
		// enabled in case it was turned off by the stop light preventing draw
		bDrawCard = true;
		
		// set interval to turbo if need be
		SetTurboInterval(bTurbo);
		
		AudioManagerBehaviour.PlayButtonClick();
		
		base.Draw ();
	}
	
	// the pink stoplight told us to really not draw
	void OnStopLightPreventsDraw(bool b)
	{
		bDrawCard = false;
	}
	
	// the player has really Drawn a card
	protected override void ReallyDraw(float f)
	{
		base.ReallyDraw(f);

		CenterMessage.Hide(true);
		
		// don't show the stop drawing button if turbo is enabled
		if (bTurbo)
			return;
		
		// turn on the button and make it visible when we are entering draw phase
		StopButton.controlIsEnabled = true;
		StopButton.Hide(false);
	}
	
	protected override void ShowFinalWin (int Win)
	{
		GamePaysLabel.Text = "Game Pays " + Win;
		GamePaysLabel.Hide(false);
	}
	
	/// <summary>
	/// Must run before DisableAllControls, or every saved state would be false.
	/// </summary>
	protected override void StoreAllControls ()
	{
		// store all the important buttons whether they are enabled
		// then restore them when we get back to game
		
		base.StoreAllControls ();
		
		if (DealFlashButton != null)	DealFlashButtonState = DealFlashButton.controlIsEnabled;
		if (StopButton != null)	StopButtonState = StopButton.controlIsEnabled;
	}
		
	protected override void DisableAllControls ()
	{
		base.DisableAllControls ();
		
		if (DealFlashButton != null) DealFlashButton.controlIsEnabled = false;
		if (StopButton != null) StopButton.controlIsEnabled = false;
	}
		
	protected override void RestoreAllControls ()
	{
		//called from play screen controller
		base.RestoreAllControls ();
		
		// Both fields stay false if StoreAllControls never ran, so the buttons come back disabled.
		if (DealFlashButton != null)	DealFlashButton.controlIsEnabled = DealFlashButtonState;
		if (StopButton != null) StopButton.controlIsEnabled = StopButtonState;
	}
	
	// see if we are in preview mode by receiving a message from playscreencontroller
	void OnPreviewModeEnabled(bool flag)
	{
		Debug.LogWarning("Preview Mode is enabled");
		bPreviewMode = true;
	}
	
	// buying the game ends preview mode
	void OnGamePurchased(InAppPurchasingBehaviour.GamePurchaseType Game)
	{
		Debug.Log("Preview Mode is disabled");
		bPreviewMode = false;
	}
	
	/// <summary>
	/// Invoked by name from StopButton. The broadcast reaches the spindle's OnSpinStop.
	/// </summary>
	void SpinStop()
	{
		// let the reel spin know not to play back of reel sound after it gets here
		PublicMessenger<bool>.Broadcast (PublicMessengerMessageType.SpinStop, true);
	}
	
	/// <summary>
	/// Normal sets the WaitingForDeal speed to 1. Turbo first stops any spinning reels, then sets
	/// the Dealing speed to 0.
	/// </summary>
	void SetTurboInterval(bool flag)
	{
		// spin at normal rate
		if (flag == false)
		{
			// normal spin rate
			GameStateManagerBehaviour.SetGameSpeed(0, 1f);
		}
		// spin at fast rate
		else
		{
			// turbo spin rate
			
			// let the reels stop spinning
			PublicMessenger<bool>.Broadcast (PublicMessengerMessageType.SpinStop, true);
			
			GameStateManagerBehaviour.SetGameSpeed(1, 0f);
		}
	}
	
	void Update()
	{
		// flash the deal button every second if it's the waiting for deal phase
		// done on update because basebehaviour can skip through the state so fast that the changestate message is missed
		if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal && Time.time > NextFlashTime)
		{
			// This toggles once per second: the flash copy with "Play 9 Lines" in yellow, then the
			// real button with "GAME OVER" in white.
			if (bFlashDeal)
			{
				DealButton.Hide(true);
				DealFlashButton.Hide(false);
				bFlashDeal = false;
				GameOverLabel.Text = "Play 9 Lines";
				GameOverLabel.SetColor(Color.yellow);
			}
			else
			{
				DealButton.Hide(false);
				DealFlashButton.Hide(true);
				bFlashDeal = true;
				GameOverLabel.Text = "GAME OVER";
				GameOverLabel.SetColor(Color.white);
			}
			// Scheduled from the current time, so a long frame delays the next flash rather than
			// bunching flashes together.
			NextFlashTime = Time.time + 1f;
		}
	}
}
