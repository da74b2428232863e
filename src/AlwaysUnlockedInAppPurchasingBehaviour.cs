/*
 * Subclass that reports in-app purchasing as unavailable and every game as locked, whatever the
 * game.
 */
using UnityEngine;

public class AlwaysUnlockedInAppPurchasingBehaviour : InAppPurchasingBehaviour {

    public override bool IsInAppPurchasingAvailable()
    {
        return false;
    }

    public override bool IsGameUnlocked(InAppPurchasingBehaviour.GamePurchaseType Game)
    {
        return false;
    }
}
