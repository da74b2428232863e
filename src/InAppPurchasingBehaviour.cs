/*
 * Handles Google Play in-app purchases that unlock games, as a singleton that persists across
 * scene loads. Awake builds the two-way GamePurchaseType/product-ID maps from the Products array,
 * and Start initialises Google IAB. The billing-supported callback then requests inventory for
 * every mapped ID. Inventory and purchase callbacks fill ProductInfo, mark owned entries and
 * record unlocks in GameProduct, which IsGameUnlocked later reads. With bTesting set, a fake
 * product list is delivered after a delay and purchases are simulated locally instead of going to
 * the store.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InAppPurchasingBehaviour : MonoBehaviour
{
    /// <summary>
    /// GetGameType returns None for any product ID that has no mapping.
    /// </summary>
    public enum GamePurchaseType
    {
        None = 0,
        VPSpin = 1,
        UltimateX = 2,
        VP3510 = 3,
        VP100Draw = 4,
        DealDraw = 5,
        SuperTriplePlay = 6,
        TripleSpin = 7,
        SpinFever = 8,
        WheelPoker = 9,
        QuickQuads = 10,
        STP3510 = 11,
        Ultimate4K = 12,
        DoubleSTP = 13,

        BuildAWheel = 14,
        Combo25 = 15,

        //cannot change order
        VPSpinOld = 16,
        TripleSpinOld = 17,
        STP100 = 18,
        Keno = 19,
        ExtraDrawFrenzy = 20,
        BlackJack = 21,
        SingleHand = 22,

        iPhoneVP3510 = 23,
        ExtraAction = 24,
        QuickQuads100 = 25,
        iPhoneSTP3510 = 26,
        iPhoneSpin = 27,
        iPhoneUltimateX = 28,
        iPhoneDealDraw = 29,
        iPhoneSuperTriplePlay = 30,
        iPhoneTripleSpin = 31,
        iPhoneSpinFever = 32,
        iPhoneWheelPoker = 33,
        iPhoneQuickQuads = 34,
        iPhoneUltimate4K = 35,
        iPhoneDoubleSTP = 36,
        iPhoneBuildAWheel = 37,
        iPhoneVPSpinOld = 38,
        iPhoneTripleSpinOld = 39,
        iPhoneKeno = 40,
        iPhoneExtraDrawFrenzy = 41,
        iPhoneBlackJack = 42,
        iPhoneSingleHand = 43,
        iPhoneExtraAction = 44,
        UltimateAces = 45,
        HyperBonus = 46,
    }

    /// <summary>
    /// CreateTestProducts skips a null array. queryInventorySuccess loops over it directly.
    /// </summary>
    public IAPProduct[] Products;
    private bool billingSupported;
    /// <summary>
    /// When true, product data and purchases are simulated instead of calling Google IAB, and Awake
    /// requests product info at once rather than waiting for billing support.
    /// </summary>
    private bool bTesting = false;
    private bool bTestRefund;
    /// <summary>
    /// Set by RequestProductInfo. Product-list messages are broadcast only after this is set, and
    /// in testing mode availability also needs bProductInfoReceived.
    /// </summary>
    private bool bProductInfoRequested = false;
    private bool bProductInfoReceived;
    /// <summary>
    /// Set by the first RetrievePurchases call and cleared nowhere in this class, so every later
    /// call does nothing.
    /// </summary>
    private bool bRetrieving = false;
    /// <summary>
    /// Both maps are built together in CreateTestProducts, and on a duplicate key the first product
    /// wins in each direction.
    /// </summary>
    private Dictionary<GamePurchaseType, string> GameToID;
    private Dictionary<string, GamePurchaseType> IDToGame;
    private static InAppPurchasingBehaviour Instance;
    /// <summary>
    /// This and bAlwaysAllowOverrides are set only when GetInstance has to create the instance
    /// itself.
    /// </summary>
    private bool bEverythingIsPurchased;
    private bool bAlwaysAllowOverrides;
    /// <summary>
    /// Keyed by store product ID. Inventory and product-list callbacks rebuild it, and the price,
    /// availability and ownership checks read it.
    /// </summary>
    private Dictionary<string, InAppPurchaseProductInfo> ProductInfo = new Dictionary<string, InAppPurchaseProductInfo>();
    private List<StoreKitProduct> TestProductList = new List<StoreKitProduct>();

    /// <summary>
    /// The ID maps must exist before any GetProductIdentifier or GetGameType lookup, so they are
    /// built here. An instance made by GetInstance has no Products, so its maps stay empty and
    /// every game maps to "0".
    /// </summary>
    void Awake()
    {
        Instance = (InAppPurchasingBehaviour)this;
        DontDestroyOnLoad(gameObject);
        CreateTestProducts();
        if (bTesting)
        {
            RequestProductInfo();
        }
    }

    // Use this for initialization
    void Start()
    {
        // The string passed in is the base64EncodedPublicKey of your application.
        string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        // The store reports billing support back through the events subscribed in OnEnable.
        GoogleIAB.init(key);
    }

    /// <summary>
    /// Each subscription here is matched by a removal in OnDisable, so a disabled object receives
    /// no store callbacks.
    /// </summary>
    void OnEnable()
    {
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySuccess;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailed;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerification;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceeded;
        GoogleIABManager.purchaseFailedEvent += purchaseFailed;
    }


    void OnDisable()
    {
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySuccess;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailed;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerification;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceeded;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailed;
    }


    void billingSupportedEvent()
    {
        Debug.Log("Billing is supported");
        billingSupported = true;
        // Outside testing, inventory is requested only after billing is confirmed. Testing mode
        // has already requested it in Awake.
        if (!bTesting)
        {
            RequestProductInfo();
        }
    }


    void billingNotSupportedEvent(string error)
    {
        Debug.Log("Billing NOT supported " + error);
    }


    /// <summary>
    /// Rebuilds ProductInfo from scratch. For each configured product, the SKU with the same
    /// Android ID is recorded, and it is marked owned and added to GameProduct when the purchase
    /// list holds that ID. Example: SKUs a and b with purchases [b] give a locked and b owned.
    /// Android IDs must be unique, since Dictionary.Add throws on a repeated key.
    /// </summary>
    void queryInventorySuccess(List<GooglePurchase> googlePurchaseList, List<GoogleSkuInfo> skuInfo)
    {
        Debug.Log("Query Inventory success " + googlePurchaseList.Count + " products returned with " + skuInfo.Count + " SKU's available");
        ProductInfo.Clear();
        for (int i = 0; i < Products.Length; i++)
        {
            foreach (GoogleSkuInfo s in skuInfo)
            {
                if (s.productId == Products[i].AndroidProductID)
                {
                    InAppPurchaseProductInfo P = new InAppPurchaseProductInfo(s);
                    foreach (GooglePurchase p in googlePurchaseList)
                    {

                        //When queryInventory is done, all purchased items will be in the googlePurchaseList array
                        if (s.productId == p.productId)
                        {
                            P.Owned();
                            GameProduct.AddUnlockedProduct(P.ProductID);
                        }
                    }

                    ProductInfo.Add(P.ProductID, P);

                }
            }
        }

        // Listeners are told only when the query came through RequestProductInfo.
        if (bProductInfoRequested)
        {
            Messenger<bool>.Broadcast(MessengerMessageType.ProductListReceived, true);
        }
    }


    void queryInventoryFailed(string error)
    {
        Debug.Log("Query inventory failed " + error);
    }


    void purchaseCompleteAwaitingVerification(string signedData, string signature)
    {
        Debug.Log("Purchase inventory complete " + signedData + " " + signature);
    }


    /// <summary>
    /// The unlock is stored in GameProduct even if the ID is missing from ProductInfo. The Owned
    /// flag and the public GamePurchased broadcast happen only for known products. In testing,
    /// UnlockGame calls this directly.
    /// </summary>
    void purchaseSucceeded(GooglePurchase googlePurchase)
    {
        Debug.Log("Purchase succeded ");
        GameProduct.AddUnlockedProduct(googlePurchase.productId);
        InAppPurchaseProductInfo Product;
        
        if (ProductInfo.TryGetValue(googlePurchase.productId, out Product))
        {
            Product.Owned();
            Debug.Log("Purchase Completed:" + GetGameType(googlePurchase.productId));
            PublicMessenger<GamePurchaseType>.Broadcast(PublicMessengerMessageType.GamePurchased, GetGameType(googlePurchase.productId));
        }
        else
        {
            Debug.Log("Warning: Purchased ProductID *(" + googlePurchase.productId + ") - Not Found!");
        }
    }

    void purchaseFailed(string error)
    {
        Debug.Log("Purchase failed " + error);
    }

    IEnumerator showAndroidAlert(string title, string message, string buttonText)
    {
        yield return null;
        EtceteraAndroid.showAlert(title, message, buttonText);
    }

    /// <summary>
    /// Receives the StoreKit-style product list, here the fake list from FakeProductDataReceived.
    /// An empty list keeps the existing ProductInfo. Otherwise ProductInfo is replaced, and every
    /// ID that GameProduct already lists as unlocked is then marked owned.
    /// </summary>
    void ProductListReceived(List<StoreKitProduct> ProductList)
    {
        if (bProductInfoRequested)
        {
            bProductInfoReceived = true;
        }

        if (ProductList.Count > 0)
        {
            ProductInfo.Clear();
            foreach (StoreKitProduct P in ProductList)
            {
                InAppPurchaseProductInfo IAP = new InAppPurchaseProductInfo(P);
                GamePurchaseType GPT = GetGameType(P.productIdentifier);
                ProductInfo.Add(P.productIdentifier, IAP);
            }
        }
        List<string> UnlockedProducts = GameProduct.GetUnlockedProducts();
        if (UnlockedProducts != null && UnlockedProducts.Count > 0)
        {
            foreach (string s in UnlockedProducts)
            {
                if (ProductInfo.ContainsKey(s))
                {
                    ProductInfo[s].Owned();
                }
            }
        }
        if (bProductInfoRequested)
        {
            Messenger<bool>.Broadcast(MessengerMessageType.ProductListReceived, true);


        }

    }

    void ProductListFailed(string Error)
    {
        Debug.Log("**WARNING** ProductListFailed:" + Error);
    }

    /// <summary>
    /// Collects the ID of each GamePurchaseType that has a mapped product, dropping the "0"
    /// returned for unmapped games. Example: with only VPSpin configured, the 47 enum values yield
    /// one identifier.
    /// </summary>
    private void RequestProductInfo()
    {
        bProductInfoRequested = true;
        List<string> Identifiers = new List<string>();
        foreach (GamePurchaseType G in System.Enum.GetValues(typeof(GamePurchaseType)))
        {
            string ID = GetProductIdentifier(G);
            if (!string.IsNullOrEmpty(ID) && ID != "0")
            {
                Identifiers.Add(ID);
            }
        }
        // In testing, fake data is scheduled only in InitScene2. In other scenes the data never
        // arrives, so availability stays false.
        if (bTesting && Application.loadedLevelName == "InitScene2")
        {
            StartCoroutine(FakeProductDataReceived());
        }
        if (!bTesting)
        {
            Debug.Log("Query Inventory with " + Identifiers.Count + " products");
            GoogleIAB.queryInventory(Identifiers.ToArray());
        }
    }
    /// <summary>
    /// Feeds TestProductList through ProductListReceived after a ten-second wait.
    /// </summary>
    IEnumerator FakeProductDataReceived()
    {
        yield return new WaitForSeconds(10f);
        Debug.Log("Fake Product Data Received!");
        ProductListReceived(TestProductList);
    }
    /// <summary>
    /// Builds one StoreKitProduct per configured entry from its Android ID and display fields, and
    /// adds it to TestProductList and to both lookup maps. In testing it also removes the product
    /// from GameProduct's unlocked list, so each run starts with the product locked.
    /// </summary>
    void CreateTestProducts()
    {
        GameToID = new Dictionary<GamePurchaseType, string>();
        IDToGame = new Dictionary<string, GamePurchaseType>();
        if (Products != null)
        {
            for (int i = 0; i < Products.Length; i++)
            {
                IAPProduct P = Products[i];
                Dictionary<string, System.Object> dict = new Dictionary<string, object>();
                dict["productIdentifier"] = P.AndroidProductID;
                dict["currencySymbol"] = P.CurrencySymbol;
                dict["price"] = P.Price;
                dict["localizedDescription"] = P.Description;
                dict["localizedTitle"] = P.Name;

                StoreKitProduct SKProduct = StoreKitProduct.productFromDictionary(dict);
                TestProductList.Add(SKProduct);
                if (!GameToID.ContainsKey(P.GameConstant))
                {
                    GameToID.Add(P.GameConstant, SKProduct.productIdentifier);
                }
                if (!IDToGame.ContainsKey(SKProduct.productIdentifier))
                {
                    IDToGame.Add(SKProduct.productIdentifier, P.GameConstant);
                }

                if (bTesting)
                {
                    GameProduct.RemoveUnlockedProduct(SKProduct.productIdentifier);
                }
            }
        }
    }


    private GamePurchaseType GetGameType(string ProductIdentifier)
    {
        if (IDToGame.ContainsKey(ProductIdentifier))
        {
            return IDToGame[ProductIdentifier];
        }
        return GamePurchaseType.None;
    }

    /// <summary>
    /// An unmapped game returns "0", which RequestProductInfo filters out.
    /// </summary>
    private string GetProductIdentifier(GamePurchaseType Game)
    {
        if (GameToID.ContainsKey(Game))
        {
            return GameToID[Game];
        }
        return "0";
    }

    /// <summary>
    /// Returns the instance set in Awake. If there is none, it creates a bare object with both the
    /// everything-purchased and override flags on, so IsGameUnlocked(game, true) reports every game
    /// unlocked.
    /// </summary>
    public static InAppPurchasingBehaviour GetInstance()
    {
        if (Instance == null)
        {
            GameObject NewObject = new GameObject();
            Instance = (InAppPurchasingBehaviour)NewObject.AddComponent<InAppPurchasingBehaviour>();
            Instance.bEverythingIsPurchased = true;
            Instance.bAlwaysAllowOverrides = true;
        }

        return Instance;
    }

    /// <summary>
    /// Outside testing this is always true. In testing it is true only after requested product data
    /// has arrived.
    /// </summary>
    public virtual bool IsInAppPurchasingAvailable()
    {
        if (bTesting)
        {
            
            if (bProductInfoRequested)
            {
                if (bProductInfoReceived)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// True only when the network is reachable, purchasing is available and ProductInfo has an
    /// entry for the game's ID. GetPriceOfGamePurchase makes the same checks and returns "Unlock
    /// Unavailable" when any check fails.
    /// </summary>
    public bool CanGetPriceOfGamePurchase(GamePurchaseType Game)
    {
        InAppPurchaseProductInfo IAPPInfo;
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (IsInAppPurchasingAvailable())
            {
                if (ProductInfo.TryGetValue(GetProductIdentifier(Game), out IAPPInfo))
                {
                    return true;
                }
            }
        }
        return false;
    }

    public string GetPriceOfGamePurchase(GamePurchaseType Game)
    {
        InAppPurchaseProductInfo IAPPInfo;
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (IsInAppPurchasingAvailable())
            {
                if (ProductInfo.TryGetValue(GetProductIdentifier(Game), out IAPPInfo))
                {
                    return IAPPInfo.Price;
                }
            }
        }
        return "Unlock Unavailable";
    }

    /// <summary>
    /// Overrides apply in this form only in testing with bAlwaysAllowOverrides set.
    /// </summary>
    public virtual bool IsGameUnlocked(GamePurchaseType Game)
    {
        return IsGameUnlocked(Game, false);
    }

    /// <summary>
    /// Outside testing this re-queries inventory, whose success handler adds owned items back to
    /// GameProduct. In testing it simulates a purchase of every game type, each passing through
    /// UnlockGame's price check.
    /// </summary>
    public void RetrievePurchases()
    {
        if (!bRetrieving)
        {
            Debug.Log("Retrieve Purchases");
            //restore all the purchases
            bRetrieving = true;
            if (!bTesting)
            {
                RequestProductInfo();
            }
            else
            {
                foreach (GamePurchaseType G in System.Enum.GetValues(typeof(GamePurchaseType)))
                {
                    UnlockGame(G);
                }
            }
        }
    }

    /// <summary>
    /// Overrides return true only if bEverythingIsPurchased is also set. Otherwise GameProduct
    /// decides by product ID, using "0" for unmapped games.
    /// </summary>
    public bool IsGameUnlocked(GamePurchaseType Game, bool bAllowOverrides)
    {
		
        if (bAllowOverrides || (bTesting && bAlwaysAllowOverrides))
        {
            if (bEverythingIsPurchased)
            {
                return true;
            }
        }
        return GameProduct.IsGameUnlocked(GetProductIdentifier(Game));
    }

    /// <summary>
    /// Does nothing unless CanGetPriceOfGamePurchase passes, so no purchase starts while offline or
    /// before product data arrives. Outside testing, the result comes back through the purchase
    /// events.
    /// </summary>
    public void UnlockGame(GamePurchaseType Game)
    {
        if (CanGetPriceOfGamePurchase(Game))
        {
            Debug.Log("Unlock Game:" + Game);
            if (bTesting)
            {

                StoreKitTransaction T = new StoreKitTransaction();
                T.productIdentifier = GetProductIdentifier(Game);
                T.base64EncodedTransactionReceipt = string.Empty;
                T.quantity = 1;
                Dictionary<string, System.Object> Dict = new Dictionary<string, object>();
                Dict["productId"] = T.productIdentifier;
                GooglePurchase GPP = new GooglePurchase(Dict);
                purchaseSucceeded(GPP);
            }
            else
            {
			
                Debug.Log("Android Unlock object " + GetProductIdentifier(Game));
                GoogleIAB.purchaseProduct(GetProductIdentifier(Game));
            }
        }
    }

    private void OnApplicationQuit()
    {
        // Unbinds only if billing was confirmed as supported.
        if (billingSupported)
        {
            GoogleIAB.unbindService();
        }
    }
}
