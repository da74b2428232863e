/*
 * Does the reverse of the hide-at-max control: shows its sprite and label only while the last
 * hand's bet equals the per-hand maximum. Showing records whether the bet is at maximum. The
 * HideMaxBet and ShowMaxBet messages only toggle visibility while Showing is true, so they can
 * hide the element for a while but never reveal it below maximum.
 */
using UnityEngine;
using System.Collections;

public class BetMaxToShowMe : MonoBehaviour {
	PackedSprite MySprite;
	SpriteText MyLabel;
	bool bEnabled = false;
	/// <summary>
	/// True while the bet is at maximum; it gates the Show and Hide handlers.
	/// </summary>
	bool Showing;
	protected void Awake(){
		MySprite = GetComponent<PackedSprite>();
		MyLabel = GetComponent<SpriteText>();
		StartCoroutine(EnableMe());
	}

	/// <summary>
	/// Starts hidden; Start runs after Awake, so the components are already cached here.
	/// </summary>
	protected void Start(){
		MySprite.Hide(true);
		Showing = false;
	}

	IEnumerator EnableMe(){
		yield return 1;
		bEnabled = true;
	}

	protected void OnEnable(){
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.AnyBetButtonPressed, onBetButtonPressed);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.BetMax, BetMax);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.HideMaxBet, Hide);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.ShowMaxBet, Show);
	}

	protected void OnDisable(){
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.AnyBetButtonPressed, onBetButtonPressed);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.BetMax, BetMax);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.HideMaxBet, Hide);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.ShowMaxBet, Show);
	}

	void Hide(bool b){
		if(Showing)
		{
			if(MySprite != null)
			{
				MySprite.Hide(true);
			}
			if(MyLabel != null)
			{
				MyLabel.Hide(true);
			}
		}
	}

	void Show(bool b){
		if(Showing)
		{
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

	/// <summary>
	/// Shows only the sprite, not the label, and marks the bet as at maximum so later ShowMaxBet
	/// messages take effect.
	/// </summary>
	void BetMax(bool b)
	{
		MySprite.Hide(false);
		Showing = true;
	}

	void onBetButtonPressed(bool pressed)
	{
		if(bEnabled){
			int CurrentBet = BettingSystem.GetInstance().GetCurrentBetIncludingBonus(GameStateManagerBehaviour.GetHandsAvailable()-1);
			Debug.Log("Current Bet:" + CurrentBet);
			if(CurrentBet == BettingSystem.GetInstance().GetMaximumBetPerHand(true))
			{
				Showing = true;
				if(MySprite != null)
				{
					MySprite.Hide(false);
				}
				if(MyLabel != null)
				{
					MyLabel.Hide(false);
				}
			} else {
				Showing = false;
				if(MySprite != null)
				{
					MySprite.Hide(true);
				}
				if(MyLabel != null)
				{
					MyLabel.Hide(true);
				}
			}
		}
	}
}
