/*
 * Hides or reshows the credit and win-amount meters.
 */
using UnityEngine;

public class SpinFeverPlayScreenInterfaceBehaviour : PlayScreenInterfaceBehaviour {

    public void hideMeters() {
        
        foreach (GameObject creditSprite in CreditsSprites) {
            creditSprite.renderer.enabled = false;
        }
        
        foreach (PackedSprite winMoneySprite in WinMoneySprites) {
            winMoneySprite.Hide(true);
        }        
    }

    public void showMeters() {
        
        foreach (GameObject creditSprite in CreditsSprites) {
            creditSprite.renderer.enabled = true;
        }
        
        // Shows only one sprite per digit position, the one at the column matching the current
        // digit, leaving the other digit sprites hidden.
        for(int i = 0; i < WinMoneyDigits.Length; i++) {
            WinMoneySprites[i, WinMoneyDigits[i]].Hide(false);
        }
    }
}
