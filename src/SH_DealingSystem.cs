/*
 * Plays one common deal-win sound, whatever hand index or result is passed.
 */
using UnityEngine;

public class SH_DealingSystem : DealingSystem {

	public override void PlayDealWinSound(int iHandIndex, EvalManagerBehaviour.HandResultType Result) {
		AudioManagerBehaviour.PlayDealWinSound();
	}

}
