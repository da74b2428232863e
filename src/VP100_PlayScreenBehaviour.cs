/*
 * Applies the turbo button's speed setting at start, hides the credits label when a deal starts
 * and shows it again on any bet press, through a listener held only while enabled.
 */
using UnityEngine;

public class VP100_PlayScreenBehaviour : PlayScreenInterfaceBehaviour
{
	public SpriteText Play500CreditsLabel;
	protected override void OnStart()
	{
		GameStateManagerBehaviour.SetGameSpeed(TurboButton.StateNum, NonTurboSpeed);
	}


	protected override void Deal()
	{		
		Play500CreditsLabel.Hide(true);
		base.Deal();
	}

	protected override void Enable()
	{
		base.Enable();
		
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.AnyBetButtonPressed, BetButtonPressed);
	}
	
	protected override void Disable()
	{
		base.Disable();
		
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.AnyBetButtonPressed, BetButtonPressed);
	}
	
	private void BetButtonPressed(bool b)
	{
		Play500CreditsLabel.Hide(false);	
	}
}
