/*
 * Extends the audio manager with the clips for this game. Every static method casts the shared
 * Instance to this subclass and plays a clip once through its Source, so the scene's audio manager
 * must be this type or the cast throws. PlayWinSoundFromResult maps a hand result to one of the
 * numbered clips. The mapping differs for the Deuces game type, and a result with no case plays
 * nothing.
 */
using UnityEngine;

public class UltimateAcesAudioManagerBehaviour : AudioManagerBehaviour {

  /// <summary>
  /// The numbered clips have no fixed meaning of their own: the same clip serves different results
  /// depending on game type, as shown in PlayWinSoundFromResult.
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
  
  /// <summary>
  /// The three array-backed play methods index these arrays directly, so the index passed in must
  /// be within each array's length.
  /// </summary>
  public AudioClip[] AppearSounds;
  public AudioClip MultiplierMoveSound;
  public AudioClip MultiplierLandSound;
  
  public AudioClip[] LowBetSounds;
  public AudioClip[] HighBetSounds;
  
  public static void PlayLowBetSound(int i){    
    UltimateAcesAudioManagerBehaviour UAinstance = (UltimateAcesAudioManagerBehaviour)AudioManagerBehaviour.Instance;    
    UAinstance.Source.PlayOneShot(UAinstance.LowBetSounds[i]);
  }
  
  public static void PlayHighBetSound(int i){
    UltimateAcesAudioManagerBehaviour UAinstance = (UltimateAcesAudioManagerBehaviour)AudioManagerBehaviour.Instance;    
    UAinstance.Source.PlayOneShot(UAinstance.HighBetSounds[i]);
  }

  public static void PlayMultiplierAppearSound(int i){
    UltimateAcesAudioManagerBehaviour UAinstance = (UltimateAcesAudioManagerBehaviour)AudioManagerBehaviour.Instance;
    UAinstance.Source.PlayOneShot(UAinstance.AppearSounds[i]);
  }
  public static void PlayMultiplierMovesSound(){
    UltimateAcesAudioManagerBehaviour UAinstance = (UltimateAcesAudioManagerBehaviour)AudioManagerBehaviour.Instance;
    UAinstance.Source.PlayOneShot(UAinstance.MultiplierMoveSound);
  }
  public static void PlayMultiplierLandsSound(){
    UltimateAcesAudioManagerBehaviour UAinstance = (UltimateAcesAudioManagerBehaviour)AudioManagerBehaviour.Instance;
    UAinstance.Source.PlayOneShot(UAinstance.MultiplierLandSound);
  }

	public static void PlayLooseSound(){
		UltimateAcesAudioManagerBehaviour UAinstance = (UltimateAcesAudioManagerBehaviour)AudioManagerBehaviour.Instance;
		AudioManagerBehaviour.Instance.Source.PlayOneShot(UAinstance.looseClip);
	}

	public static void PlayWinSoundFromResult(EvalManagerBehaviour.HandResultType result) {
    PublicConstants.GameType GameT = GameStateManagerBehaviour.GetPayTable().GetGameType();
		UltimateAcesAudioManagerBehaviour UAinstance = (UltimateAcesAudioManagerBehaviour)AudioManagerBehaviour.Instance;
    AudioClip clip = null;
    
    // Non-Deuces games use clip1 to clip14 and Deuces uses clip1 to clip10. For example,
    // FourOfAKind plays clip8 in a non-Deuces game but clip6 in Deuces.
    if (GameT != PublicConstants.GameType.Deuces) {
      switch (result) {
        case EvalManagerBehaviour.HandResultType.RoyalFlush:
          clip = UAinstance.clip1;
          break;
        case EvalManagerBehaviour.HandResultType.StraightFlush:
          clip = UAinstance.clip2;
          break;
        case EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker:
          clip = UAinstance.clip3;
          break;
        case EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker:
          clip = UAinstance.clip4;
          break;
        case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces:
          clip = UAinstance.clip5;
          break;
        case EvalManagerBehaviour.HandResultType.FourOfAKind_234:
          clip = UAinstance.clip6;
          break;
        case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK:
          clip = UAinstance.clip7;
          break;
        case EvalManagerBehaviour.HandResultType.FourOfAKind:
          clip = UAinstance.clip8;
          break;
        case EvalManagerBehaviour.HandResultType.FullHouse:
          clip = UAinstance.clip9;
          break;
        case EvalManagerBehaviour.HandResultType.Flush:
          clip = UAinstance.clip10;
          break;
        case EvalManagerBehaviour.HandResultType.Straight:
          clip = UAinstance.clip11;
          break;
        case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
          clip = UAinstance.clip12;
          break;
        case EvalManagerBehaviour.HandResultType.TwoPair:
          clip = UAinstance.clip13;
          break;
        case EvalManagerBehaviour.HandResultType.JacksOrBetter:
          clip = UAinstance.clip14;
          break;
      }
    } else {   
      switch (result) {
        case EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild:
          clip = UAinstance.clip1;
          break;
        case EvalManagerBehaviour.HandResultType.FourW:
          clip = UAinstance.clip2;
          break;
        case EvalManagerBehaviour.HandResultType.RoyalFlush_Wild:
          clip = UAinstance.clip3;
          break;
        case EvalManagerBehaviour.HandResultType.FiveK:
          clip = UAinstance.clip4;
          break;
        case EvalManagerBehaviour.HandResultType.StraightFlush:
          clip = UAinstance.clip5;
          break;
        case EvalManagerBehaviour.HandResultType.FourOfAKind:
          clip = UAinstance.clip6;
          break;
        case EvalManagerBehaviour.HandResultType.FullHouse:
          clip = UAinstance.clip7;
          break;
        case EvalManagerBehaviour.HandResultType.Flush:
          clip = UAinstance.clip8;
          break;
        case EvalManagerBehaviour.HandResultType.Straight:
          clip = UAinstance.clip9;
          break;
        case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
          clip = UAinstance.clip10;
          break;
      }
    }
    
		// The clip stays null for any result without a case, such as JacksOrBetter in Deuces, and
		// then nothing is played.
		if (clip != null) {
			AudioManagerBehaviour.Instance.Source.PlayOneShot (clip);
		}
	}
}
