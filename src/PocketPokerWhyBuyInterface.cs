/*
 * Purchase prompt with restore and buy buttons, an image, a price label and an optional close
 * button. Awake replaces the inspector GameType with the game menu's, so Start looks up that
 * game's price. Start binds button presses to the private Select methods and hides everything.
 * Messenger events then show or hide the prompt, allow the close button, and refresh the price
 * when the product list arrives.
 */
using UnityEngine;

public class PocketPokerWhyBuyInterface : MonoBehaviour
{
    public UIButton RetrieveButton;
    public UIButton BuyButton;
    public PackedSprite image;
    public SpriteText priceLabel;
    public UIButton closeButton;
    /// <summary>
    /// Set by the no-stoplight message and never cleared; ShowInterface reveals closeButton only
    /// while it is true.
    /// </summary>
    private bool showCloseButton = false;
    private PocketPokerAdController adController;

    public InAppPurchasingBehaviour.GamePurchaseType GameType = InAppPurchasingBehaviour.GamePurchaseType.UltimateX;
    
    void Start () 
    {
        adController = FindObjectOfType(typeof(PocketPokerAdController)) as PocketPokerAdController;
        // The handler is named by a string, so the compiler will not catch a rename of
        // SelectRetrieve, SelectBuy or SelectClose.
        RetrieveButton.scriptWithMethodToInvoke = this;
        RetrieveButton.methodToInvoke = "SelectRetrieve";
        RetrieveButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;

        BuyButton.scriptWithMethodToInvoke = this;
        BuyButton.methodToInvoke = "SelectBuy";
        BuyButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;

        // Without an available price the label gets fixed text; OnProductListReceived can replace
        // it later.
        if( InAppPurchasingBehaviour.GetInstance().CanGetPriceOfGamePurchase(GameType) )
            priceLabel.Text = InAppPurchasingBehaviour.GetInstance().GetPriceOfGamePurchase(GameType);
        else
            priceLabel.Text = "Unlock Unavailable";
   
        if(closeButton != null)
        {
            closeButton.scriptWithMethodToInvoke = this;
            closeButton.methodToInvoke = "SelectClose";
            closeButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        }
        HideInterface(0);
    }
    /// <summary>
    /// The float argument is unused and exists only to match the PublicMessenger&lt;float&gt;
    /// handler signature.
    /// </summary>
    private void HideInterface(float f)
    {
        RetrieveButton.Hide(true);
        BuyButton.Hide(true);
        image.Hide(true);
        priceLabel.Hide(true);

        if(closeButton != null)
           closeButton.Hide(true);
    }

    private void ShowInterface(float f)
    {
        RetrieveButton.Hide(false);
        BuyButton.Hide(false);
        image.Hide(false);
        priceLabel.Hide(false);

        if(closeButton != null && showCloseButton)
            closeButton.Hide(false);
    }

    private void SelectRetrieve()
    {
        Debug.Log("SelectRetrieve");
        AudioManagerBehaviour.PlayButtonClick();
        InAppPurchasingBehaviour.GetInstance().RetrievePurchases();
    }

    private void SelectBuy()
    {
        Debug.Log("SelectBuy");
        // The click sound plays only when purchaseFromGame returns true.
        if(adController.purchaseFromGame())
        {
            AudioManagerBehaviour.PlayButtonClick();
        }
    }
    void OnEnable()
	{
        PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerWhyBuyOpen, ShowInterface);
        PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerWhyBuyClose, HideInterface);
        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PocketPokerNoStoplight, SetNoStopLight);
		Messenger<bool>.AddListener ( MessengerMessageType.ProductListReceived, OnProductListReceived );
	}

	void OnDisable()
	{
        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PocketPokerNoStoplight, SetNoStopLight);
        PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerWhyBuyOpen, ShowInterface);
        PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerWhyBuyClose, HideInterface);
		Messenger<bool>.RemoveListener( MessengerMessageType.ProductListReceived, OnProductListReceived );
	}

	void OnProductListReceived( bool b )
	{
		// An unlocked game keeps its current label; only a locked game gets the fetched price.
		if( InAppPurchasingBehaviour.GetInstance().IsGameUnlocked( GameType ) )
		{

		}
		else
		{
			priceLabel.Text = InAppPurchasingBehaviour.GetInstance().GetPriceOfGamePurchase( GameType );
		}
	}
    void SetNoStopLight(bool b)
    {
        showCloseButton = true;
    }

    virtual protected void Awake()
    {
        GameMenuBehaviour gameMenu = FindObjectOfType( typeof (GameMenuBehaviour)) as GameMenuBehaviour;
        GameType = gameMenu.GameType;
    }
    /// <summary>
    /// Broadcasts a close-options message instead of hiding this prompt directly.
    /// </summary>
    private void SelectClose()
    {
        AudioManagerBehaviour.PlayButtonClick();
        PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCloseOptions, 0);
    }
}
