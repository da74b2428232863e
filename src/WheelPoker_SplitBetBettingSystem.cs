/*
 * Betting rules for the split-bet game: it starts with SetBetState(false, 1, 1) and turns the stop
 * light off when every available hand's standard bet is maxed but some bonus bet is not.
 */
using UnityEngine;

public class WheelPoker_SplitBetBettingSystem : SplitBetBettingSystem
{
	protected override void OnStart ()
	{
		SetBetState(false, 1, 1);
	}
	
	
	protected override void LookForNonBonusStopLight (bool b)
	{
		bool standardMaxed = true;
		bool bonusMaxed = true;
		
		for(int i = 0; i < GetNumberOfHandsAvailable(); i++)
		{
			if(Bets[i] < MaximumBetPerHand)
				standardMaxed = false;
			
			if(BonusBets[i] < BonusBetPerHand)
				bonusMaxed = false;
		}
		
		if( standardMaxed == true && bonusMaxed == false)
		{
			Messenger<bool>.Broadcast(MessengerMessageType.EnableStopLight, false);
		}
	}
	
	
	public override bool MustUpdateBetNumbers ()
	{
		return true;
	}
}
