/*
 * Inspector-set product entry that links store product IDs and display price and text to one
 * GamePurchaseType.
 */
using UnityEngine;

public class IAPProduct : MonoBehaviour {

    public string iOSProductID;
    public string AndroidProductID;
    public string CurrencySymbol = "$";
    public string Price = "4.99";
    public string Description = "Unlock <GameName>";
    public string Name = "<GameName>";

    public InAppPurchasingBehaviour.GamePurchaseType GameConstant;
    
}
