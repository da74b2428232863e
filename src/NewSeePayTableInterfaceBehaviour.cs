/*
 * Builds and runs a pay-table viewer. It clones template rows, value labels and highlight columns
 * once, then fills each cell with the pay table's winnings for a hand and coin count. A
 * ViewPayTable message stores the pay table and builds the layout on first use. An
 * OpenSeePayTableInterface message shows the view, pauses the game and resets the bet to one coin.
 * BetUp and BetDown move the red highlight across the visible columns. When the maximum bet is
 * larger than the number of visible columns, they instead keep the highlight on the last column
 * and shift which coin counts the columns show.
 */
using UnityEngine;
using System.Collections.Generic;
using CompType=System.Int64;

public class NewSeePayTableInterfaceBehaviour : MonoBehaviour
{
	// No longer than 5 columns
	protected const int 		MaxColumns = 5;
	
	/// <summary>
	/// CreateColumnsAndRows clones these templates, and they stay hidden. BonusRow and BonusValue
	/// are optional and turn on the bonus rows and the bonus bet step.
	/// </summary>
	public GameObject 			Row;
	public GameObject 			Value;
	public GameObject 			RedColumn;
	public GameObject 			BlueColumn;
	public GameObject			BonusRow;
	public GameObject			BonusValue;
	/// <summary>
	/// Set once the first ViewPayTable has built the layout, so later pay tables reuse the same
	/// rows and columns and only get their numbers refilled.
	/// </summary>
	private bool 				bRowsCreated = false;
	
	/// <summary>
	/// One entry per pay category, in evaluation-table order. Each entry holds its hand and
	/// NumColumns value labels.
	/// </summary>
	protected SeePayTableRowBehaviour[] Rows;
	protected SeePayTableRowBehaviour[] BonusRows; // optional
	
	public UIButton 			BetUpButton;
	public UIButton				BetDownButton;
	/// <summary>
	/// Sized to NumColumns. Open, BetUp and BetDown keep one red column shown to mark the selected
	/// bet. The blue columns are laid out beside them and the bet logic does not toggle them.
	/// </summary>
	protected PackedSprite[]	RedColumns;
	protected PackedSprite[]	BlueColumns;
	public PackedSprite			BonusRedColumn;
	public PackedSprite			BonusBlueColumn;
	
	public SpriteText 			BetLabel;
	
	public bool					bNewLineInBetText = true;
	
	public GameObject			SeePayTableInterface;
	public PackedSprite			NameColumn;
	
	/// <summary>
	/// The number of visible value columns: the maximum bet per hand, capped at MaxColumns.
	/// </summary>
	protected int				NumColumns;
	/// <summary>
	/// The uncapped maximum bet per hand. A maximum of 10 gives NumColumns 5 and NumVirtualColumns
	/// 10, and bets past 5 are shown by shifting column contents instead of adding columns.
	/// </summary>
	protected int				NumVirtualColumns;
	
	protected PayTableBehaviour	CurrentPT;
	protected Vector3 			OldPos;
	/// <summary>
	/// The zero-based selected bet, from 0 to NumVirtualColumns - 1. The label shows iBet + 1.
	/// </summary>
	protected int				iBet;
	/// <summary>
	/// Set when the bonus bet is added on top of the maximum bet. This can only happen when
	/// BonusRow exists.
	/// </summary>
	protected bool				bBonus;

	/// <summary>
	/// Close moves the view this far along z from OldPos, and Open puts it back at OldPos.
	/// </summary>
	private Vector3 MoveBack = new Vector3(0.0f, 0.0f, 500f);

	public float TextWidthAdjustment = 5;
	/// <summary>
	/// A margin subtracted from NameColumn.width when padding or shrinking hand names.
	/// </summary>
	public float TextWidthAdjustmentAndroid = 5;
	public float VerticalSpacingAdjustment;
	
	/// <summary>
	/// The x offset of the first value label from its row name. Each further column adds
	/// TextValueHorizontalBuffer, so with the defaults column 2 sits 440 + 2 × 137 = 714 units to
	/// the right.
	/// </summary>
	public float TextValueHorizontalSpace = 440f;
	public float TextValueHorizontalBuffer = 137f;

	/// <summary>
	/// Records the position that Open returns to, then starts with every renderer and button under
	/// this object disabled.
	/// </summary>
	private void Awake()
	{
		this.OldPos = this.transform.position;
		ActivatePaytable(false);
	}
	
	/// <summary>
	/// Listeners are added here and removed in OnDisable as a pair, so a disabled view receives
	/// neither message.
	/// </summary>
	protected virtual void OnEnable()
	{
		Messenger< PayTableBehaviour >.AddListener(MessengerMessageType.ViewPayTable, OnPayTableView); 
		Messenger<float>.AddListener(MessengerMessageType.OpenSeePayTableInterface, Open);
	}
	
	protected virtual void OnDisable()
	{
		Messenger< PayTableBehaviour >.RemoveListener(MessengerMessageType.ViewPayTable, OnPayTableView); 
		Messenger<float>.RemoveListener(MessengerMessageType.OpenSeePayTableInterface, Open);
	}
	
	/// <summary>
	/// The float argument is not read. Nothing happens until RedColumns exists, which means a
	/// ViewPayTable message has already built the layout and set CurrentPT.
	/// </summary>
	protected virtual void Open(float f)
	{
		Debug.Log("Open");
		if( RedColumns != null )
		{
			// Disable all hotkeys, etc.
			GameStateManagerBehaviour.Pause();
			
			ActivatePaytable(true);
		
			// Hide all red columns
			for (int i = 1; i < RedColumns.Length; ++i)
			{
				RedColumns[i].Hide(true);
			}

			if (BonusRedColumn != null)
			{
				BonusRedColumn.Hide(true);
			}
			
			// Reset the bet
			iBet = 0;
			bBonus = false;
			// Leaves only the red column for bet index 0 shown, to match the reset iBet.
			for (int i = 0; i < RedColumns.Length; ++i)
			{
				if(i == iBet)
					RedColumns[i].Hide(false);
				else RedColumns[i].Hide(true);
			}
			if(bNewLineInBetText) BetLabel.Text = "Bet\n" + (iBet+1);
			else BetLabel.Text = "Bet " + (iBet+1);
			
			// Shift 0 shows 1 to NumColumns coins, undoing any shift left over from earlier BetUp
			// calls.
			PopulateNumbers( CurrentPT, 0 );
			
			// Show the BetUp button
			BetUpButton.Hide(false);
			BetDownButton.Hide(true);
			
			this.transform.position = this.OldPos;
		}
	}
	
	/// <summary>
	/// Hides the view and pushes it back by MoveBack. It does not unpause; Return does that after
	/// calling Close.
	/// </summary>
	protected virtual void Close()
	{
		ActivatePaytable(false);
		Vector3 NewPos = OldPos + MoveBack;
		transform.position = NewPos;
	}
	
	/// <summary>
	/// Converts the label's width to a 1024-wide reference screen. For example, 300 pixels on a
	/// 2048-wide screen becomes 150.
	/// </summary>
	protected virtual float GetScreenWidth(SpriteText Label, string Text)
	{
		float Width = Label.GetScreenWidth( Text );
		
		// Rebase to 1024 width
		return Width * (1024f / (float)Screen.width);
	}
	
	/// <summary>
	/// Builds the whole layout from P: one name row per pay category, NumColumns value labels per
	/// row, optional bonus rows with one label each, and NumColumns blue and red columns. The
	/// evaluation table must have at least as many entries as P has pay categories, because entry i
	/// supplies row i's hand.
	/// </summary>
	protected virtual void CreateColumnsAndRows( PayTableBehaviour P )
	{	
		List<EvaluationTableEntry> EtEntries = EvalManagerBehaviour.GetEvaluationTableForPayTable( P );
		int NumRows = P.CountPayCategories();
        
        // When the betting system ignores the bonus in pay tables, the column count uses the
        // maximum bet without it.
        if(BettingSystem.GetInstance().IgnoreBonusInPayTables)
        {
            NumColumns = BettingSystem.GetInstance().GetMaximumBetPerHand(false);
        }
        else{
		    NumColumns = BettingSystem.GetInstance().GetMaximumBetPerHand( true );
        }
		NumVirtualColumns = NumColumns;
        
        
		if ( NumColumns > MaxColumns ) 
		{ 
			NumColumns = MaxColumns; 
		}
		
		Rows = new SeePayTableRowBehaviour[NumRows];
		if ( BonusRow != null ) BonusRows = new SeePayTableRowBehaviour[NumRows];
		
		// We should have a number of Row and Column templates
		// which we clone and place
		int RowSpacing = (int)((300f + VerticalSpacingAdjustment) / (float)(NumRows - 1));
		

		// Increment is the running y offset for rows. Each row moves down by RowSpacing, which
		// spreads 300 units plus VerticalSpacingAdjustment over the gaps between rows, truncated
		// to int. For example, 10 rows give 300/9, which becomes 33.
		int Increment = 0;
		{
			for (int i = 0; i < Rows.Length; ++i)
			{
				GameObject NameInstance = (GameObject)Instantiate(this.Row);
				Rows[i] = NameInstance.AddComponent<SeePayTableRowBehaviour>();
				
				SpriteText RowText = NameInstance.GetComponent<SpriteText>();
				
				// Each clone starts at the Row template's position and moves down by Increment.
				Vector3 Pos = this.Row.transform.position;
				Pos.y += Increment;
				Rows[i].gameObject.transform.position = Pos;
								
				Rows[i].Hand = EtEntries[i].GetHandType();
				NameInstance.name = Rows[i].Hand.ToString();
                
                string HandName = EvalManagerBehaviour.GetHandName(Rows[i].Hand);

				bool FoundLongestHandName = false;

				// Adds dots until the name reaches the name column width minus the margin, which
				// draws dot leaders up to the value columns.
				while ( GetScreenWidth(RowText, HandName) < NameColumn.width - TextWidthAdjustmentAndroid )
				{
					FoundLongestHandName = true;
					HandName += ".";
				};
				
				// The last dot added is the one that reached the limit, so one dot is removed. If
				// "Flush......" first reaches the width, "Flush....." is shown.
				if ( HandName[HandName.Length - 1] == '.' )
				{
					RowText.Text = HandName.Substring(0, HandName.Length - 1);
				}
				else
				{
					RowText.Text = HandName;
				}

				// A name that is already at or past the width gets no dots. Instead, its character
				// size drops one step at a time until it fits.
				if ( !FoundLongestHandName )
				{
					while( GetScreenWidth(RowText, HandName) > NameColumn.width - TextWidthAdjustmentAndroid ) {RowText.SetCharacterSize(RowText.characterSize - 1);}
				}
				
				// Add it to the SeePayTable interface
				NameInstance.transform.parent = this.SeePayTableInterface.transform;

				Rows[i].Labels = new SpriteText[NumColumns];
				
				GameObject BonusNameInstance = null;
				if ( BonusRow != null )
				{
					BonusNameInstance = (GameObject)Instantiate(this.Row);
					BonusRows[i] = BonusNameInstance.AddComponent<SeePayTableRowBehaviour>();
					
					RowText = BonusNameInstance.GetComponent<SpriteText>();
					
					// Bonus rows clone the Row template but sit at BonusRow's position with the
					// same Increment. Increment is reduced here and again after this block, so
					// with bonus rows each row pair steps down by twice RowSpacing.
					Pos = this.BonusRow.transform.position;
					Pos.y += Increment;
					BonusRows[i].gameObject.transform.position = Pos;
					
					// Make sure that the bonus row spacing is correct for the number of rows in the pay table
					Increment -= RowSpacing;
		
					BonusRows[i].Hand = EtEntries[i].GetHandType();
					BonusNameInstance.name = BonusRows[i].Hand.ToString();
					
					HandName = EvalManagerBehaviour.GetHandName(BonusRows[i].Hand);

					// Adds dots as for the main row, then drops the final character.
					while ( RowText.GetScreenWidth(HandName) < NameColumn.width - TextWidthAdjustmentAndroid )
					{
						HandName += ".";
					};
					
					RowText.Text = HandName.Substring(0, HandName.Length - 1);
				
					// Add it to the SeePayTable interface
					BonusNameInstance.transform.parent = this.SeePayTableInterface.transform;
					
					// Add labels ( we only need 1 for the bonus row )
					BonusRows[i].Labels = new SpriteText[1];
				}
				
				Increment -= RowSpacing;
				
				// Creates one value label per visible column, offset from this row's name.
				for (int j = 0; j < NumColumns; ++j)
				{
					GameObject Instance = (GameObject)Instantiate(Value);
					Instance.name = NameInstance.name+"_"+j;
					Pos = NameInstance.transform.position;

					Pos.x += TextValueHorizontalSpace + ( j * TextValueHorizontalBuffer );
					Pos.y += 2.0f;
					Instance.transform.position = Pos;
					Instance.transform.parent = this.SeePayTableInterface.transform;
					
					// Add it to the row array
					Rows[i].Labels[j] = Instance.GetComponent<SpriteText>();
					// Right anchoring keeps numbers of different lengths aligned on their right
					// edge.
					Rows[i].Labels[j].Anchor = SpriteText.Anchor_Pos.Middle_Right;
					
					// Add new ones for the bonus row
					if( j == 0 )
					{
						// Only column 0 gets a bonus label. This needs BonusRow to be set whenever
						// BonusValue is, because BonusNameInstance and BonusRows exist only in
						// that case.
						if(BonusValue != null )
						{
							GameObject BonusInstance = (GameObject)Instantiate(BonusValue);
							BonusInstance.name = NameInstance.name+"_"+j;
							
							Pos = BonusNameInstance.transform.position;
							Pos.x += TextValueHorizontalSpace + ( j * TextValueHorizontalBuffer );
							Pos.y += 2.0f;
							BonusInstance.transform.position = Pos;
							BonusInstance.transform.parent = this.SeePayTableInterface.transform;
							
							//Add it to the row array
							BonusRows[i].Labels[j] = BonusInstance.GetComponent<SpriteText>();
							BonusRows[i].Labels[j].Anchor = SpriteText.Anchor_Pos.Middle_Right;
						}
					}
				}
			}
		}
		
		//Position all the Red Columns
        RedColumns = new PackedSprite[NumColumns];
        BlueColumns = new PackedSprite[NumColumns];
		// Each column clone is offset from its template by its index times the sprite width plus 2
		// units. With a width of 100, column 3 sits 306 units to the right.
		for (int i = 0; i < NumColumns; ++i)
		{	
			GameObject NameInstance = (GameObject)Instantiate(BlueColumn);
			NameInstance.name = "BlueColumn"+i;
			NameInstance.transform.parent = this.SeePayTableInterface.transform;
			
			BlueColumns[i] = NameInstance.GetComponent<PackedSprite>();
			
			Vector3 Pos = BlueColumn.transform.position;
			Pos.x += i * ( 2.0f + BlueColumns[i].width);
			BlueColumns[i].transform.position = Pos;

			
            			
			NameInstance = (GameObject)Instantiate(RedColumn);
			NameInstance.name = "RedColumn"+i;
			NameInstance.transform.parent = this.SeePayTableInterface.transform;
			
			RedColumns[i] = NameInstance.GetComponent<PackedSprite>();
			
			Pos = RedColumn.transform.position;
			Pos.x += i * ( 2.0f + RedColumns[i].width);
			RedColumns[i].transform.position = Pos;	
		}
		
		// Make these invisible
		Row.GetComponent<SpriteText>().Hide(true);
		// Hides the templates themselves so that only the clones are seen.
		Value.GetComponent<SpriteText>().Hide(true);
		
		if( BonusValue != null )
		{
			BonusValue.GetComponent<SpriteText>().Hide(true);
		}
		
		if ( BonusRow != null ) BonusRow.GetComponent<SpriteText>().Hide(true);
		
		RedColumn.GetComponent<PackedSprite>().Hide(true);
		BlueColumn.GetComponent<PackedSprite>().Hide(true);
	}
	
	/// <summary>
	/// Stores the pay table that later BetUp and BetDown calls refill from, fills in the values,
	/// then hides the view again; Open is what shows it.
	/// </summary>
	protected virtual void OnPayTableView(PayTableBehaviour PayTable)
	{
		CurrentPT = PayTable;
		// Initialise all the majyt to be t'right
		if ( !bRowsCreated )
		{
			CreateColumnsAndRows(PayTable);
			bRowsCreated = true;
		}
		
		PopulateNumbers(PayTable,0);
		// Does nothing in this class; subclasses override it to fill the bonus labels.
		PopulateBonusColumn(PayTable);
		
		ActivatePaytable( false );
	}
	
	protected virtual void PopulateBonusColumn(PayTableBehaviour P)
	{
	}
	
	/// <summary>
	/// Writes each row's winnings for iColumn + 1 + iShift coins. With five columns, shift 0 shows
	/// 1–5 coins and shift 3 shows 4–8.
	/// </summary>
	protected virtual void PopulateNumbers(PayTableBehaviour PayTable, int iShift )
	{
		foreach (SeePayTableRowBehaviour row in Rows)
		{
			for (int iColumn = 0; iColumn < NumColumns; ++iColumn)
			{
				row.Labels[iColumn].Text = PayTable.CalculateWinnings(row.Hand, iColumn + 1 + iShift).ToString();
			}
		}
	}
	
	/// <summary>
	/// Undoes Open: plays the click, hides the view and unpauses the game.
	/// </summary>
	private void Return()
	{
		AudioManagerBehaviour.PlayButtonClick();
		Close();
		GameStateManagerBehaviour.Unpause();
	}
	
	protected void ActivatePaytable(bool flag)
	{
		ActivateMeshRenderer(this.transform, flag);
	}
	
	/// <summary>
	/// Walks the hierarchy depth-first and sets enabled on each descendant's MeshRenderer and
	/// UIButton. The object t itself is left unchanged.
	/// </summary>
	protected void ActivateMeshRenderer (Transform t,bool flag)
	{
		foreach (Transform tran in t)
		{
			if(tran.childCount >0)
			{
				ActivateMeshRenderer(tran, flag);
			}
			
			// When showing, the six templates are skipped so they stay invisible. When hiding,
			// they are disabled along with everything else. The recursion above still visits their
			// children.
			if(tran.gameObject == Row && flag){}
			else if(tran.gameObject == Value && flag){}
			else if(tran.gameObject == RedColumn && flag){}
			else if(tran.gameObject == BlueColumn && flag){}
			else if(tran.gameObject == BonusRow && flag) {}
			else if(tran.gameObject == BonusValue && flag) {}
			else {
				MeshRenderer mr = tran.GetComponent<MeshRenderer>();
				if (mr != null)
				{
					mr.enabled = flag;
				}
				UIButton button = tran.GetComponent<UIButton>();
				if (button != null)
				{
					button.enabled = flag;
				}
			}
		}
	}
	
	/// <summary>
	/// Raises the bet by one coin in three stages: move the highlight, then shift the columns, then
	/// add the bonus bet.
	/// </summary>
	protected virtual void BetUp()
	{
		//is there a local limit AND is there room to expand?
		if (iBet < NumColumns - 1)
		{
			AudioManagerBehaviour.PlayButtonClick();
			
			RedColumns[iBet].Hide(true);
			++iBet;
			RedColumns[iBet].Hide(false);
			if(bNewLineInBetText) BetLabel.Text = "Bet\n" + (iBet+1);
			else BetLabel.Text = "Bet " + (iBet+1);
		}
		//if the local limit is met, but the maximum bet per hand isn't yet reached
		else if (iBet < NumVirtualColumns - 1)
		{
			// The highlight stays on the last column while the numbers shift. With 5 columns, iBet
			// 4 gives shift 1, so the columns show 2–6 coins and the last column matches the new
			// bet of 6.
			PopulateNumbers( CurrentPT, iBet - NumColumns + 2 );
			AudioManagerBehaviour.PlayButtonClick();
			++iBet;
			if(bNewLineInBetText) BetLabel.Text = "Bet\n" + (iBet+1);
			else BetLabel.Text = "Bet " + (iBet+1);
		}
		//if the bet is already at its maximum per hand, and this is a bonus pay table, enable the bonus bet
		else if ( BonusRow != null )
		{
			// iBet stays at the maximum, and the label adds BonusBetPerHand to the count.
			this.bBonus = true;
			BonusRedColumn.Hide(false);
			
			AudioManagerBehaviour.PlayButtonClick();
			if(bNewLineInBetText) BetLabel.Text = "Bet\n" + (iBet + BettingSystem.GetInstance().BonusBetPerHand + 1);
			else BetLabel.Text = "Bet " + (iBet + BettingSystem.GetInstance().BonusBetPerHand + 1);
		}
		
		// BetUp is hidden once nothing more can be added: either the bet is at the maximum with no
		// bonus row, or the bonus is already on.
		if (iBet == NumVirtualColumns - 1)
		{
			if ( BonusRow == null || bBonus )
			{
				BetUpButton.Hide(true);
			}
		}
		
		// Moving off bet index 0 makes BetDown usable.
		if (iBet == 1)
		{
			BetDownButton.Hide(false);
		}
	}
	
	protected virtual void BetDown()
	{
		if (iBet > 0)
		{			
			// Removing the bonus is the first step down, and it leaves iBet unchanged.
			if ( bBonus )
			{
				bBonus = false;
				BonusRedColumn.Hide(true);
				
				AudioManagerBehaviour.PlayButtonClick();
				if(bNewLineInBetText) BetLabel.Text = "Bet\n" + (iBet+1);
				else BetLabel.Text = "Bet " + (iBet+1);
			}
			else if(iBet < NumColumns)
			{
				// Within the visible columns, the highlight moves one column left.
				AudioManagerBehaviour.PlayButtonClick();
				RedColumns[iBet].Hide(true);
				--iBet;
				RedColumns[iBet].Hide(false);
				if(bNewLineInBetText) BetLabel.Text = "Bet\n" + (iBet+1);
				else BetLabel.Text = "Bet " + (iBet+1);
			}else{
				// Beyond the visible columns, the numbers shift back by one. With 5 columns, iBet
				// 6 gives shift 1, so the columns show 2–6 coins and the last column matches the
				// new bet of 6.
				PopulateNumbers( CurrentPT, iBet - NumColumns);
				AudioManagerBehaviour.PlayButtonClick();
				 
				--iBet;
				if(bNewLineInBetText) BetLabel.Text = "Bet\n" + (iBet+1);
				else BetLabel.Text = "Bet " + (iBet+1);
			}
				
		}
		
		if (iBet == 0)
		{
			BetDownButton.Hide(true);
		}
		
		// After any step down there is room to bet up again.
		BetUpButton.Hide(false);
	}
	
	/// <summary>
	/// Closes without unpausing, so the pause from Open stays in place while the help interface
	/// opens.
	/// </summary>
	private void Help()
	{
		AudioManagerBehaviour.PlayButtonClick();
		Close();
		Messenger<float>.Broadcast(MessengerMessageType.OpenHelpInterface, 0);
	}
}
