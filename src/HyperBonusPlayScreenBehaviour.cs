/*
 * Adapts the play screen for the bonus mode: a deal enables the jam button, enabling draw disables
 * it, and jam or draw stops the multiplier animations.
 */
using UnityEngine;

public class HyperBonusPlayScreenBehaviour  : PlayScreenInterfaceBehaviour
{
	public HyperBonusListener listener;
	
	protected override void Deal()
	{
		base.Deal();
		SetJamButtonEnabled(0f);
	}
	
	protected override void EnableDrawButton(float f)
	{
		SetJamButtonDisabled(0f);
		base.EnableDrawButton(f);
	}
	
	protected override void Jam()
	{
		base.Jam();
		listener.rollupAnimations();
	}
	
	protected override void Draw()
	{
		listener.rollupAnimations();
		// The stop-light check is sent only while waiting for draw.
		if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDraw)
		{
			Messenger<float>.Broadcast(MessengerMessageType.CheckStopLight, 0f);
		}
	}
}
