/*
 * Tracks the bonus multiplier on the play screen as multiplier events arrive. In the Dealing state
 * a new value replaces the multiplier. Later, a draw value either replaces a multiplier of 1 or is
 * added to it, and the result is pushed to every bet hand and broadcast as the total. Zero deal
 * winnings clear both labels and pick a background animation from the bet's multiply setting.
 */
using UnityEngine;

public class iPhoneDSTPEventListener : DSTPEventListener 
{
	override protected void Start()
	{
		base.Start();
		DealLabel.Text = string.Empty;
		DrawLabel.Text = string.Empty;
	}
	
	override protected void OnSetMultiplier(int	multiply)
	{
		
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing)
		{
			DrawLabel.Text = string.Empty;

			for(int i=0; i<DealingSystem.GetInstance().GetHandsBet(); i++)
			{
				DealingSystem.GetInstance().Hands[i].SetHandMultiplier(multiply);
			}
			
			multiplier = multiply;
			if(multiply != 1)
				DealLabel.Text = "DEAL " + multiply.ToString() + "X";
			else
				DealLabel.Text = string.Empty;
			
			if(centerMessage != null)
				centerMessage.Text = "DEAL: " + multiply + "X";
			
			// The flying X is skipped only when the deal value is exactly 20.
			if(multiplier != 20)
				SpawnFlyingX();

			
			if(multiplier != 1)
				HideDealDrawBox(false);
			
		}
		else
		{
			if(multiply != 1)
			{
				DrawLabel.Text = "DRAW " + multiply.ToString() + "X";
			}
			else
				DrawLabel.Text = string.Empty;
			
			// Example: deal 3X then draw 2X gives 3 + 2 = 5, while deal 1X then draw 2X gives 2,
			// not 3.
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
					centerMessage.Text = "DEAL: " + multiplier +"X DRAW:"  + multiply.ToString() + "X";
				
				multiplier += multiply;
				
				HideDealDrawBox(false);
			}
			
			// set the player's deal and draw cards to the new multiplier value
			for(int i=0; i<DealingSystem.GetInstance().GetHandsBet(); i++)
			{
				DealingSystem.GetInstance().Hands[i].SetHandMultiplier(multiplier);
			}
			
			if(multiplier > 1)
			{
				HideDealDrawBox(false);				
			}
		}
			
		AnimateBonusMultiply(multiplier);
		// At a total of exactly 20 the static multiply display is hidden.
		if(multiplier == 20)
			multiplyStatic.Hide(true);
		
		bonusCardInstance = null;
		
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.STPSetTotalMultiplier, multiplier);
	}
	
	override protected void OnZeroDealWinnings(bool b)
	{
		// Multiply bets of 1 and 2 both play animation 1, and any other value plays animation 0.
		// Every branch resets the bonus display to 1.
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
		
		DealLabel.Text = string.Empty;
		DrawLabel.Text = string.Empty;
		
		HideDealDrawBox(true);
	}
}
