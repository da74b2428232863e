/*
 * Extends the hand-picking screen with a row of draw multipliers beside the inherited deal
 * multipliers. A toggle button switches between card-picking mode and multiplier mode, hiding one
 * group of controls while showing the other. Each multiplier button stores its value and
 * broadcasts it, with deal values on STPPickMultiplier and draw values on DSTPPickMultiplier. It
 * then refreshes the labels and returns to card-picking mode. Opening and closing the screen also
 * broadcast ad hide and show messages.
 */
using UnityEngine;

public class iPhoneDSTPPickHandScreen : DSTPPickHandScreen 
{
	#region Reference Variables
	/// <summary>
	/// Start wires seven draw buttons by index, so the array needs at least seven entries or Start
	/// throws on the first missing one.
	/// </summary>
	public UIButton[]					drawMultiplyButtons;
	public UIButton						toggleMultiply;
	public SpriteText					dealMultiplyLabel;
	public SpriteText					drawMultiplyLabel;
	#endregion Reference Variables
	
	
	/// <summary>
	/// True while the multiplier buttons show and false while the suit cards show. In this class it
	/// is changed only by the show and hide methods.
	/// </summary>
	private bool						multiplySelect;
	
	#region Setup
	override protected void Start()
	{
		base.Start();
		
		toggleMultiply.scriptWithMethodToInvoke = this;
		toggleMultiply.methodToInvoke = "OpenMultiply";
		toggleMultiply.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		// Array order maps the buttons to the handlers Multiply1Draw through Multiply10Draw.
		// Reordering the array in the scene changes which handler each button calls.
		drawMultiplyButtons[0].scriptWithMethodToInvoke = this;
		drawMultiplyButtons[0].methodToInvoke = "Multiply1Draw";
		drawMultiplyButtons[0].whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		drawMultiplyButtons[1].scriptWithMethodToInvoke = this;
		drawMultiplyButtons[1].methodToInvoke = "Multiply2Draw";
		drawMultiplyButtons[1].whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		drawMultiplyButtons[2].scriptWithMethodToInvoke = this;
		drawMultiplyButtons[2].methodToInvoke = "Multiply3Draw";
		drawMultiplyButtons[2].whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		drawMultiplyButtons[3].scriptWithMethodToInvoke = this;
		drawMultiplyButtons[3].methodToInvoke = "Multiply4Draw";
		drawMultiplyButtons[3].whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		drawMultiplyButtons[4].scriptWithMethodToInvoke = this;
		drawMultiplyButtons[4].methodToInvoke = "Multiply5Draw";
		drawMultiplyButtons[4].whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		drawMultiplyButtons[5].scriptWithMethodToInvoke = this;
		drawMultiplyButtons[5].methodToInvoke = "Multiply8Draw";
		drawMultiplyButtons[5].whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		drawMultiplyButtons[6].scriptWithMethodToInvoke = this;
		drawMultiplyButtons[6].methodToInvoke = "Multiply10Draw";
		drawMultiplyButtons[6].whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		// Refreshes the labels once at start so they reflect the current multiply values before
		// any button is pressed.
		UpdateLabel();
	}
	#endregion Setup
	
	#region Button Commands
	
	override protected void Open(float f)
	{
		base.Open(f);
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
		
		// Every opening starts in card-picking mode, whatever mode the screen was closed in.
		HideMultiplyButtons();
	}
	
	override protected void Close(float f)
	{
		base.Close(f);
		
		// ShowCardButtons reactivates the toggle, so the deactivation below must come after it for
		// the toggle to stay off once the screen is closed.
		HideMultiplyButtons();
		ShowCardButtons();
		
		toggleMultiply.gameObject.SetActiveRecursively(false);
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerShowAds, 0);
	}
	
	/// <summary>
	/// Switches to card-picking mode by hiding both multiplier rows and their labels and showing
	/// every suit card. Hand cards, picked cards and the clear and return buttons are left to
	/// ShowCardButtons, so callers pair the two.
	/// </summary>
	private void HideMultiplyButtons()
	{
		for(int i = 0; i < multiplyButtons.Length; i++)
			multiplyButtons[i].Hide(true);
		
		for(int i = 0; i < drawMultiplyButtons.Length; i++)
			drawMultiplyButtons[i].Hide(true);
		
		multiplySelect = false;
		for(int i = 0; i < Clubs.Length; i++)
			Clubs[i].Hide(false);
		
		for(int i = 0; i < Hearts.Length; i++)
			Hearts[i].Hide(false);
		
		for(int i = 0; i < Spades.Length; i++)
			Spades[i].Hide(false);
		
		for(int i = 0; i < Diamonds.Length; i++)
			Diamonds[i].Hide(false);
		
		dealMultiplyLabel.Hide(true);
		drawMultiplyLabel.Hide(true);
	}
	
	/// <summary>
	/// Mirror of HideMultiplyButtons for multiplier mode. OpenMultiply pairs it with
	/// HideCardButtons to hide the card controls.
	/// </summary>
	private void ShowMultiplyButtons()
	{
		for(int i = 0; i < multiplyButtons.Length; i++)
			multiplyButtons[i].Hide(false);
		
		for(int i = 0; i < drawMultiplyButtons.Length; i++)
			drawMultiplyButtons[i].Hide(false);
		
		multiplySelect = true;
		for(int i = 0; i < Clubs.Length; i++)
			Clubs[i].Hide(true);
		
		for(int i = 0; i < Hearts.Length; i++)
			Hearts[i].Hide(true);
		
		for(int i = 0; i < Spades.Length; i++)
			Spades[i].Hide(true);
		
		for(int i = 0; i < Diamonds.Length; i++)
			Diamonds[i].Hide(true);
		
		dealMultiplyLabel.Hide(false);
		drawMultiplyLabel.Hide(false);
	}
	
	// deal
	override protected void	Multiply1()
	{
		// Each deal handler follows the same order: store the value, broadcast it, refresh the
		// labels, then return to card-picking mode through the hide and show pair.
		AudioManagerBehaviour.PlayButtonClick();
		multiply = 1;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
		
		UpdateLabel();
		HideMultiplyButtons();
		ShowCardButtons();
	}
	
	// draw
	private void Multiply1Draw()
	{
		AudioManagerBehaviour.PlayButtonClick();
		multiplyDraw = 0;
		// Draw picks use their own message type, so listeners can tell them apart from deal picks.
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.DSTPPickMultiplier, multiplyDraw);
		
		UpdateLabel();
		HideMultiplyButtons();
		ShowCardButtons();
	}
	
	// deal
	override protected void	Multiply2()
	{
		AudioManagerBehaviour.PlayButtonClick();
		multiply = 2;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
		
		UpdateLabel();
		HideMultiplyButtons();
		ShowCardButtons();
	}
	
	// draw
	private void Multiply2Draw()
	{
		AudioManagerBehaviour.PlayButtonClick();
		multiplyDraw = 2;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.DSTPPickMultiplier, multiplyDraw);
		
		UpdateLabel();
		HideMultiplyButtons();
		ShowCardButtons();
	}
	
	// deal
	override protected void	Multiply3()
	{
		AudioManagerBehaviour.PlayButtonClick();
		multiply = 3;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
		
		UpdateLabel();
		HideMultiplyButtons();
		ShowCardButtons();
	}
	
	// draw
	private void Multiply3Draw()
	{
		AudioManagerBehaviour.PlayButtonClick();
		multiplyDraw = 3;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.DSTPPickMultiplier, multiplyDraw);
		
		UpdateLabel();
		HideMultiplyButtons();
		ShowCardButtons();
	}
	
	// deal
	override protected void	Multiply4()
	{
		AudioManagerBehaviour.PlayButtonClick();
		multiply = 4;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
		
		UpdateLabel();
		HideMultiplyButtons();
		ShowCardButtons();
	}
	
	// draw
	private void Multiply4Draw()
	{
		AudioManagerBehaviour.PlayButtonClick();
		multiplyDraw = 4;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.DSTPPickMultiplier, multiplyDraw);
		
		UpdateLabel();
		HideMultiplyButtons();
		ShowCardButtons();
	}
	
		// deal
	override protected void	Multiply5()
	{
		AudioManagerBehaviour.PlayButtonClick();
		multiply = 5;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
		
		UpdateLabel();
		HideMultiplyButtons();
		ShowCardButtons();
	}
	
	// draw
	private void Multiply5Draw()
	{
		AudioManagerBehaviour.PlayButtonClick();
		multiplyDraw = 5;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.DSTPPickMultiplier, multiplyDraw);
		
		UpdateLabel();
		HideMultiplyButtons();
		ShowCardButtons();
	}
	
		// deal
	override protected void	Multiply8()
	{
		AudioManagerBehaviour.PlayButtonClick();
		multiply = 8;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
		
		UpdateLabel();
		HideMultiplyButtons();
		ShowCardButtons();
	}
	
	// draw
	private void Multiply8Draw()
	{
		AudioManagerBehaviour.PlayButtonClick();
		multiplyDraw = 8;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.DSTPPickMultiplier, multiplyDraw);
		
		UpdateLabel();
		HideMultiplyButtons();
		ShowCardButtons();
	}
	
		// deal
	override protected void	Multiply10()
	{
		multiply = 10;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
		
		UpdateLabel();
		HideMultiplyButtons();
		ShowCardButtons();
	}
	
	// draw
	private void Multiply10Draw()
	{
		AudioManagerBehaviour.PlayButtonClick();
		multiplyDraw = 10;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.DSTPPickMultiplier, multiplyDraw);
		
		UpdateLabel();
		HideMultiplyButtons();
		ShowCardButtons();
	}
	
	
	private void HideCardButtons()
	{
		// Only the first iCardIndex picked-card slots are toggled. Slots past that index keep
		// whatever visibility they had.
		for(int i = 0; i < HandCards.Length; i++)
			HandCards[i].Hide(true);

		for(int i = 0; i < iCardIndex; i++)
			PickedCards[i].Hide(true);
		
		ClearButton.Hide(true);
		ReturnToGameButton.Hide(true);
	}
	
	private void ShowCardButtons()
	{
		for(int i = 0; i < HandCards.Length; i++)
			HandCards[i].Hide(false);
		
		for(int i = 0; i < iCardIndex; i++)
			PickedCards[i].Hide(false);
		
		ClearButton.Hide(false);
		ReturnToGameButton.Hide(false);
		
		// Reactivates the toggle, so multiplier mode can be reached again after any multiplier
		// choice.
		toggleMultiply.gameObject.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Enters multiplier mode. The toggle is deactivated here and comes back only through
	/// ShowCardButtons.
	/// </summary>
	private void OpenMultiply()
	{
		ShowMultiplyButtons();
		HideCardButtons();
		toggleMultiply.gameObject.SetActiveRecursively(false);
	}
	#endregion Button Commands
}
