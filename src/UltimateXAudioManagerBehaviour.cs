/*
 * Plays game sounds from static helpers that cast the shared AudioManagerBehaviour instance to
 * this subclass and read its assigned clips. A win sound is chosen by hand result, with one
 * mapping for Deuces games and another for the rest; results outside the chosen mapping play
 * nothing.
 */
using UnityEngine;

public class UltimateXAudioManagerBehaviour : AudioManagerBehaviour
{

    /// <summary>
    /// What each clip stands for depends on the game type. clip1 plays for a royal flush in both
    /// mappings, clip2 to clip10 stand for different results in Deuces games, and clip11 to clip14
    /// are only used outside Deuces.
    /// </summary>
    public AudioClip clip1;
    public AudioClip clip2;
    public AudioClip clip3;
    public AudioClip clip4;
    public AudioClip clip5;
    public AudioClip clip6;
    public AudioClip clip7;
    public AudioClip clip8;
    public AudioClip clip9;
    public AudioClip clip10;
    public AudioClip clip11;
    public AudioClip clip12;
    public AudioClip clip13;
    public AudioClip clip14;
    /// <summary>
    /// Played by PlayLooseSound without a null check, unlike the win clip.
    /// </summary>
    public AudioClip looseClip;
    public AudioClip fastDealClip;


    public static void PlayWinSoundFromResult(EvalManagerBehaviour.HandResultType result)
    {
        // The game type is read from the active pay table on each call, so the mapping follows
        // whichever pay table is current.
        PublicConstants.GameType gameType = GameStateManagerBehaviour.GetPayTable().GetGameType();
        // The cast throws InvalidCastException if the active audio manager is a different
        // subclass.
        UltimateXAudioManagerBehaviour audio = (UltimateXAudioManagerBehaviour)AudioManagerBehaviour.Instance;
        AudioClip winSoundClip = null;

        // For example, a full house plays clip9 in other games but clip7 in Deuces.
        if (gameType != PublicConstants.GameType.Deuces)
        {
            switch (result)
            {
                case EvalManagerBehaviour.HandResultType.RoyalFlush:
                    winSoundClip = audio.clip1;
                    break;
                case EvalManagerBehaviour.HandResultType.StraightFlush:
                    winSoundClip = audio.clip2;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker:
                    winSoundClip = audio.clip3;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker:
                    winSoundClip = audio.clip4;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces:
                    winSoundClip = audio.clip5;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_234:
                    winSoundClip = audio.clip6;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK:
                    winSoundClip = audio.clip7;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind:
                    winSoundClip = audio.clip8;
                    break;
                case EvalManagerBehaviour.HandResultType.FullHouse:
                    winSoundClip = audio.clip9;
                    break;
                case EvalManagerBehaviour.HandResultType.Flush:
                    winSoundClip = audio.clip10;
                    break;
                case EvalManagerBehaviour.HandResultType.Straight:
                    winSoundClip = audio.clip11;
                    break;
                case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
                    winSoundClip = audio.clip12;
                    break;
                case EvalManagerBehaviour.HandResultType.TwoPair:
                    winSoundClip = audio.clip13;
                    break;
                case EvalManagerBehaviour.HandResultType.JacksOrBetter:
                    winSoundClip = audio.clip14;
                    break;
            }
        }

        else
        {
            switch (result)
            {
                case EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild:
                    winSoundClip = audio.clip1;
                    break;
                case EvalManagerBehaviour.HandResultType.FourW:
                    winSoundClip = audio.clip2;
                    break;
                case EvalManagerBehaviour.HandResultType.RoyalFlush_Wild:
                    winSoundClip = audio.clip3;
                    break;
                case EvalManagerBehaviour.HandResultType.FiveK:
                    winSoundClip = audio.clip4;
                    break;
                case EvalManagerBehaviour.HandResultType.StraightFlush:
                    winSoundClip = audio.clip5;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind:
                    winSoundClip = audio.clip6;
                    break;
                case EvalManagerBehaviour.HandResultType.FullHouse:
                    winSoundClip = audio.clip7;
                    break;
                case EvalManagerBehaviour.HandResultType.Flush:
                    winSoundClip = audio.clip8;
                    break;
                case EvalManagerBehaviour.HandResultType.Straight:
                    winSoundClip = audio.clip9;
                    break;
                case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
                    winSoundClip = audio.clip10;
                    break;
            }

        }
        // A result not covered by the active switch leaves the clip null, so nothing plays.
        if (winSoundClip != null)
        {
            AudioManagerBehaviour.Instance.Source.PlayOneShot(winSoundClip);
        }
    }

    public static void PlayLooseSound()
    {
        UltimateXAudioManagerBehaviour audio = (UltimateXAudioManagerBehaviour)AudioManagerBehaviour.Instance;
        // Both helpers play through the base instance's Source, so their sounds share one audio
        // source with the win sounds.
        AudioManagerBehaviour.Instance.Source.PlayOneShot(audio.looseClip);
    }

    public static void PlayFastDealSound()
    {
        UltimateXAudioManagerBehaviour audio = (UltimateXAudioManagerBehaviour)AudioManagerBehaviour.Instance;
        AudioManagerBehaviour.Instance.Source.PlayOneShot(audio.fastDealClip);
    }

}
