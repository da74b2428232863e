// Stand-in for Prime31's iOS StoreKit plug-in types the game names: StoreKitProduct (built from a
// dictionary) and StoreKitTransaction. Plain data; nothing is bought.
using System.Collections.Generic;

public class StoreKitProduct
{
	public string productIdentifier;
	public string currencySymbol;
	public string price;

	public static StoreKitProduct productFromDictionary(Dictionary<string, object> dict)
	{
		StoreKitProduct p = new StoreKitProduct();
		p.productIdentifier = Get(dict, "productIdentifier");
		p.currencySymbol = Get(dict, "currencySymbol");
		p.price = Get(dict, "price");
		return p;
	}

	static string Get(Dictionary<string, object> d, string key)
	{
		object v;
		return d.TryGetValue(key, out v) && v != null ? v.ToString() : null;
	}
}

public class StoreKitTransaction
{
	public string productIdentifier;
	public string base64EncodedTransactionReceipt;
	public int quantity;
}
