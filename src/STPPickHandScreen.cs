/*
 * Lets the player pick a pay multiplier from seven buttons and announces the choice with the
 * STPPickMultiplier message. Start binds each button by method name to a handler. Every handler
 * plays a click, stores its value, updates the label and broadcasts. Reset returns the choice to 1
 * without broadcasting.
 */
using UnityEngine;

public class STPPickHandScreen : PickScreenInterfaceBehaviour 
{
	public UIButton[] multiplyButtons;
	public SpriteText multiplyLabel;
	
	/// <summary>
	/// Current multiplier: one of 1, 2, 3, 4, 5, 8 or 10, starting at 1.
	/// </summary>
	protected int multiply = 1;
		
	/// <summary>
	/// Buttons are bound by method-name strings, so the handler names below must match them. At
	/// least seven buttons must be assigned or the indexing fails. Button 5 maps to 8 and button 6
	/// maps to 10.
	/// </summary>
	protected override void Start()
	{
		base.Start();
		
		multiplyButtons[0].scriptWithMethodToInvoke = this;
		multiplyButtons[0].methodToInvoke = "Multiply1";
		multiplyButtons[0].whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;

		multiplyButtons[1].scriptWithMethodToInvoke = this;
		multiplyButtons[1].methodToInvoke = "Multiply2";
		multiplyButtons[1].whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;

		multiplyButtons[2].scriptWithMethodToInvoke = this;
		multiplyButtons[2].methodToInvoke = "Multiply3";
		multiplyButtons[2].whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;

		multiplyButtons[3].scriptWithMethodToInvoke = this;
		multiplyButtons[3].methodToInvoke = "Multiply4";
		multiplyButtons[3].whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;

		multiplyButtons[4].scriptWithMethodToInvoke = this;
		multiplyButtons[4].methodToInvoke = "Multiply5";
		multiplyButtons[4].whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;

		multiplyButtons[5].scriptWithMethodToInvoke = this;
		multiplyButtons[5].methodToInvoke = "Multiply8";
		multiplyButtons[5].whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;

		multiplyButtons[6].scriptWithMethodToInvoke = this;
		multiplyButtons[6].methodToInvoke = "Multiply10";
		multiplyButtons[6].whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;

		// The initial value is shown on the label but not broadcast.
		multiply = 1;
		multiplyLabel.Text = "Multiply " + multiply;
	}
	
	/// <summary>
	/// Every MultiplyN handler follows this pattern with its own value. Listeners learn the choice
	/// only through the broadcast.
	/// </summary>
	protected virtual void Multiply1()
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		multiply = 1;
		multiplyLabel.Text = "Multiply " + multiply;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
	}
	
	protected virtual void Multiply2()
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		multiply = 2;
		multiplyLabel.Text = "Multiply " + multiply;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
	}
	
	protected virtual void Multiply3()
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		multiply = 3;
		multiplyLabel.Text = "Multiply " + multiply;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
	}
	
	protected virtual void Multiply4()
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		multiply = 4;
		multiplyLabel.Text = "Multiply " + multiply;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
	}
	
	protected virtual void Multiply5()
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		multiply = 5;
		multiplyLabel.Text = "Multiply " + multiply;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
	}

	protected virtual void Multiply8()
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		multiply = 8;
		multiplyLabel.Text = "Multiply " + multiply;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
	}

	protected virtual void Multiply10()
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		multiply = 10;
		multiplyLabel.Text = "Multiply " + multiply;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
	}

	/// <summary>
	/// Sets the label back to 1 without broadcasting, so listeners keep the last value until a
	/// button is pressed.
	/// </summary>
	protected override void Reset(float f)
	{
		base.Reset(f);
		multiply = 1;
		multiplyLabel.Text = "Multiply " + multiply;
	}

}
