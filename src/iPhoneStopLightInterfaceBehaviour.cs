/*
 * Adapts the stop-light trainer overlay to the purchase state. For a purchased game, OnStart hides
 * the small background, wires the logo and moves the controls and labels upward. Otherwise it
 * lowers the toggle, hides the mini backs, background and logo, and sends purchase taps to the
 * listener. Card and light updates reach the base class only when the game is purchased.
 * Credit-pay broadcasts enable or disable the logo, purchase, toggle and reset buttons as one set.
 */
using UnityEngine;
using System.Collections;

public class iPhoneStopLightInterfaceBehaviour : StopLightInterfaceBehaviour 
{
	public	UIButton			logo;
	public	UIButton			purchaseNow;
	public	SpriteText			prompText;
	public	PackedSprite		background;
	public	PackedSprite		backgroundSmall;
	public	StopLightBehaviour	stoplightBehaviour;
	public	UIButton			MoreGamesButton;
	public	Iphone3510Listener 	 listener;
	
	override protected void OnStart()
	{
		if(listener.isPurchased())
		{
			backgroundSmall.Hide(true);
			
			// Started here, but its body runs a frame later, so the logo is wired after OnStart
			// returns.
			StartCoroutine(setupLogoClick());
			Vector3			pos;
			
			// Each offset is added to the world y position, so positive values move the item up.
			pos = ResetButton.transform.position;
			pos.y += 145;
			ResetButton.transform.position = pos;
			
			pos = GameTypeLabel.transform.position;
			pos.y += 160;
			GameTypeLabel.transform.position = pos;
			
			// All five stop-light sprites share the same 130 offset, so they stay aligned with
			// each other.
			StopLightOn.transform.position = new Vector3(StopLightOn.transform.position.x, StopLightOn.transform.position.y + 130, StopLightOn.transform.position.z);
			StopLightOff.transform.position = new Vector3(StopLightOff.transform.position.x, StopLightOff.transform.position.y + 130, StopLightOff.transform.position.z);
			StopLightRed.transform.position = new Vector3(StopLightRed.transform.position.x, StopLightRed.transform.position.y + 130, StopLightRed.transform.position.z);
			StopLightYellow.transform.position = new Vector3(StopLightYellow.transform.position.x, StopLightYellow.transform.position.y + 130, StopLightYellow.transform.position.z);
			StopLightGreen.transform.position = new Vector3(StopLightGreen.transform.position.x, StopLightGreen.transform.position.y + 130, StopLightGreen.transform.position.z);
			
			// The three stat labels move together by 157.
			TotalHandsLabel.transform.position = new Vector3(TotalHandsLabel.transform.position.x, TotalHandsLabel.transform.position.y + 157, TotalHandsLabel.transform.position.z);
			PlayedCorrectlyLabel.transform.position = new Vector3(PlayedCorrectlyLabel.transform.position.x, PlayedCorrectlyLabel.transform.position.y + 157, PlayedCorrectlyLabel.transform.position.z);
			PercentCorrectLabel.transform.position = new Vector3(PercentCorrectLabel.transform.position.x, PercentCorrectLabel.transform.position.y + 157, PercentCorrectLabel.transform.position.z);
			
			prompText.transform.position = new Vector3(prompText.transform.position.x, prompText.transform.position.y + 115, prompText.transform.position.z);
			pos = MoreGamesButton.transform.position;
			pos.y += 68;
			MoreGamesButton.transform.position = pos;
			
			// The purchase button is moved rather than hidden, so the credit-pay handlers still
			// toggle it like the others.
			pos = purchaseNow.transform.position;
			pos.y += 1500;
			purchaseNow.transform.position = pos;
		}
		else
		{
			ActiveToggleButton.transform.position = new Vector3(
					ActiveToggleButton.transform.position.x, 
					ActiveToggleButton.transform.position.y - 116, 
					ActiveToggleButton.transform.position.z);
			
			foreach(UIButton b in MiniBacks)
			{
				b.Hide(true);
			}
			background.Hide(true);
			logo.Hide(true);
			// Taps call purchaseFromGame on the listener, not on this script.
			purchaseNow.methodToInvoke = "purchaseFromGame";
			purchaseNow.scriptWithMethodToInvoke = listener;
			purchaseNow.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
			
		}
	}
	
	override public void CardDealt(int iIndex, Card C)
	{
		// For an unpurchased game, dealt cards, light hides, best holds and card backs are all
		// dropped here and never reach the base display.
		if(listener.isPurchased())
			base.CardDealt(iIndex, C);
	}
	
	override public void HideLights()
	{
		if(listener.isPurchased())
			base.HideLights();
	}
	
	override public void ShowBestHolds(bool[] BestHolds)
	{
		if(listener.isPurchased())
			base.ShowBestHolds(BestHolds);
	} 
	
	override public void ShowBacks()
	{
		if(listener.isPurchased())
			base.ShowBacks();
	} 
	
	override public void AnnounceGameType()
	{
		base.AnnounceGameType();
		
		// Forces the light on after every announcement, whatever state the base call left.
		stoplightBehaviour.SetState(StopLightBehaviour.StopLightState.On);
	}
	
	override public void SetCurrentStopLightHidden(StopLightBehaviour.StopLightState State, bool bHide)
	{
		Debug.Log("SetCurrentStopLightHidden:" + State);
		base.SetCurrentStopLightHidden(State, bHide);
		
		// Only the Off and On states change the prompt. Any other state leaves the previous text.
		if(State == StopLightBehaviour.StopLightState.Off)
			prompText.Text = "Tap Stoplight to Enable";
		else if(State == StopLightBehaviour.StopLightState.On)
			prompText.Text = "Tap Stoplight to Disable";
	}
	
	private IEnumerator		setupLogoClick()
	{
		// Yields one frame before wiring the logo tap.
		yield return 1;
		logo.scriptWithMethodToInvoke 	= this;
		logo.methodToInvoke 			= "logoClicked";
		logo.whenToInvoke 				= POINTER_INFO.INPUT_EVENT.TAP;
		
	}
	public void				logoClicked()
	{
		AudioManagerBehaviour.PlayButtonClick();
		// The link opens only when some network is reachable. Otherwise the tap only plays the
		// click sound.
		if(Application.internetReachability != NetworkReachability.NotReachable)
			Application.OpenURL("http://www.cardgames.example/app/link?src=androidp&dest=main");
	}
	
	override protected void OnEnable()
	{
		base.OnEnable();
		
		// Added here and removed in OnDisable before the base call, so a disabled overlay stops
		// receiving credit-pay broadcasts.
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.EnableCreditPay, EnableCreditPay);
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.DisableCreditPay, DisableCreditPay);
	}
	
	override protected void OnDisable()
	{
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.EnableCreditPay, EnableCreditPay);
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.DisableCreditPay, DisableCreditPay);
		base.OnDisable();
	}
	
	private	void		EnableCreditPay(float f)
	{
		// The float argument is ignored. The enable and disable handlers must list the same four
		// buttons to keep them in step.
		logo.controlIsEnabled = true;
		purchaseNow.controlIsEnabled = true;
		ActiveToggleButton.controlIsEnabled = true;
		ResetButton.controlIsEnabled = true;
	}
	
	private	void		DisableCreditPay(float f)
	{
		logo.controlIsEnabled = false;
		purchaseNow.controlIsEnabled = false;
		ActiveToggleButton.controlIsEnabled = false;
		ResetButton.controlIsEnabled = false;
	}
}
