/*
 * Plays the deal sound by card index alone, ignoring the instant and draw flags.
 */
using UnityEngine;

public class SpinFeverHand : Hand {
    protected override void playDealCardSound (int iCardIndex, bool bInstant, bool bDraw) {
		AudioManagerBehaviour.PlayDealCardSound(iCardIndex);
	}
}
