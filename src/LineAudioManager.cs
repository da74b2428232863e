/*
 * Plays this machine's audio through two sources on the shared audio manager instance. One-shot
 * effects for line select, bet per line, reel stop and winning hands go to the base Source. The
 * deal and draw spin clips are put on LoopSource, which StopLoopingSound stops. Every static
 * method casts the shared Instance to this class, so the scene's audio manager must be a
 * LineAudioManager. Volume changes set both sources to the same level and announce it.
 */
using UnityEngine;

public class LineAudioManager : AudioManagerBehaviour
{
	/* Public Members */
	public AudioSource LoopSource;
	/// <summary>
	/// Indexed by line number minus one; see PlaySelectLineSound.
	/// </summary>
	public AudioClip[] SelectLineSound;
	public AudioClip[] BetPerLineSound;
	public AudioClip DealSpinReelSound;
	public AudioClip DrawSpinReelSound;
	public AudioClip ReelStopSound;
	/// <summary>
	/// Slot order depends on the game type, and PlayWinSoundFromResult maps results onto it with
	/// some reuse: non-Deuces games read slots 0 to 13, Deuces reads slots 0 to 9.
	/// </summary>
	public AudioClip[] CategorySound; // Winning Sound.
	
	/// <summary>
	/// Maps the volume step to a level: 0 mutes, 1 gives 0.3, 2 gives 0.6, 3 gives 1.0, and any
	/// other value falls back to 0.5.
	/// </summary>
	public override void SetActualVolume(int iVol)
	{
		switch( iVol )
		{
		case 1: // low
			Source.volume = 0.3f;
			LoopSource.volume = 0.3f;
			break;
		case 2: // Medium
			Source.volume = 0.6f;
			LoopSource.volume = 0.6f;
			break;
		case 3: // Loud
			Source.volume = 1.0f;
			LoopSource.volume = 1.0f;
			break;
		case 0: // Mute
			Source.volume = 0.0f;
			LoopSource.volume = 0.0f;
			break;
		default:
			Source.volume = 0.5f;
			LoopSource.volume = 0.5f;
			break;
		}
		// Listeners receive the level actually applied, e.g. 0.5 for an input of 7.
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.VolumeChanged, Source.volume);
	}
	
	public static void PlaySelectLineSound( int iLine )
	{
		iLine--;
		if( (Instance as LineAudioManager).SelectLineSound[iLine] != null )
		{
			AudioManagerBehaviour.Instance.Source.PlayOneShot( (Instance as LineAudioManager).SelectLineSound[iLine] );
		}
	}
	
	/// <summary>
	/// Same 1-based rule as PlaySelectLineSound: a bet of 3 plays BetPerLineSound[2].
	/// </summary>
	public static void PlayBetPerLineSound( int iBet )
	{
		iBet--;
		if( (Instance as LineAudioManager).BetPerLineSound[iBet] != null )
		{
			AudioManagerBehaviour.Instance.Source.PlayOneShot( (Instance as LineAudioManager).BetPerLineSound[iBet] );
		}
	}
	
	public static void PlayReelStopSound()
	{
		if( (Instance as LineAudioManager).ReelStopSound != null )
		{
			AudioManagerBehaviour.Instance.Source.PlayOneShot( (Instance as LineAudioManager).ReelStopSound );
		}
	}
	
	/// <summary>
	/// Replaces whatever LoopSource holds and restarts it, so a draw spin started later cuts this
	/// one off; an unset clip leaves LoopSource untouched.
	/// </summary>
	public static void PlayDealSpinReelSound()
	{
		if( (Instance as LineAudioManager).DealSpinReelSound != null )
		{
			(LineAudioManager.Instance as LineAudioManager).LoopSource.clip = (Instance as LineAudioManager).DealSpinReelSound;
			(LineAudioManager.Instance as LineAudioManager).LoopSource.Play();
		}
	}
	
	public static void PlayDrawSpinReelSound()
	{
		if( (Instance as LineAudioManager).DrawSpinReelSound != null )
		{
			(LineAudioManager.Instance as LineAudioManager).LoopSource.clip = (Instance as LineAudioManager).DrawSpinReelSound;
			(LineAudioManager.Instance as LineAudioManager).LoopSource.Play();
		}
	}
	
	/// <summary>
	/// Stops LoopSource, whichever spin clip it was playing.
	/// </summary>
	public static void StopLoopingSound()
	{
		(LineAudioManager.Instance as LineAudioManager).LoopSource.Stop();
	}
	
	/// <summary>
	/// Picks a winning clip from the current pay table's game type and the hand result, then plays
	/// it one-shot; a result with no case leaves clip null and stays silent.
	/// </summary>
	public static void PlayWinSoundFromResult(EvalManagerBehaviour.HandResultType result)
	{
		PublicConstants.GameType gType = GameStateManagerBehaviour.GetPayTable().GetGameType();
		LineAudioManager m = (LineAudioManager)AudioManagerBehaviour.Instance;
	    AudioClip clip = null;
		
		Debug.Log("Game Type is " + gType + "Result is " + result);
		
		// Outside Deuces, some results share slots: FourTwoPlusAce uses slot 6 like
		// FourOfAKind_5ThruK, FourW slot 2 like FourOfAKind_AceKicker, FiveOfAKind_Aces slot 11
		// like ThreeOfAKind, and both royal flush variants play nothing.
		if( gType != PublicConstants.GameType.Deuces )
		{
		    switch( result )
		    {
		    case EvalManagerBehaviour.HandResultType.RoyalFlush:
		        clip = m.CategorySound[0];
		        break;
		    case EvalManagerBehaviour.HandResultType.StraightFlush:
		        clip = m.CategorySound[1];
		        break;
		    case EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker:
		        clip = m.CategorySound[2];
		        break;
		    case EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker:
		        clip = m.CategorySound[3];
		        break;
		    case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces:
		        clip = m.CategorySound[4];
		        break;
		    case EvalManagerBehaviour.HandResultType.FourOfAKind_234:
		        clip = m.CategorySound[5];
		        break;
		    case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK:
		        clip = m.CategorySound[6];
		        break;
		    case EvalManagerBehaviour.HandResultType.FourOfAKind:
		        clip = m.CategorySound[7];
		        break;
		    case EvalManagerBehaviour.HandResultType.FullHouse:
		        clip = m.CategorySound[8];
		        break;
		    case EvalManagerBehaviour.HandResultType.Flush:
		        clip = m.CategorySound[9];
		        break;
		    case EvalManagerBehaviour.HandResultType.Straight:
		        clip = m.CategorySound[10];
		        break;
		    case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
		        clip = m.CategorySound[11];
		        break;
		    case EvalManagerBehaviour.HandResultType.TwoPair:
		        clip = m.CategorySound[12];
		        break;
		    case EvalManagerBehaviour.HandResultType.JacksOrBetter:
		        clip = m.CategorySound[13];
		        break;
			case EvalManagerBehaviour.HandResultType.FourTwoPlusAce:
				clip = m.CategorySound[6];
				break;
			case EvalManagerBehaviour.HandResultType.FourW:
				clip = m.CategorySound[2];
				break;
			case EvalManagerBehaviour.HandResultType.FiveOfAKind_Aces:
				clip = m.CategorySound[11];
				break;
			case EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild:
				break;
			case EvalManagerBehaviour.HandResultType.RoyalFlush_Wild:
				break;
		    }
		}
		else
		{
			// Deuces numbers the slots from its own top hand: RoyalFlush_NoWild is slot 0 and
			// ThreeOfAKind slot 9, so the array must be filled in this order for that game.
			switch( result )
		    {
		    case EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild:
		        clip = m.CategorySound[0];
		        break;
		    case EvalManagerBehaviour.HandResultType.FourW:
		        clip = m.CategorySound[1];
		        break;
		    case EvalManagerBehaviour.HandResultType.RoyalFlush_Wild:
		        clip = m.CategorySound[2];
		        break;
		    case EvalManagerBehaviour.HandResultType.FiveK:
		        clip = m.CategorySound[3];
		        break;
		    case EvalManagerBehaviour.HandResultType.StraightFlush:
		        clip = m.CategorySound[4];
		        break;
		    case EvalManagerBehaviour.HandResultType.FourOfAKind:
		        clip = m.CategorySound[5];
		        break;
		    case EvalManagerBehaviour.HandResultType.FullHouse:
		        clip = m.CategorySound[6];
		        break;
		    case EvalManagerBehaviour.HandResultType.Flush:
		        clip = m.CategorySound[7];
		        break;
		    case EvalManagerBehaviour.HandResultType.Straight:
		        clip = m.CategorySound[8];
		        break;
		    case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
			    clip = m.CategorySound[9];
		        break;
		    }
		}

	    // A null slot in CategorySound also ends here without playing.
	    if (clip != null)
	    {
	        AudioManagerBehaviour.Instance.Source.PlayOneShot(clip);
	    }
	}
}
