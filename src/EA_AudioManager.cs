/*
 * Extends the shared audio manager with one clip slot, EA_AceSound, set in the inspector.
 */
using UnityEngine;

public class EA_AudioManager : UltimateXAudioManagerBehaviour
{
    public AudioClip EA_AceSound;
    
}
