/*
 * Plays one sound per evaluated hand: a win sound picked from the result, or the lose sound,
 * depending on bCountUpWinSounds.
 */
using UnityEngine;


public class VP100_DealingSystem : DealingSystem
{
	
	public override void PlayWinSound(int iHandIndex, EvalManagerBehaviour.HandResultType result)
	{
		Debug.Log("Play Win Sound");
		
		if(bCountUpWinSounds)
		{
			// Only hands below the last bet hand play here; with 3 hands bet, indices 0 and 1 do.
			if(iHandIndex < GetHandsBet()-1)
			{
				if(result != EvalManagerBehaviour.HandResultType.Nothing)
				{	
					VP100_AudioManagerBehaviour.PlayWinSoundFromResult(result);
				}
				else
				{
					VP100_AudioManagerBehaviour.PlayLooseSound();	
				}
			}
		}
		else
		{
			if(iHandIndex < GetHandsBet()-1)
			{
				VP100_AudioManagerBehaviour.PlayLooseSound();	
			}
		}
	}
	
	public override void UpdateDraw()
	{
		base.UpdateDraw();
	}

}
