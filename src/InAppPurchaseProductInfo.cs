/*
 * Runtime record of a store product, built from a StoreKit or Google SKU result. Owned marks it
 * unlocked.
 */
using UnityEngine;

public class InAppPurchaseProductInfo
{
    public string ProductID;
    public string Price;
    public bool Unlocked;


    public InAppPurchaseProductInfo(StoreKitProduct P)
    {
        // The StoreKit price is prefixed with its currency symbol, while the Google price string
        // is used as given.
        Price = P.currencySymbol + P.price;
        ProductID = P.productIdentifier;
    }
    public InAppPurchaseProductInfo(GoogleSkuInfo skuInfo)
    {
        Price = skuInfo.price;
        ProductID = skuInfo.productId;
    }

    public void Owned()
    {
        Unlocked = true;
    }
}
