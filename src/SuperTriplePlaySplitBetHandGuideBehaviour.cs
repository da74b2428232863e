/*
 * Fills a split-bet paytable row's winnings labels, each written to both a standard and a bonus
 * copy, and picks which background to show. UpdatePaytable uses the single panel when there is one
 * bet or the first bet is zero, and the double panel otherwise. Each Show method hides both
 * backgrounds of its pair, then enables the bonus one when a checked bet equals 6.
 */
using UnityEngine;

public class SuperTriplePlaySplitBetHandGuideBehaviour : SplitBetHandGuideBehaviour
{
	public SpriteText EqualLabelBonus;
	public PackedSprite EqualBGBonus;
	
	public SpriteText HighBetLabelBonus;
	public SpriteText LowBetLabelBonus;
	public PackedSprite SplitBGBonus;
	
	/// <summary>
	/// Example: Bets {2,5} shows the double panel, with the high labels from Bets[1]=5 and the low
	/// labels from Bets[0]=2, while Bets {0,5} shows the single panel with the winnings for 5.
	/// </summary>
	public override void UpdatePaytable(int[] Bets,PayTableBehaviour PayTable,int[] CalculateBets)
	{
		if(Bets.Length == 1)
		{
			HideDoublePanel();
			ShowSinglePanel(Bets);
			
			EqualLabel.Text = PayTable.CalculateWinnings(Hand,Bets[0]).ToString();
			EqualLabelBonus.Text = PayTable.CalculateWinnings(Hand,Bets[0]).ToString();
		}
		else
		{
			if(Bets[0] == 0)
			{
				HideDoublePanel();
				ShowSinglePanel(Bets);
				
				EqualLabel.Text = PayTable.CalculateWinnings(Hand,Bets[1]).ToString();
				EqualLabelBonus.Text = PayTable.CalculateWinnings(Hand,Bets[1]).ToString();
			}
			else
			{
				HideSinglePanel();
				ShowDoublePanel(Bets);
				
				HighBetLabel.Text = PayTable.CalculateWinnings(Hand,Bets[1]).ToString();
				HighBetLabelBonus.Text = PayTable.CalculateWinnings(Hand,Bets[1]).ToString();
				if(Bets[0] == 0)
				{
					LowBetLabel.Text = "0";
					LowBetLabelBonus.Text = "0";
				}
				else
				{
					LowBetLabel.Text = PayTable.CalculateWinnings(Hand,Bets[0]).ToString();
					LowBetLabelBonus.Text = PayTable.CalculateWinnings(Hand,Bets[0]).ToString();
				}
			}
		}
		
	}
	
	public void HideDoublePanel()
	{
		SplitBG.gameObject.SetActiveRecursively(false);
		SplitBGBonus.gameObject.SetActiveRecursively(false);
	}
	
	public void ShowDoublePanel(int[] Bets)
	{
		// Clearing both backgrounds first leaves exactly one of the pair active after the choice
		// below.
		HideDoublePanel();
		if(Bets[0] != 6 && Bets[1] != 6)
		{
			SplitBG.gameObject.SetActiveRecursively(true);
		}
		else
		{
			SplitBGBonus.gameObject.SetActiveRecursively(true);
		}
	}
	
	public void HideSinglePanel()
	{
		EqualBG.gameObject.SetActiveRecursively(false);
		EqualBGBonus.gameObject.SetActiveRecursively(false);
	}
	
	public void ShowSinglePanel(int[] Bets)
	{
		HideSinglePanel();
		if(Bets[0] != 6)
		{
			EqualBG.gameObject.SetActiveRecursively(true);
		}
		else
		{
			EqualBGBonus.gameObject.SetActiveRecursively(true);
		}
	}
}
