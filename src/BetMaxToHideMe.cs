/*
 * Hides its own sprite and label once the last hand's bet reaches the per-hand maximum, and shows
 * them again when it is below that. It reacts to broadcast bet messages. Awake caches both
 * components and starts a one-frame delay, and bet-button messages only take effect after that
 * delay.
 */
using UnityEngine;
using System.Collections;

public class BetMaxToHideMe : MonoBehaviour {
	PackedSprite MySprite;
	SpriteText MyLabel;
	bool bEnabled = false;

	protected void Awake(){
		MySprite = GetComponent<PackedSprite>();
		MyLabel = GetComponent<SpriteText>();
		StartCoroutine(EnableMe());
	}

	/// <summary>
	/// Yielding any plain value waits one frame, so bet messages that arrive during the first frame
	/// are ignored.
	/// </summary>
	IEnumerator EnableMe(){
		yield return 1;
		bEnabled = true;
	}

	protected void OnEnable(){
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.AnyBetButtonPressed, onBetButtonPressed);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.BetMax, BetMax);
	}

	protected void OnDisable(){
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.AnyBetButtonPressed, onBetButtonPressed);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.BetMax, BetMax);
	}

	/// <summary>
	/// Hides only the sprite; the label keeps its state until the next bet-button message.
	/// </summary>
	void BetMax(bool b)
	{
		MySprite.Hide(true);
	}

	void onBetButtonPressed(bool pressed)
	{
		if(bEnabled){
			int CurrentBet = BettingSystem.GetInstance().GetCurrentBetIncludingBonus(GameStateManagerBehaviour.GetHandsAvailable()-1);
			Debug.Log("Current Bet:" + CurrentBet);
			if(CurrentBet == BettingSystem.GetInstance().GetMaximumBetPerHand(true))
			{
				if(MySprite != null)
				{
					MySprite.Hide(true);
				}
				if(MyLabel != null)
				{
					MyLabel.Hide(true);
				}
			} else {
				if(MySprite != null)
				{
					MySprite.Hide(false);
				}
				if(MyLabel != null)
				{
					MyLabel.Hide(false);
				}
			}
		}
	}
}
