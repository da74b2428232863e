/*
 * Defines the message-driven lifecycle shared by the betting control panels and leaves the
 * control-specific work to subclasses. Start connects the controls to the betting system. While
 * the component is enabled it answers test, pause, alternate pause, unpause and activate messages.
 * A pause stores each control's enabled state before disabling it, so the matching unpause can put
 * that state back.
 */
using UnityEngine;

public abstract class BettingSystemInterfaceBehaviour : MonoBehaviour {
		
	void Start()
	{
		ConnectBetButtons();
	}

	/// <summary>
	/// Subclasses that override OnEnable or OnDisable must call the base version, or these
	/// subscriptions are not added or not removed.
	/// </summary>
	protected virtual void OnEnable()
	{
		Messenger<float>.AddListener(MessengerMessageType.TestBetButtons, TestBetButtons);
		Messenger<float>.AddListener(MessengerMessageType.PauseMainScreen, Pause);
		Messenger<float>.AddListener(MessengerMessageType.AltPauseMainScreen, Pause);
		Messenger<float>.AddListener(MessengerMessageType.UnpauseMainScreen, Resume);
		Messenger<float>.AddListener(MessengerMessageType.ActivateAllBetButtons, ActivateAllBetButtons);
	}

	protected virtual void OnDisable()
	{
		Messenger<float>.RemoveListener(MessengerMessageType.TestBetButtons, TestBetButtons);
		Messenger<float>.RemoveListener(MessengerMessageType.PauseMainScreen, Pause);
		Messenger<float>.RemoveListener(MessengerMessageType.AltPauseMainScreen, Pause);
		Messenger<float>.RemoveListener(MessengerMessageType.UnpauseMainScreen, Resume);
		Messenger<float>.RemoveListener(MessengerMessageType.ActivateAllBetButtons, ActivateAllBetButtons);
	}

	/// <summary>
	/// Turns the subclass result into a CreditsAreInsufficient broadcast, which is true when cash
	/// does not cover the total bet.
	/// </summary>
	private void TestBetButtons(float f)
	{
		if (!TestBetButtons())
		{
			Messenger<bool>.Broadcast(MessengerMessageType.CreditsAreInsufficient, true);
		}
		else
		{
			Messenger<bool>.Broadcast(MessengerMessageType.CreditsAreInsufficient, false);
		}
	}

	/// <summary>
	/// Both pause messages share this handler. If two arrive with no unpause between them, the
	/// second store captures the states the first one disabled.
	/// </summary>
	private void Pause(float f)
	{
		StoreAllControls();
		DisableAllControls();
	}

	private void Resume(float f)
	{
		RestoreAllControls();
	}
	
	protected abstract void ConnectBetButtons();
	public abstract void ActivateAllBetButtons(float f);
	public abstract void DeactivateAllBetButtons(float f);
	protected abstract bool TestBetButtons();
	protected abstract void DisableAllControls();
	protected abstract void StoreAllControls();
	protected abstract void RestoreAllControls();
}
