/*
 * Plays the keno hit, miss and win clips as one-shots through the shared Instance's Source. Each
 * static method casts Instance to this subclass and plays nothing when its clip is unassigned.
 */
using UnityEngine;

public class KenoAudioManager : AudioManagerBehaviour {
	public AudioClip KenoHitSound;
	public AudioClip KenoMissSound;
	public AudioClip KenoWinSound;
	
	public static void PlayKenoHitSound() {
		// The cast gives null unless the active Instance is a KenoAudioManager, so these calls
		// require one in the scene.
		if(( Instance as KenoAudioManager ).KenoHitSound != null) {
			Instance.Source.PlayOneShot((Instance as KenoAudioManager).KenoHitSound);
		}
	}
	
	public static void PlayKenoMissSound() {
		if(( Instance as KenoAudioManager ).KenoMissSound != null) {
			Instance.Source.PlayOneShot((Instance as KenoAudioManager).KenoMissSound);
		}

	}
	
	public static void PlayKenoWinSound() {
		if(( Instance as KenoAudioManager ).KenoWinSound != null) {
			Instance.Source.PlayOneShot((Instance as KenoAudioManager).KenoWinSound);
		}
	}
}
