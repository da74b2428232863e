/*
 * A pay-table view whose last visible column always shows the payout for NumColumns + 1 coins,
 * while the other columns show consecutive bets and slide. BetUp and BetDown are rewritten so that
 * the red highlight, iBet and the shift passed to PopulateNumbers stay consistent with this
 * layout. They share iBet, bBonus, CurrentPT and RedColumns with the base class.
 */
using UnityEngine;
using CompType = System.Int64;

public class FixedColumnSeePayTableInterfaceBehaviour : NewSeePayTableInterfaceBehaviour
{
	/// <summary>
	/// With five columns, shift 0 shows 1–4 coins and then 6, and shift 1 shows 2–5 and then 6.
	/// </summary>
	protected override void PopulateNumbers(PayTableBehaviour PayTable, int iShift)
	{
		foreach (SeePayTableRowBehaviour row in Rows)
		{
			for (int iColumn = 0; iColumn < NumColumns; ++iColumn)
			{
				if (iColumn == (NumColumns - 1))
				{
					row.Labels[iColumn].Text = PayTable.CalculateWinnings(row.Hand, iColumn + 2).ToString();
				}
				else
				{
					row.Labels[iColumn].Text = PayTable.CalculateWinnings(row.Hand, iColumn + 1 + iShift).ToString();
				}
			}
		}
	}
	
	/// <summary>
	/// Plays the click, hides the view and unpauses the game that Open paused.
	/// </summary>
	private void Return()
	{
		AudioManagerBehaviour.PlayButtonClick();
		Close();
		GameStateManagerBehaviour.Unpause();
	}
	
	/// <summary>
	/// Traced with five columns and six bets: bets 1–4 move the highlight over columns 0–3. Going
	/// to bet 5 shifts the sliding columns to 2–5 and keeps the highlight on column 3. Going to bet
	/// 6 moves the highlight onto the fixed last column.
	/// </summary>
	protected override void BetUp()
	{
		if (iBet < (NumColumns - 2))
		{
			AudioManagerBehaviour.PlayButtonClick();
			
			RedColumns[iBet].Hide(true);
			++iBet;
			RedColumns[iBet].Hide(false);
			
			if(bNewLineInBetText) BetLabel.Text = "Bet\n" + (iBet + 1);
			else BetLabel.Text = "Bet " + (iBet + 1);
		}	    
		else if ( iBet < (NumVirtualColumns - 1) )
		{
			if( iBet == 4 )
			{
				PopulateNumbers(CurrentPT, NumColumns - iBet);
				RedColumns[iBet-1].Hide(true);
				RedColumns[iBet].Hide(false);
				
			}
			else{
				PopulateNumbers(CurrentPT, NumColumns - iBet - 1);
			}
			AudioManagerBehaviour.PlayButtonClick();
			++iBet;
			if(bNewLineInBetText) BetLabel.Text = "Bet\n" + (iBet + 1);
			else BetLabel.Text = "Bet " + (iBet + 1);
		}
		else if ( BonusRow != null )
		{
			this.bBonus = true;
			BonusRedColumn.Hide(false);
			
			AudioManagerBehaviour.PlayButtonClick();
			if(bNewLineInBetText) BetLabel.Text = "Bet\n" + (iBet + BettingSystem.GetInstance().BonusBetPerHand + 1);
			else BetLabel.Text = "Bet " + (iBet + BettingSystem.GetInstance().BonusBetPerHand + 1);
		}
		
		if (iBet == NumVirtualColumns - 1 )
		{
			if ( BonusRow == null || bBonus )
			{
				BetUpButton.Hide(true);
			}
		}
		
		if (iBet == 1)
		{
			BetDownButton.Hide(false);
		}
	}
	
	protected override void BetDown()
	{
		if (iBet > 0)
		{			
			if ( bBonus )
			{
				bBonus = false;
				BonusRedColumn.Hide(true);
				
				AudioManagerBehaviour.PlayButtonClick();
				if(bNewLineInBetText) BetLabel.Text = "Bet\n" + (iBet + 1);
				else BetLabel.Text = "Bet " + (iBet + 1);
			}
			else{
				Debug.Log("iBet:" + iBet);
				Debug.Log("Num Columns:" + NumColumns);
				if( iBet < NumColumns ){
					
					AudioManagerBehaviour.PlayButtonClick();
					
					// Leaving bet 5 restores shift 0. The highlight was already on column 3, so
					// hiding column 4 changes nothing visible.
					if( iBet == 4 )
					{
						PopulateNumbers( CurrentPT, 0 );
					}
					RedColumns[iBet].Hide(true);
					--iBet;
					RedColumns[iBet].Hide(false);
					if(bNewLineInBetText) BetLabel.Text = "Bet\n" + (iBet + 1);
					else BetLabel.Text = "Bet " + (iBet + 1);
				}else{
					// Going from bet 6 back to bet 5 restores shift 1 and moves the highlight from
					// the fixed column back to column 3.
					PopulateNumbers( CurrentPT, NumColumns - iBet + 1);
					AudioManagerBehaviour.PlayButtonClick();
					
					RedColumns[iBet-1].Hide(true);
					--iBet;
					RedColumns[iBet-1].Hide(false);
					if(bNewLineInBetText) BetLabel.Text = "Bet\n" + (iBet + 1);
					else BetLabel.Text = "Bet " + (iBet + 1);
				}
			}
		}
		
		if (iBet == 0)
		{
			BetDownButton.Hide(true);
		}
		
		BetUpButton.Hide(false);
	}
}
