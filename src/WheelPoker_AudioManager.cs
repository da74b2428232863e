/*
 * Plays a looping wait sound while a wheel spins: a coroutine replays the stored clip each time
 * its length passes, until stopPlayingSpinWaitSound clears the flag and stops the source.
 */
using UnityEngine;
using System.Collections;

public class WheelPoker_AudioManager : AudioManagerBehaviour 
{
	public static WheelPoker_AudioManager audInstance;

	private bool bSpinWait = false;
	private AudioClip spinWaitClip;
	private float startTimer = 0f;
	
	protected override void Awake( )
	{
		base.Awake();

		audInstance = this;
	}
	
	public void PlaySpinWaitLooping(AudioClip clip)
	{
			spinWaitClip = clip;
			bSpinWait = true;
			StartCoroutine(PlaySpinWait());
	}
	
	public IEnumerator PlaySpinWait()
	{
		while(bSpinWait)
		{
			startTimer = Time.time;
			Source.clip = spinWaitClip;
			Source.Play();
			bool miniLoop = true;
			// Polls every 0.2 seconds, so a restart can lag the clip's end by up to that step.
			while(miniLoop && (Time.time - startTimer) < spinWaitClip.length)
			{
				if(bSpinWait)
					yield return new WaitForSeconds(0.2f);
				else
				    miniLoop = false;					
			}
		}
	}
	
	public void stopPlayingSpinWaitSound()
	{
		bSpinWait = false;
		Source.Stop();
	}

}
