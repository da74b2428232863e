/*
 * Builds and drives an overlay that lists every pay category of a pay table with the winnings for
 * each bet level. A ViewPayTable message stores the table, builds the rows and columns the first
 * time only, and fills the values while the overlay stays hidden. An OpenSeePayTableInterface
 * message pauses the game and shows the overlay at bet 1. At most five value columns exist, so
 * bets beyond them are reached by shifting the numbers the columns show while the red highlight
 * stays put. With bFixLastColumn set, the last column always holds the maximum bet, and iBet, the
 * shift and the highlight must stay in step across BetUp and BetDown.
 */
using UnityEngine;
using System.Collections.Generic;

public class SH_SeePayTableInterfaceBehaviour : MonoBehaviour
{
	// Number of hands to show
	private const int MaxColumns = 5; // get from BettingSystem
	
	// Prefabs
	public GameObject Row;
	public GameObject Value;
	public GameObject RedColumn;
	public GameObject BlueColumn;
	public GameObject Super;
	
	// Data Structures
	private bool bRowsCreated = false;
	/// <summary>
	/// One entry per pay category, in evaluation-table order; each row holds NumColumns value
	/// labels.
	/// </summary>
	private SeePayTableRowBehaviour[] Rows;
	public UIButton BetUpButton;
	public UIButton BetDownButton;
	/// <summary>
	/// One highlight per displayed column; exactly one is shown, marking the column that matches
	/// iBet.
	/// </summary>
	private PackedSprite[] RedColumns;
	private PackedSprite[] BlueColumns;
	/// <summary>
	/// Super labels made by PopulateNumbers, kept so they can be found by name, hidden on close or
	/// destroyed.
	/// </summary>
	private List<GameObject> Supers = new List<GameObject>();
	public SpriteText BetLabel;
	public GameObject SeePayTableInterface;
	public PackedSprite NameColumn;
	/// <summary>
	/// Capped at MaxColumns: a maximum bet of 10 gives 5 displayed columns.
	/// </summary>
	private int NumColumns; // Number of columns to be displayed
	/// <summary>
	/// Uncapped maximum bet per hand; in the example above, 10.
	/// </summary>
	private int NumVirtualColumns; // Number of columns for maximum bet
	/// <summary>
	/// When true, the last displayed column always shows the maximum bet and only the others shift.
	/// </summary>
	public bool bFixLastColumn = false;
	private PayTableBehaviour CurrentPT; // current payTable showing to populate
	/// <summary>
	/// Zero-based; the label shows iBet + 1.
	/// </summary>
	private int iBet; // amount to be bet to populate the table.
	
	
	// Use this for initialization
	void Awake() 
	{
		// Starts hidden; Open and OnPayTableView switch it on.
		SeePayTableInterface.SetActiveRecursively(false);
	}
	
	void OnEnable()
	{
        Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, OnPayTableView);
        Messenger<float>.AddListener(MessengerMessageType.OpenSeePayTableInterface, Open);
	}
	
	void OnDisable()
	{
        Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, OnPayTableView);
        Messenger<float>.RemoveListener(MessengerMessageType.OpenSeePayTableInterface, Open);
	}
	
	/// <summary>
	/// Needs an earlier ViewPayTable message, since RedColumns and CurrentPT are only set there.
	/// Resets to bet 1 with column 0 highlighted and values unshifted.
	/// </summary>
	void Open(float f)
	{
		GameStateManagerBehaviour.Pause();
		SeePayTableInterface.SetActiveRecursively(true);
		
		for(int i=1; i < RedColumns.Length; i++)
		{
			RedColumns[i].Hide(true);
		}
		
		iBet = 0;
		for(int i=0; i < RedColumns.Length; i++)
		{
			if( i == iBet )
			{
				RedColumns[i].Hide(false);
			}
			else
			{
				RedColumns[i].Hide(true);
			}
		}
		
		BetLabel.Text = "Bet\n" + ( iBet + 1 );
		// Bet 1 is the lowest, so there is nothing to step down to.
		BetDownButton.Hide( true );
		
		PopulateNumbers(CurrentPT, 0);
	}
	
	void Close()
	{
		SeePayTableInterface.SetActiveRecursively(false);
		// BetUp may have hidden this at the maximum bet.
		BetUpButton.Hide(false);
		HideSupers();
	}
	
	void HideSupers()
	{
		foreach( GameObject o in Supers )
		{
			o.SetActiveRecursively( false );
		}
	}
	
	/// <summary>
	/// Converts a width measured on the current screen to a 1024-wide reference: on a 2048-wide
	/// screen, 100 becomes 50.
	/// </summary>
	private float GetScreenWidth(SpriteText Label, string Text)
	{
		float ScreenWidth1024 = Label.GetScreenWidth(Text);
		
		return ScreenWidth1024 * ( 1024.0f / Screen.width );
	}
	
	/// <summary>
	/// Makes one name row per pay category, stacked downward, with NumColumns value labels to its
	/// right, then the blue and red column sprites. Runs only for the first pay table viewed, so
	/// later tables reuse its row count and hand order.
	/// </summary>
	private void CreateColumnsAndRows(PayTableBehaviour P)
	{
		List<EvaluationTableEntry> Entries = EvalManagerBehaviour.GetEvaluationTableForPayTable(P);
		
		int Size = P.CountPayCategories();
		
		this.NumColumns = BettingSystem.GetInstance().GetMaximumBetPerHand(false);
		
		this.NumVirtualColumns = this.NumColumns;
		
		if(this.NumColumns > SH_SeePayTableInterfaceBehaviour.MaxColumns)
		{
			this.NumColumns = SH_SeePayTableInterfaceBehaviour.MaxColumns;
		}
		
		Rows = new SeePayTableRowBehaviour[Size];
		// Spreads the rows over 326 units: with 10 categories, each row sits 36 units (326/9,
		// truncated) below the one before.
		int NameOffset = (int)(326f / (Size-1));
		int CurrentNameOffset = 0;
		for(int i=0; i < Rows.Length; i++)
		{
			// Create the name hand for all Pay Types
            GameObject RowObject = (GameObject)Object.Instantiate(this.Row);
            Rows[i] = RowObject.AddComponent<SeePayTableRowBehaviour>();
			
			SpriteText Label = RowObject.GetComponent<SpriteText>();
			
			// Build Rows
			Vector3 Final = Row.transform.position;
			Final.y += CurrentNameOffset;
			Rows[i].gameObject.transform.position = Final;
			
			CurrentNameOffset -= NameOffset;
			
			Rows[i].Hand = Entries[i].GetHandType();
			RowObject.name = Rows[i].Hand.ToString();
			
			// Resize Hand Name if needed
			string HandName = EvalManagerBehaviour.GetHandName(Rows[i].Hand);
			
			bool bNeedToShorten = false;
			
			// A name narrower than the column less a 5-unit margin is padded with dots up to that
			// width, and its last two characters are cut off afterwards. Only names that were not
			// padded are shrunk, one character-size step at a time, until they fit.
			while( Label.GetWidth(HandName) < NameColumn.width - 5 )
			{
				HandName += ".";
				bNeedToShorten = true;
			}
			if( bNeedToShorten == false )
			{
				while( Label.GetWidth(HandName) > NameColumn.width - 5 )
				{
					Label.SetCharacterSize( Label.characterSize - 1);
				}
			}
			if( bNeedToShorten )
			{
				Label.Text = HandName.Substring( 0, HandName.Length - 2);
			}
			else
			{
				Label.Text = HandName;
			}
			
			RowObject.transform.parent = this.SeePayTableInterface.transform;
			
			Rows[i].Labels = new SpriteText[NumColumns];
			for(int j=0; j < NumColumns; j++)
			{
				GameObject LabelObject = (GameObject)Object.Instantiate(this.Value);
				LabelObject.name = RowObject.name + "_" + j;
				Vector3 PositionV = RowObject.transform.position;
				// Value columns start 430 units right of the row and sit 120 apart; the last is
				// pushed 85 further to match the widened last sprite.
				PositionV.x += 430 + j*120;
				PositionV.y += 2;
				if( j == NumColumns-1)
				{
					PositionV.x += 85;
				}
				LabelObject.transform.position = PositionV;
				
				LabelObject.transform.parent = this.SeePayTableInterface.transform;
				
				Rows[i].Labels[j] = LabelObject.GetComponent<SpriteText>();
				Rows[i].Labels[j].Anchor = SpriteText.Anchor_Pos.Upper_Right; // Relative to table.
			}
		}
		
        RedColumns = new PackedSprite[NumColumns];
		BlueColumns = new PackedSprite[NumColumns];
		for(int k=0; k < NumColumns; k++)
		{			
            GameObject Go = (GameObject)Object.Instantiate(this.BlueColumn);
			Go.name = "BlueColumn" + k;
			Go.transform.parent = this.SeePayTableInterface.transform;
			BlueColumns[k] = Go.GetComponent<PackedSprite>();
			Vector3 PositionV = BlueColumn.transform.position;
			// Each sprite sits one width plus 2 units after the one before. The last is widened by
			// 85 only after it is placed, so the earlier spacing is unaffected.
			PositionV.x += k*(2+BlueColumns[k].width);
			BlueColumns[k].transform.position = PositionV;
			
			if( k == NumColumns -1)
			{
				BlueColumns[k].width += 85;
			}
			
			Go = (GameObject)Object.Instantiate(this.RedColumn);
			Go.name = "RedColumn" + k;
			Go.transform.parent = this.SeePayTableInterface.transform;
			RedColumns[k] = Go.GetComponent<PackedSprite>();
			PositionV = RedColumn.transform.position;
			PositionV.x += k*(2+RedColumns[k].width);
			RedColumns[k].transform.position = PositionV;
			
			if( k == NumColumns -1)
			{
				RedColumns[k].width += 85;
			}
		}
	}
	
	/// <summary>
	/// Creates the layout on the first call only, then fills values for the unshifted bets. The
	/// overlay is on only while the labels are written, leaving it hidden until Open.
	/// </summary>
	private void OnPayTableView(PayTableBehaviour PayTable)
	{
		CurrentPT = PayTable;
		
		if( !bRowsCreated )
		{
			CreateColumnsAndRows(PayTable);
			bRowsCreated = true;
		}
		
		SeePayTableInterface.SetActiveRecursively(true);
		
		PopulateNumbers(PayTable, 0);
		
		SeePayTableInterface.SetActiveRecursively(false);
	}
	
	private void DestroySupers()
	{
		foreach( GameObject o in Supers )
		{
			Object.Destroy(o);
		}
	}
	
	/// <summary>
	/// Column i shows the payout for bet i + 1 + iShift, so a shift of 1 with five columns shows
	/// bets 2 to 6. With bFixLastColumn, the last column always shows bet NumVirtualColumns and
	/// only the others follow the shift.
	/// </summary>
	private void PopulateNumbers(PayTableBehaviour PayTable, int iShift)
	{
		foreach(SeePayTableRowBehaviour R in Rows)
		{
			for(int i=0; i < NumColumns; i++)
			{
				if( !this.bFixLastColumn )
				{
					R.Labels[i].Text = PayTable.CalculateWinnings(R.Hand, i+1+iShift).ToString();
				}
				else
				{
					if( i == NumColumns-1 )
					{
						// Last Column with maximum bet.
						R.Labels[i].Text = PayTable.CalculateWinnings(R.Hand, NumVirtualColumns).ToString();
					}
					else
					{
						R.Labels[i].Text = PayTable.CalculateWinnings(R.Hand, i+1+iShift).ToString(); // Take into account for shifting.
					}
				}
				
				if( !this.bFixLastColumn )
				{
					// Without a fixed column, a four-of-a-kind hand gets a Super label beside the
					// column now showing bet 6, but only while the list is still empty, so at most
					// one is ever created in this mode.
					if(BonusManager.IsFourOfAKind(R.Hand) && (i+1+iShift) == 6 && this.Supers.Count == 0 )
					{
                        GameObject Go = (GameObject)Object.Instantiate(this.Super);
						Go.name = "Super_" + R.Hand.ToString();
						Vector3 PositionV = R.transform.position;
						PositionV.x += 433 + i*120;
						PositionV.y += 2;
						Go.transform.position = PositionV;
						Go.transform.parent = this.SeePayTableInterface.transform;
						Go.GetComponent<SpriteText>().Hide(false);
						Go.GetComponent<SpriteText>().Anchor = SpriteText.Anchor_Pos.Upper_Right; // Relative to Table
						this.Supers.Add( Go );
					}
				}
				else
				{
					// With a fixed column, each four-of-a-kind hand gets its own Super label on
					// the last column; it is made once and found by name on later calls.
					if(BonusManager.IsFourOfAKind(R.Hand) && ( i == NumColumns-1) )
					{
						if( SuperTextExist( "Super_" + R.Hand.ToString() ) )
						{
							continue; // no need to show again.
						}
                        GameObject Go = (GameObject)Object.Instantiate(this.Super);
						Go.name = "Super_" + R.Hand.ToString();
						Vector3 PositionV = R.transform.position;
						PositionV.x += 433 + i*120;
						PositionV.y += 2;
						Go.transform.position = PositionV;
						Go.transform.parent = this.SeePayTableInterface.transform;
						Go.GetComponent<SpriteText>().Hide(false);
						Go.GetComponent<SpriteText>().Anchor = SpriteText.Anchor_Pos.Upper_Right; // Relative to Table
						Supers.Add( Go );
					}
				}
			}
		}
	}
	
	private bool SuperTextExist(string name)
	{
		foreach( GameObject o in Supers )
		{
			if( o.name == name )
			{
				return true;
			}
		}
		
		return false;
	}
	
	private void Return()
	{
		AudioManagerBehaviour.PlayButtonClick();
		this.Close();
		
		GameStateManagerBehaviour.Unpause();
	}
	
	
	/// <summary>
	/// Moves the highlight right until the last movable column, then keeps it there and shifts the
	/// values instead.
	/// </summary>
	private void BetUp()
	{
		if( !bFixLastColumn )
		{
			if( iBet < NumColumns - 1)
			{
				AudioManagerBehaviour.PlayButtonClick();
				RedColumns[iBet].Hide(true);
				iBet++;
				RedColumns[iBet].Hide(false);
				BetLabel.Text = "Bet\n" + ( iBet + 1 );
			}
			else if( iBet < NumVirtualColumns -1 )
			{
				// With 5 columns and a maximum of 10, iBet 4 gives a shift of 1; iBet becomes 5,
				// and the highlighted last column shows 4 + 1 + 1 = bet 6, matching the label.
				PopulateNumbers(CurrentPT, iBet - NumColumns + 2);
				AudioManagerBehaviour.PlayButtonClick();
				iBet++;
				BetLabel.Text = "Bet\n" + ( iBet + 1 );
			}
		}
		else
		{
			// With a fixed last column only the first NumColumns - 1 columns move, so the
			// highlight stops at column NumColumns - 2.
			if( iBet < NumColumns - 2)
			{
				AudioManagerBehaviour.PlayButtonClick();
				RedColumns[iBet].Hide(true);
				iBet++;
				RedColumns[iBet].Hide(false);
				BetLabel.Text = "Bet\n" + ( iBet + 1 );
			}
			else if( iBet < NumVirtualColumns - 2 )
			{
				// E.g. 5 columns, iBet 3: a shift of 1 puts bets 2 to 5 in the first four columns,
				// and highlighted column 3 shows bet 5 once iBet is 4.
				PopulateNumbers(CurrentPT, iBet - NumColumns + 3);
				AudioManagerBehaviour.PlayButtonClick();
				iBet++;
				BetLabel.Text = "Bet\n" + ( iBet + 1 );
			}
			else
			{
				// At the step to the maximum bet, the highlight jumps to the fixed last column.
				// RedColumns[NumColumns-1] here is that column.
				AudioManagerBehaviour.PlayButtonClick();
				RedColumns[NumColumns-2].Hide(true);
				iBet++;
				RedColumns[NumColumns-1].Hide(false);
				BetLabel.Text = "Bet\n" + ( iBet + 1 );
			}
		}
		// At the maximum there is nothing above; on leaving bet 1, stepping down becomes possible.
		if( iBet == NumVirtualColumns -1  )
		{
			BetUpButton.Hide( true );
		}
		if( iBet == 1 )
		{
			BetDownButton.Hide( false );		
		}
	}
	
	/// <summary>
	/// Mirrors BetUp: shifts back while the values are shifted, otherwise moves the highlight left.
	/// </summary>
	private void BetDown()
	{
		if( !bFixLastColumn )
		{
			if( iBet > 0 )
			{
				if( iBet <= NumColumns - 1)
				{
					AudioManagerBehaviour.PlayButtonClick();
					RedColumns[iBet].Hide(true);
					iBet--;
					RedColumns[iBet].Hide(false);
					BetLabel.Text = "Bet\n" + ( iBet + 1 );
				}
				else
				{
					// E.g. 5 columns, iBet 6: a shift of 1 shows bets 2 to 6, and after the
					// decrement the highlighted last column shows bet 6 = iBet + 1.
					PopulateNumbers(CurrentPT, iBet - NumColumns);
					AudioManagerBehaviour.PlayButtonClick();
					iBet--;
					BetLabel.Text = "Bet\n" + ( iBet + 1 );
				}
			}
		}
		else
		{
			if( iBet > 0 )
			{
				// Leaving the maximum moves the highlight off the fixed column back to column
				// NumColumns - 2.
				if( iBet == NumVirtualColumns -1 )
				{
					AudioManagerBehaviour.PlayButtonClick();
					RedColumns[NumColumns-1].Hide(true);
					iBet--;
					RedColumns[NumColumns-2].Hide(false);
					BetLabel.Text = "Bet\n" + ( iBet + 1 );
				}
				else if( iBet < NumColumns - 1)
				{
					AudioManagerBehaviour.PlayButtonClick();
					RedColumns[iBet].Hide(true);
					iBet--;
					RedColumns[iBet].Hide(false);
					BetLabel.Text = "Bet\n" + ( iBet + 1 );
				}
				else
				{
					// E.g. 5 columns, iBet 5: a shift of 1 shows bets 2 to 5 in the first four
					// columns, and highlighted column 3 matches bet 5 after the decrement.
					PopulateNumbers(CurrentPT, iBet - NumColumns + 1);
					AudioManagerBehaviour.PlayButtonClick();
					iBet--;
					BetLabel.Text = "Bet\n" + ( iBet + 1 );
				}
			}
		}
		if( iBet == 0 )
		{
			BetDownButton.Hide( true );
		}
		// One step below the maximum, stepping up is possible again.
		if( iBet == NumVirtualColumns -2 )
		{
			BetUpButton.Hide( false );
		}
	}
	/// <summary>
	/// Closes the overlay without unpausing, then asks for the help screen.
	/// </summary>
	private void Help()
	{
		AudioManagerBehaviour.PlayButtonClick();
		this.Close();
		Messenger<float>.Broadcast( MessengerMessageType.OpenHelpInterface, 0.0f);
	}
}
