/*
 * Drives the multiplier display for a deal-and-draw variant, where a deal multiplier and a later
 * draw multiplier combine into one total. OnSetMultiplier reads the game state to decide which
 * portion a value belongs to. It then updates the bet hands, the labels and the center message,
 * calls AnimateBonusMultiply and broadcasts the total. A DSTPTriggerMultiplier message spawns a
 * bonus card animation over the triggering card. OnZeroDealWinnings and ResetMultiplier bring the
 * display and the multiplier back to 1.
 */
using UnityEngine;

public class DSTPEventListener : STPEventListener 
{
	/// <summary>
	/// Prefabs that AnimateBonusMultiply clones by value; together with Multiply2 to Multiply5,
	/// Multiply8 and Multiply10 they match the case labels 2 to 16 and 18 to 20.
	/// </summary>
	public PackedSprite Multiply6;
	public PackedSprite Multiply7;
	public PackedSprite Multiply9;
	public PackedSprite Multiply11;
	public PackedSprite Multiply12;
	public PackedSprite Multiply13;
	public PackedSprite Multiply14;
	public PackedSprite Multiply15;
	public PackedSprite Multiply16;
	public PackedSprite Multiply18;
	public PackedSprite Multiply19;
	public PackedSprite Multiply20;
	
	/// <summary>
	/// Breakdown panel shown with DealLabel and DrawLabel; it is hidden at start and on zero deal
	/// winnings, and shown only when a draw multiplier is added onto a deal multiplier above 1.
	/// </summary>
	public PackedSprite DealDrawBox;
	public SpriteText DealLabel;
	public SpriteText DrawLabel;
	
	protected override void Start()
	{
		base.Start();
		DealLabel.Text = "DEAL 1X";
		DrawLabel.Text = "DRAW 0X";
		HideDealDrawBox(true);
	}
	
	/// <summary>
	/// Multiply bets 1 and 2 play background animation 1 and leave the multiplier graphic as it is,
	/// differing only in the message. Any other multiply bet plays animation 0 and resets the
	/// graphic to the 1 state.
	/// </summary>
	protected override void OnUpdateBetPreviews(float f)
	{
		if((BettingSystem.GetInstance() as STPHandBettingSystem).GetMultiplyBet () == 1)
		{
			backgroundAnimation.PlayAnim(1);
			if(centerMessage != null)
				centerMessage.Text = PlayXCreditMessage;
		}
		else if((BettingSystem.GetInstance() as STPHandBettingSystem).GetMultiplyBet () == 2)
		{
			backgroundAnimation.PlayAnim(1);
			if(centerMessage != null)
				centerMessage.Text = BetMaxMessage;
		}
		else
		{
			backgroundAnimation.PlayAnim(0);
			AnimateBonusMultiply(1);
			
			if(centerMessage != null)
				centerMessage.Text = PlayXCreditMessage;
		}
	}
	
	/// <summary>
	/// Every call first destroys the previous clone and hides the static sprite, so at most one
	/// multiplier graphic is left. A value with a case then gets a fresh clone of its prefab. Value
	/// 1 shows the static sprite again and drops the clone reference. A value with no case leaves
	/// both hidden.
	/// </summary>
	protected override void AnimateBonusMultiply(int multiply)
	{
		if(multiplySpriteInstance != null)
			Destroy(multiplySpriteInstance.gameObject);
		
		multiplyStatic.Hide(true);
		
		switch(multiply)
		{
		case 2:
			multiplySpriteInstance = Instantiate(Multiply2) as PackedSprite;
			// Parenting first and then copying the world position puts the clone exactly over the
			// static sprite, whatever this object's own offset is.
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 3:
			multiplySpriteInstance = Instantiate(Multiply3) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 4:
			multiplySpriteInstance = Instantiate(Multiply4) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 5:
			multiplySpriteInstance = Instantiate(Multiply5) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 6:
			multiplySpriteInstance = Instantiate(Multiply6) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 7:
			multiplySpriteInstance = Instantiate(Multiply7) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 8:
			multiplySpriteInstance = Instantiate(Multiply8) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 9:
			multiplySpriteInstance = Instantiate(Multiply9) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 10:
			multiplySpriteInstance = Instantiate(Multiply10) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 11:
			multiplySpriteInstance = Instantiate(Multiply11) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 12:
			multiplySpriteInstance = Instantiate(Multiply12) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 13:
			multiplySpriteInstance = Instantiate(Multiply13) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 14:
			multiplySpriteInstance = Instantiate(Multiply14) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 15:
			multiplySpriteInstance = Instantiate(Multiply15) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 16:
			multiplySpriteInstance = Instantiate(Multiply16) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 18:
			multiplySpriteInstance = Instantiate(Multiply18) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 19:
			multiplySpriteInstance = Instantiate(Multiply19) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
		case 20:
			multiplySpriteInstance = Instantiate(Multiply20) as PackedSprite;
			multiplySpriteInstance.transform.parent = transform;
			multiplySpriteInstance.transform.position = multiplyStatic.gameObject.transform.position;
			break;
			
		case 1:
			multiplyStatic.Hide(false);
			multiplySpriteInstance = null;
			break;
		}
	}
	
	/// <summary>
	/// In the Dealing state the value replaces the current multiplier. In any other state it is the
	/// draw part and is combined with the deal part. Either way the result goes to the first
	/// GetHandsBet hands, the graphic and the STPSetTotalMultiplier broadcast.
	/// </summary>
	protected override void OnSetMultiplier(int multiply)
	{
		//We're in the deal portion
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing)
		{
			for(int i = 0; i < DealingSystem.GetInstance().GetHandsBet(); i++)
			{
				DealingSystem.GetInstance().Hands[i].SetHandMultiplier(multiply);
			}
			multiplier = multiply;
			
			DealLabel.Text = "DEAL " + multiply.ToString() + "X";
			
			if(centerMessage != null)
				centerMessage.Text = "DEAL: " + multiply + "X";
			
			if(multiplier != 20)
				SpawnFlyingX();
		}
		//Drawing portion of game
		else
		{
			DrawLabel.Text = "DRAW " + multiply.ToString() + "X";
			
			// A deal part of 1 is replaced rather than added to, so deal 1X and draw 5X give a
			// total of 5, not 6, and the breakdown panel stays hidden.
			if(multiplier == 1)
			{
				if(centerMessage != null)
					centerMessage.Text = "DEAL: 1X DRAW:" + multiply.ToString() + "X";
				
				multiplier = multiply;
				
				SpawnFlyingX();
			}
			else
			{
				if(centerMessage != null)
					centerMessage.Text = "DEAL: " + multiplier + "X DRAW:" + multiply.ToString() + "X";
				
				// Otherwise the parts add: deal 4X and draw 3X give a total of 7, the message
				// reads "DEAL: 4X DRAW:3X" and the panel is shown.
				multiplier += multiply;
				
				HideDealDrawBox(false);
			}
			
			// The draw branch reapplies the combined total, not the draw value, to each bet hand.
			for(int i = 0; i < DealingSystem.GetInstance().GetHandsBet(); i++)
			{
				DealingSystem.GetInstance().Hands[i].SetHandMultiplier(multiplier);
			}
		}
		AnimateBonusMultiply(multiplier);
		if(multiplier == 20)
			multiplyStatic.Hide(true);
		// Only the reference is cleared, so the next OnDSTPTriggerMultiplier will not destroy the
		// animation that was spawned before this point.
		bonusCardInstance = null;
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPSetTotalMultiplier, multiplier);
	}
	
	protected override void OnEnable()
	{
		base.OnEnable();
		
		PublicMessenger <STPCardMultiply>.AddListener(PublicMessengerMessageType.DSTPTriggerMultiplier, OnDSTPTriggerMultiplier);
	}
	
	/// <summary>
	/// Unsubscribing before base.OnDisable mirrors the order in OnEnable, so the handler is only
	/// registered while this component is enabled.
	/// </summary>
	protected override void OnDisable()
	{
		PublicMessenger <STPCardMultiply>.RemoveListener(PublicMessengerMessageType.DSTPTriggerMultiplier, OnDSTPTriggerMultiplier);

		base.OnDisable();
	}
	
	/// <summary>
	/// All three branches reset the graphic to the 1 state; only the background animation differs,
	/// 1 for multiply bets 1 and 2 and 0 otherwise. Labels and the panel then return to their start
	/// values.
	/// </summary>
	protected override void OnZeroDealWinnings(bool b)
	{
		if((BettingSystem.GetInstance() as STPHandBettingSystem).GetMultiplyBet() == 1)
		{
			backgroundAnimation.PlayAnim(1);
			AnimateBonusMultiply(1);
		}
		else if((BettingSystem.GetInstance() as STPHandBettingSystem).GetMultiplyBet() == 2)
		{
			backgroundAnimation.PlayAnim(1);
			AnimateBonusMultiply(1);
		}
		else
		{
			backgroundAnimation.PlayAnim(0);
			AnimateBonusMultiply(1);
		}
		
		if(centerMessage != null)
			centerMessage.Text = string.Empty;
		
		DealLabel.Text = "DEAL 1X";
		DrawLabel.Text = "DRAW 0X";
		
		HideDealDrawBox(true);
	}
	
	/// <summary>
	/// Animation 2 plays only when a multiplier above 1 was in effect; otherwise the message is
	/// chosen by the multiply bet. The multiplier ends at 1 in every case.
	/// </summary>
	protected override void ResetMultiplier(float f)
	{
		if(multiplier > 1)
		{
			backgroundAnimation.PlayAnim(2);
		}
		else if((BettingSystem.GetInstance() as STPHandBettingSystem).GetMultiplyBet() == 2)
		{
			if(centerMessage != null)
				centerMessage.Text = BetMaxMessage;
		}
		else
		{
			if(centerMessage != null)
				centerMessage.Text = PlayXCreditMessage;
		}
		multiplier = 1;
	}
	
	/// <summary>
	/// Replaces any previous bonus card animation with a new one over the card button at data.card,
	/// so data.card must index mainHandInterface.CardButtons. The clone is moved 20 units lower on
	/// z and given the button's world scale. Its x thresholds are world positions taken from the
	/// background animation plus the two offsets.
	/// </summary>
	private void OnDSTPTriggerMultiplier(STPCardMultiply data)
	{
		if(bonusCardInstance != null)
			Destroy(bonusCardInstance.gameObject);
		
		bonusCardInstance = Instantiate(bonusCardAnimation) as STPBonusCardAnimationController;
		
		Vector3 pos = mainHandInterface.CardButtons[data.card].transform.position;
		
		pos.z -= 20;
		
		bonusCardInstance.transform.position = pos;
		bonusCardInstance.transform.localScale = mainHandInterface.CardButtons[data.card].transform.lossyScale;
		
		bonusCardInstance.triggerX = backgroundAnimation.transform.position.x + xHitOffset;
		bonusCardInstance.destroyX = backgroundAnimation.transform.position.x + xDestroyOffset;
		
		bonusCardInstance.ChooseMultiply(data.multiply);
		
		Debug.Log("DSTP Trigger Multiplier " + data.multiply + " Destroy set to " + bonusCardInstance.destroyX);
	}
	
	/// <summary>
	/// Passing true hides both labels and the box, and passing false shows all three together.
	/// </summary>
	protected void HideDealDrawBox(bool b)
	{
		DealLabel.Hide(b);
		DrawLabel.Hide(b);
		
		DealDrawBox.Hide(b);
	}
}
