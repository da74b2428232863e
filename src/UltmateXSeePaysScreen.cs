using UnityEngine;

/// <summary>
/// Ultmate x see pays screen.
/// This updates the see pays screen to take into account the 
/// fact that ultimate x paytables have different info.
/// </summary>

public class UltmateXSeePaysScreen : NewSeePayTableInterfaceBehaviour 
{
	/// <summary>
	/// Found lazily on the first bonus-column fill, then reused.
	/// </summary>
	protected UltimateXEventListener UltimateX;

    /// <summary>
    /// Hides the pay table and moves this screen 500 units along z from the stored base position,
    /// rather than deactivating it.
    /// </summary>
    protected override void Close()
    {
		ActivatePaytable( false );
        Vector3 OldPos = base.OldPos + new Vector3(0.0f, 0.0f, 500.0f);
        base.transform.position = OldPos;
    }
	
	protected override void PopulateBonusColumn(PayTableBehaviour P)
	{
		if(UltimateX == null)
		{
			// Takes the first UltimateXEventListener in the scene; if there is none, indexing [0]
			// throws.
			Object[] ListOfObjects = FindSceneObjectsOfType(typeof(UltimateXEventListener));
			UltimateX = ListOfObjects[0] as UltimateXEventListener;
		}
		
		foreach( SeePayTableRowBehaviour B in BonusRows )
        {
			int handsAvailable = BettingSystem.GetInstance().GetNumberOfHandsAvailable();
			PublicConstants.GameType type = P.GetGameType();
			
			// Each bonus row shows the listener's multiplier for this game type, the hands
			// available and the row's hand, with "X" appended.
			B.Labels[0].Text = UltimateX.getMultiplier(type, handsAvailable, B.Hand) + "X";
		}
	}
    
	
	/// <summary>
	/// iBet is the zero-based bet column, shown as iBet + 1. Below the visible columns, the red
	/// highlight moves. Between the visible and virtual column counts, the numbers scroll while the
	/// highlight stays on the last column. After the last virtual column, the bet moves to the
	/// bonus column when one exists. From iBet 4 up, any press goes straight to the bonus state.
	/// </summary>
	protected override void BetUp()
	{
        Debug.Log( "This is the bet " + iBet );
        if ( iBet < 4 )
        {
            // Example with NumColumns 5: iBet 2 hides red column 2, shows red column 3 and labels
            // "Bet 4".
            if ( iBet < NumColumns - 1 )
            {
                AudioManagerBehaviour.PlayButtonClick();
                RedColumns[ iBet ].Hide( true );
                iBet++;
                RedColumns[ iBet ].Hide( false );
            
                if ( bNewLineInBetText )
                {
                    BetLabel.Text =   "Bet\n" + ( iBet + 1 );
                }
                else
                {
                    BetLabel.Text =   "Bet " + ( iBet + 1 );
                }
            
            }
            else if ( iBet < NumVirtualColumns - 1 )
            {
			// Called before iBet++, so the last column shows bet iBet + 2, the bet it moves to.
			PopulateNumbers( CurrentPT, iBet - NumColumns + 2 );
            AudioManagerBehaviour.PlayButtonClick();
            iBet++;            
            
            if ( bNewLineInBetText )
            {
                BetLabel.Text =   "Bet\n" + ( iBet + 1 );
            }
            else
            {
                BetLabel.Text =   "Bet " + ( iBet + 1 );
            }
            
            }            
            else if ( BonusRow != null )
            {
                //---------------------------------------------------------------------------------
                //  Move the bet to the bonus column
                //---------------------------------------------------------------------------------
                bBonus                          =   true;
                BonusRedColumn.Hide( false );
                AudioManagerBehaviour.PlayButtonClick();  
                
                if ( bNewLineInBetText )
                {
                    BetLabel.Text   =   "Bet\n" + ( iBet + BettingSystem.GetInstance().BonusBetPerHand + 1 );
                }
                else
                {
                    BetLabel.Text   =   "Bet " + ( iBet + BettingSystem.GetInstance().BonusBetPerHand + 1 );
                }
            }
                        
            // At the last virtual column, BetUp stays visible only while a bonus step is still
            // possible.
            if ( iBet == NumVirtualColumns - 1 )
            {
                if ( BonusRow == null || bBonus )
                {
                    BetUpButton.Hide( true );
                }
            }
            
            // Leaving column 0 is the only point where BetDown is shown again.
            if ( iBet == 1 )
            {
                BetDownButton.Hide( false );
            }
        
        }
        else
        {
            // This branch always sets the bonus state and writes a fixed "Bet 10", whatever
            // BonusBetPerHand or the column counts are.
            BetUpButton.Hide( true );
            bBonus                          =   true;
            BonusRedColumn.Hide( false );
            AudioManagerBehaviour.PlayButtonClick();
            
            BetLabel.Text                   =   "Bet 10";
        }
	}

    
    /// <summary>
    /// Steps the bet back one stage. Leaving the bonus state keeps iBet and restores the plain
    /// label. Below NumColumns, the red highlight moves back. Above it, the numbers scroll back
    /// while the highlight stays on the last column.
    /// </summary>
    protected override void BetDown()
    {
        if ( iBet > 0 )
        {
            // Bonus is undone first, without moving a column, so a press from bonus returns to the
            // bet that came before it.
            if ( bBonus )
            {
                bBonus  =   false;
                BonusRedColumn.Hide( true );
                AudioManagerBehaviour.PlayButtonClick();

                if ( bNewLineInBetText )
                    BetLabel.Text   =   "Bet\n" + ( iBet + 1 );
                else
                    BetLabel.Text   =   "Bet " + ( iBet + 1 );
            }
            else if ( iBet < NumColumns )
            {
                AudioManagerBehaviour.PlayButtonClick();
                RedColumns[ iBet ].Hide( true );
                iBet--;
                RedColumns[ iBet ].Hide( false );
                
                if ( bNewLineInBetText )
                {
                    BetLabel.Text =   "Bet\n" + ( iBet + 1 );
                }
                else
                {
                    BetLabel.Text =   "Bet " + ( iBet + 1 );
                }
            }
            else 
            {                
			// Repopulates before decrementing, so the last column shows bet iBet, the bet it moves to, mirroring BetUp.
			PopulateNumbers( CurrentPT, iBet - NumColumns );
            // Example with NumColumns 5: iBet 5 repopulates with offset 0, drops to 4 and labels
            // "Bet 5".
            AudioManagerBehaviour.PlayButtonClick();
            iBet--;
            
            if ( bNewLineInBetText )
            {
                BetLabel.Text =   "Bet\n" + ( iBet + 1 );
            }
            else
            {
                BetLabel.Text =   "Bet " + ( iBet + 1 );
            }
            
            }
        }
                                
        if ( iBet == 0 )
        {
            BetDownButton.Hide( true );
        }
        
        // Any step down leaves room to go up again, so BetUp is always shown.
        BetUpButton.Hide( false);
    }
}
