/*
 * Runs the panel with the learn-more, sign-up or log-off, image and optional close widgets. Open
 * and close messages show and hide it. Each time it is shown, the login state decides whether
 * sign-up or log-off appears. The link buttons open a web page only when the network is reachable.
 * Logging off either happens at once or is handed to another listener when stats still need
 * posting.
 */
using UnityEngine;

public class PocketPokerAboutVPInterface : MonoBehaviour
{
	//widgets
	public UIButton learnMoreButton;
	public UIButton signUpButton;
	public PackedSprite image;
	public UIButton logoffButton;
	public UIButton closeButton;
	private bool showCloseButton=false;

	// Use this for initialization
	void Start () 
	{
		logoffButton.scriptWithMethodToInvoke = this;
		logoffButton.methodToInvoke = "SelectLogOff";
		logoffButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		
		learnMoreButton.scriptWithMethodToInvoke = this;
		learnMoreButton.methodToInvoke = "LearnMore";
		learnMoreButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		
		signUpButton.scriptWithMethodToInvoke = this;
		signUpButton.methodToInvoke = "SignUp";
		signUpButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;

		// The close button is optional, and is wired and shown only when assigned.
		if (closeButton!=null)
		{
			closeButton.scriptWithMethodToInvoke = this;
			closeButton.methodToInvoke = "SelectClose";
			closeButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		}
		// This choice is hidden straight away by HideInterface below; ShowInterface checks the
		// login state again whenever the panel opens.
		if (LoginSystem.IsLoggedIn())
		{
			signUpButton.Hide(true);
			logoffButton.Hide(false);
		}
		else
		{
			signUpButton.Hide(false);
			logoffButton.Hide(true);
		}
		HideInterface(0.0f);
	}


	private void SignUp()
	{
		AudioManagerBehaviour.PlayButtonClick();
		// With no network the press only plays the click sound.
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL("http://www.pocket-vp.example/app/link?src=androidp&dest=join");
		}
	}
	
	private void LearnMore()
	{
		AudioManagerBehaviour.PlayButtonClick();		
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL("http://www.pocket-vp.example/app/link?src=androidp&dest=main");
		}
	}


	#region Messenger Callbacks/Overrides

	void OnEnable()
	{
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerAboutVPOpen, ShowInterface);
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerAboutVPClose, HideInterface);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PocketPokerNoStoplight, SetNoStopLight);
	}
	
	void OnDisable()
	{
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerAboutVPOpen, ShowInterface);
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerAboutVPClose, HideInterface);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PocketPokerNoStoplight, SetNoStopLight);
	}

	/// <summary>
	/// Any PocketPokerNoStoplight message lets ShowInterface reveal the close button; the bool is
	/// ignored and the flag is never cleared here.
	/// </summary>
	private void SetNoStopLight(bool b)
	{
		showCloseButton = true;
	}

	private void HideInterface(float f)
	{
		learnMoreButton.Hide(true);
		signUpButton.Hide(true);
		image.Hide(true);
		logoffButton.Hide(true);
		if (closeButton != null) closeButton.Hide(true);
	}

	private void ShowInterface(float f)
	{
		learnMoreButton.Hide(false);
		image.Hide(false);
		// Read on every show, so the buttons follow the login state at the moment the panel opens.
		if (LoginSystem.IsLoggedIn())
		{
			signUpButton.Hide(true);
			logoffButton.Hide(false);
		}
		else
		{
			signUpButton.Hide(false);
			logoffButton.Hide(true);
		}
		if (closeButton != null && showCloseButton) closeButton.Hide(false);
	}

	private void SelectLogOff()
	{
		AudioManagerBehaviour.PlayButtonClick();
		// With no stats to post, it logs off now, asks for ads with 0 and triggers a login check.
		// Otherwise it only broadcasts the stats-update log-off message for another listener to
		// handle.
		if (!LoginSystem.ShouldPostStats())
		{
			LoginSystem.LogOff();
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerShowAds, 0);
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCheckLogin, 0f);
		} else {
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerLogOffWithStatsUpdate, 0f);
		}
	}

	private void SelectClose()
	{
		AudioManagerBehaviour.PlayButtonClick();
		// Closing goes through the shared PocketPokerCloseOptions broadcast, the same one the
		// about-game panel sends.
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCloseOptions, 0f);
	}
	
	#endregion

}
