/*
 * Central sound player for the game: Awake stores the component in the static Instance, and the
 * static helpers route every sound through that one AudioSource. Short effects use PlayOneShot,
 * while the credits rollup and royal flush are assigned to Source.clip and played, so the Skip
 * methods can tell by comparing Source.clip whether their sound is the current one before stopping
 * it. The rollup repeats through a coroutine that keeps checking bRollingUp, which SkipRollUpSound
 * clears. Volume changes, and the startup in Awake, broadcast the resulting volume so listeners
 * stay in sync.
 */
using UnityEngine;
using System.Collections;

public class AudioManagerBehaviour : MonoBehaviour
{
    public AudioSource Source;
    public AudioClip[] Trans;
    public AudioClip sound_press;
    public AudioClip RollupSound;
    public AudioClip RoyalFlushSound;
    public AudioClip MissSound;
    public AudioClip DealWinSound;
    public AudioClip RollUpEndSound;
    public AudioClip DealCardSound;
    public AudioClip CardClickSound;
	public AudioClip BetMaxSound;
    public bool UseBonusSounds;
    public AudioClip[] TransBonus;
    public AudioClip DealWinSoundBonus;
    public static AudioManagerBehaviour Instance;
    public bool bSkipDealSoundsIfFastestSpeed;
    
    /// <summary>
    /// Set while a rollup clip has been started; SkipRollUpSound plays RollUpEndSound only while it
    /// is true, then clears it so the end sound plays once.
    /// </summary>
    private bool bPlayRollUpEnd;
    /// <summary>
    /// Loop condition for PlayRollup; clearing it ends the coroutine at its next check.
    /// </summary>
    private bool bRollingUp;
    private int iRollupsRemaining;
    

    /// <summary>
    /// Static helpers dereference Instance, so they need Awake to have run on some instance first.
    /// </summary>
    public static void StopAll()
    {
        Instance.Source.Stop();
    }
    
    protected virtual void Awake()
    {
        Instance = this;
        PublicMessenger<float>.Broadcast(PublicMessengerMessageType.VolumeChanged, Instance.Source.volume);
    }

    /// <summary>
    /// The bool is not read; this overload always defers playback by one frame.
    /// </summary>
    public void PlayClip(AudioClip C, bool bWaitOneFrame)
    {
        StartCoroutine(WaitAndPlay(C));
    }

    public void PlayClip(AudioClip C, float fDelay)
    {
        StartCoroutine(WaitAndPlay(fDelay, C));
    }

    private IEnumerator WaitAndPlay(AudioClip C)
    {
        // Yielding a plain value resumes the coroutine on the next frame.
        yield return 1;
        PlayClip(C);
    }

    private IEnumerator WaitAndPlay(float fDelay, AudioClip C)
    {
        yield return new WaitForSeconds(fDelay);
        PlayClip(C);
    }

    public void PlayClip(AudioClip C)
    {
        Source.PlayOneShot(C);
    }

    public static void SetVolume(int iVol)
    {
        Instance.SetActualVolume(iVol);
    }

    /// <summary>
    /// Maps a level to a source volume: 0 mutes, 1 gives 0.3, 2 gives 0.4, 3 gives 0.5, and any
    /// other value, such as 7, falls back to 0.4.
    /// </summary>
    public virtual void SetActualVolume(int iVol)
    {
        switch (iVol)
        {
            case 1:
                Source.volume = .3f;
                break;
            case 2:
                Source.volume = .4f;
                break;
            case 3:
                Source.volume = .5f;
                break;
            case 0:
                Source.volume = 0.0f;
                break;
            default:
                Source.volume = .4f;
                break;
        }
        PublicMessenger<float>.Broadcast(PublicMessengerMessageType.VolumeChanged, Source.volume);
    }

    public static void SkipRoyalFlushSound()
    {
        if (Instance.Source.clip == Instance.RoyalFlushSound)
        {
            Instance.Source.Stop();
        }
    }

    public static void SkipRollUpSound()
    {
        // Cleared before the clip check so a running PlayRollup loop stops even if another clip is
        // now current.
        Instance.bRollingUp = false;
        if (Instance.Source.clip == Instance.RollupSound)
        {
            Instance.Source.Stop();
            // Clearing the clip means a repeated call no longer matches RollupSound and does
            // nothing more.
            Instance.Source.clip = null;
            if (Instance.bPlayRollUpEnd)
            {
                Instance.Source.PlayOneShot(Instance.RollUpEndSound);
                Instance.bPlayRollUpEnd = false;
                Debug.Log("SkipRollupSound");
            }
        }
    }

    public static void PlayButtonClick()
    {
        if (Instance.sound_press != null)
            Instance.Source.PlayOneShot(Instance.sound_press);
    }

    public static void PlayDealCardSound(int handNum)
    {
        if (Instance.DealCardSound != null) 
        {
            // The sound plays for hand 0, or when the skip option is off, or when the game is not
            // at turbo speed; so in turbo with the option on, only hand 0 clicks.
            if (handNum == 0 || Instance.bSkipDealSoundsIfFastestSpeed == false || GameStateManagerBehaviour.IsTurboSpeed() == false)
            {
                Instance.Source.PlayOneShot(Instance.DealCardSound);
            }
        }
    }

    public static void PlayDealCardSound()
    {
        PlayDealCardSound(0);
    }
    
    public static void PlayCardClick()
    {
        if (Instance.CardClickSound != null)
            Instance.Source.PlayOneShot(Instance.CardClickSound);
    }

    public static void PlayEmptyHand()
    {
        // Index 9 of Trans is the empty-hand sound.
        if (Instance.Trans != null && Instance.Trans[9] != null)
            Instance.Source.PlayOneShot(Instance.Trans[9]);
    }

    public static void PlayMissSound()
    {
        if (Instance.MissSound != null)
            Instance.Source.PlayOneShot(Instance.MissSound);
    }

	public static void PlayBetMaxSound()
	{
		if(Instance.BetMaxSound != null)
			Instance.Source.PlayOneShot(Instance.BetMaxSound);
	}

	/// <summary>
	/// i indexes both Trans and TransBonus; only Trans is checked for being non-empty.
	/// </summary>
	public static void PlayWinSound(int i)
    {
        if (Instance.Trans != null && Instance.Trans.Length > 0)
        {
            if (Instance.UseBonusSounds)
            {
                if (BonusManager.GetInstance().IsDrawBonus(i))
                {
                    Instance.Source.PlayOneShot(Instance.TransBonus[i]);
                }
                else
                {
                    Instance.Source.PlayOneShot(Instance.Trans[i]);
                }
            }
            else
            {
                Instance.Source.PlayOneShot(Instance.Trans[i]);
            }
        }
    }

    public static void PlayDealWinSound()
    {
        if (Instance.DealWinSound != null)
        {
            if (Instance.UseBonusSounds)
            {
                if (BonusManager.GetInstance().IsDealBonus())
                {
                    Instance.Source.PlayOneShot(Instance.DealWinSoundBonus);
                }
                else
                {
                    Instance.Source.PlayOneShot(Instance.DealWinSound);
                }
            }
            else
            {
                Instance.Source.PlayOneShot(Instance.DealWinSound);
            }
        }
    }
    
    public static void PlayCreditsRollupSound(float RollupDuration)
    {
        Debug.Log("Rollup Duration:" + RollupDuration);
        if (Instance.RollupSound != null)
        {
            // Loop count is the duration in clip lengths plus 0.5, rounded: 3 seconds with a 1.2
            // second clip gives 2.5 + 0.5 = 3 loops.
            int iLoops = Mathf.RoundToInt(.5f + (RollupDuration / Instance.RollupSound.length));
            Instance.PlayCreditsRollup(iLoops);
            Instance.Source.clip = Instance.RollupSound;
            Instance.Source.Play();
            Instance.bPlayRollUpEnd = true;
        }
    }

    public void PlayCreditsRollup(int iTimes)
    {
        bRollingUp = true;
        StartCoroutine(PlayRollup(iTimes));
    }

    public IEnumerator PlayRollup(int iTimes)
    {
        // Each pass restarts the rollup clip and waits its full length, ending after iTimes passes
        // or once SkipRollUpSound clears bRollingUp.
        while(bRollingUp && iTimes > 0) {
            Source.clip = RollupSound;
            Source.Play();
            bPlayRollUpEnd = true;
            yield return new WaitForSeconds(RollupSound.length);
            iTimes--;
        }
    }

    public static void PlayRoyalFlushSound()
    {
        if (Instance.RoyalFlushSound != null)
        {
            Instance.Source.clip = Instance.RoyalFlushSound;
            Instance.Source.Play();
        }
    }

    /// <summary>
    /// Returns 0 when no rollup clip is assigned.
    /// </summary>
    public static float GetRollUpSoundLength()
    {
        if (Instance.RollupSound != null)
        {
            return Instance.RollupSound.length;
        }
        return 0;
    }

}
