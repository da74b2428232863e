/*
 * Drives the on-screen multiplier feature of a multi-hand poker game and picks the win label shown
 * for each winning hand. OnEnable subscribes the handlers to messenger events and OnDisable
 * removes them. A trigger event spawns a bonus card animation over one card. A set event stores
 * the multiplier, pushes it to every bet hand, launches a flying X that Update slides left and
 * destroys, swaps in the matching multiplier sprite and rebroadcasts the total. Bet-preview, reset
 * and zero-deal-winnings events choose the background animation and center text from whether the
 * multiply bet is 1, and Awake fills the table that SelectWinIndicator reads.
 */
using UnityEngine;
using System.Collections.Generic;

public class STPEventListener : MonoBehaviour {
	public PackedSprite backgroundAnimation;
	/// <summary>
	/// Subtracted from the static sprite's x in Start to get the x past which the flying X is
	/// destroyed.
	/// </summary>
	public float multiplyDistance = 100;
	/// <summary>
	/// Leftward speed of the flying X in world units per second, applied each frame in Update.
	/// </summary>
	public float flySpeed = 100;
	/// <summary>
	/// Placeholder multiplier sprite, shown only while the multiplier display is 1; its position is
	/// the spawn point for both the numbered multiplier prefabs and the flying X.
	/// </summary>
	public PackedSprite multiplyStatic;
	public PackedSprite multiplyAnimated;

	/// <summary>
	/// Prefabs chosen by AnimateBonusMultiply for multipliers 2, 3, 4, 5, 8 and 10 respectively.
	/// </summary>
	public PackedSprite Multiply2;
	public PackedSprite Multiply3;
	public PackedSprite Multiply4;
	public PackedSprite Multiply5;
	public PackedSprite Multiply8;
	public PackedSprite Multiply10;

	public HandInterfaceBehaviour mainHandInterface;
	public STPBonusCardAnimationController bonusCardAnimation;

	/// <summary>
	/// Subtracted from the card button's z when placing the bonus card animation.
	/// </summary>
	public float MultiplyZOffset = 20;
	public float flyXZOffset = 20;
	
	/// <summary>
	/// Added to the background's x to give the bonus card its triggerX; xDestroyOffset gives
	/// destroyX the same way.
	/// </summary>
	public float xHitOffset = 0;
	public float xDestroyOffset = 0;

	public SpriteText centerMessage;

	/// <summary>
	/// Center text used when the multiply bet is 1; otherwise PlayXCreditMessage is used.
	/// </summary>
	public string BetMaxMessage;
	/// <summary>
	/// Stays empty until Start builds it, so a handler that runs before Start shows an empty center
	/// message.
	/// </summary>
	protected string PlayXCreditMessage=string.Empty;

	/// <summary>
	/// The numbered multiplier sprite currently on screen; case 1 sets it to null because the
	/// static placeholder is shown instead.
	/// </summary>
	protected PackedSprite multiplySpriteInstance;
	protected STPBonusCardAnimationController bonusCardInstance;
	/// <summary>
	/// Non-null only while the X is flying; Update treats null as nothing to move.
	/// </summary>
	protected PackedSprite multiplyXInstance;
	
	/// <summary>
	/// Last value applied by OnSetMultiplier; ResetMultiplier reads it to decide whether to play
	/// the reset animation.
	/// </summary>
	protected int multiplier=1;
	private float multiplyFlyX;

	/// <summary>
	/// Maps a getKey string to the index passed to SetCurrentHandIndicator; filled once in Awake.
	/// </summary>
	protected Dictionary<string, int> winIndexDictionary = new Dictionary<string, int>();
	






	/// <summary>
	/// Destroying the previous instance first keeps at most one numbered sprite on screen. Hiding
	/// the placeholder before the switch means only case 1 shows it again; a value with no case,
	/// such as 6, leaves the placeholder hidden and creates no new sprite.
	/// </summary>
	protected virtual void AnimateBonusMultiply(int multiply)
	{
		if(multiplySpriteInstance!=null) Destroy(multiplySpriteInstance.gameObject);

		multiplyStatic.Hide(true);
		switch(multiply)
		{
		case 2:
			multiplySpriteInstance = Instantiate(Multiply2) as PackedSprite;
			// Parenting to this object keeps the spawned sprite moving with the listener; position
			// is then set in world space to sit exactly on the placeholder.
			multiplySpriteInstance.transform.parent = this.transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 3:
			multiplySpriteInstance = Instantiate(Multiply3) as PackedSprite;
			multiplySpriteInstance.transform.parent = this.transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 4:
			multiplySpriteInstance = Instantiate(Multiply4) as PackedSprite;
			multiplySpriteInstance.transform.parent = this.transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 5:
			multiplySpriteInstance = Instantiate(Multiply5) as PackedSprite;
			multiplySpriteInstance.transform.parent = this.transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 8:
			multiplySpriteInstance = Instantiate(Multiply8) as PackedSprite;
			multiplySpriteInstance.transform.parent = this.transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 10:
			multiplySpriteInstance = Instantiate(Multiply10) as PackedSprite;
			multiplySpriteInstance.transform.parent = this.transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 1:
			multiplyStatic.Hide(false);
			multiplySpriteInstance=null;
			break;
		}
	}

	/// <summary>
	/// Replaces any bonus card still on screen, then places the new one over the card button at
	/// index data.card, pulled back by MultiplyZOffset. Copying the button's lossyScale into
	/// localScale makes the unparented card match the button's world size. Example: background x 0,
	/// xHitOffset 5 and xDestroyOffset 40 give triggerX 5 and destroyX 40.
	/// </summary>
	private void OnTriggerMultiplier(STPCardMultiply data)
	{
		if(bonusCardInstance!=null) Destroy(bonusCardInstance.gameObject); 
		Debug.Log("Trigger multiplier "+data.multiply);
		bonusCardInstance = Instantiate(bonusCardAnimation) as STPBonusCardAnimationController;
		bonusCardInstance.ChooseMultiply(data.multiply);
		// data.card indexes CardButtons directly, so an index outside that array throws here.
		Vector3 position = mainHandInterface.CardButtons[data.card].transform.position;
		position.z-=MultiplyZOffset;
		bonusCardInstance.transform.position = position;
		bonusCardInstance.transform.localScale = mainHandInterface.CardButtons[data.card].transform.lossyScale;

		bonusCardInstance.triggerX = backgroundAnimation.transform.position.x+xHitOffset;
		bonusCardInstance.destroyX = backgroundAnimation.transform.position.x+xDestroyOffset;
	}

	/// <summary>
	/// Hides the placeholder, plays the hit clip and spawns the flying X at the placeholder's
	/// position and rotation, moved back by flyXZOffset in z.
	/// </summary>
	protected void SpawnFlyingX()
	{
		multiplyStatic.Hide(true);
		STPAudioManager.PlayMultiplyXHitClip();

		Vector3 position = multiplyStatic.transform.position;
		position.z-=flyXZOffset;
		multiplyXInstance = Instantiate(multiplyAnimated, position, multiplyStatic.transform.rotation) as PackedSprite;
		multiplyXInstance.transform.parent=this.transform;
	}

	/// <summary>
	/// Only hands 0 through GetHandsBet()-1 receive the multiplier. SpawnFlyingX hides the
	/// placeholder before AnimateBonusMultiply runs, so a multiply of 1 ends with the placeholder
	/// visible again. Example: multiply 4 with three hands bet sets 4 on hands 0 to 2, launches the
	/// X, shows the Multiply4 sprite and broadcasts 4.
	/// </summary>
	protected virtual void OnSetMultiplier(int multiply)
	{
		Debug.Log("Set Multiplier " +multiply);
		multiplier = multiply;
		for(int i=0; i<DealingSystem.GetInstance().GetHandsBet(); i++)
		{
			DealingSystem.GetInstance().Hands[i].SetHandMultiplier(multiply);
		}
		SpawnFlyingX();
		// Dropping the reference without destroying the card means the next trigger will not
		// destroy this animation.
		bonusCardInstance = null;
		AnimateBonusMultiply(multiply);
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPSetTotalMultiplier, multiplier);
	}

	/// <summary>
	/// The float argument is ignored. The cast assumes the betting system is an
	/// STPHandBettingSystem; if it is not, the cast yields null and the call throws. Both branches
	/// reset the display to the placeholder; only the background animation index and center text
	/// differ.
	/// </summary>
	protected virtual void OnUpdateBetPreviews(float f)
	{
		if (
						((BettingSystem.GetInstance()) as STPHandBettingSystem).GetMultiplyBet()==1)
		{
			backgroundAnimation.PlayAnim(1);
			AnimateBonusMultiply	(1);
			if(centerMessage!=null) centerMessage.Text = BetMaxMessage;
		}
		else
		{
			backgroundAnimation.PlayAnim(0);
			AnimateBonusMultiply	(1);
			if(centerMessage!=null) centerMessage.Text = PlayXCreditMessage;
		}
	}

	private void OnTriggerMultiplier(int multiply)
	{
	}

	/// <summary>
	/// Every key uses hand count 0, so one table serves all hand counts. Hand types shared by
	/// several games map to the same index, for example StraightFlush to 15. Dictionary.Add throws
	/// on a duplicate key, so each pair may appear once. A result with no entry, such as TwoPair
	/// under Deuces, makes the lookup in SelectWinIndicator throw.
	/// </summary>
	protected virtual void  Awake()
	{
		

		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks,0,EvalManagerBehaviour.HandResultType.RoyalFlush), 3);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks,0,EvalManagerBehaviour.HandResultType.StraightFlush), 15);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks,0,EvalManagerBehaviour.HandResultType.FourOfAKind), 1);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks,0,EvalManagerBehaviour.HandResultType.FullHouse), 9);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks,0,EvalManagerBehaviour.HandResultType.Flush), 10);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks,0,EvalManagerBehaviour.HandResultType.Straight), 11);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks,0,EvalManagerBehaviour.HandResultType.ThreeOfAKind), 12);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks,0,EvalManagerBehaviour.HandResultType.TwoPair), 13);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Jacks,0,EvalManagerBehaviour.HandResultType.JacksOrBetter), 14);
		
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe,0,EvalManagerBehaviour.HandResultType.RoyalFlush), 3);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe,0,EvalManagerBehaviour.HandResultType.StraightFlush), 15);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe,0,EvalManagerBehaviour.HandResultType.FourOfAKind), 1);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe,0,EvalManagerBehaviour.HandResultType.FullHouse), 9);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe,0,EvalManagerBehaviour.HandResultType.Flush), 10);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe,0,EvalManagerBehaviour.HandResultType.Straight), 11);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe,0,EvalManagerBehaviour.HandResultType.ThreeOfAKind), 12);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe,0,EvalManagerBehaviour.HandResultType.TwoPair), 13);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.BonusDeluxe,0,EvalManagerBehaviour.HandResultType.JacksOrBetter), 14);
		
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus,0,EvalManagerBehaviour.HandResultType.RoyalFlush), 3);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus,0,EvalManagerBehaviour.HandResultType.StraightFlush), 15);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus,0,EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 6);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus,0,EvalManagerBehaviour.HandResultType.FourOfAKind_234), 5);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus,0,EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 1);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus,0,EvalManagerBehaviour.HandResultType.FullHouse), 9);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus,0,EvalManagerBehaviour.HandResultType.Flush), 10);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus,0,EvalManagerBehaviour.HandResultType.Straight), 11);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus,0,EvalManagerBehaviour.HandResultType.ThreeOfAKind), 12);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus,0,EvalManagerBehaviour.HandResultType.TwoPair), 13);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Bonus,0,EvalManagerBehaviour.HandResultType.JacksOrBetter), 14);
		
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus,0,EvalManagerBehaviour.HandResultType.RoyalFlush), 3);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus,0,EvalManagerBehaviour.HandResultType.StraightFlush), 15);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus,0,EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker), 4);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus,0,EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker), 2);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus,0,EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 6);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus,0,EvalManagerBehaviour.HandResultType.FourOfAKind_234), 5);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus,0,EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 1);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus,0,EvalManagerBehaviour.HandResultType.FullHouse), 9);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus,0,EvalManagerBehaviour.HandResultType.Flush), 10);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus,0,EvalManagerBehaviour.HandResultType.Straight), 11);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus,0,EvalManagerBehaviour.HandResultType.ThreeOfAKind), 12);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus,0,EvalManagerBehaviour.HandResultType.TwoPair), 13);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleDoubleBonus,0,EvalManagerBehaviour.HandResultType.JacksOrBetter), 14);

		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus,0,EvalManagerBehaviour.HandResultType.RoyalFlush), 3);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus,0,EvalManagerBehaviour.HandResultType.StraightFlush), 15);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus,0,EvalManagerBehaviour.HandResultType.FourOfAKind_Aces), 6);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus,0,EvalManagerBehaviour.HandResultType.FourOfAKind_234), 5);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus,0,EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK), 1);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus,0,EvalManagerBehaviour.HandResultType.FullHouse), 9);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus,0,EvalManagerBehaviour.HandResultType.Flush), 10);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus,0,EvalManagerBehaviour.HandResultType.Straight), 11);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus,0,EvalManagerBehaviour.HandResultType.ThreeOfAKind), 12);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus,0,EvalManagerBehaviour.HandResultType.TwoPair), 13);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.DoubleBonus,0,EvalManagerBehaviour.HandResultType.JacksOrBetter), 14);

		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces,0,EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild), 2);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces,0,EvalManagerBehaviour.HandResultType.FourW), 4);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces,0,EvalManagerBehaviour.HandResultType.RoyalFlush_Wild), 3);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces,0,EvalManagerBehaviour.HandResultType.FiveK), 5);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces,0,EvalManagerBehaviour.HandResultType.StraightFlush), 15);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces,0,EvalManagerBehaviour.HandResultType.FourOfAKind), 1);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces,0,EvalManagerBehaviour.HandResultType.FullHouse), 9);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces,0,EvalManagerBehaviour.HandResultType.Flush), 10);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces,0,EvalManagerBehaviour.HandResultType.Straight), 11);
		winIndexDictionary.Add(getKey(PublicConstants.GameType.Deuces,0,EvalManagerBehaviour.HandResultType.ThreeOfAKind), 12);
	}

	/// <summary>
	/// Start runs after Awake and OnEnable, so events handled before it see multiplyFlyX at 0 and
	/// an empty credit message. Example: placeholder x 300 and multiplyDistance 100 give
	/// multiplyFlyX 200; a maximum bet of 5 plus MultiplyMax 5 over 3 hands gives "Play 30
	/// Credits".
	/// </summary>
	protected virtual void  Start()
	{
		multiplyFlyX=multiplyStatic.transform.position.x-multiplyDistance;
		int maxBetPerHand = BettingSystem.GetInstance().MaximumBetPerHand + ((BettingSystem.GetInstance()) as STPHandBettingSystem).MultiplyMax;
		PlayXCreditMessage="Play "+DealingSystem.GetInstance().Hands.Length*maxBetPerHand+" Credits";
		if(centerMessage!=null) centerMessage.Text = PlayXCreditMessage;
	}

	/// <summary>
	/// Moves the X left by flySpeed times the frame time, e.g. 100 units per second over a 0.02
	/// second frame moves it 2 units, and destroys it once it passes multiplyFlyX.
	/// </summary>
	private void Update () 
	{
		if(multiplyXInstance==null) return;
		Vector3 position = multiplyXInstance.transform.position;
		position.x-=flySpeed*Time.deltaTime;
		multiplyXInstance.transform.position = position;

		if(position.x < multiplyFlyX)
		{
			Destroy(multiplyXInstance.gameObject);
			multiplyXInstance=null;
		}
	}

	/// <summary>
	/// Plays animation 2 only when a multiplier above 1 was in effect, then returns the stored
	/// value to 1. It does not reset the hands' multipliers or the multiplier sprite.
	/// </summary>
	protected virtual void ResetMultiplier(float f)
	{
		if(multiplier>1)
		{
			backgroundAnimation.PlayAnim(2);
		}
		multiplier=1;

		if (
			((BettingSystem.GetInstance()) as STPHandBettingSystem).GetMultiplyBet()==1)
		{
			if(centerMessage!=null) centerMessage.Text = BetMaxMessage;
		}
		else
		{
			if(centerMessage!=null) centerMessage.Text = PlayXCreditMessage;
		}
	}

	/// <summary>
	/// The bool argument is ignored. It picks the background animation the same way as
	/// OnUpdateBetPreviews but clears the center text instead of setting it.
	/// </summary>
	protected virtual void OnZeroDealWinnings(bool b)
	{
		if (
			((BettingSystem.GetInstance()) as STPHandBettingSystem).GetMultiplyBet()==1)
		{
			backgroundAnimation.PlayAnim(1);
			AnimateBonusMultiply	(1);
		}
		else
		{
			backgroundAnimation.PlayAnim(0);
			AnimateBonusMultiply	(1);
		}
		if(centerMessage!=null) centerMessage.Text = string.Empty;
	}

	/// <summary>
	/// Each listener added here is removed in OnDisable with the same delegate. The
	/// OnTriggerMultiplier passed here binds to the STPCardMultiply overload, matching the
	/// messenger's type parameter.
	/// </summary>
	protected virtual void OnEnable()
	{
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.STPSetMultiplier, OnSetMultiplier);
		Messenger<float>.AddListener(MessengerMessageType.UpdateBetPreviews, OnUpdateBetPreviews);
		PublicMessenger<STPCardMultiply>.AddListener(PublicMessengerMessageType.STPTriggerMultiplier, OnTriggerMultiplier);
		Messenger<bool>.AddListener(MessengerMessageType.ZeroDealWinnings, OnZeroDealWinnings);
		PublicMessenger<HandResultInfo>.AddListener(PublicMessengerMessageType.SelectWinIndicator, SelectWinIndicator);
		Messenger<float>.AddListener(MessengerMessageType.ResetAnyBetButtonPressed, ResetMultiplier);
	}

	protected virtual void OnDisable()
	{
		PublicMessenger<HandResultInfo>.RemoveListener(PublicMessengerMessageType.SelectWinIndicator, SelectWinIndicator);
		Messenger<bool>.RemoveListener(MessengerMessageType.ZeroDealWinnings, OnZeroDealWinnings);
		PublicMessenger<STPCardMultiply>.RemoveListener(PublicMessengerMessageType.STPTriggerMultiplier, OnTriggerMultiplier);
		Messenger<float>.RemoveListener(MessengerMessageType.UpdateBetPreviews, OnUpdateBetPreviews);
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.STPSetMultiplier, OnSetMultiplier);
		Messenger<float>.RemoveListener(MessengerMessageType.ResetAnyBetButtonPressed, ResetMultiplier);
	}


	/// <summary>
	/// Builds the key from the current pay table's game type with hand count 0, so it matches the
	/// keys added in Awake, and sends the index to the hand named by result.HandIndex.
	/// </summary>
	private void SelectWinIndicator(HandResultInfo result)
	{
		
		int winLabelIndex = winIndexDictionary[getKey(GameStateManagerBehaviour.GetPayTable().GetGameType(),0,result.Result)];

		print (">>>>>>>>>>>>>>>>>>>>>>>Win label index: "+winLabelIndex);

		DealingSystem.GetInstance().Hands[result.HandIndex].Interface.SetCurrentHandIndicator(winLabelIndex);
	}

	/// <summary>
	/// Concatenates enum names, adding the hand count only when it is above 0. Example: Jacks, 0
	/// and RoyalFlush give "JacksRoyalFlush"; Jacks, 3 and RoyalFlush give "Jacks3RoyalFlush".
	/// </summary>
	protected string getKey(PublicConstants.GameType gameType,int handCount, EvalManagerBehaviour.HandResultType handType)
	{
		string key = string.Empty;

		if(handCount>0)
		{
			key = gameType.ToString()+handCount.ToString()+handType.ToString();
		}
		else
		{
			key = gameType.ToString()+handType.ToString();
		}

		return key;
	}
}
