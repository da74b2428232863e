/*
 * Holds the clips for betting, dealing, multiplier and win-category sounds and plays them through
 * static methods. Awake stores the shared instance as STPInstance, and every static method reads
 * it, so Awake has to run on an STPAudioManager first. The multiplier, dealing and turbo clips are
 * skipped when unassigned; the bet and hand-count clips are played without that check.
 * PlayWinSoundFromResult chooses a category clip from the pay table's game type and the result,
 * with one index table for Deuces and another for all other games.
 */
using System;
using UnityEngine;

public class STPAudioManager : AudioManagerBehaviour
{

    public AudioClip MultiplySpinClip=null;
    public AudioClip MultiplySpinHitClip=null;
    /// <summary>
    /// Indexed by bet - 1, so element 0 is the clip for a bet of 1.
    /// </summary>
    public AudioClip[] BetPerHandClips;
    public AudioClip HandsOneClip;
    public AudioClip HandsOtherClip;
    public AudioClip MultiplyMoveClip = null;
    public AudioClip MultiplyXHitClip = null;
    public AudioClip DealingClip = null;
    public AudioClip TurboDealClip = null;
    /// <summary>
    /// The same index means a different category under Deuces than in other games. For example,
    /// index 2 is FourOfAKind_AceKicker outside Deuces and RoyalFlush_Wild in Deuces.
    /// </summary>
    public AudioClip[] CategorySound;
    private static STPAudioManager STPInstance;

    public static void PlayMultiplySpin()
    {
        if (STPInstance.MultiplySpinClip != null)
            STPInstance.Source.PlayOneShot(STPInstance.MultiplySpinClip);
    }

    public static void PlayMultiplyHit()
    {
        if (STPInstance.MultiplySpinHitClip != null)
            STPInstance.Source.PlayOneShot(STPInstance.MultiplySpinHitClip);
    }

    public static void PlayBetPerHand(int bet)
    {

        // Bets above the clip count reuse the last clip: with six clips, a bet of 8 plays element
        // 5. bet must be at least 1, since bet - 1 is the index.
        if(bet > STPInstance.BetPerHandClips.Length)
        {
            bet = STPInstance.BetPerHandClips.Length;
        }

        STPInstance.Source.PlayOneShot(STPInstance.BetPerHandClips[bet-1]);
    }

    public static void PlaySelectHands(int hands)
    {
        // A count of one plays HandsOneClip; any other count, including 0, plays HandsOtherClip.
        if(hands == 1)
        {
            STPInstance.Source.PlayOneShot(STPInstance.HandsOneClip);
        }
        else
        {
            STPInstance.Source.PlayOneShot(STPInstance.HandsOtherClip);
        }
    }

    public static void PlayMultiplyMoveClip()
    {
        if(STPInstance.MultiplyMoveClip != null)
            STPInstance.Source.PlayOneShot(STPInstance.MultiplyMoveClip);
    }

    public static void PlayMultiplyXHitClip()
    {
        if (STPInstance.MultiplyXHitClip != null)
            STPInstance.Source.PlayOneShot(STPInstance.MultiplyXHitClip);
    }

    public static void PlayDealing()
    {
        if (STPInstance.DealingClip != null)
            STPInstance.Source.PlayOneShot(STPInstance.DealingClip);
    }

    public static void PlayTurboDeal()
    {
        if (STPInstance.TurboDealClip != null)
            STPInstance.Source.PlayOneShot(STPInstance.TurboDealClip);
    }

    public static void PlayWinSoundFromResult(EvalManagerBehaviour.HandResultType result)
    {
        PublicConstants.GameType type = GameStateManagerBehaviour.GetPayTable().GetGameType();

        AudioClip c = null;
        Debug.Log("Game Type is " + type + "Result is "+result);
        // Outside Deuces, FiveOfAKind_Aces and ThreeOfAKind share index 11, FourOfAKind_5ThruK and
        // FourTwoPlusAce share 6, and FourW shares 2 with FourOfAKind_AceKicker. The highest index
        // used is 13, so CategorySound needs at least 14 entries.
        if(type != PublicConstants.GameType.Deuces)
        {
            switch (result)
            {
                case EvalManagerBehaviour.HandResultType.FiveOfAKind_Aces:
                c = STPInstance.CategorySound[11];
                break;
                case EvalManagerBehaviour.HandResultType.RoyalFlush:
                    c = STPInstance.CategorySound[0];
                    break;
                case EvalManagerBehaviour.HandResultType.StraightFlush:
                    c = STPInstance.CategorySound[1];
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker:
                    c = STPInstance.CategorySound[2];
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker:
                    c = STPInstance.CategorySound[3];
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces:
                    c = STPInstance.CategorySound[4];
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_234:
                    c = STPInstance.CategorySound[5];
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK:
                    c = STPInstance.CategorySound[6];
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind:
                    c = STPInstance.CategorySound[7];
                    break;
                case EvalManagerBehaviour.HandResultType.FullHouse:
                    c = STPInstance.CategorySound[8];
                    break;
                case EvalManagerBehaviour.HandResultType.Flush:
                    c = STPInstance.CategorySound[9];
                    break;
                case EvalManagerBehaviour.HandResultType.Straight:
                    c = STPInstance.CategorySound[10];
                    break;
                case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
                    c = STPInstance.CategorySound[11];
                    break;
                case EvalManagerBehaviour.HandResultType.TwoPair:
                    c = STPInstance.CategorySound[12];
                    break;
                case EvalManagerBehaviour.HandResultType.JacksOrBetter:
                    c = STPInstance.CategorySound[13];
                    break;

                case EvalManagerBehaviour.HandResultType.FourTwoPlusAce:
                    c = STPInstance.CategorySound[6];
                    break;
            	
                case EvalManagerBehaviour.HandResultType.FourW:
                    c = STPInstance.CategorySound[2];
                    break;
            }
        }
        else
        {
            // Deuces uses only indices 0 to 9.
            switch (result)
            {
                case EvalManagerBehaviour.HandResultType.RoyalFlush_Wild:
                    c = STPInstance.CategorySound[2];
                    break;
                case EvalManagerBehaviour.HandResultType.FourW:
                    c = STPInstance.CategorySound[1];
                    break;
                case EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild:
                    c = STPInstance.CategorySound[0];
                    break;
                case EvalManagerBehaviour.HandResultType.FiveK:
                    c = STPInstance.CategorySound[3];
                    break;
                case EvalManagerBehaviour.HandResultType.StraightFlush:
                    c = STPInstance.CategorySound[4];
                    break;
                case EvalManagerBehaviour.HandResultType.FourOfAKind:
                    c = STPInstance.CategorySound[5];
                    break;
                case EvalManagerBehaviour.HandResultType.FullHouse:
                    c = STPInstance.CategorySound[6];
                    break;
                case EvalManagerBehaviour.HandResultType.Flush:
                    c = STPInstance.CategorySound[7];
                    break;
                case EvalManagerBehaviour.HandResultType.Straight:
                    c = STPInstance.CategorySound[8];
                    break;
                case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
                    c = STPInstance.CategorySound[9];
                    break;
            }
        }

        // A result not listed for the active game type leaves c null, so nothing plays; for
        // example, JacksOrBetter under Deuces.
        if (c != null)
        {
            Instance.Source.PlayOneShot(c);
        }
    }

    protected override void Awake()
    {
        base.Awake();
        // Instance is set by base.Awake, so that call must come first. The as cast leaves
        // STPInstance null unless the shared instance is an STPAudioManager.
        STPInstance =  Instance as STPAudioManager;
    }

}
