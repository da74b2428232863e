/*
 * Drives a paged game-selection menu. Each entry in GameButtons selects the panel at the same
 * index in GameDescriptionPanels, and the left/right buttons or a horizontal swipe step one panel
 * back or forward. Start wires the button delegates, restores the panel saved under
 * "LastGamePlayed" and reapplies the saved volume. Every panel change goes through the
 * SetPanelActive coroutine, which swaps the shown panel, refreshes its locked or unlocked look
 * from the purchasing service and enables the arrows. The buy and play buttons act on
 * CurrentPanel, and PlayGame saves the chosen panel's index before loading that game's scene.
 */
using System.Collections;
using UnityEngine;

public class MotherAppMenu : MonoBehaviour
{
	public UIButton[] GameButtons;
	public MotherAppMenuPanel[] GameDescriptionPanels;
	public UIButton LeftButton;
	public UIButton RightButton;
	public UIButton VPButton;
	public UIButton RetrievePurchasesButton;
	public SpriteText TabNumberLabel;
	/// <summary>
	/// Drag accumulated since the current touch began, in screen pixels; it is reset after each
	/// swipe that turns a page.
	/// </summary>
	public Vector2 TouchDistance; 
	protected MotherAppMenuPanel CurrentPanel;
	/// <summary>
	/// Index of the shown panel, -1 until the first valid SetPanelActive; the arrows and swipes
	/// step from this value.
	/// </summary>
	protected int ActivePanel = -1;
	
	/// <summary>
	/// Stays false until one frame after Start, so PoweredByVP ignores taps before then.
	/// </summary>
	protected bool EnabledVPButton;
	/// <summary>
	/// Set just before a scene load in PlayGame, which skips all loading while it is true.
	/// </summary>
	protected bool bLoading;

	private void Start()
	{
		// Defaults to panel 0 when no game has been played yet.
		int lastGamePlayed = 0;
		if (PlayerPrefs.HasKey("LastGamePlayed"))
		{
			lastGamePlayed = PlayerPrefs.GetInt("LastGamePlayed");
			Debug.Log("LastGamePlayed:" + lastGamePlayed);
		}
		else
		{
			Debug.Log("No Key");
		}

		// All game buttons share one handler, which finds the tapped button's index in
		// GameButtons.
		foreach (UIButton button in GameButtons)
		{
			button.SetInputDelegate(SetPanelActive);
		}

		foreach (MotherAppMenuPanel panel in GameDescriptionPanels)
		{
			UIButton buyButton = panel.GetBuyButton();
			buyButton.SetInputDelegate(BuyGame);
			UIButton playButton = panel.GetPlayButton();
			playButton.SetInputDelegate(PlayGame);
		}

		// These two buttons call their handlers by method name on tap, so RetrievePurchases and
		// PoweredByVP must keep these exact names.
		RetrievePurchasesButton.scriptWithMethodToInvoke = this;
		RetrievePurchasesButton.methodToInvoke = "RetrievePurchases";
		RetrievePurchasesButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;

		VPButton.scriptWithMethodToInvoke = this;
		VPButton.methodToInvoke = "PoweredByVP";
		VPButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		LeftButton.SetInputDelegate(MinusOne);
		RightButton.SetInputDelegate(PlusOne) ;
		// Set before the first SetPanelActive so that call has a panel to dismiss; this needs at
		// least one description panel.
		CurrentPanel = GameDescriptionPanels[0];

		// If the saved index is outside the panel array, the coroutine changes nothing,
		// ActivePanel stays -1 and panel 0 remains CurrentPanel.
		SetPanelActive(lastGamePlayed);
		StartCoroutine(EnableVP());
		
		if(GameMenuReturnToGameBehaviour.Instance != null) {
			GameMenuReturnToGameBehaviour.Instance.Clear();
		}


		// Volume falls back to 2 when no "AudioVolume" key is stored.
		int volume = 2;//we're going to re-apply this on load in case we play another game			
		if(PlayerPrefs.HasKey("AudioVolume"))
			volume = PlayerPrefs.GetInt("AudioVolume");
		AudioManagerBehaviour.SetVolume(volume);
	}

	void RetrievePurchases()
	{
		AudioManagerBehaviour.PlayButtonClick();
		InAppPurchasingBehaviour.GetInstance().RetrievePurchases();
	}
	/// <summary>
	/// Yielding an ordinary value makes Unity resume the coroutine on the next frame, so the VP
	/// button becomes active one frame after Start.
	/// </summary>
	IEnumerator EnableVP()
	{
		yield return 1;
		EnabledVPButton = true;
	}
	protected virtual void PoweredByVP()
	{
		// The link opens only after EnableVP has run and while the device reports some network
		// reachability.
		if(EnabledVPButton && Application.internetReachability != NetworkReachability.NotReachable)
			Application.OpenURL("http://www.vendor.example/ipad/bestofvp");
	}
	private void OnEnable()
	{
		// This listener is paired with the removal in OnDisable, so a disabled menu receives no
		// purchase messages.
		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(PublicMessengerMessageType.GamePurchased, OnGameUnlocked);
	}
	private void OnDisable()
	{
		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(PublicMessengerMessageType.GamePurchased, OnGameUnlocked);
	}
	private void OnGameUnlocked(InAppPurchasingBehaviour.GamePurchaseType Game)
	{
		// Only the shown panel is refreshed here; other panels pick up their unlocked state from
		// IsGameUnlocked when they are next shown.
		if (CurrentPanel.GameType == Game)
			CurrentPanel.SetUnlocked();
	}
	private void SetPanelActive(int iPanelIndex)
	{
		// Runs the change on a coroutine, so it takes effect on the next frame rather than at
		// once.
		StartCoroutine(SetPanelActive(iPanelIndex, true));
	}
	protected virtual IEnumerator SetPanelActive(int iPanelIndex, bool WaitFirst)
	{
		yield return 1;
		// Indices outside 0..Length-1 are ignored, and this is what stops the arrows and swipes at
		// the first and last panel. For example, with 5 panels an index of 5 or -1 leaves
		// everything unchanged.
		if (iPanelIndex >= 0 && iPanelIndex <= GameDescriptionPanels.Length - 1)
		{
			// The label is one-based: index 2 of 5 panels shows "3 of 5".
			TabNumberLabel.Text = (iPanelIndex + 1) + " of " + GameDescriptionPanels.Length;
			ActivePanel = iPanelIndex;
			// Disables the game button that matches the new index, so the shown tab can't be
			// selected again.
			SetupButtons(iPanelIndex);

			if (CurrentPanel != null)
				CurrentPanel.Panel.Dismiss();

			CurrentPanel = GameDescriptionPanels[iPanelIndex];
			CurrentPanel.Panel.BringIn();

			// The panel's look follows the purchase state each time it is shown. Locked shows the
			// buy button and price; unlocked hides them.
			if (!InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(CurrentPanel.GameType))
			{
				CurrentPanel.SetLocked();
			}
			else
			{
				CurrentPanel.SetUnlocked();
			}

			// The left arrow is off on the first panel and the right arrow is off on the last;
			// every middle panel has both on.
			if (iPanelIndex == 0)
			{
				LeftButton.controlIsEnabled = false;
				RightButton.controlIsEnabled = true;
			}
			else
			{
				LeftButton.controlIsEnabled = true;
				
				if (iPanelIndex == GameDescriptionPanels.Length - 1)
				{
					RightButton.controlIsEnabled = false;
				}
				else
				{
					RightButton.controlIsEnabled = true;
				}
			}
		}
	}

	private void Update()
	{
		// Only the first touch is tracked; other fingers are ignored.
		if (Input.touches.Length > 0)
		{
			Touch firstTouch = Input.touches[0];

			if (firstTouch.phase == TouchPhase.Began)
			{
				TouchDistance = Vector2.zero;
			}
			else if (firstTouch.phase == TouchPhase.Moved)
			{
				// Worked example: Moved deltas of +40, +35 and +30 in x sum to 105, so the menu
				// steps to the previous panel and the sum restarts at zero. A sum of -100 or below
				// steps forward instead.
				TouchDistance += firstTouch.deltaPosition;
				
				if (TouchDistance.x >= 100)
				{
					SetPanelActive(ActivePanel - 1);
					TouchDistance = Vector2.zero;
				}
				else if (TouchDistance.x <= -100)
				{
					SetPanelActive(ActivePanel + 1);
					TouchDistance = Vector2.zero;
				}
			}
		}

		UpdateSecretGames();

		PollAndroidInput();
	}
	private void UpdateSecretGames()
	{
		// F1 and F2 load their scenes directly, without saving LastGamePlayed or broadcasting
		// NewGameStarted as PlayGame does.
		if (Input.GetKeyUp(KeyCode.F1))
		{
			Application.LoadLevel("VP100_Root");
		}
		if (Input.GetKeyUp(KeyCode.F2))
		{
			Application.LoadLevel("3510_All");
		}
	}
	protected void SetupButtons(int LastGamePlayed)
	{
		// GameButtons is indexed in parallel with GameDescriptionPanels; the parameter is the
		// selected panel index.
		for (int i = 0; i < GameButtons.Length; i++)
		{
			if (i == LastGamePlayed)
			{
				GameButtons[i].controlIsEnabled = false;
			}
			else
			{
				GameButtons[i].controlIsEnabled = true;
			}
		}
	}

	private void SetPanelActive(ref POINTER_INFO Ptr)
	{
		// Each pointer handler reacts only to a completed tap, not to press, drag or release
		// events.
		if (Ptr.isTap && Ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			AudioManagerBehaviour.PlayButtonClick();
			IUIObject obj = Ptr.targetObj;

			for (int i = 0; i < GameButtons.Length; i++)
			{
				// The tapped object is compared against each entry, and a match selects the panel
				// at that index.
				if (GameButtons[i] == (UIButton)obj)
				{
					SetPanelActive(i);
				}
			}
		}
	}
	private void PlusOne(ref POINTER_INFO Ptr)
	{
		if (Ptr.isTap && Ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			AudioManagerBehaviour.PlayButtonClick();
			SetPanelActive(ActivePanel + 1);
		}
	}
	private void MinusOne(ref POINTER_INFO Ptr)
	{
		if (Ptr.isTap && Ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			AudioManagerBehaviour.PlayButtonClick();
			SetPanelActive(ActivePanel - 1);
		}
	}

	private void BuyGame(ref POINTER_INFO Ptr)
	{
		if (Ptr.isTap && Ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			AudioManagerBehaviour.PlayButtonClick();
			// Buying targets whichever panel is current, since every panel's buy button shares
			// this handler. The panel is refreshed when a GamePurchased message reaches
			// OnGameUnlocked.
			InAppPurchasingBehaviour.GetInstance().UnlockGame(CurrentPanel.GameType);
		}
	}

	private void PlayGame(ref POINTER_INFO Ptr)
	{
		if (Ptr.isTap && Ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			AudioManagerBehaviour.PlayButtonClick();
			PlayGame(CurrentPanel.GameType);
		}
	}

	protected int GetGameIndex(InAppPurchasingBehaviour.GamePurchaseType GameType)
	{
		// Linear search over the panels that returns the first matching index, or 0 when no panel
		// has this type.
		int iIndex = 0;

		foreach (MotherAppMenuPanel panel in GameDescriptionPanels)
		{
			if (panel.GameType == GameType)
				return iIndex;

			iIndex++;
		}

		return 0;
	}

	protected virtual void PlayGame(InAppPurchasingBehaviour.GamePurchaseType GameType)
	{
        // The broadcast goes out before the bLoading check, so it is sent even when no scene is
        // loaded.
        Messenger<InAppPurchasingBehaviour.GamePurchaseType>.Broadcast(MessengerMessageType.NewGameStarted, GameType);

		if (!(bLoading))
		{

			// Each case stores the panel index for the next Start, sets bLoading and loads the
			// game's root scene. A type with no case loads nothing and saves nothing.
			switch (GameType)
			{
				case InAppPurchasingBehaviour.GamePurchaseType.QuickQuads100:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("QQ100_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.VPSpin:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("Spin_Root");
					break;
				case (InAppPurchasingBehaviour.GamePurchaseType.UltimateX):
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("UltimateX_Root");
					break;
				case (InAppPurchasingBehaviour.GamePurchaseType.DealDraw):
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("DealDraw_Root");
                    break;
                case (InAppPurchasingBehaviour.GamePurchaseType.SuperTriplePlay):
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("SuperTriplePlay_Root");
					break;
				case (InAppPurchasingBehaviour.GamePurchaseType.TripleSpin):
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("TripleSpin_Root");
					break;
				case (InAppPurchasingBehaviour.GamePurchaseType.SpinFever):
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("SpinFever_Root");
                    break;
                case (InAppPurchasingBehaviour.GamePurchaseType.WheelPoker):
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("WheelPoker_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.VP100Draw:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("VP100_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.QuickQuads:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("QQ_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.Ultimate4K:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("Ultimate4kMH_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.STP3510:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("STP_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.DoubleSTP:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("DSTP_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.BuildAWheel:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("BuildAWheel_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.VP3510:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("3510_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.Combo25:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("Combo25_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.STP100:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("STP100_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.ExtraDrawFrenzy:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("EDF_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.BlackJack:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("Blackjack_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.Keno:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("Keno_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.SingleHand:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("SH_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.ExtraAction:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("EA_Root");
					break;
			}

			// Cleared after the switch, within the same call.
			bLoading = false;
		}

	}

	private void PollAndroidInput()
	{
		// Escape, which Unity reports for the Android back key, quits the application.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
