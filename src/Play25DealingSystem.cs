/*
 * Win sounds play only for hands below GetHandsBet() - 1, so with 25 hands bet, hands 0 to 23
 * sound and hand 24 stays silent. With count-up sounds on, a result plays its win sound and
 * Nothing plays the losing sound; with it off, only the losing sound plays.
 */
using UnityEngine;
using P31RestKit;

public class Play25DealingSystem : DealingSystem
{
	public override void PlayWinSound(int iHandIndex, EvalManagerBehaviour.HandResultType result)
	{
		Debug.Log("Play Win Sound");
		
		if(bCountUpWinSounds)
        {
			if(iHandIndex < GetHandsBet() - 1)
			{
				if(result != EvalManagerBehaviour.HandResultType.Nothing)
				{
					VP100_AudioManagerBehaviour.PlayWinSoundFromResult(result);
				}else
					VP100_AudioManagerBehaviour.PlayLooseSound();
				
			}
				
		}else{
			if(iHandIndex < GetHandsBet() - 1)
				VP100_AudioManagerBehaviour.PlayLooseSound();
		}
	}
}
