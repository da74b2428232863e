/*
 * Drives a side menu of a poker game: Unity calls Awake, Start and OnEnable, which find the ad
 * controller, wire each button to a handler by method name, set the login, unlock and
 * capped-points panels, and subscribe to messenger events and LoginSystem events. Taps either open
 * or close the whole menu or pick one section; every section change goes through SetMenuMode,
 * which clears all toggles, broadcasts a close message for the previous section and records the
 * new one. Login state is kept in IsLoggedIn and in where the points text is placed, and
 * LoginAttempt refreshes it whenever a check-login message arrives. Pause and Resume snapshot and
 * restore every button's enabled flag in the private state fields, so they must be called in
 * pairs. Each deal adds a local point and, while logged in, posts stats on a fixed count or at the
 * cap.
 */
using System;
using UnityEngine;

public class PocketPokerSideMenuInterface : MonoBehaviour
{
	public UIButton moreGameButton;

	public UIButton optionsButton;

	public UIButton moreGameAndroidButton;

	public UIButton optionsAndroidButton;

	public UIButton closeButton;

	public UIStateToggleBtn paytableButton;

	public UIStateToggleBtn creditsButton;

	public UIStateToggleBtn helpButton;

	public UIStateToggleBtn aboutVPButton;

	public UIStateToggleBtn playerPointsButton;

	public UIStateToggleBtn whyBuyButton;

	public UIButton vpLogoButton;

	public UIButton statsButton;

	public UIButton pointsLoginPanel;

	public UIButton pointsLoggedInButton;

	public UIButton pointsLockedButton;

	public UIButton unlockPanel;

	public UIButton logoffButton;

	public UIStateToggleBtn soundButton;

	private bool moreGameButtonState;

	/// <summary>
	/// This and the following State flags, through logoffButtonState, hold the controlIsEnabled
	/// values that Pause saves and Resume puts back; they mean nothing until Pause has run once.
	/// </summary>
	private bool optionsButtonState;

	private bool closeButtonState;

	private bool paytableButtonState;

	private bool creditsButtonState;

	private bool helpButtonState;

	private bool aboutVPButtonState;

	private bool playerPointsButtonState;

	private bool whyBuyButtonState;

	private bool vpLogoButtonState;

	private bool statsButtonState;

	private bool pointsLoginPanelState;

	private bool pointsLoggedInButtonState;

	private bool unlockPanelState;

	private bool logoffButtonState;

	public SpriteText playerPoints;

	/// <summary>
	/// Shift on x between the two points positions: Start subtracts it from the scene position to
	/// get the logged-out position, so the default -100 moves the text right by 100 (x 50 becomes
	/// 150).
	/// </summary>
	public float playerPointOffset = -100f;

	/// <summary>
	/// Shown while a menu section is open and hidden again by every SetMenuMode call.
	/// </summary>
	public UIButton blankButton;

	public GameObject resetStatsWindow;

	public UIButton yesButton;

	public UIButton noButton;

	public GameObject playerPointsLockWindow;

	public UIButton okButton;

	protected PocketPokerAdController adController;

	private bool swiped;

	/// <summary>
	/// Starts as Closed because Closed is the enum's first member and so its default value;
	/// SetMenuMode reads it to decide which close message to broadcast before replacing it.
	/// </summary>
	protected PocketPokerSideMenuInterface.MenuMode currentMenuMode;

	/// <summary>
	/// Cached result of LoginSystem.IsLoggedIn, set in Start and LoginAttempt; Deal reads this copy
	/// instead of asking LoginSystem.
	/// </summary>
	protected bool IsLoggedIn;

	private bool swipe;

	public float swipeTolerance = 20f;

	/// <summary>
	/// Number of deals between stats posts in Deal; it must not be zero, because the modulo there
	/// would throw DivideByZeroException.
	/// </summary>
	public int updateCount = 10;

	/// <summary>
	/// Where the points text sits while logged out, worked out in Start from the scene position and
	/// playerPointOffset.
	/// </summary>
	protected Vector3 logOutPlayerPointsPos;

	/// <summary>
	/// The points text's position as placed in the scene, used while logged in.
	/// </summary>
	protected Vector3 logInPlayerPointsPos;

	private Vector3 logoutPlayerPointMenuPos;

	private Vector3 logInPlayerPointMenuPos;

	private Vector3 originalAboutVPPos;

	private Vector3 originalWhyBuyPos;

	/// <summary>
	/// Runs before Start, so the menu is already collapsed by HideMenuButtons before any button is
	/// wired. adController may be null if no PocketPokerAdController exists, and later code checks
	/// for that.
	/// </summary>
	protected virtual void Awake()
	{
		this.adController = (UnityEngine.Object.FindObjectOfType(typeof(PocketPokerAdController)) as PocketPokerAdController);
		// The plain options and more-games buttons are turned off and their Android versions
		// turned on; all four may be unassigned, so each one is null-checked.
		if (this.optionsButton != null)
		{
			this.optionsButton.gameObject.SetActive(false);
		}
		if (this.moreGameButton != null)
		{
			this.moreGameButton.gameObject.SetActive(false);
		}
		if (this.optionsAndroidButton != null)
		{
			this.optionsAndroidButton.gameObject.SetActive(true);
		}
		if (this.moreGameAndroidButton != null)
		{
			this.moreGameAndroidButton.gameObject.SetActive(true);
		}
		this.HideMenuButtons();
	}

	/// <summary>
	/// Buttons call their handlers by method name through methodToInvoke, so renaming any handler
	/// below (MoreGames, SelectOptions, SelectCloseMenu and so on) silently breaks its button. The
	/// buttons assigned here without a null check must be set in the inspector.
	/// </summary>
	protected virtual void Start()
	{
		this.blankButton.Hide(true);
		if (this.moreGameButton != null)
		{
			this.moreGameButton.scriptWithMethodToInvoke = this;
			this.moreGameButton.methodToInvoke = "MoreGames";
			this.moreGameButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}
		if (this.moreGameAndroidButton != null)
		{
			this.moreGameAndroidButton.scriptWithMethodToInvoke = this;
			this.moreGameAndroidButton.methodToInvoke = "MoreGames";
			this.moreGameAndroidButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}
		if (this.optionsButton != null)
		{
			this.optionsButton.scriptWithMethodToInvoke = this;
			this.optionsButton.methodToInvoke = "SelectOptions";
			this.optionsButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}
		if (this.optionsAndroidButton != null)
		{
			this.optionsAndroidButton.scriptWithMethodToInvoke = this;
			this.optionsAndroidButton.methodToInvoke = "SelectOptions";
			this.optionsAndroidButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}
		if (this.closeButton != null)
		{
			this.closeButton.scriptWithMethodToInvoke = this;
			this.closeButton.methodToInvoke = "SelectCloseMenu";
			this.closeButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}
		this.paytableButton.scriptWithMethodToInvoke = this;
		this.paytableButton.methodToInvoke = "SelectPaytable";
		this.paytableButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		this.creditsButton.scriptWithMethodToInvoke = this;
		this.creditsButton.methodToInvoke = "SelectCredits";
		this.creditsButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		this.helpButton.scriptWithMethodToInvoke = this;
		this.helpButton.methodToInvoke = "SelectHelp";
		this.helpButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		this.aboutVPButton.scriptWithMethodToInvoke = this;
		this.aboutVPButton.methodToInvoke = "SelectAboutVP";
		this.aboutVPButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		this.vpLogoButton.scriptWithMethodToInvoke = this;
		this.vpLogoButton.methodToInvoke = "SelectVPLogo";
		this.vpLogoButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		this.whyBuyButton.scriptWithMethodToInvoke = this;
		this.whyBuyButton.methodToInvoke = "SelectWhyBuy";
		this.whyBuyButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		this.playerPointsButton.scriptWithMethodToInvoke = this;
		this.playerPointsButton.methodToInvoke = "SelectPlayerPoints";
		this.playerPointsButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		this.unlockPanel.scriptWithMethodToInvoke = this;
		this.unlockPanel.methodToInvoke = "SelectUnlock";
		this.unlockPanel.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		this.pointsLoginPanel.scriptWithMethodToInvoke = this;
		this.pointsLoginPanel.methodToInvoke = "SelectLogin";
		this.pointsLoginPanel.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		this.pointsLockedButton.scriptWithMethodToInvoke = this;
		this.pointsLockedButton.methodToInvoke = "SelectLockedPlayerPoints";
		this.pointsLockedButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		this.pointsLoggedInButton.scriptWithMethodToInvoke = this;
		this.pointsLoggedInButton.methodToInvoke = "SelectPlayerPointsFromButton";
		this.pointsLoggedInButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		this.logoffButton.scriptWithMethodToInvoke = this;
		this.logoffButton.methodToInvoke = "SelectLogOff";
		this.logoffButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		if (this.statsButton != null)
		{
			this.statsButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
			this.statsButton.scriptWithMethodToInvoke = this;
			this.statsButton.methodToInvoke = "SelectResetStats";
		}
		this.logOutPlayerPointsPos = this.playerPoints.transform.position;
		this.logOutPlayerPointsPos.x -= this.playerPointOffset;
		this.logInPlayerPointsPos = this.playerPoints.transform.position;
		this.originalAboutVPPos = this.aboutVPButton.transform.position;
		this.originalWhyBuyPos = this.whyBuyButton.transform.position;
		// Here the unlock panel is shown when no ad controller exists as well, while
		// HideMenuButtons only shows it when a controller exists and reports no purchase.
		if (this.adController != null && this.adController.isPurchased())
		{
			this.unlockPanel.Hide(true);
		}
		else
		{
			this.unlockPanel.Hide(false);
		}
		// When a session already exists, the login panel and logged-in button swap, and Relogin is
		// asked to renew it; when logged out, the text moves to the shifted position.
		if (LoginSystem.IsLoggedIn())
		{
			this.IsLoggedIn = true;
			this.pointsLoginPanel.Hide(true);
			this.pointsLoggedInButton.Hide(false);
			LoginSystem.Relogin();
		}
		else
		{
			this.IsLoggedIn = false;
			this.pointsLoginPanel.Hide(false);
			this.pointsLoggedInButton.Hide(true);
			this.playerPoints.transform.position = this.logOutPlayerPointsPos;
		}
		// The points text and the capped marker are refreshed whatever the login state, the same
		// steps OnLogin, LoginAttempt, StatsUpdate and Deal repeat.
		LoginSystem.GetPointsToShow(this.playerPoints);
		if (LoginSystem.IsCapped())
		{
			this.pointsLockedButton.Hide(false);
		}
		else
		{
			this.pointsLockedButton.Hide(true);
		}
		// The yes and no buttons are wired only when the reset window exists, and the window
		// starts inactive so SelectResetStats can open it.
		if (this.resetStatsWindow != null)
		{
			this.resetStatsWindow.SetActiveRecursively(false);
			this.yesButton.scriptWithMethodToInvoke = this;
			this.yesButton.methodToInvoke = "ResetStatsConfirm";
			this.yesButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
			this.noButton.scriptWithMethodToInvoke = this;
			this.noButton.methodToInvoke = "ResetStatsCancel";
			this.noButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}
		// The OK button is wired only when the lock window exists; the window starts inactive
		// until SelectLockedPlayerPoints opens it.
		if (this.playerPointsLockWindow != null)
		{
			this.playerPointsLockWindow.SetActiveRecursively(false);
			this.okButton.scriptWithMethodToInvoke = this;
			this.okButton.methodToInvoke = "CloseLockedPlayerPoints";
			this.okButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}
	}

	/// <summary>
	/// Handles the CreditsAreInsufficient message. It acts only while waiting for a deal and only
	/// when b is true; it hides ads, opens the menu and goes to the credits section.
	/// </summary>
	protected virtual void InsufficientCredits(bool b)
	{
		if (GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal)
		{
			return;
		}
		if (b)
		{
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
			this.UnHideMenuButtons();
			this.SelectCredits();
		}
	}

	/// <summary>
	/// Does nothing unless the game is waiting for a deal or a draw. Otherwise it hides ads,
	/// expands the menu and opens the paytable as the default section.
	/// </summary>
	protected virtual void SelectOptions()
	{
		if (GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal && GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDraw)
		{
			return;
		}
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
		this.UnHideMenuButtons();
		this.SelectPaytable();
	}

	/// <summary>
	/// Same as SelectCloseMenu except that it does not broadcast the show-ads message; CloseOptions
	/// uses it for the no-ads close message.
	/// </summary>
	protected virtual void SelectCloseMenu_NoAds()
	{
		AudioManagerBehaviour.PlayButtonClick();
		this.HideMenuButtons();
		this.SetMenuMode(PocketPokerSideMenuInterface.MenuMode.Closed);
	}

	/// <summary>
	/// Collapses the menu and sets the mode to Closed, which through SetMenuMode broadcasts the
	/// close message of whatever section was open.
	/// </summary>
	protected virtual void SelectCloseMenu()
	{
		AudioManagerBehaviour.PlayButtonClick();
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerShowAds, 0);
		this.HideMenuButtons();
		this.SetMenuMode(PocketPokerSideMenuInterface.MenuMode.Closed);
	}

	/// <summary>
	/// Each section handler follows the same order: SetMenuMode first, because it hides blankButton
	/// and closes the previous section, then blankButton is shown, then the open message for the
	/// new section is broadcast.
	/// </summary>
	protected virtual void SelectHelp()
	{
		AudioManagerBehaviour.PlayButtonClick();
		this.SetMenuMode(PocketPokerSideMenuInterface.MenuMode.Help);
		this.blankButton.Hide(false);
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerAboutGameOpen, 0f);
	}

	protected virtual void SelectPaytable()
	{
		AudioManagerBehaviour.PlayButtonClick();
		this.SetMenuMode(PocketPokerSideMenuInterface.MenuMode.Paytable);
		this.blankButton.Hide(false);
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerPaytableOpen, 0f);
	}

	protected virtual void SelectCredits()
	{
		AudioManagerBehaviour.PlayButtonClick();
		this.SetMenuMode(PocketPokerSideMenuInterface.MenuMode.Credits);
		this.blankButton.Hide(false);
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCreditsOpen, 0f);
	}

	protected virtual void SelectAboutVP()
	{
		AudioManagerBehaviour.PlayButtonClick();
		this.SetMenuMode(PocketPokerSideMenuInterface.MenuMode.AboutVP);
		this.blankButton.Hide(false);
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerAboutVPOpen, 0f);
	}

	/// <summary>
	/// Reached through the ExternalAboutVP message instead of a tap, so there is no click sound and
	/// no game-state check; it expands the menu itself before opening the section.
	/// </summary>
	private void ExternalAboutVP(float f)
	{
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
		this.UnHideMenuButtons();
		this.SetMenuMode(PocketPokerSideMenuInterface.MenuMode.AboutVP);
		this.blankButton.Hide(false);
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerAboutVPOpen, 0f);
	}

	/// <summary>
	/// The link opens only when some network is reachable; without a connection the tap only plays
	/// the click.
	/// </summary>
	protected virtual void SelectVPLogo()
	{
		AudioManagerBehaviour.PlayButtonClick();
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL("http://www.app-vendor.example/app/link?src=androidp&dest=main");
		}
	}

	/// <summary>
	/// Assumes resetStatsWindow is assigned; the window stays open until ResetStatsConfirm or
	/// ResetStatsCancel deactivates it.
	/// </summary>
	protected virtual void SelectResetStats()
	{
		AudioManagerBehaviour.PlayButtonClick();
		this.resetStatsWindow.SetActiveRecursively(true);
	}

	/// <summary>
	/// Clears the statistics through StopLightStatsBehaviour.Reset before closing the confirmation
	/// window.
	/// </summary>
	protected virtual void ResetStatsConfirm()
	{
		AudioManagerBehaviour.PlayButtonClick();
		StopLightStatsBehaviour.Reset();
		this.resetStatsWindow.SetActiveRecursively(false);
	}

	protected virtual void ResetStatsCancel()
	{
		AudioManagerBehaviour.PlayButtonClick();
		this.resetStatsWindow.SetActiveRecursively(false);
	}

	protected virtual void SelectWhyBuy()
	{
		AudioManagerBehaviour.PlayButtonClick();
		this.SetMenuMode(PocketPokerSideMenuInterface.MenuMode.WhyBuy);
		this.blankButton.Hide(false);
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerWhyBuyOpen, 0f);
	}

	protected virtual void SelectPlayerPoints()
	{
		AudioManagerBehaviour.PlayButtonClick();
		this.SetMenuMode(PocketPokerSideMenuInterface.MenuMode.PlayerPoints);
		this.blankButton.Hide(false);
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerPlayerPointsOpen, 0f);
	}

	/// <summary>
	/// Same steps as ExternalAboutVP but for the player points section; here SetMenuMode runs
	/// before UnHideMenuButtons, which is harmless because neither step undoes the other.
	/// </summary>
	private void ExternalAboutPlayerClub(float f)
	{
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
		this.SetMenuMode(PocketPokerSideMenuInterface.MenuMode.PlayerPoints);
		this.UnHideMenuButtons();
		this.blankButton.Hide(false);
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerPlayerPointsOpen, 0f);
	}

	/// <summary>
	/// Handler of the logged-in points button, gated on the same WaitingForDeal or WaitingForDraw
	/// states as SelectOptions.
	/// </summary>
	protected virtual void SelectPlayerPointsFromButton()
	{
		if (GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal && GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDraw)
		{
			return;
		}
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
		this.UnHideMenuButtons();
		this.SelectPlayerPoints();
	}

	/// <summary>
	/// Opens the lock window shown for capped points; CloseLockedPlayerPoints, wired to okButton in
	/// Start, closes it.
	/// </summary>
	protected virtual void SelectLockedPlayerPoints()
	{
		AudioManagerBehaviour.PlayButtonClick();
		this.playerPointsLockWindow.SetActiveRecursively(true);
	}

	protected virtual void CloseLockedPlayerPoints()
	{
		AudioManagerBehaviour.PlayButtonClick();
		this.playerPointsLockWindow.SetActiveRecursively(false);
	}

	/// <summary>
	/// Plays no click itself; the click comes from SelectWhyBuy, which this method calls after
	/// expanding the menu.
	/// </summary>
	protected virtual void SelectUnlock()
	{
		Debug.Log("Select Unlock");
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);
		this.UnHideMenuButtons();
		this.SelectWhyBuy();
	}

	/// <summary>
	/// Without any network reachability it broadcasts the no-internet message and stops; otherwise
	/// it asks for the login screen through a message.
	/// </summary>
	protected virtual void SelectLogin()
	{
		AudioManagerBehaviour.PlayButtonClick();
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerNoInternet, 0f);
			return;
		}
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerLoginOpen, 0f);
	}

	/// <summary>
	/// When LoginSystem reports stats still to post, logging off is handed to the
	/// LogOffWithStatsUpdate message. Otherwise it logs off at once, shows ads again and broadcasts
	/// CheckLogin, which this class's own LoginAttempt receives and uses to swap the login panels
	/// back.
	/// </summary>
	protected virtual void SelectLogOff()
	{
		AudioManagerBehaviour.PlayButtonClick();
		if (!LoginSystem.ShouldPostStats())
		{
			LoginSystem.LogOff();
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerShowAds, 0);
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCheckLogin, 0f);
		}
		else
		{
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerLogOffWithStatsUpdate, 0f);
		}
	}

	/// <summary>
	/// Collapses the menu: the sound button is shown while the menu buttons are hidden, the reverse
	/// of UnHideMenuButtons. The unlock panel is only shown here, never hidden, and only when a
	/// controller exists and reports no purchase.
	/// </summary>
	protected virtual void HideMenuButtons()
	{
		if (this.closeButton != null)
		{
			this.closeButton.Hide(true);
		}
		if (this.soundButton != null)
		{
			this.soundButton.Hide(false);
		}
		this.paytableButton.Hide(true);
		this.helpButton.Hide(true);
		this.aboutVPButton.Hide(true);
		this.creditsButton.Hide(true);
		this.playerPointsButton.Hide(true);
		this.vpLogoButton.Hide(true);
		this.whyBuyButton.Hide(true);
		this.logoffButton.Hide(true);
		if (this.adController != null && !this.adController.isPurchased())
		{
			this.unlockPanel.Hide(false);
		}
	}

	/// <summary>
	/// Expands the menu. Of the why-buy and log-off buttons, at most one is shown: why-buy when a
	/// controller reports no purchase, log-off otherwise but only while logged in. Neither is
	/// hidden here, so HideMenuButtons has to remove them.
	/// </summary>
	protected virtual void UnHideMenuButtons()
	{
		if (this.closeButton != null)
		{
			this.closeButton.Hide(false);
		}
		if (this.soundButton != null)
		{
			this.soundButton.Hide(true);
		}
		this.paytableButton.Hide(false);
		this.helpButton.Hide(false);
		this.aboutVPButton.Hide(false);
		this.creditsButton.Hide(false);
		this.playerPointsButton.Hide(false);
		this.vpLogoButton.Hide(false);
		if (this.adController != null && !this.adController.isPurchased())
		{
			this.whyBuyButton.Hide(false);
		}
		else if (LoginSystem.IsLoggedIn())
		{
			this.logoffButton.Hide(false);
		}
	}

	/// <summary>
	/// Changes only whether controls react, not whether they are shown; preview mode uses this
	/// pair. The points, log-off, stats and more-games buttons are left alone here.
	/// </summary>
	protected virtual void DisableMenuButtons()
	{
		if (this.closeButton != null)
		{
			this.closeButton.controlIsEnabled = false;
		}
		this.paytableButton.controlIsEnabled = false;
		this.helpButton.controlIsEnabled = false;
		this.aboutVPButton.controlIsEnabled = false;
		this.creditsButton.controlIsEnabled = false;
		this.playerPointsButton.controlIsEnabled = false;
		this.vpLogoButton.controlIsEnabled = false;
		this.whyBuyButton.controlIsEnabled = false;
		this.unlockPanel.controlIsEnabled = false;
		if (this.optionsButton != null)
		{
			this.optionsButton.controlIsEnabled = false;
		}
	}

	protected virtual void EnableMenuButtons()
	{
		if (this.closeButton != null)
		{
			this.closeButton.controlIsEnabled = true;
		}
		this.paytableButton.controlIsEnabled = true;
		this.helpButton.controlIsEnabled = true;
		this.aboutVPButton.controlIsEnabled = true;
		this.creditsButton.controlIsEnabled = true;
		this.playerPointsButton.controlIsEnabled = true;
		this.vpLogoButton.controlIsEnabled = true;
		this.whyBuyButton.controlIsEnabled = true;
		this.unlockPanel.controlIsEnabled = true;
		if (this.optionsButton != null)
		{
			this.optionsButton.controlIsEnabled = true;
		}
	}

	/// <summary>
	/// Every toggle is reset to 0 first so that only the new section's toggle ends up at 1. The
	/// close message is picked from the old currentMenuMode before it is overwritten; for example
	/// Paytable to Credits broadcasts PaytableClose, sets the credits toggle and leaves the caller
	/// to broadcast CreditsOpen. Closed and None set no toggle, and choosing the mode already open
	/// still broadcasts its close message.
	/// </summary>
	protected virtual void SetMenuMode(PocketPokerSideMenuInterface.MenuMode newMode)
	{
		this.blankButton.Hide(true);
		this.paytableButton.SetToggleState(0);
		this.creditsButton.SetToggleState(0);
		this.helpButton.SetToggleState(0);
		this.aboutVPButton.SetToggleState(0);
		this.playerPointsButton.SetToggleState(0);
		this.whyBuyButton.SetToggleState(0);
		switch (this.currentMenuMode)
		{
		case PocketPokerSideMenuInterface.MenuMode.Paytable:
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerPaytableClose, 0f);
			break;
		case PocketPokerSideMenuInterface.MenuMode.Credits:
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCreditsClose, 0f);
			break;
		case PocketPokerSideMenuInterface.MenuMode.Help:
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerAboutGameClose, 0f);
			break;
		case PocketPokerSideMenuInterface.MenuMode.AboutVP:
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerAboutVPClose, 0f);
			break;
		case PocketPokerSideMenuInterface.MenuMode.PlayerPoints:
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerPlayerPointsClose, 0f);
			break;
		case PocketPokerSideMenuInterface.MenuMode.WhyBuy:
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerWhyBuyClose, 0f);
			break;
		}
		switch (newMode)
		{
		case PocketPokerSideMenuInterface.MenuMode.Paytable:
			this.paytableButton.SetToggleState(1);
			break;
		case PocketPokerSideMenuInterface.MenuMode.Credits:
			this.creditsButton.SetToggleState(1);
			break;
		case PocketPokerSideMenuInterface.MenuMode.Help:
			this.helpButton.SetToggleState(1);
			break;
		case PocketPokerSideMenuInterface.MenuMode.WhyBuy:
			this.whyBuyButton.SetToggleState(1);
			break;
		case PocketPokerSideMenuInterface.MenuMode.PlayerPoints:
			this.playerPointsButton.SetToggleState(1);
			break;
		case PocketPokerSideMenuInterface.MenuMode.AboutVP:
			this.aboutVPButton.SetToggleState(1);
			break;
		}
		this.currentMenuMode = newMode;
	}

	/// <summary>
	/// Each listener added here is removed in OnDisable, so both lists must change together.
	/// Removal builds new delegates, which works because C# delegates over the same method and
	/// target are equal.
	/// </summary>
	protected virtual void OnEnable()
	{
		Messenger<float>.AddListener(MessengerMessageType.EnableMoreGamesButtons, new Callback<float>(this.EnableMoreGames));
		Messenger<float>.AddListener(MessengerMessageType.DisableMoreGamesButtons, new Callback<float>(this.DisableMoreGames));
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PreviewModeEnabled, new PublicCallback<bool>(this.PreviewModeEnabled));
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PreviewModeDisabled, new PublicCallback<bool>(this.PreviewModeDisabled));
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerCheckLogin, new PublicCallback<float>(this.LoginAttempt));
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerDeal, new PublicCallback<float>(this.Deal));
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerCloseOptions, new PublicCallback<float>(this.CloseOptions_OpenAds));
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerCloseOptions_NoAds, new PublicCallback<float>(this.CloseOptions));
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerExternalAboutPlayerClub, new PublicCallback<float>(this.ExternalAboutPlayerClub));
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerExternalAboutVP, new PublicCallback<float>(this.ExternalAboutVP));
		Messenger<bool>.AddListener(MessengerMessageType.CreditsAreInsufficient, new Callback<bool>(this.InsufficientCredits));
		Messenger<float>.AddListener(MessengerMessageType.PauseMainScreen, new Callback<float>(this.Pause));
		Messenger<float>.AddListener(MessengerMessageType.AltPauseMainScreen, new Callback<float>(this.Pause));
		Messenger<float>.AddListener(MessengerMessageType.UnpauseMainScreen, new Callback<float>(this.Resume));
		Messenger<bool>.AddListener(MessengerMessageType.PPCameraZoomIn, new Callback<bool>(this.CameraZoomIn));
		Messenger<bool>.AddListener(MessengerMessageType.PPCameraZoomOut, new Callback<bool>(this.CameraZoomOut));
		LoginSystem.OnStatsUpdate += new LoginSystem.StatsHandler(this.StatsUpdate);
		LoginSystem.OnLogin += new LoginSystem.LoginHandler(this.OnLogin);
	}

	protected virtual void OnDisable()
	{
		LoginSystem.OnLogin -= new LoginSystem.LoginHandler(this.OnLogin);
		LoginSystem.OnStatsUpdate -= new LoginSystem.StatsHandler(this.StatsUpdate);
		Messenger<float>.RemoveListener(MessengerMessageType.PauseMainScreen, new Callback<float>(this.Pause));
		Messenger<float>.RemoveListener(MessengerMessageType.AltPauseMainScreen, new Callback<float>(this.Pause));
		Messenger<float>.RemoveListener(MessengerMessageType.UnpauseMainScreen, new Callback<float>(this.Resume));
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PreviewModeEnabled, new PublicCallback<bool>(this.PreviewModeEnabled));
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PreviewModeDisabled, new PublicCallback<bool>(this.PreviewModeDisabled));
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerCheckLogin, new PublicCallback<float>(this.LoginAttempt));
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerCloseOptions, new PublicCallback<float>(this.CloseOptions_OpenAds));
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerCloseOptions_NoAds, new PublicCallback<float>(this.CloseOptions));
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerDeal, new PublicCallback<float>(this.Deal));
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerExternalAboutPlayerClub, new PublicCallback<float>(this.ExternalAboutPlayerClub));
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerExternalAboutVP, new PublicCallback<float>(this.ExternalAboutVP));
		Messenger<bool>.RemoveListener(MessengerMessageType.CreditsAreInsufficient, new Callback<bool>(this.InsufficientCredits));
		Messenger<bool>.RemoveListener(MessengerMessageType.PPCameraZoomIn, new Callback<bool>(this.CameraZoomIn));
		Messenger<bool>.RemoveListener(MessengerMessageType.PPCameraZoomOut, new Callback<bool>(this.CameraZoomOut));
		Messenger<float>.RemoveListener(MessengerMessageType.EnableMoreGamesButtons, new Callback<float>(this.EnableMoreGames));
		Messenger<float>.RemoveListener(MessengerMessageType.DisableMoreGamesButtons, new Callback<float>(this.DisableMoreGames));
	}

	private void CameraZoomIn(bool b)
	{
	}

	private void CameraZoomOut(bool b)
	{
	}

	private void PreviewModeEnabled(bool b)
	{
		this.DisableMenuButtons();
	}

	/// <summary>
	/// Leaving preview mode turns the menu buttons back on and then fully closes the menu, which
	/// shows ads again.
	/// </summary>
	protected virtual void PreviewModeDisabled(bool b)
	{
		this.EnableMenuButtons();
		this.SelectCloseMenu();
	}

	/// <summary>
	/// The more-games buttons are turned on and off only through these two message handlers,
	/// separately from the other menu buttons.
	/// </summary>
	private void EnableMoreGames(float f)
	{
		if (this.moreGameButton != null)
		{
			this.moreGameButton.controlIsEnabled = true;
		}
		if (this.moreGameAndroidButton != null)
		{
			this.moreGameAndroidButton.controlIsEnabled = true;
		}
	}

	private void DisableMoreGames(float f)
	{
		if (this.moreGameButton != null)
		{
			this.moreGameButton.controlIsEnabled = false;
		}
		if (this.moreGameAndroidButton != null)
		{
			this.moreGameAndroidButton.controlIsEnabled = false;
		}
	}

	/// <summary>
	/// All audio is stopped before the click sound. The game is paused and the in-game menu opened
	/// only while waiting for a deal; in any other state the tap does nothing more.
	/// </summary>
	private void MoreGames()
	{
		AudioManagerBehaviour.StopAll();
		AudioManagerBehaviour.PlayButtonClick();
		if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
			GameStateManagerBehaviour.Pause();
			Messenger<float>.Broadcast(MessengerMessageType.OpenInGameMenu, 0f);
		}
	}

	protected virtual void CloseOptions_OpenAds(float f)
	{
		this.SelectCloseMenu();
	}

	private void CloseOptions(float f)
	{
		this.SelectCloseMenu_NoAds();
	}

	/// <summary>
	/// Runs on the LoginSystem.OnLogin event. It only refreshes the points text and capped marker,
	/// and only when a session exists; the login panels are swapped by LoginAttempt instead.
	/// </summary>
	private void OnLogin(string text)
	{
		if (LoginSystem.IsLoggedIn())
		{
			LoginSystem.GetPointsToShow(this.playerPoints);
			if (LoginSystem.IsCapped())
			{
				this.pointsLockedButton.Hide(false);
			}
			else
			{
				this.pointsLockedButton.Hide(true);
			}
		}
	}

	/// <summary>
	/// Handles the CheckLogin message: any open section is closed first so its close message is
	/// sent. The login panel and logged-in button are then set to opposite visibility, and the
	/// points text moves between the two positions captured in Start.
	/// </summary>
	protected virtual void LoginAttempt(float f)
	{
		if (this.currentMenuMode != PocketPokerSideMenuInterface.MenuMode.Closed)
		{
			this.HideMenuButtons();
			this.SetMenuMode(PocketPokerSideMenuInterface.MenuMode.Closed);
		}
		if (LoginSystem.IsLoggedIn())
		{
			Debug.Log("Login Attempt success");
			this.IsLoggedIn = true;
			this.pointsLoginPanel.Hide(true);
			this.pointsLoginPanel.Hide(true);
			this.pointsLoggedInButton.Hide(false);
			this.playerPoints.transform.position = this.logInPlayerPointsPos;
		}
		else
		{
			this.IsLoggedIn = false;
			this.pointsLoginPanel.Hide(false);
			this.pointsLoggedInButton.Hide(true);
			this.playerPoints.transform.position = this.logOutPlayerPointsPos;
		}
		LoginSystem.GetPointsToShow(this.playerPoints);
		if (LoginSystem.IsCapped())
		{
			this.pointsLockedButton.Hide(false);
		}
		else
		{
			this.pointsLockedButton.Hide(true);
		}
	}

	/// <summary>
	/// A response of exactly "success=0" or an empty string counts as a failed post and turns the
	/// points text yellow; any other response refreshes the points and capped marker. Nothing here
	/// sets the colour back after a later success.
	/// </summary>
	private void StatsUpdate(string serverResponse)
	{
		if (serverResponse == "success=0" || serverResponse == string.Empty)
		{
			Debug.Log("Posting to app-vendor.example failed");
			this.playerPoints.Color = Color.yellow;
		}
		else
		{
			LoginSystem.GetPointsToShow(this.playerPoints);
			if (LoginSystem.IsCapped())
			{
				this.pointsLockedButton.Hide(false);
			}
			else
			{
				this.pointsLockedButton.Hide(true);
			}
		}
	}

	/// <summary>
	/// Landscape autorotation is switched off while the application is paused and back on when it
	/// resumes, and an existing session is renewed on resume.
	/// </summary>
	private void OnApplicationPause(bool pause)
	{
		if (!pause)
		{
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = true;
			if (LoginSystem.IsLoggedIn())
			{
				Debug.Log("Relogin called after pause return");
				LoginSystem.Relogin();
			}
		}
		else
		{
			Screen.autorotateToLandscapeLeft = false;
			Screen.autorotateToLandscapeRight = false;
		}
	}

	/// <summary>
	/// Both pause messages call this. The first block saves every button's enabled flag and the
	/// second disables them; a second Pause before Resume would save the already false flags, so
	/// the next Resume would leave every button disabled.
	/// </summary>
	private void Pause(float f)
	{
		if (this.optionsButton != null)
		{
			this.optionsButtonState = this.optionsButton.controlIsEnabled;
		}
		if (this.closeButton != null)
		{
			this.closeButtonState = this.closeButton.controlIsEnabled;
		}
		this.paytableButtonState = this.paytableButton.controlIsEnabled;
		this.creditsButtonState = this.creditsButton.controlIsEnabled;
		this.helpButtonState = this.helpButton.controlIsEnabled;
		this.aboutVPButtonState = this.aboutVPButton.controlIsEnabled;
		this.playerPointsButtonState = this.playerPointsButton.controlIsEnabled;
		this.whyBuyButtonState = this.whyBuyButton.controlIsEnabled;
		this.vpLogoButtonState = this.vpLogoButton.controlIsEnabled;
		if (this.statsButton != null)
		{
			this.statsButtonState = this.statsButton.controlIsEnabled;
		}
		this.pointsLoginPanelState = this.pointsLoginPanel.controlIsEnabled;
		this.pointsLoggedInButtonState = this.pointsLoggedInButton.controlIsEnabled;
		this.unlockPanelState = this.unlockPanel.controlIsEnabled;
		this.logoffButtonState = this.logoffButton.controlIsEnabled;
		if (this.optionsButton != null)
		{
			this.optionsButton.controlIsEnabled = false;
		}
		if (this.closeButton != null)
		{
			this.closeButton.controlIsEnabled = false;
		}
		this.paytableButton.controlIsEnabled = false;
		this.creditsButton.controlIsEnabled = false;
		this.helpButton.controlIsEnabled = false;
		this.aboutVPButton.controlIsEnabled = false;
		this.playerPointsButton.controlIsEnabled = false;
		this.whyBuyButton.controlIsEnabled = false;
		this.vpLogoButton.controlIsEnabled = false;
		if (this.statsButton != null)
		{
			this.statsButton.controlIsEnabled = false;
		}
		this.pointsLoginPanel.controlIsEnabled = false;
		this.pointsLoggedInButton.controlIsEnabled = false;
		this.unlockPanel.controlIsEnabled = false;
		this.logoffButton.controlIsEnabled = false;
	}

	/// <summary>
	/// Puts back the flags saved by Pause; called without an earlier Pause it applies the fields'
	/// default false and disables every button.
	/// </summary>
	private void Resume(float f)
	{
		UnityEngine.Debug.Log("Resume");
		if (this.optionsButton != null)
		{
			this.optionsButton.controlIsEnabled = this.optionsButtonState;
		}
		if (this.closeButton != null)
		{
			this.closeButton.controlIsEnabled = this.closeButtonState;
		}
		this.paytableButton.controlIsEnabled = this.paytableButtonState;
		this.creditsButton.controlIsEnabled = this.creditsButtonState;
		this.helpButton.controlIsEnabled = this.helpButtonState;
		this.aboutVPButton.controlIsEnabled = this.aboutVPButtonState;
		this.playerPointsButton.controlIsEnabled = this.playerPointsButtonState;
		this.whyBuyButton.controlIsEnabled = this.whyBuyButtonState;
		this.vpLogoButton.controlIsEnabled = this.vpLogoButtonState;
		if (this.statsButton != null)
		{
			this.statsButton.controlIsEnabled = this.statsButtonState;
		}
		this.pointsLoginPanel.controlIsEnabled = this.pointsLoginPanelState;
		this.pointsLoggedInButton.controlIsEnabled = this.pointsLoggedInButtonState;
		this.unlockPanel.controlIsEnabled = this.unlockPanelState;
		this.logoffButton.controlIsEnabled = this.logoffButtonState;
	}

	/// <summary>
	/// Every deal adds one local point, even when logged out, but stats are posted only while
	/// logged in. With updateCount 10, going from 9 to 10 posts because 10 % 10 is 0; otherwise a
	/// post happens when the new total equals the cap, for example 15 with a cap of 15.
	/// </summary>
	private void Deal(float f)
	{
		int num = LoginSystem.GetLocalPoints();
		num++;
		LoginSystem.SetLocalPoints(num);
		LoginSystem.GetPointsToShow(this.playerPoints);
		if (this.IsLoggedIn)
		{
			if (LoginSystem.IsCapped())
			{
				this.pointsLockedButton.Hide(false);
			}
			else
			{
				this.pointsLockedButton.Hide(true);
			}
			if (num != 0 && num % this.updateCount == 0)
			{
				LoginSystem.PostStats();
			}
			else if (LoginSystem.GetLocalPoints() == LoginSystem.GetCap())
			{
				LoginSystem.PostStats();
			}
		}
	}

	/// <summary>
	/// Closed is the value for a collapsed menu and the default of currentMenuMode; each section
	/// value after None has its own toggle button and open and close messages.
	/// </summary>
	protected enum MenuMode
	{

		Closed,

		None,

		Help,

		Paytable,

		Credits,

		PlayerPoints,

		WhyBuy,

		AboutVP
	}
}
