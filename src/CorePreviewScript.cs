/*
 * Drives the overlay shown while the game named by GameType is still locked. On Start the button
 * handlers are cleared and then rewired two frames later. At the end of the first frame the panel
 * is dismissed and, if the game is locked, preview-only features are disabled by broadcast. A
 * PreviewModeEnabled message shows the panel with its price and turns off the Close and pay table
 * help buttons. Buying the matching game hides the panel and turns those buttons back on.
 */
using UnityEngine;
using System.Collections;

public class CorePreviewScript : MonoBehaviour {
    public UIPanel PreviewPanel;
	public UIButton BuyButton;
	public UIButton PoweredByVPButton;
	public UIButton MoreGamesButton;
	public UIButton AboutThisGameButton;
	public UIButton PayTableHelpButton;
	public UIButton CloseButton;
	public SpriteText PriceLabel;
    /// <summary>
    /// True only between Enable(true) and Disable(true); the in-game menu handlers read it to
    /// decide whether to hide and restore the panel.
    /// </summary>
    protected bool bEnabled=false;
	public InAppPurchasingBehaviour.GamePurchaseType GameType=InAppPurchasingBehaviour.GamePurchaseType.UltimateX;
	
	void OnEnable() {
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PreviewModeEnabled, OnPreviewModeEnabled);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PreviewModeDisabled, OnPreviewModeDisabled);
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.InGameMenuOpened, InGameMenuOpens);
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.InGameMenuClosed, InGameMenuCloses);
		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(PublicMessengerMessageType.GamePurchased, OnGamePurchased);		
		Messenger<bool>.AddListener(MessengerMessageType.PPCameraZoomIn, CameraZoomIn);
		Messenger<bool>.AddListener(MessengerMessageType.PPCameraZoomOut, CameraZoomOut);
		Messenger<bool>.AddListener(MessengerMessageType.ProductListReceived, OnProductListReceived);
	}
	
	void OnDisable() {
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PreviewModeEnabled, OnPreviewModeEnabled);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PreviewModeDisabled, OnPreviewModeDisabled);
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.InGameMenuOpened, InGameMenuOpens);
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.InGameMenuClosed, InGameMenuCloses);
		PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(PublicMessengerMessageType.GamePurchased, OnGamePurchased);
		Messenger<bool>.RemoveListener(MessengerMessageType.PPCameraZoomIn, CameraZoomIn);
		Messenger<bool>.RemoveListener(MessengerMessageType.PPCameraZoomOut, CameraZoomOut);
		Messenger<bool>.RemoveListener(MessengerMessageType.ProductListReceived, OnProductListReceived);
	}
	
	void OnProductListReceived(bool b) {
		// Once the product list arrives, the price is filled in only for a game that is still
		// locked; an unlocked game leaves the label unchanged.
		if(InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(GameType)) {
		} else {
			PriceLabel.Text=InAppPurchasingBehaviour.GetInstance().GetPriceOfGamePurchase(GameType);
		}
	}
	
	void CameraZoomIn(bool b) {
		MoreGamesButton.controlIsEnabled=false;
	}
	
	void CameraZoomOut(bool b) {
		MoreGamesButton.controlIsEnabled=true;
	}
	
	/// <summary>
	/// Disable(true) runs before PreviewModeDisabled is sent. This object also listens for that
	/// message and answers it by switching the pay table buttons to their non-preview form.
	/// </summary>
	protected virtual void OnGamePurchased(InAppPurchasingBehaviour.GamePurchaseType Game) {
		if(Game==GameType) {
			Disable(true);
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.PreviewModeDisabled, true);
		}
	}
	
	protected virtual void SetupButtons() {
		// Clearing the targets keeps taps from reaching any handler until DelaySetupButtons
		// rewires them two frames later.
		BuyButton.scriptWithMethodToInvoke=null;
		MoreGamesButton.scriptWithMethodToInvoke=null;
		PoweredByVPButton.scriptWithMethodToInvoke=null;
		if(AboutThisGameButton!=null) {
			AboutThisGameButton.scriptWithMethodToInvoke=null;
		}
		StartCoroutine("DelaySetupButtons");
		StartCoroutine("SetupMoreGamesButtonForInput");
	}
	
	protected virtual IEnumerator DelaySetupButtons() {
		yield return 1;
		yield return 1;
		// Each button finds its handler by the method name given here, so renaming BuyNow,
		// MoreGames, PoweredByVP or AboutThisGame stops that tap from working.
		BuyButton.methodToInvoke="BuyNow";
		BuyButton.scriptWithMethodToInvoke=this;
		BuyButton.whenToInvoke=POINTER_INFO.INPUT_EVENT.TAP;		
		
		MoreGamesButton.methodToInvoke="MoreGames";
		MoreGamesButton.scriptWithMethodToInvoke=this;
		MoreGamesButton.whenToInvoke=POINTER_INFO.INPUT_EVENT.TAP;
		// More Games stays off here; SetupMoreGamesButtonForInput, started in the same frame,
		// turns it back on one frame later.
		MoreGamesButton.controlIsEnabled=false;
		
		PoweredByVPButton.methodToInvoke="PoweredByVP";
		PoweredByVPButton.scriptWithMethodToInvoke=this;
		PoweredByVPButton.whenToInvoke=POINTER_INFO.INPUT_EVENT.TAP;
		
		if(AboutThisGameButton!=null) {
			AboutThisGameButton.methodToInvoke="AboutThisGame";
			AboutThisGameButton.scriptWithMethodToInvoke=this;
			AboutThisGameButton.whenToInvoke=POINTER_INFO.INPUT_EVENT.TAP;
		}
	}
	
	protected IEnumerator SetupMoreGamesButtonForInput() {
		yield return 1;
		yield return 1;
		yield return 1;		
		MoreGamesButton.controlIsEnabled=true;
	}
	
	private void AboutThisGame() {
        AudioManagerBehaviour.PlayButtonClick();
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.AboutThisGame, true);
	}
	
	protected virtual void MoreGames() {
		AudioManagerBehaviour.PlayButtonClick();
		GameStateManagerBehaviour.Pause();
		Messenger<float>.Broadcast(MessengerMessageType.OpenInGameMenu, 0);
	}
	
	private void PoweredByVP() {
        AudioManagerBehaviour.PlayButtonClick();
		// The link opens only when some network is reachable; otherwise the tap just plays the
		// click.
		if(Application.internetReachability!=NetworkReachability.NotReachable) {
			Application.OpenURL("http://www.partner-site.example/ipad/bestof");
		}
	}
	
	protected virtual void BuyNow() {
        AudioManagerBehaviour.PlayButtonClick();
		InAppPurchasingBehaviour.GetInstance().UnlockGame(GameType);
	}
	
	private void InGameMenuOpens(float f) {
		// Passing false hides the panel without clearing bEnabled, so InGameMenuCloses can bring
		// it back.
		Disable(false);
	}
	
	private void InGameMenuCloses(float f) {
		Enable(false);
	}
	
	protected virtual void Start() {
		SetupButtons();
		StartCoroutine("DelayUnlock");
	}
	
	IEnumerator DelayUnlock() {
		yield return new WaitForEndOfFrame();
		Disable(true);
		// A locked game only has its preview-only features disabled here; the panel itself waits
		// for a PreviewModeEnabled message.
		if(!InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(GameType,true)) {
			Debug.Log("Locked!");
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.DisableFeaturesNotAvailableInPreviewMode, true);
		} else {
			Debug.Log("Unlocked");
		}
	}
	
	protected virtual void Enable(bool ChangeState) {
		if(ChangeState) {
			bEnabled=true;
		    PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.PreviewCanvasOn, true);		
			PreviewPanel.BringIn();
			// Without in-app purchasing, the price label shows a notice instead of a price.
			if(!InAppPurchasingBehaviour.GetInstance().IsInAppPurchasingAvailable()) {
				PriceLabel.Text="Unlocking unavailable";
			} else {
				PriceLabel.Text=InAppPurchasingBehaviour.GetInstance().GetPriceOfGamePurchase(GameType);
			}
			if(CloseButton!=null) {
				CloseButton.controlIsEnabled=false;
			}
			if(PayTableHelpButton!=null) {
				PayTableHelpButton.controlIsEnabled=false;
			}
		} else {
			// Brings the panel back only if it was up before Disable(false) hid it; otherwise the
			// call does nothing.
			if(bEnabled) {
		  		PreviewPanel.BringIn();
			} else {
				return;
			}
		}
	}
	
	protected virtual void Disable(bool ChangeState) {
		if(ChangeState) {
			bEnabled=false;
			if(CloseButton!=null) {
				CloseButton.controlIsEnabled=true;
			}
			if(PayTableHelpButton!=null) {
				PayTableHelpButton.controlIsEnabled=true;
			}
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.EnableFeaturesNotAvailableInPreviewMode, true);
		}
	    // The panel is dismissed on every call, whether or not the state changes.
	    PreviewPanel.Dismiss();
	}
	
	protected void OnPreviewModeEnabled(bool bNothing) {
		Debug.LogWarning("OnPreviewModeEnabled");
		Messenger<float>.Broadcast(MessengerMessageType.PreviewPaytableButtons, 0);
		Enable(true);
	}
	
	protected void OnPreviewModeDisabled(bool bNothing) {
		Debug.Log("OnPreviewModeDisabled");
		Messenger<float>.Broadcast(MessengerMessageType.NonPreviewPaytableButtons, 0);
	}
}
