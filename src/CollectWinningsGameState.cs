/*
 * Game state that runs while a win rolls up. On Begin it subscribes to the rollup messages and
 * resets the table controls. Update hands over to WaitingForDeal once fTime passes Duration, and
 * Finish unsubscribes and re-enables betting. Duration first comes from the rollup duration
 * announcement, and a finished or jammed rollup pulls it below fTime to end the state early.
 */
using UnityEngine;

public class CollectWinningsGameState : GameState {
	float Duration;
	float fTime;
	
	public override GameStateBehaviour.GameStateType GetState () {
		return GameStateBehaviour.GameStateType.CollectWinnings;
	}
	
	public override void Begin () {
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.AnnounceRollupDuration, AnnounceDuration);
		Messenger<bool>.AddListener(MessengerMessageType.JamRollup, JamRollup);
		Messenger<float>.AddListener(MessengerMessageType.RollUpFinished, RollUpFinished);
		
		Messenger<float>.Broadcast (MessengerMessageType.TotalWinnings, 0.0f);
		Messenger<float>.Broadcast (MessengerMessageType.ResetPickedCards, 0.0f);
		Messenger<float>.Broadcast (MessengerMessageType.SetJamButtonEnabled, 0.0f);
		Messenger<float>.Broadcast (MessengerMessageType.SetDealButtonDisabled, 0.0f);
	}
	
	/// <summary>
	/// Only the first announcement is taken, because this listener removes itself on the first
	/// call.
	/// </summary>
	void AnnounceDuration (float TimeInSeconds) {
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.AnnounceRollupDuration, AnnounceDuration);
		Duration = TimeInSeconds;
	}
	
	public override void Update () {
		if (fTime > Duration)
			GameStateManagerBehaviour.SetState (GameStateBehaviour.GameStateType.WaitingForDeal);
	}
	
	void RollUpFinished (float f) {
		// Putting Duration one second below fTime makes the Update check pass on the next frame;
		// for example, fTime 0 gives Duration -1, and 0 > -1 holds.
		Duration = fTime - 1.0f;
	}
	
	void JamRollup (bool b) {
		Duration = fTime - 1.0f;
	}
	
	public override void Finish () {
		Debug.Log("CollectWinnings->Finish");
		Messenger<bool>.RemoveListener(MessengerMessageType.JamRollup, JamRollup);
		Messenger<float>.RemoveListener(MessengerMessageType.RollUpFinished, RollUpFinished);
		Messenger<float>.Broadcast (MessengerMessageType.SetJamButtonDisabled, 0.0f);
		Messenger<float>.Broadcast (MessengerMessageType.SetDealButtonDisabled, 0.0f);
		if (!DealingSystem.GetInstance().bActivateBetButtonsAfterDraw) {
			Messenger<float>.Broadcast (MessengerMessageType.ActivateAllBetButtons, 0.0f);
			Messenger<float>.Broadcast (MessengerMessageType.EnableDealButton, 0.0f);
		}
	}
}
