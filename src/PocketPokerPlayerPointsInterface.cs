/*
 * Drives the player-points panel. Start wires the sign-in, log-off, learn-more and optional close
 * buttons and then hides everything. Open and close messages call ShowInterface and HideInterface,
 * whose float arguments are ignored. On opening, the log-off or sign-in button appears according
 * to the login state, and the close button appears only after a no-stoplight message. The sign-in,
 * log-off and close callbacks act by broadcasting messages for other listeners.
 */
using UnityEngine;

public class PocketPokerPlayerPointsInterface : MonoBehaviour {
	
	public UIButton learnMoreButton;
	
	public UIButton signInButton;
	
	public UIButton logOffButton;
	
	public PackedSprite webImage;
	
	public UIButton closeButton;
	
	/// <summary>
	/// Stays false until SetNoStopLight runs; nothing here sets it back.
	/// </summary>
	bool showCloseButton = false;
	
	// Use this for initialization
	void Start() 
	{
		signInButton.scriptWithMethodToInvoke = this;
		signInButton.methodToInvoke = "SelectSignIn";
		signInButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		
		logOffButton.scriptWithMethodToInvoke = this;
		logOffButton.methodToInvoke = "SelectLogOff";
		logOffButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		
		learnMoreButton.scriptWithMethodToInvoke = this;
		learnMoreButton.methodToInvoke = "LearnMore";
		learnMoreButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		
		if(closeButton != null)
		{
			closeButton.scriptWithMethodToInvoke = this;
			closeButton.methodToInvoke = "SelectClose";
			closeButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		}
		
		// The panel starts hidden and is revealed only when the open message arrives.
		HideInterface(0);
	}
	
	void LearnMore()
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		// With no network, the click plays only its sound and opens nothing.
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL("http://www.pokerclub.example/app/link?src=androidp&dest=club");
		}
	}
	
	#region Hide / Show
	void HideInterface(float f)
	{
		learnMoreButton.Hide(true);
		signInButton.Hide(true);
		webImage.Hide(true);
		logOffButton.Hide(true);
		
		if(closeButton != null)
		{
			closeButton.Hide(true);
		}
	}
	void ShowInterface(float f)
	{
		learnMoreButton.Hide(false);
		webImage.Hide(false);
		
		// Sign-in and log-off are exclusive and are chosen from the login state at the moment of
		// opening; they are not updated while the panel stays open.
		if(LoginSystem.IsLoggedIn())
		{
			logOffButton.Hide(false);
		}
		else
		{
			signInButton.Hide(false);
		}
		
		if(closeButton != null && showCloseButton == true)
		{
			closeButton.Hide(false);
		}
	}
	#endregion Hide / Show
	
	void OnEnable()
	{
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerPlayerPointsOpen, ShowInterface);
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerPlayerPointsClose, HideInterface);
		
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PocketPokerNoStoplight, SetNoStopLight);
	}
	void OnDisable()
	{
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PocketPokerNoStoplight, SetNoStopLight);
		
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerPlayerPointsOpen, ShowInterface);
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerPlayerPointsClose, HideInterface);
	}
	void SetNoStopLight(bool b)
	{
		// The argument is ignored, so a no-stoplight message enables the close button whether it
		// carries true or false.
		showCloseButton = true;
	}
	
	#region callbacks
	void SelectSignIn()
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		// first lets see if we have internet access..
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerNoInternet, 0 );
			return;
		}
		
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerLoginOpen, 0 );
	}
	void SelectLogOff()
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		// When no stats need posting, it logs off locally, re-shows ads and asks for a login
		// check. Otherwise the whole log-off is handed to the listener of the stats-update
		// message.
		if(!LoginSystem.ShouldPostStats())
		{
			LoginSystem.LogOff();
			
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerShowAds, 0 );
		
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCheckLogin, 0 );
		}
		else
		{
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerLogOffWithStatsUpdate, 0 );
		}
	}
	
	void SelectClose()
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCloseOptions, 0 );
	}
	#endregion callbacks
}
