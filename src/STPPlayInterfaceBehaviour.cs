/*
 * Adds sounds and speed handling to the play screen. The dealing sound plays after a deal only
 * when that deal moved the game into the Dealing state, and the speed button's state picks the
 * game speed.
 */
using UnityEngine;

/// <summary>
/// Extends the play screen interface to provide audio
/// </summary>
public class STPPlayInterfaceBehaviour : PlayScreenInterfaceBehaviour
{
	protected override void Deal()
	{
		base.Deal();

		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing)
		{
			STPAudioManager.PlayDealing();
		}
	}

	protected override void OnStart()
	{
		GameStateManagerBehaviour.SetGameSpeed(1);
	}

	protected override void SetSpeed() 
	{
		AudioManagerBehaviour.PlayButtonClick();
		Debug.Log("Set Speed " + SpeedButton.StateNum);
		// State 3 passes an extra 0.001 argument; other states pass only the state number.
		if (SpeedButton.StateNum == 3)
		{
			GameStateManagerBehaviour.SetGameSpeed(3, .001f);
		}
		else {
			GameStateManagerBehaviour.SetGameSpeed(SpeedButton.StateNum);
		}
	}

	protected override void SeePays()
	{
		AudioManagerBehaviour.PlayButtonClick();

		Messenger<float>.Broadcast(MessengerMessageType.OpenHelpInterface , 0.0f);
	}
	

}
