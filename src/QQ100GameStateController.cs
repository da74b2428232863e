/*
 * Delays two game-state transitions so QQ sounds can play. Before Drawing, if every card of hand 0
 * is held and its result is a QQ four-of-a-kind, it silences the listening post's QQ sound, plays
 * the all-held clip and holds the transition. Before CollectWinnings in turbo mode, it plays the
 * QQ clip if a QQ hand was flagged and the sound was not silenced. Returning true holds the state
 * until ExitCustomState calls Continue. Start must cache the clip and audio source before any
 * interception.
 */
using UnityEngine;
using System.Collections;

public class QQ100GameStateController : GameStateController {
	public GameObject Hand0;
	public GameObject QQGameManager;
	
	private bool QQAllHeld = false;
	
	private AudioClip QQAllHeldClip;
	private AudioSource QQAudioSource;
	
	public override bool InterceptGameState(GameStateBehaviour.GameStateType NextState) {
		if (NextState == GameStateBehaviour.GameStateType.Drawing) {
				if(Hand0.GetComponent<Hand>().AreAllCardsHeld())
						{
								EvalManagerBehaviour.HandResultType HR = Hand0.GetComponent<Hand>().GetResult();
								if(HR == EvalManagerBehaviour.HandResultType.FourOfAKind_QQ
								   ||HR == EvalManagerBehaviour.HandResultType.FourOfAKind_234QQ
								   ||HR == EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruKQQ)
						{
								// Silencing here stops checkForQQ and the turbo check below from
								// playing the QQ clip again until the next deal resets it.
								QQGameManager.GetComponent<QQ100ListeningPost>().SilenceQQMan();
								QQAudioSource.PlayOneShot(QQAllHeldClip);
								QQAllHeld = true;
								
								StartCoroutine(ExitCustomState());
								return true;
						}
						
				}
				return false;
		}
		else if (NextState == GameStateBehaviour.GameStateType.CollectWinnings) {
				if(GameStateManagerBehaviour.IsTurboSpeed())
				{
						
						QQ100ListeningPost LP = QQGameManager.GetComponent<QQ100ListeningPost>();
								if(LP.AnyQQHands() && !LP.IsQQManSilent())
						{
								QQAudioSource.GetComponent<AudioSource>().PlayOneShot(LP.QQclip);
								
										StartCoroutine(ExitCustomState());
										return true;
						}
				}
				return false;
		}
		return false;
	}
	
	/// <summary>
	/// Waits 2.3 seconds, enough for the clip to be heard, then resumes the state flow that
	/// InterceptGameState held by returning true.
	/// </summary>
	private IEnumerator ExitCustomState() {
		yield return new WaitForSeconds(2.3f);
		Continue();
	}
	
	// Use this for initialization
	void Start () {
				// Both values are copied from the listening post on the same QQGameManager object.
				QQAllHeldClip = QQGameManager.GetComponent<QQ100ListeningPost>().QQAllheldClip;
				QQAudioSource = QQGameManager.GetComponent<QQ100ListeningPost>().QQAudioSource.GetComponent<AudioSource>();
	}
}
