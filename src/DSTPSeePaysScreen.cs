/*
 * Adds a bonus count on top of the per-hand bet in the pay-table controls. BetUp raises Bet to
 * MaximumBetPerHand before adding Bonus up to MultiplyMax, and BetDown removes Bonus before
 * lowering Bet.
 */
using UnityEngine;

public class DSTPSeePaysScreen : STPSeePaysScreen 
{
	public SpriteText TotalBetLabel;	
	public SpriteText BonusBetLabel;
	
	private int Bonus;
	
	private STPHandBettingSystem STPBetting;
	
	protected override void BetUp()
	{
		// The top is both counters at their maxima; with MaximumBetPerHand 5 and MultiplyMax 2 the
		// total label stops at 7.
		if(Bet == STPBetting.MaximumBetPerHand && Bonus == STPBetting.MultiplyMax)
			return;
		
		AudioManagerBehaviour.PlayButtonClick();
		
		if(Bet < STPBetting.MaximumBetPerHand)
		{
			// RedColumns is indexed by Bet - 1, so the highlight moves one column with each step.
			RedColumns[Bet - 1].Hide(true);
			Bet++;
			RedColumns[Bet - 1].Hide(false);	
		}
		else
			Bonus++;
		
		if(Bet > 1)
			betDownButton.Hide(false);

		if(Bet == STPBetting.MaximumBetPerHand && Bonus == STPBetting.MultiplyMax)
		{
			betUpButton.Hide(true);	
		}
		
		BonusBetLabel.Text = Bonus.ToString();
		BetLabel.Text = Bet.ToString();
		TotalBetLabel.Text = (Bet + Bonus).ToString();
	}
	
	protected override void BetDown()
	{
		if(Bet == 1)
			return;
		
		AudioManagerBehaviour.PlayButtonClick();
		
		if(Bonus > 0)
			Bonus--;
		else
		{
			RedColumns[Bet - 1].Hide(true);
			Bet--;
			RedColumns[Bet - 1].Hide(false);
		}
		
		if(Bet == 1)
		{
			betDownButton.Hide(true);	
			betUpButton.Hide(false);
		}
		else if(Bonus < STPBetting.MultiplyMax)
		{
			betUpButton.Hide(false);	
		}
		
		BonusBetLabel.Text = Bonus.ToString();
		BetLabel.Text = Bet.ToString();
		TotalBetLabel.Text = (Bet + Bonus).ToString();
	}
	
	protected override void Open(float f)
	{
		base.Open(f);
		
		BonusBetLabel.Text = Bonus.ToString();
		BetLabel.Text = Bet.ToString();
		TotalBetLabel.Text = (Bet + Bonus).ToString();
	}
	
	void Start ()
	{
		// STPBetting is only set here, so BetUp and BetDown need Start to have run first.
		STPBetting = BettingSystem.GetInstance() as STPHandBettingSystem;
	}
}
