/*
 * An audio manager subclass holding the clips for win, loss, fast-deal, bet-per-hand and
 * hand-count sounds. Its static helpers cast the shared AudioManagerBehaviour.Instance to this
 * type to reach those clips, so they need this component to be the registered instance; any other
 * type makes the cast throw. All helpers play through the instance's Source with PlayOneShot, so
 * each sound can overlap other sounds.
 */
using UnityEngine;

//********************************************************
//  This is an example audio manager
//********************************************************
public class VP100_AudioManagerBehaviour    :   AudioManagerBehaviour
{
    /// <summary>
    /// clip1 to clip14 are rank-ordered win sounds. For non-wild games they run from royal flush
    /// (clip1) to jacks or better (clip14). Deuces games reuse clip1 to clip10 in their own order,
    /// so the same slot can mean a different hand.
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
 
 	public AudioClip looseClip;

	public AudioClip fastDealClip;

	public AudioClip[] BetPerHandClips;
	public AudioClip HandsOneClip;
	public AudioClip HandsOtherClip;
	
    /// <summary>
    /// The bet is one-based: with 3 clips, bet 3 plays BetPerHandClips[2] and bet 4 plays nothing.
    /// There is no lower bound, so a bet of 0 would index -1.
    /// </summary>
    public static void PlayBetPerHand( int bet )
	{
		Debug.Log("PlayBetPerHand:" + bet);
		VP100_AudioManagerBehaviour actualAudioManager = ( VP100_AudioManagerBehaviour ) AudioManagerBehaviour.Instance;
		
		if ( bet > actualAudioManager.BetPerHandClips.Length ) 
		{
			return;	
		}
		Instance.Source.PlayOneShot(  actualAudioManager.BetPerHandClips[ bet - 1 ] );
	}
    
    public static void PlaySelectHands( int hands )
	{
		VP100_AudioManagerBehaviour actualAudioManager = ( VP100_AudioManagerBehaviour ) AudioManagerBehaviour.Instance;
		// Exactly one hand gets its own clip; every other count shares HandsOtherClip.
		if (hands == 1)
		{
			Instance.Source.PlayOneShot(  actualAudioManager.HandsOneClip );
		}
		else
		{
			Instance.Source.PlayOneShot(  actualAudioManager.HandsOtherClip );
		}
	}

    public static void PlayLooseSound()
    {
		Debug.Log("Play Loose Sound");
        VP100_AudioManagerBehaviour actualAudioManager = ( VP100_AudioManagerBehaviour ) AudioManagerBehaviour.Instance;
        // Plays looseClip on the shared source.
        AudioManagerBehaviour.Instance.Source.PlayOneShot( actualAudioManager.looseClip );
    }

    public static void PlayFastDealSound()
    {
        VP100_AudioManagerBehaviour actualAudioManager = ( VP100_AudioManagerBehaviour ) AudioManagerBehaviour.Instance;
        // Plays fastDealClip on the shared source.
        AudioManagerBehaviour.Instance.Source.PlayOneShot( actualAudioManager.fastDealClip );        
    }
    
    /// <summary>
    /// Picks a win sound by hand result, with a separate table for wild games. The current pay
    /// table's game type chooses the table. Results missing from the chosen table leave the clip
    /// null, so nothing plays.
    /// </summary>
    public static void PlayWinSoundFromResult( EvalManagerBehaviour.HandResultType result )
    {
        PublicConstants.GameType    gameType = GameStateManagerBehaviour.GetPayTable().GetGameType();
        VP100_AudioManagerBehaviour actualAudioManager = ( VP100_AudioManagerBehaviour ) AudioManagerBehaviour.Instance;
        AudioClip soundToPlay   =   null;
        
        // Deuces and DeucesWildBonus use the wild-card table; every other game type uses the
        // standard table.
        if ( gameType != PublicConstants.GameType.Deuces && gameType != PublicConstants.GameType.DeucesWildBonus )
        {
            switch ( result )
            {
                case EvalManagerBehaviour.HandResultType.RoyalFlush:
                    soundToPlay     =   actualAudioManager.clip1;
                    break;
                
                case EvalManagerBehaviour.HandResultType.StraightFlush:
                    soundToPlay     =   actualAudioManager.clip2;
                    break;
                
                // The kicker and rank variants of four of a kind each get their own slot, from
                // clip3 to clip8. Which of them occurs depends on the evaluator's result for the
                // game.
                case EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker:
                    soundToPlay     =   actualAudioManager.clip3;
                    break;
                
                case EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker:
                    soundToPlay     =   actualAudioManager.clip4;
                    break;
                
                case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces:
                    soundToPlay     =   actualAudioManager.clip5;
                    break;
                
                case EvalManagerBehaviour.HandResultType.FourOfAKind_234:
                    soundToPlay     =   actualAudioManager.clip6;
                    break;
                
                case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK:
                    soundToPlay     =   actualAudioManager.clip7;
                    break;
                
                case EvalManagerBehaviour.HandResultType.FourOfAKind:
                    soundToPlay     =   actualAudioManager.clip8;
                    break;
                    
                case EvalManagerBehaviour.HandResultType.FullHouse:
                    soundToPlay     =   actualAudioManager.clip9;
                    break;
                
                case EvalManagerBehaviour.HandResultType.Flush:
                    soundToPlay     =   actualAudioManager.clip10;
                    break;

                case EvalManagerBehaviour.HandResultType.Straight:
                    soundToPlay     =   actualAudioManager.clip11;
                    break;
                
                case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
                    soundToPlay     =   actualAudioManager.clip12;
                    break;
                
                case EvalManagerBehaviour.HandResultType.TwoPair:
                    soundToPlay     =   actualAudioManager.clip13;
                    break;
                
                case EvalManagerBehaviour.HandResultType.JacksOrBetter:
                    soundToPlay     =   actualAudioManager.clip14;
                    break;
            }
        }
        else
        {
            switch ( result )
            {
                // In wild games, a natural royal flush ranks first and a royal flush with wilds
                // third, with four deuces between them.
                case EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild:
                    soundToPlay     =   actualAudioManager.clip1;
                    break;
                
                case EvalManagerBehaviour.HandResultType.FourW:
                    soundToPlay     =   actualAudioManager.clip2;
                    break;
                
                case EvalManagerBehaviour.HandResultType.RoyalFlush_Wild:
                    soundToPlay     =   actualAudioManager.clip3;
                    break;
                
                case EvalManagerBehaviour.HandResultType.FiveK:                
                    soundToPlay     =   actualAudioManager.clip4;
                    break;
                
                case EvalManagerBehaviour.HandResultType.StraightFlush:                
                    soundToPlay     =   actualAudioManager.clip5;
                    break;
                
                case EvalManagerBehaviour.HandResultType.FourOfAKind:                
                    soundToPlay     =   actualAudioManager.clip6;
                    break;
                
                case EvalManagerBehaviour.HandResultType.FullHouse:                
                    soundToPlay     =   actualAudioManager.clip7;
                    break;
                
                case EvalManagerBehaviour.HandResultType.Flush:                
                    soundToPlay     =   actualAudioManager.clip8;
                    break;

                case EvalManagerBehaviour.HandResultType.Straight:                
                    soundToPlay     =   actualAudioManager.clip9;
                    break;
                
                case EvalManagerBehaviour.HandResultType.ThreeOfAKind:                
                    soundToPlay     =   actualAudioManager.clip10;
                    break;                
            }
        }
                
        // Also skips clips left unassigned, so a missing clip for a listed result is silent, not
        // an error.
        if ( soundToPlay != null )
        {
	        AudioManagerBehaviour.Instance.Source.PlayOneShot( soundToPlay );
        }
    }
}
