/*
 * Turns the multiplier buttons into either a deal or a draw multiplier, depending on
 * dealDrawMultiplyButton. State 0 sets multiply and broadcasts STPPickMultiplier; any other state
 * sets multiplyDraw and broadcasts DSTPPickMultiplier. Every button ends with UpdateLabel, which
 * shows both values and their sum.
 */
using UnityEngine;

public class DSTPPickHandScreen : STPPickHandScreen 
{
	public UIStateToggleBtn dealDrawMultiplyButton;
	/// <summary>
	/// Draw multiplier, 0 when none is chosen; Reset and the 1 button in draw mode set it back to
	/// 0.
	/// </summary>
	protected int multiplyDraw;
		
	protected override void Start()
	{
		base.Start();
		
		UpdateLabel();
	}
	
	/// <summary>
	/// In draw mode this button sets the draw multiplier to 0, not 1, which clears it; in deal mode
	/// it sets the deal multiplier to 1.
	/// </summary>
	protected override void Multiply1() 
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		if(dealDrawMultiplyButton.StateNum == 0)
		{
			multiply = 1;
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
		}
		else
		{
			multiplyDraw = 0;
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.DSTPPickMultiplier, multiplyDraw);
		}
		
		UpdateLabel();
	}
	
	/// <summary>
	/// The remaining buttons follow one pattern and set the same value in either mode, so this one
	/// gives deal 2 or draw 2.
	/// </summary>
	protected override void Multiply2() 
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		if(dealDrawMultiplyButton.StateNum == 0)
		{
			multiply = 2;
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
		}
		else
		{
			multiplyDraw = 2;
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.DSTPPickMultiplier, multiplyDraw);
		}
		
		UpdateLabel();
	}
	
	protected override void Multiply3() 
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		if(dealDrawMultiplyButton.StateNum == 0)
		{
			multiply = 3;
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
		}
		else
		{
			multiplyDraw = 3;
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.DSTPPickMultiplier, multiplyDraw);
		}
		
		UpdateLabel();
	}
	
	protected override void Multiply4() 
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		if(dealDrawMultiplyButton.StateNum == 0)
		{
			multiply = 4;
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
		}
		else
		{
			multiplyDraw = 4;
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.DSTPPickMultiplier, multiplyDraw);
		}
		
		UpdateLabel();
	}
	
	protected override void Multiply5() 
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		if(dealDrawMultiplyButton.StateNum == 0)
		{
			multiply = 5;
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
		}
		else
		{
			multiplyDraw = 5;
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.DSTPPickMultiplier, multiplyDraw);
		}
		
		UpdateLabel();
	}
	
	protected override void Multiply8() 
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		if(dealDrawMultiplyButton.StateNum == 0)
		{
			multiply = 8;
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
		}
		else
		{
			multiplyDraw = 8;
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.DSTPPickMultiplier, multiplyDraw);
		}
		
		UpdateLabel();
	}
	
	protected override void Multiply10() 
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		if(dealDrawMultiplyButton.StateNum == 0)
		{
			multiply = 10;
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPPickMultiplier, multiply);
		}
		else
		{
			multiplyDraw = 10;
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.DSTPPickMultiplier, multiplyDraw);
		}
		
		UpdateLabel();
	}
	
	/// <summary>
	/// Only plays the click; the deal or draw mode is read from dealDrawMultiplyButton.StateNum on
	/// each multiplier press.
	/// </summary>
	private void ToggleDealDraw()
	{
		AudioManagerBehaviour.PlayButtonClick();
	}
	
	protected override void Reset(float f)
	{
		base.Reset(f);
		multiplyDraw = 0;
		UpdateLabel();
	}
	
	protected void UpdateLabel()
	{
		// Example: deal 3 and draw 4 read "Multiply Deal: 3 Draw: 4 = 7"; after a draw-mode press
		// of 1 the label shows Draw: 0.
		multiplyLabel.Text = "Multiply Deal: " + multiply + " Draw: " + multiplyDraw + " = " + (multiply + multiplyDraw).ToString();
	}
}
