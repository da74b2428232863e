/*
 * Picks and plays one-shot sounds for video poker outcomes through the shared audio manager
 * instance. PlayWinSoundFromResult reads the game type from the current pay table, then maps the
 * hand result to one of fourteen numbered clip slots. The same slot stands for a different hand in
 * each game type, and the lists in the class comments give each game's slot order. Every static
 * method casts AudioManagerBehaviour.Instance to this class, so the shared instance must be a
 * DealDraw_AudioManager. All sounds go to that instance's Source with PlayOneShot, so they can
 * overlap.
 */
using UnityEngine;

/// <summary>
/// Adds the per-result clips to the base audio manager; the static entry points below reach them
/// through the shared Instance rather than through a reference to a particular component.
/// </summary>
public class DealDraw_AudioManager : AudioManagerBehaviour
{
    /// <summary>
    /// Slot 1 is the top hand in every game type's list below; slots 13 and 14 are read only for
    /// Double Double Bonus and Triple Double Bonus, since the Double Bonus and Deuces cases stop at
    /// slot 12.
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
    //-----------------------------------------
    // DOUBLE DOUBLE BONUS & TRIPLE DOUBLE BONUS
    //-----------------------------------------
    // Royal Flush
    // Straight Flush
    // Four Aces Kicker
    // Four 2-3-4 Kicker
    // Four Aces
    // Four 2-3-4
    // Four 5-K
    // Full House
    // Flush
    // Straight
    // Three of a kind
    // Two Pair
    // Jacks or Better
    // Pair of 5-10

    //-----------------------------------------
    // DOUBLE BONUS
    //-----------------------------------------
    // Royal Flush
    // Straight Flush
    // Four Aces
    // Four 2-3-4
    // Four 5-K
    // Full House
    // Flush
    // Straight
    // Three of a kind
    // Two Pair
    // Jacks or Better
    // Pair of 5-10

    //-----------------------------------------
    // DEUCES
    //-----------------------------------------
    // Royal Flush no Wild
    // Four Deuces
    // Royal Flush with Wild
    // Five of kind
    // Straight Flush
    // Four of a Kind
    // Full House
    // Flush
    // Straight
    // Three of a Kind
    // Two Pair
    // QB

    public AudioClip looseClip;
    /// <summary>
    /// Used by PlayFastDealSound; like looseClip, it is not chosen by game type.
    /// </summary>
    public AudioClip fastDealClip;

    /// <summary>
    /// Resolves the clip in two steps: the game type picks which set of cases applies, then the
    /// result picks the slot. A result a set does not list, or a game type other than the four
    /// handled, leaves clip null, and the final null check then plays nothing. For example, a Full
    /// House is slot 6 in Double Bonus, slot 8 in the two double-double games and slot 7 in Deuces.
    /// </summary>
    public static void PlayWinSoundFromResult(EvalManagerBehaviour.HandResultType result)
    {
        // Read on every call, so a pay table change applies to the next sound with no cached
        // state.
        PublicConstants.GameType gameType = GameStateManagerBehaviour.GetPayTable().GetGameType();
        // The explicit cast throws if the shared instance is another AudioManagerBehaviour
        // subclass; the clip fields exist only on this class.
        DealDraw_AudioManager audioManager = (DealDraw_AudioManager)AudioManagerBehaviour.Instance;
        AudioClip clip = null;

        // Double Bonus has no kicker hands, so its four-of-a-kind results take slots 3 to 5 and
        // every lower hand sits two slots higher than in the double-double games.
        if (gameType == PublicConstants.GameType.DoubleBonus)
        {
            switch (result)
            {
                case EvalManagerBehaviour.HandResultType.RoyalFlush:
                    clip = audioManager.clip1;
                    break;
                case EvalManagerBehaviour.HandResultType.StraightFlush:
                    clip = audioManager.clip2;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces:
                    clip = audioManager.clip3;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_234:
                    clip = audioManager.clip4;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK:
                    clip = audioManager.clip5;
                    break;
                case EvalManagerBehaviour.HandResultType.FullHouse:
                    clip = audioManager.clip6;
                    break;
                case EvalManagerBehaviour.HandResultType.Flush:
                    clip = audioManager.clip7;
                    break;
                case EvalManagerBehaviour.HandResultType.Straight:
                    clip = audioManager.clip8;
                    break;
                case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
                    clip = audioManager.clip9;
                    break;
                case EvalManagerBehaviour.HandResultType.TwoPair:
                    clip = audioManager.clip10;
                    break;
                case EvalManagerBehaviour.HandResultType.JacksOrBetter:
                    clip = audioManager.clip11;
                    break;
                case EvalManagerBehaviour.HandResultType.Pair5ThruT:
                    clip = audioManager.clip12;
                    break;
                default:
                    break;
            }
        }
        else if (gameType ==  PublicConstants.GameType.DoubleDoubleBonus)
        {
            // Double Double Bonus uses all fourteen slots, with the two kicker quads ahead of the
            // plain quads in slots 3 and 4.
            switch (result)
            {
                case EvalManagerBehaviour.HandResultType.RoyalFlush:
                    clip = audioManager.clip1;
                    break;
                case EvalManagerBehaviour.HandResultType.StraightFlush:
                    clip = audioManager.clip2;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker:
                    clip = audioManager.clip3;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker:
                    clip = audioManager.clip4;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces:
                    clip = audioManager.clip5;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_234:
                    clip = audioManager.clip6;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK:
                    clip = audioManager.clip7;
                    break;
                case EvalManagerBehaviour.HandResultType.FullHouse:
                    clip = audioManager.clip8;
                    break;
                case EvalManagerBehaviour.HandResultType.Flush:
                    clip = audioManager.clip9;
                    break;
                case EvalManagerBehaviour.HandResultType.Straight:
                    clip = audioManager.clip10;
                    break;
                case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
                    clip = audioManager.clip11;
                    break;
                case EvalManagerBehaviour.HandResultType.TwoPair:
                    clip = audioManager.clip12;
                    break;
                case EvalManagerBehaviour.HandResultType.JacksOrBetter:
                    clip = audioManager.clip13;
                    break;
                case EvalManagerBehaviour.HandResultType.Pair5ThruT:
                    clip = audioManager.clip14;
                    break;
                default:
                    break;
            }
        }
        else if (gameType == PublicConstants.GameType.TripleDoubleBonus)
        {
            // Matches the Double Double Bonus mapping case for case, so both game types play the
            // same clip for the same result.
            switch (result)
            {
                case EvalManagerBehaviour.HandResultType.RoyalFlush:
                    clip = audioManager.clip1;
                    break;
                case EvalManagerBehaviour.HandResultType.StraightFlush:
                    clip = audioManager.clip2;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker:
                    clip = audioManager.clip3;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker:
                    clip = audioManager.clip4;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces:
                    clip = audioManager.clip5;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_234:
                    clip = audioManager.clip6;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK:
                    clip = audioManager.clip7;
                    break;
                case EvalManagerBehaviour.HandResultType.FullHouse:
                    clip = audioManager.clip8;
                    break;
                case EvalManagerBehaviour.HandResultType.Flush:
                    clip = audioManager.clip9;
                    break;
                case EvalManagerBehaviour.HandResultType.Straight:
                    clip = audioManager.clip10;
                    break;
                case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
                    clip = audioManager.clip11;
                    break;
                case EvalManagerBehaviour.HandResultType.TwoPair:
                    clip = audioManager.clip12;
                    break;
                case EvalManagerBehaviour.HandResultType.JacksOrBetter:
                    clip = audioManager.clip13;
                    break;
                case EvalManagerBehaviour.HandResultType.Pair5ThruT:
                    clip = audioManager.clip14;
                    break;
                default:
                    break;
            }
        }
        else if (gameType == PublicConstants.GameType.Deuces)
        {
            // Deuces results use their own wild-card hand set: slot 1 is the royal with no wild,
            // slot 3 the royal with a wild, and QB takes slot 12.
            switch (result)
            {
                case EvalManagerBehaviour.HandResultType.PairAces:
                    // No clip
                    break;
                case EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild:
                    clip = audioManager.clip1;
                    break;
                case EvalManagerBehaviour.HandResultType.FourW:
                    clip = audioManager.clip2;
                    break;
                case EvalManagerBehaviour.HandResultType.RoyalFlush_Wild:
                    clip = audioManager.clip3;
                    break;
                case EvalManagerBehaviour.HandResultType.FiveK:
                    clip = audioManager.clip4;
                    break;
                case EvalManagerBehaviour.HandResultType.StraightFlush:
                    clip = audioManager.clip5;
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind:
                    clip = audioManager.clip6;
                    break;
                case EvalManagerBehaviour.HandResultType.FullHouse:
                    clip = audioManager.clip7;
                    break;
                case EvalManagerBehaviour.HandResultType.Flush:
                    clip = audioManager.clip8;
                    break;
                case EvalManagerBehaviour.HandResultType.Straight:
                    clip = audioManager.clip9;
                    break;
                case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
                    clip = audioManager.clip10;
                    break;
                case EvalManagerBehaviour.HandResultType.TwoPair:
                    clip = audioManager.clip11;
                    break;
                case EvalManagerBehaviour.HandResultType.QB:
                    clip = audioManager.clip12;
                    break;
                default:
                    break;
            }
        }

        // Catches every path that found no slot or whose slot field was left unassigned, so those
        // results play nothing instead of passing null to PlayOneShot.
        if (clip != null)
        {
            // Plays on the base Source, the same AudioSource used by the loss and fast-deal
            // sounds.
            AudioManagerBehaviour.Instance.Source.PlayOneShot(clip);
        }
    }

    /// <summary>
    /// Plays looseClip for a hand that evaluated to Nothing, whatever the game type.
    /// </summary>
    public static void PlayLooseSound()
    {
        DealDraw_AudioManager audioManager = (DealDraw_AudioManager)AudioManagerBehaviour.Instance;
        AudioManagerBehaviour.Instance.Source.PlayOneShot(audioManager.looseClip);
    }

    /// <summary>
    /// Plays fastDealClip on the shared source, whatever the game type.
    /// </summary>
    public static void PlayFastDealSound() 
	{
        DealDraw_AudioManager audioManager = (DealDraw_AudioManager)AudioManagerBehaviour.Instance;
        AudioManagerBehaviour.Instance.Source.PlayOneShot(audioManager.fastDealClip);
    }
}
