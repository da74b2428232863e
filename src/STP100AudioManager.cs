/*
 * Adds a losing-hand clip to the shared audio manager and a static method that plays it through
 * the shared instance's audio source, which must be an STP100AudioManager for the cast to succeed.
 */
using UnityEngine;

public class STP100AudioManager : STPAudioManager 
{
    public AudioClip looseClip;

    public static void PlayLooseSound()
    {
        Debug.Log("Play Loose Sound");
        STP100AudioManager instance = (STP100AudioManager)AudioManagerBehaviour.Instance;

        AudioManagerBehaviour.Instance.Source.PlayOneShot(instance.looseClip);
    }
}
