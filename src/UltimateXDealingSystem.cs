/*
 * Plays the win sound for every bet hand except the last index, using the result sound when
 * bCountUpWinSounds is set and the loose sound otherwise.
 */
using UnityEngine;

public class UltimateXDealingSystem : DealingSystem
{

    public override void PlayWinSound(int iHandIndex, EvalManagerBehaviour.HandResultType result)
    {
        if (bCountUpWinSounds)
        {
            // With three hands bet, indexes 0 and 1 play and index 2 stays silent.
            if (iHandIndex < GetHandsBet() - 1)
            {
                UltimateXAudioManagerBehaviour.PlayWinSoundFromResult(result);
            }
        }
        else
        {
            if (iHandIndex < GetHandsBet() - 1)
            {
                UltimateXAudioManagerBehaviour.PlayLooseSound();
            }
        }
    }
}
