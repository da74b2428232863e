/*
 * Base class that turns Unity lifecycle calls and messenger events into virtual hooks for credit
 * and paytable panels. Awake, Start, Update, OnEnable and OnDisable forward to OnAwake, OnStart
 * then SetButtonCallbacks, OnUpdate, Enable and Disable, so subclasses override hooks rather than
 * Unity methods. OnEnable subscribes handlers for pause, credit level, paytable preview, close and
 * purchase messages, and OnDisable removes the same set.
 */
using UnityEngine;

public class CreditsAndPaytablesInterfaceBehaviour : MonoBehaviour 
{
	protected virtual void OnAwake(){}
	protected virtual void OnStart(){}
	protected virtual void Enable(){}
	protected virtual void Disable(){}
	protected virtual void OnUpdate(){}
	protected virtual void SetButtonCallbacks(){}
	protected virtual void OnPause () {}
    protected virtual void OnResume() {}
	protected virtual void ZeroCreditsReached() {}
	protected virtual void CreditsNonZero() {}
	protected virtual void InsufficientCreditsReached() {}
	protected virtual void SufficientCredits() {}
	
	public void Awake() 
	{
		OnAwake();
	}
	
	public void Start() 
	{
		// OnStart runs before SetButtonCallbacks, so subclasses can hide or prepare buttons before
		// their taps are wired.
		OnStart();
		SetButtonCallbacks();
	}

	// OnEnable Handler
	public virtual void OnEnable() 
	{
		// Both pause messages map to the same Pause handler, so either one runs OnPause.
		Messenger<float>.AddListener(MessengerMessageType.PauseMainScreen, Pause);
		Messenger<float>.AddListener(MessengerMessageType.AltPauseMainScreen, Pause);		// VP-12627
		Messenger<float>.AddListener(MessengerMessageType.UnpauseMainScreen, Resume);
		Messenger<bool>.AddListener(MessengerMessageType.CreditsAreZero, ZeroCreditsCallback);
		Messenger<bool>.AddListener(MessengerMessageType.CreditsAreInsufficient, InsufficientCreditsCallback);
		Messenger<float>.AddListener(MessengerMessageType.PreviewPaytableButtons, PreviewPaytableButtons);
		Messenger<float>.AddListener(MessengerMessageType.NonPreviewPaytableButtons, NonPreviewPaytableButtons);
		Messenger<bool>.AddListener(MessengerMessageType.CloseCreditsAndPaytables, CloseCreditsAndPays);
		
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PreviewCanvasOn, PreviewOn);
		
		// there could be a PurchaseType Of Nothing, but hopefully it won't be very expensive to Add/Remove Listeners
		// for all game purchase types.
		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(PublicMessengerMessageType.GamePurchased, PreviewOff);
		
		// Enable runs after the base subscriptions, so subclass listeners are added last.
		Enable();
	}
	
	// OnDisable Handler
	public virtual void OnDisable() 
	{
		// Mirrors OnEnable listener for listener. A handler added there but not removed here would
		// stay subscribed while the object is disabled.
		Messenger<float>.RemoveListener(MessengerMessageType.PauseMainScreen, Pause);
		Messenger<float>.RemoveListener(MessengerMessageType.AltPauseMainScreen, Pause);
		Messenger<float>.RemoveListener(MessengerMessageType.UnpauseMainScreen, Resume);
		Messenger<bool>.RemoveListener(MessengerMessageType.CreditsAreZero, ZeroCreditsCallback);
		Messenger<bool>.RemoveListener(MessengerMessageType.CreditsAreInsufficient, InsufficientCreditsCallback);
		Messenger<float>.RemoveListener(MessengerMessageType.PreviewPaytableButtons, PreviewPaytableButtons);
		Messenger<float>.RemoveListener(MessengerMessageType.NonPreviewPaytableButtons, NonPreviewPaytableButtons);
		Messenger<bool>.RemoveListener(MessengerMessageType.CloseCreditsAndPaytables, CloseCreditsAndPays);
		
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PreviewCanvasOn, PreviewOn);
		
		// there could be a PurchaseType Of Nothing, but hopefully it won't be very expensive to Add/Remove Listeners
		// for all game purchase types.
		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(PublicMessengerMessageType.GamePurchased, PreviewOff);
		
		Disable();
	}
	
	
	protected virtual void PreviewOn(bool b)
	{
		
	}
	
	protected virtual void PreviewOff(InAppPurchasingBehaviour.GamePurchaseType G)
	{
		
	}
	
	protected virtual void CloseCreditsAndPays(bool b)
	{

	}
	
	
	/// <summary>
	/// The float payload is ignored. These wrappers call the bool overloads with true, so
	/// subclasses override only the bool versions.
	/// </summary>
	void PreviewPaytableButtons(float f)
	{
		PreviewPaytableButtons(true);
	}
	
	void NonPreviewPaytableButtons(float f)
	{
		NonPreviewPaytableButtons(true);
	}
	
	protected virtual void PreviewPaytableButtons(bool b)
	{
			
	}
	
	protected virtual void NonPreviewPaytableButtons(bool b)
	{
		
	}
	
	
	
	/// <summary>
	/// True means credits are below what is needed and goes to InsufficientCreditsReached; false
	/// goes to SufficientCredits.
	/// </summary>
	public virtual void InsufficientCreditsCallback(bool bInsufficientCredits)
	{
		if(bInsufficientCredits)
		{
			InsufficientCreditsReached();
		}
		else
		{
			SufficientCredits();
		}
	}
	
	
	public virtual void ZeroCreditsCallback(bool bZeroCredits)
	{
		if(bZeroCredits)
		{
			ZeroCreditsReached();
		}
		else
		{
			CreditsNonZero();
		}
	}
	
	
	// Update is called once per frame
	public void Update () 
	{
		OnUpdate();
	}
	
	/// <summary>
	/// The float payload is ignored; Pause and Resume only forward to OnPause and OnResume.
	/// </summary>
	public void Pause(float f)
	{
		OnPause();
	}
		
	public void Resume(float f)
	{
		OnResume();
	}
}
