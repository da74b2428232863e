/*
 * Shows or hides the game's own banners and the AdMob banner, reacting to messenger events for
 * menus, loading, preview mode, game states and purchases. Awake reads the purchase type from the
 * scene's GameMenuBehaviour. Start wires the banner taps, caches the AdMob manager and shows ads,
 * unless HideAds arrived first. OnEnable and OnDisable add and remove the same listeners. The gold
 * banner doubles as a zoom control: tapping it in a waiting state zooms the camera in and reveals
 * TapToReturn, which zooms back out, with bZoomedIn keeping the two taps alternating.
 */
using UnityEngine;

public class PocketPokerAdController : MonoBehaviour
{
	public PackedSprite		adPlaceholder;
	public UIButton			goldBanner;
	public UIButton			silverBanner;
	public UIButton			regularBanner;
	public UIButton			notLoggedInBanner;
	public UIButton			internetlessBanner;
	public UIButton			TapToReturn;
	public UIButton			blankSideButton;

	/// <summary>
	/// Set in Awake from the menu's GameType; isPurchased, purchaseFromGame and OnPurchased all use
	/// it as the game being sold.
	/// </summary>
	InAppPurchasingBehaviour.GamePurchaseType	gameType;

	AdMobMgr	adMobMgr;

	/// <summary>
	/// True between a gold-banner zoom-in and the matching TapToReturn zoom-out; the Fake handlers
	/// never change it.
	/// </summary>
	private bool	bZoomedIn;

	/// <summary>
	/// HasStarted and StartHidden let a HideAds call that comes before Start cancel the ShowAds(0)
	/// that Start would otherwise make.
	/// </summary>
	bool	HasStarted = false;
	bool	StartHidden = false;

	bool	previewMode = false;

	bool	IsAdHidden = true;

	public bool isPurchased()
	{
		return InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(gameType);
	}

	public bool purchaseFromGame()
	{
		// Returns false without calling UnlockGame when no price is available for this game type;
		// otherwise it plays the click and hands the purchase to InAppPurchasingBehaviour.
		if (!InAppPurchasingBehaviour.GetInstance().CanGetPriceOfGamePurchase(gameType))
			return false;

		Debug.Log ("Purchase From Game:" + gameType);
		AudioManagerBehaviour.PlayButtonClick();
		InAppPurchasingBehaviour.GetInstance().UnlockGame(gameType);

		return true;
	}

	void OnPurchased(InAppPurchasingBehaviour.GamePurchaseType GT)
	{
		// Purchases of other game types are ignored; for this one, demo mode is switched off
		// before the current scene is loaded again.
		if (GT == gameType)
		{
			Messenger<bool>.Broadcast(MessengerMessageType.SetDemoMode, false);

			//temp assumption
			Application.LoadLevel(Application.loadedLevelName);
		}
	}

	void Awake()
	{
		// Expects a GameMenuBehaviour in the scene; its GameType is cast straight to the purchase
		// enum, so the two enums must share numeric values.
		GameMenuBehaviour Menu = FindObjectOfType(typeof(GameMenuBehaviour)) as GameMenuBehaviour;
		gameType = (InAppPurchasingBehaviour.GamePurchaseType) Menu.GameType;
	}

	// Use this for initialization
	void Start ()
	{
		// The handler is named by string, so each methodToInvoke value must match the spelling of
		// a method below.
		goldBanner.scriptWithMethodToInvoke = this;
		goldBanner.methodToInvoke = "GoldBannerClicked";
		goldBanner.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;

		silverBanner.scriptWithMethodToInvoke = this;
		silverBanner.methodToInvoke = "SilverBannerClicked";
		silverBanner.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;

		regularBanner.scriptWithMethodToInvoke = this;
		regularBanner.methodToInvoke = "RegularBannerClicked";
		regularBanner.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;

		// The not-logged-in banner is deactivated rather than hidden, and it gets no tap wiring
		// here.
		notLoggedInBanner.gameObject.SetActive(false);

		internetlessBanner.scriptWithMethodToInvoke = this;
		internetlessBanner.methodToInvoke = "InternetlessBannerClicked";
		internetlessBanner.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;


		// TapToReturn is optional; when it is assigned, blankSideButton must be too, and both
		// start hidden and disabled until a zoom-in.
		if (TapToReturn != null){
			TapToReturn.scriptWithMethodToInvoke = this;
			TapToReturn.methodToInvoke = "TapToReturnClicked";
			TapToReturn.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;

			TapToReturn.Hide(true);
			TapToReturn.controlIsEnabled = false;

			blankSideButton.Hide(true);
			blankSideButton.controlIsEnabled = false;
		}

		adPlaceholder.Hide(true);
		Debug.Log("Looking for admobmgr - "+AdMobMgr.GetInstance());
		adMobMgr = AdMobMgr.GetInstance();

		HasStarted = true;

		// StartHidden is true only if HideAds ran before this point; ShowAds itself returns early
		// while HasStarted is false.
		if (StartHidden == false)
		{
			ShowAds(0);
		}
	}

	void OnEnable()
	{
		// Each listener added here is removed in OnDisable with the same handler; PreviewCanvasOn
		// and DisableFeaturesNotAvailableInPreviewMode both go to OnPreviewOn.
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.PocketPokerHideAds, HideAds);
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.PocketPokerShowAds, ShowAds);

		Messenger<bool>.AddListener (MessengerMessageType.FakeTapToReturnClick, FakeTapToReturn);
		Messenger<bool>.AddListener (MessengerMessageType.FakeGoldBannerClick, FakeGoldBannerClick);

		PublicMessenger<GameState>.AddListener(PublicMessengerMessageType.GameStateBegins, OnGameStateBegins);

		Messenger<bool>.AddListener(MessengerMessageType.LoadLoadingScreenScene, OnLoadingScreen);

		Messenger<float>.AddListener(MessengerMessageType.OpenInGameMenu, OnOpenMenu);

		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(PublicMessengerMessageType.GamePurchased, OnPurchased);

		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PreviewCanvasOn, OnPreviewOn);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.EnableFeaturesNotAvailableInPreviewMode, OnPreviewOff);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.DisableFeaturesNotAvailableInPreviewMode, OnPreviewOn);
	}

	void OnDisable()
	{
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.DisableFeaturesNotAvailableInPreviewMode, OnPreviewOn);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PreviewCanvasOn, OnPreviewOn);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.EnableFeaturesNotAvailableInPreviewMode, OnPreviewOff);

		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.PocketPokerHideAds, HideAds);
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.PocketPokerShowAds, ShowAds);

		Messenger<bool>.RemoveListener (MessengerMessageType.FakeTapToReturnClick, FakeTapToReturn);
		Messenger<bool>.RemoveListener (MessengerMessageType.FakeGoldBannerClick, FakeGoldBannerClick);

		PublicMessenger<GameState>.RemoveListener(PublicMessengerMessageType.GameStateBegins, OnGameStateBegins);

		Messenger<bool>.RemoveListener(MessengerMessageType.LoadLoadingScreenScene, OnLoadingScreen);

		Messenger<float>.RemoveListener(MessengerMessageType.OpenInGameMenu, OnOpenMenu);

		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(PublicMessengerMessageType.GamePurchased, OnPurchased);
	}

	void OnPreviewOn(bool b)
	{
		// While the flag is set, ShowAds returns at once; turning preview off only clears it and
		// does not show the ads again.
		previewMode = true;

		Debug.Log ("Preview On");

		HideAds(0);
	}

	void OnPreviewOff(bool b)
	{
		Debug.Log ("Preview Off");
		previewMode = false;
	}

	void OnGameStateBegins(GameState S)
	{
		// Dealing and drawing lock the gold banner and TapToReturn, and the two waiting states
		// unlock them; any other state leaves them as they were.
		if(S is DealingGameState)
		{
			if (TapToReturn != null){
				TapToReturn.controlIsEnabled = false;
			}
			goldBanner.controlIsEnabled = false;
		}
		else if(S is DrawingGameState)
		{
			if (TapToReturn != null){
				TapToReturn.controlIsEnabled = false;
			}
			goldBanner.controlIsEnabled = false;
		}
		else if(S is WaitingForDealGameState)
		{
			if (TapToReturn != null){
				TapToReturn.controlIsEnabled = true;
			}
			goldBanner.controlIsEnabled = true;
		}
		else if(S is WaitingForDrawGameState)
		{
			if (TapToReturn != null){
				TapToReturn.controlIsEnabled = true;
			}
			goldBanner.controlIsEnabled = true;
		}
	}

	void FakeTapToReturn(bool b)
	{
		// Sends the alternate zoom-out message and hides TapToReturn, leaving bZoomedIn and
		// blankSideButton as they were.
		Messenger<bool>.Broadcast(MessengerMessageType.AltPPCameraZoomOut, true);

		if (TapToReturn != null){
			TapToReturn.Hide(true);
			TapToReturn.controlIsEnabled = false;
		}
	}

	void FakeGoldBannerClick(bool b)
	{
		// Counterpart of FakeTapToReturn: sends the alternate zoom-in and shows TapToReturn
		// without setting bZoomedIn.
		Messenger<bool>.Broadcast(MessengerMessageType.AltPPCameraZoomIn, true);
		
		if (TapToReturn != null){
			TapToReturn.Hide(false); 
			TapToReturn.controlIsEnabled = true;
		}
	}


	void GoldBannerClicked()
	{
		if (bZoomedIn == false)
		{
			// Zooms in only when not already zoomed and the game is waiting for a deal or draw; a
			// tap during dealing does nothing.
			if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal ||
			    GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDraw)
			{
				bZoomedIn = true;
				Messenger<bool>.Broadcast(MessengerMessageType.PPCameraZoomIn, true);

				if (TapToReturn != null){
					TapToReturn.Hide(false);
					TapToReturn.controlIsEnabled = true;

					blankSideButton.Hide(false);
					blankSideButton.controlIsEnabled = true;
				}				
			}
		}
	}

	void TapToReturnClicked()
	{
		// Mirror of GoldBannerClicked: zooms out only when zoomed in and in one of the same two
		// waiting states.
		if (bZoomedIn == true)
		{
			if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal ||
				GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDraw)
			{
				bZoomedIn = false;
				Messenger<bool>.Broadcast(MessengerMessageType.PPCameraZoomOut, true);

				if (TapToReturn != null){
					TapToReturn.Hide(true);
					TapToReturn.controlIsEnabled = false;

					blankSideButton.Hide(true);
					blankSideButton.controlIsEnabled = false;
				}		
			}
		}
	}
	
	
	void SilverBannerClicked()
	{
	}
	
	
	void RegularBannerClicked()
	
	{
	}
	
	void NotLoggedInBannerClicked()
	{
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerExternalAboutVP, 0f);
	}
	
	
	void InternetlessBannerClicked()
	{
	}


	void OnOpenMenu(float f)
	{
		HideAds(0);
	}

	void OnLoadingScreen(bool b)
	{
		HideAds(0);
	}

	void HideAds(int whichAd)
	{
		// Hides every banner and the AdMob banner, fetching the manager if Start hasn't cached it
		// yet; a call before Start also sets StartHidden.
		IsAdHidden = true;
		Debug.Log ("Hiding Ads");

		goldBanner.Hide(true);	

		silverBanner.Hide(true);

		regularBanner.Hide(true);

		notLoggedInBanner.Hide(true);

		internetlessBanner.Hide(true);

		if (adMobMgr == null)
		{
			adMobMgr = AdMobMgr.GetInstance();
		}

		if (adMobMgr != null)
		{
			adMobMgr.HideBanner();
		}
		else
		{
			Debug.Log("Attempting to find admMobMgr - none found");

		}

		if (HasStarted == false)
		{
			StartHidden = true;
		}

	}
	
	void ShowAds(int whichAd)
	{
		// Nothing is shown in preview mode, or before Start has wired the buttons.
		if(previewMode) return;

		if(!HasStarted)
			return;

		IsAdHidden = false;

		//debugging
		Debug.LogWarning ("Showing ads");

		// All banners are hidden first, so at most one is visible after the choice below.
		goldBanner.Hide(true);	
		
		silverBanner.Hide(true);
		
		regularBanner.Hide(true);
		
		notLoggedInBanner.Hide(true);
		
		internetlessBanner.Hide(true);



		//determine VP banner to display / hide

		adPlaceholder.Hide (true);
		
		if (adMobMgr == null)
		{
			adMobMgr = AdMobMgr.GetInstance();
		}

		// Gold hides the AdMob banner and returns; silver returns right after showing, leaving
		// AdMob as it was; regular and internetless go on to the AdMob step below. Example: logged
		// in, with neither gold nor silver allowed, shows regularBanner, then AdMob unless the
		// game is bought.
		if (LoginSystem.IsLoggedIn() == true && LoginSystem.ShowGoldBanner() == true)
		{
			goldBanner.Hide(false);

			if (adMobMgr != null)
			{
				adMobMgr.HideBanner();
			}
			return;
		}
		
		else if (LoginSystem.IsLoggedIn() == true)
		{
			if (LoginSystem.ShowSilverBanner() == true)
			{
				silverBanner.Hide(false);
				silverBanner.controlIsEnabled = true;
				return;
			}
			
			regularBanner.Hide(false);
			regularBanner.controlIsEnabled = true;
		}
		
		else if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			internetlessBanner.Hide(false);
			internetlessBanner.controlIsEnabled = true;
		}
		
		else
		{
			
		}

		// Nothing kept a bought game from its ads: they are for players who haven't bought it.
		if (adMobMgr != null && isPurchased())
		{
			adMobMgr.HideBanner();
		}
		else if (adMobMgr != null)
		{
			adMobMgr.ShowBanner();
		}

		adPlaceholder.Hide (true);

		Debug.Log("Hidden ad placeholder");
	}
}
