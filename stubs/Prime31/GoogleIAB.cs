// Stand-in for Prime31's Google Play in-app billing plug-in (GoogleIAB, GoogleIABManager,
// GooglePurchase, GoogleSkuInfo). It answers unpaid: billing is supported, the inventory is empty,
// a purchase fails. Only a test's own call to GoogleIAB.TestAddSellableSku makes a SKU sellable.
using System;
using System.Collections.Generic;

public class GooglePurchase
{
	public string productId;
	public GooglePurchase(Dictionary<string, object> dict)
	{
		object id;
		if (dict.TryGetValue("productId", out id)) productId = id as string;
	}
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
	internal static void QuerySucceeded(List<GooglePurchase> p, List<GoogleSkuInfo> s) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(p, s); }
	internal static void PurchaseSucceeded(GooglePurchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
	internal static void PurchaseFailed(string e) { if (purchaseFailedEvent != null) purchaseFailedEvent(e); }
}

public static class GoogleIAB
{
	static readonly Dictionary<string, string> sellable = new Dictionary<string, string>();
	static readonly List<string> owned = new List<string>();

	/// <summary>Test hook, for tests only: makes productId sellable at price. A null productId
	/// clears every sellable SKU and every purchase made through them.</summary>
	public static void TestAddSellableSku(string productId, string price)
	{
		if (productId == null) { sellable.Clear(); owned.Clear(); return; }
		sellable[productId] = price;
	}

	public static void init(string publicKey) { GoogleIABManager.BillingSupported(); }

	public static void queryInventory(string[] skus)
	{
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		foreach (string sku in skus)
		{
			if (!sellable.ContainsKey(sku)) continue;
			infos.Add(new GoogleSkuInfo { productId = sku, price = sellable[sku] });
			if (owned.Contains(sku)) purchases.Add(Purchase(sku));
		}
		GoogleIABManager.QuerySucceeded(purchases, infos);
	}

	public static void purchaseProduct(string sku)
	{
		if (sku == null || !sellable.ContainsKey(sku)) { GoogleIABManager.PurchaseFailed("Purchase of " + sku + " failed: billing is not available"); return; }
		if (!owned.Contains(sku)) owned.Add(sku);
		GoogleIABManager.PurchaseSucceeded(Purchase(sku));
	}

	public static void unbindService() { }

	static GooglePurchase Purchase(string sku) { return new GooglePurchase(new Dictionary<string, object> { { "productId", sku } }); }
}
