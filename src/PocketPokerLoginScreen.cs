/*
 * Drives the login, log-off and no-internet panels of the poker screen. Messenger events open and
 * close the login panel, start a log-off that first posts player points, and report failed logins
 * or lost connectivity. Button taps reach the handler methods wired by name in Start. A login
 * posts the entered text to LoginSystem and subscribes OnLogin for the reply, then closes the
 * panel one second after the result, which re-enables ads through HideInterface. The log-off panel
 * likewise subscribes StatsUpdate for one attempt and unsubscribes on reply, on immediate failure
 * or on cancel.
 */
using UnityEngine;
using System.Collections;

public class PocketPokerLoginScreen : MonoBehaviour {
	public GameObject loginPanel;
	public SpriteText userName;
	public SpriteText password;
	public UITextField userNameField;
	public UITextField passwordField;
	public UIButton CancelButton;
	public UIButton aboutVPButton;
	public UIButton aboutPlayerClubButton;
	public SpriteText loginStatus;		// Status to be displayed 
	
	public UIButton VPLogoButton;
	
	public UIButton loginButton;
	
	public GameObject logOffPanel;			// Status to be displayed when logging off and saving player points
	public UIButton logoffButton;
	public UIButton logoffCancelButton;
	public SpriteText logoffStatus;
	
	public GameObject noInternetPanel;
	public UIButton OKButton;
	public SpriteText noInternetText;
	
	public UIButton forgotPassword;
	public UIButton signup;
	
	// Use this for initialization
	void Start () {
		// Set up callbacks
		CancelButton.scriptWithMethodToInvoke = this;
		// The handler is looked up by this string, so renaming SelectCancel, or any handler named
		// the same way below, breaks its button without a compile error.
		CancelButton.methodToInvoke = "SelectCancel";
		CancelButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		loginButton.scriptWithMethodToInvoke = this;
		loginButton.methodToInvoke = "Login";
		loginButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		aboutVPButton.scriptWithMethodToInvoke = this;
		aboutVPButton.methodToInvoke = "SelectAboutVP";
		aboutVPButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		aboutPlayerClubButton.scriptWithMethodToInvoke = this;
		aboutPlayerClubButton.methodToInvoke = "SelectPlayerClub";
		aboutPlayerClubButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		forgotPassword.scriptWithMethodToInvoke = this;
		forgotPassword.methodToInvoke = "SelectForgotPassword";
		forgotPassword.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		signup.scriptWithMethodToInvoke = this;
		signup.methodToInvoke = "SelectSignUp";
		signup.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		VPLogoButton.scriptWithMethodToInvoke = this;
		VPLogoButton.methodToInvoke = "SelectLogo";
		VPLogoButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		logoffButton.scriptWithMethodToInvoke = this;
		logoffButton.methodToInvoke = "Logoff";
		logoffButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;

		logoffCancelButton.scriptWithMethodToInvoke = this;
		logoffCancelButton.methodToInvoke = "CancelLogoff";
		logoffCancelButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		// Both secondary panels start hidden and are shown only by LogOffWithStats and
		// ShowNoInternet.
		logOffPanel.SetActiveRecursively(false);
		
		OKButton.scriptWithMethodToInvoke = this;
		OKButton.methodToInvoke = "CloseNoInternet";
		OKButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		
		noInternetPanel.SetActiveRecursively(false);
		
		// Hiding at start also broadcasts ShowAds, so ads run until the login panel is first
		// opened.
		HideInterface(0);
	}
	
	void OnEnable() {
		// Every handler registered here ignores its float payload; the broadcasts in this class
		// send 0.
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerLoginOpen, new PublicCallback<float>(ShowInterface) );
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerLoginClose, new PublicCallback<float>(HideInterface) );
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerLogOffWithStatsUpdate, new PublicCallback<float>(LogOffWithStats) );
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerNoInternet, new PublicCallback<float>(ShowNoInternet) );
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerLoginFailed, new PublicCallback<float>(LoginFailed) );
	}
	
	void OnDisable() {
		// Each listener added in OnEnable is removed here, so a disabled screen reacts to none of
		// the five messages.
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerLoginFailed, new PublicCallback<float>(LoginFailed) );
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerNoInternet, new PublicCallback<float>(ShowNoInternet) );
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerLogOffWithStatsUpdate, new PublicCallback<float>(LogOffWithStats) );
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerLoginOpen, new PublicCallback<float>(ShowInterface) );
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerLoginClose, new PublicCallback<float>(HideInterface) );
	}
	
	private void ShowInterface( float f )
	{
		// Shut off ads
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
		
		loginPanel.SetActiveRecursively(true);
		loginStatus.Text = string.Empty;
		
		// Set username as whatever the last entry saved in PlayerPref
		userName.Text = PlayerPrefs.GetString("login_username");
		// The field and its label are kept in step because Login validates the label text, not the
		// field. PlayerPrefs.GetString returns an empty string when the key was never saved.
		userNameField.Text = userName.Text;
		passwordField.Text = string.Empty;
		password.Text = string.Empty;
		
		// Turns back on the buttons that Login disabled, so another attempt is possible each time
		// the panel is reopened.
		CancelButton.controlIsEnabled = true;
		loginButton.controlIsEnabled = true;
		aboutVPButton.controlIsEnabled = true;
		aboutPlayerClubButton.controlIsEnabled = true;
		VPLogoButton.controlIsEnabled = true;
	}
	
	private void HideInterface( float f )
	{
		// Turn ads back on
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerShowAds, 0);
		
		// Also runs for the LoginClose broadcasts this screen sends itself from SelectCancel,
		// DelayClose and the About handlers.
		loginPanel.SetActiveRecursively(false);
	}
	
	private void SelectCancel()
	{
		AudioManagerBehaviour.PlayButtonClick();
		// Closing through the messenger, rather than calling HideInterface directly, lets every
		// LoginClose listener react.
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerLoginClose, 0);
	}
	
	private void Login()
	{
		// Continue only if user has entered a username and password
		if( userName.Text == string.Empty )
		{
			loginStatus.Text = "Please enter a username";
			return;
		}
		
		// Continue only if user has entered a username and password
		if( password.Text == string.Empty )
		{
			loginStatus.Text = "Please enter a password";
			return;
		}
		
		// Locks login, cancel and the info buttons while the request is pending, so no second post
		// or close can start before the reply.
		loginButton.controlIsEnabled = false;
		CancelButton.controlIsEnabled = false;
		userName.gameObject.active = false;
		password.gameObject.active = false;
		aboutVPButton.controlIsEnabled = false;
		aboutPlayerClubButton.controlIsEnabled = false;
		VPLogoButton.controlIsEnabled = false;
		
		AudioManagerBehaviour.PlayButtonClick();
		
		loginStatus.Text = "Attempting to login to CardClub.example.";
		
		// The handler is added before the post so that it is already in place when LoginSystem
		// raises the reply.
		LoginSystem.OnLogin += OnLogin;
		LoginSystem.PostLogin( userName.Text, password.Text );
	}
	
	private void OnLogin( string serverResponse )
	{
		// Removing the handler first keeps one subscription per attempt, so the next Login does
		// not receive a reply twice.
		LoginSystem.OnLogin -= OnLogin;
		
		// Only an empty reply or exactly "success=0" counts as failure; any other text is treated
		// as success.
		if( serverResponse == "success=0" || serverResponse == string.Empty )
		{
			AudioManagerBehaviour.PlayMissSound();
			loginStatus.Text = "Login Failed!";
			// The coroutine is started by name, so this string must match DelayClose.
			StartCoroutine("DelayClose");
			return;
		}
		
		AudioManagerBehaviour.PlayDealWinSound();
		Debug.Log( "Login Success" );
		loginStatus.Text = "Login Success!";
		
		// Request to check and refresh login
		PublicMessenger<float>.Broadcast( PublicMessengerMessageType.PocketPokerCheckLogin, 0);
		
		StartCoroutine("DelayClose");
	}
	
	/// <summary>
	/// Raised by the LoginFailed message and gives the same result as a failed reply in OnLogin,
	/// including the delayed close.
	/// </summary>
	private void LoginFailed( float f )
	{
		AudioManagerBehaviour.PlayMissSound();
		loginStatus.Text = "Login Failed!";
		StartCoroutine("DelayClose");
	}
	
	IEnumerator DelayClose()
	{
		// The one-second wait keeps the result text visible before the panel closes.
		yield return new WaitForSeconds(1.0f);
		
		// Close this interface
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerLoginClose, 0);
	}
	
	protected void SelectLogo()
	{
		AudioManagerBehaviour.PlayButtonClick();
		// The link opens only when the device reports some network reachability; otherwise the tap
		// just plays the click.
		if( Application.internetReachability != NetworkReachability.NotReachable )
			Application.OpenURL("http://www.cardclub.example/app/link?src=androidp&dest=main");
	}
	
	/// <summary>
	/// Closing the login panel first restores ads through HideInterface before the About interface
	/// is opened.
	/// </summary>
	protected void SelectAboutVP()
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		// Close this interface
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerLoginClose, 0);
		
		// Open About VP interface
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerExternalAboutVP, 0);
	}
	
	protected void SelectPlayerClub()
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		// Close this interface
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerLoginClose, 0);
		
		// Open Player Club interface
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerExternalAboutPlayerClub, 0);
	}
	
	/// <summary>
	/// Shows the log-off panel and tries to post points before logging off. The user can still
	/// choose Logoff or CancelLogoff while the reply is pending.
	/// </summary>
	protected void LogOffWithStats( float f )
	{
		logOffPanel.SetActiveRecursively(true);
		logoffStatus.Text = "Attempting to update CardClub.example with your player club points.";
		
		logoffCancelButton.controlIsEnabled = true;
		logoffButton.controlIsEnabled = true;
		
		LoginSystem.OnStatsUpdate += StatsUpdate;
		// A false return means no reply will come, so the handler is removed at once and the
		// failure text is shown.
		if( !LoginSystem.PostStats() )
		{
			// The lost amount is local minus last posted points; for example, 120 local and 100
			// posted shows 20 point(s).
			logoffStatus.Text = "Failed to update CardClub.example with your player club points.. If you continue to log off, your " + ( LoginSystem.GetLocalPoints() - LoginSystem.GetLastPostedPoints() ) + " point(s) will be lost.";
			LoginSystem.OnStatsUpdate -= StatsUpdate;
			return;
		}
	}
	
	// Update stats from server
	private void StatsUpdate( string serverResponse )
	{
		LoginSystem.OnStatsUpdate -= StatsUpdate;
		// After a failed post, the log-off button stays usable so the user can log off anyway and
		// lose the unposted points.
		logoffButton.controlIsEnabled = true;
		
		if( serverResponse == "success=0" || serverResponse == string.Empty )
		{
			logoffStatus.Text = "Failed to update CardClub.example with your player club points. If you continue to log off, your " + ( LoginSystem.GetLocalPoints() - LoginSystem.GetLastPostedPoints() ) + " point(s) will be lost";
			return;
		}
		
		// Successful update
		logoffStatus.Text = "Successfully updated CardClub.example with your player club points. Logging off.";
		
		// The success message set just above is hidden at once along with the panel.
		logOffPanel.SetActiveRecursively(false);
		
		// Logout
		LoginSystem.LogOff();
		
		// Display ads
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerShowAds, 0);
		
		// CheckLogin lets other listeners refresh their logged-in display after LogOff.
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCheckLogin, 0);
	}
	
	// Logout of VP
	private void Logoff()
	{
		AudioManagerBehaviour.PlayButtonClick();
		
		// Logs off without waiting for any stats reply; a handler still subscribed from
		// LogOffWithStats stays attached.
		logOffPanel.SetActiveRecursively(false);
		
		// Logout
		LoginSystem.LogOff();
		
		// Display ads
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerShowAds, 0);
		
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCheckLogin, 0);
	}
	
	private void CancelLogoff()
	{
		AudioManagerBehaviour.PlayButtonClick();
		// Dropping the handler means a reply arriving after cancel neither logs off nor changes
		// the panel.
		LoginSystem.OnStatsUpdate -= StatsUpdate;
		logOffPanel.SetActiveRecursively(false);
	}
	
	private void ShowNoInternet( float f )
	{
		// The panel stays open until its OK button calls CloseNoInternet.
		noInternetPanel.SetActiveRecursively(true);
	}
	
	private void CloseNoInternet()
	{
		AudioManagerBehaviour.PlayButtonClick();
		noInternetPanel.SetActiveRecursively(false);
	}
	
	private void SelectForgotPassword()
	{
		AudioManagerBehaviour.PlayButtonClick();
		if( Application.internetReachability != NetworkReachability.NotReachable )
			Application.OpenURL("http://www.cardclub.example/app/link?src=androidp&dest=password");
	}
	
	private void SelectSignUp()
	{
		AudioManagerBehaviour.PlayButtonClick();
		if( Application.internetReachability != NetworkReachability.NotReachable )
			Application.OpenURL("http://www.cardclub.example/app/link?src=androidp&dest=join");
	}
}
