/*
 * Loops EDFSound on the singleton audio manager, replaying it every clip length until StopEDFSound
 * clears the flag and stops all audio.
 */
using System.Collections;
using UnityEngine;

public class EDF_AudioManager : VP100_AudioManagerBehaviour {

	private bool playingEDFSound = false;
	
	public AudioClip EDFSound;
	
	public void PlayEDFSound(){
		EDF_AudioManager audioM = (EDF_AudioManager)AudioManagerBehaviour.Instance;
		// The flag is set before the coroutine starts, because its loop exits at once if the flag
		// is false.
		audioM.playingEDFSound = true;
		audioM.StartCoroutine(audioM.EDFSound_playLoop());	
	}
	
	public IEnumerator EDFSound_playLoop() {
	    while(playingEDFSound) {
	        Source.clip = EDFSound;
			Source.Play();
			yield return new WaitForSeconds(EDFSound.length);
	    }
	}
	
	public void StopEDFSound(){
		EDF_AudioManager audioM = (EDF_AudioManager)AudioManagerBehaviour.Instance;
		audioM.playingEDFSound = false;
		AudioManagerBehaviour.StopAll ();
	}
}
