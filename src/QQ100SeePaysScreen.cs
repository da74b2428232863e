using UnityEngine;
using System.Collections.Generic;

// Handles the See Pays screen for 100 pay tables that have only 5 spots, some which require 6 coins
public class QQ100SeePaysScreen : MonoBehaviour
{
	// The max number of columns displayed on the pay table
	private const int MaxColumns = 5;
	
	// Prefab of the row
	public GameObject Row;
	 
	// Prefab for the text fields
	public GameObject Value;
	
	// Flag to help us create the rows only once
	private bool bRowsCreated = false;
	
	// All of the rows
	private SeePayTableRowBehaviour[] Rows;
	
	// All of the Bonus rows
	protected SeePayTableRowBehaviour[] BonusRows;
	
	// The Bonus Row 
	public GameObject BonusRow;
	
	// The Bonus Value
	public GameObject BonusValue;
	
	// Redbar prefab
	public GameObject RedColumn;
	
	// Bluebar prefab
	public GameObject BlueColumn;
	
	// Up arrow
	public UIButton BetUpButton;
	
	// Down Arrow
	public UIButton BetDownButton;
	
	// All of the populated red columns
	private PackedSprite[] RedColumns;
	
	// All of the populated blue columns
	private PackedSprite[] BlueColumns;
	
	// The Bonus Red number column
	public PackedSprite BonusRedColumn;
	
	// The Bonus Blue number column
	public PackedSprite BonusBlueColumn;
	
	// The label that displays the current bet
	public SpriteText BetLabel;
	
	// The SeePayTable Interface. Parenting all of the columns and rows to this object allows for 
	// easily hiding them all at once.
	public GameObject SeePayTableInterface;
	
	// Sprite of the name column so that the text does not exceed the width
	public PackedSprite NameColumn;
	
	//whether or not "Bet " label has a new line in it. default is new line
	public bool bNewLineInBetText = true;
	
	//This is the amount of space from the edge of the screen that will be left for the text (so it has a buffer)
	public float TextWidthAdjustment = 5f;
	
	//Amount to adjust in between Row vertical spacing
	public float VerticalSpacingAdjustment;
	
	// horizontal space between the text value columns
	public float TextValueHorizontalSpace = 440f;
	// The amount between the text values. Note, this means the rows will have a uniform width
	public float TextValueHorizontalBuffer = 137f;


		// Columns painted
		private int NumColumns;																			
		/// <summary>
		/// Set in CreateColumnsAndRows to 6, one more than the five painted columns, because there
		/// are six bet levels.
		/// </summary>
		private int NumVirtualColumns;											// Real colums + 1, used to determine Max Bet
		private PayTableBehaviour CurrentPT = null;									// The current Paytable, used when bet is modified
		
		private DrawPayTableBehaviour[] QQPaytables;
		public GameObject QQManager;
		
		// Previous object position
		protected Vector3 OldPos;

		// Our current Bet
		private int iBet = 0;

		// Bonus column flag
		private bool bBonus = false;

	// Called when the pay table screen is first initialized
	private void Awake()
	{
		// Remember the position where the See Paytable interface begins
		OldPos = transform.position;
		
		// Set the interface to begin hidden
		Close();
	}
	
	private void OnEnable()
	{
	// Paytable messages
			Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, new Callback<PayTableBehaviour>(OnPayTableView));
			Messenger<float>.AddListener(MessengerMessageType.OpenSeePayTableInterface, new Callback<float>(Open));
	}
	
	private void OnDisable()
	{
	// Paytable messages
			Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, new Callback<PayTableBehaviour>(OnPayTableView));
			Messenger<float>.RemoveListener(MessengerMessageType.OpenSeePayTableInterface, new Callback<float>(Open));
	}
	
	// Open up the SeePays interface.
	// Note - this pauses the game.
	protected virtual void Open(float f)
	{
			// Pause the game, but do not change the state
			GameStateManagerBehaviour.Pause();
			
			// Set Bet to beginning
			iBet = 0;
			
			// Show the interface
			SeePayTableInterface.SetActiveRecursively(true);
			
			// Populate the colums
			PopulateNumbers(CurrentPT, 0);


			// The following loop handles every column, so this first pass only hides columns above
			// 0 ahead of it.
			for (int i = 1; i < RedColumns.Length; i++)
			{
							RedColumns[i].Hide(true);
			}
			if (BonusRedColumn != null) { BonusRedColumn.Hide(true); }
			// iBet was just set to 0, so only the first red column stays visible when the screen
			// opens.
			for (int i = 0; i < RedColumns.Length; i++)
			{
							if (i == iBet)
							{
										RedColumns[i].Hide(false);
							}
							else
							{
										RedColumns[i].Hide(true);
							}
			}
			
			//Coded to be more flexible with the framework of the SpriteText text.
			//in the event that the bet label doesn't have a new line between
			//"Bet" and the spot number, we check for it here and call the label
			//text assignment accordingly
			if(bNewLineInBetText){BetLabel.Text = "Bet\n" + (iBet+1);}
			else{BetLabel.Text = "Bet " + (iBet+1);}
			
			// At bet 1 there is no lower level, so only the up arrow is shown.
			BetDownButton.Hide(true);
			BetUpButton.Hide(false);
			
			// Move the interface back into view
			transform.position = OldPos;
	}
	
	// Close the Screen.
	// Note - this does not unpause the game or set its state, it simply hides the interface.
	protected virtual void Close()
	{
			// Hide the interface
			SeePayTableInterface.SetActiveRecursively(false);
			
			// Move the See Pays interface out of view
			Vector3 NewPos = OldPos + new Vector3(0f, 0f, 500f);
			transform.position = NewPos;
	}


	/// <summary>
	/// Gets the width of the text, given the label, in screen space
	/// i.e. takes into account characterSize and all that jazz
	/// </summary>
	/// <returns>The screen width.</returns>
	/// <param name="Label">Label.</param>
	/// <param name="Text">Text.</param>
	private float GetScreenWidth(SpriteText Label, string Text)
	{

			// Screen width is scaled to a 1024-pixel-wide reference; for example, 200 px on a
			// 2048-wide screen becomes 100.
			float fScreenWidth = Label.GetScreenWidth(Text );
			
			// Compensate for scaling.
			return fScreenWidth * (1024f /(float)Screen.width);
	}
	
	// Create all the rows.
	protected virtual void CreateColumnsAndRows(PayTableBehaviour P )
	{			
			// Grab out the ET
			System.Collections.Generic.List<EvaluationTableEntry> ET = EvalManagerBehaviour.GetEvaluationTableForPayTable(P);
			
			// Grab the number of pay categories
			int Rows_Length = P.CountPayCategories();

			// 5 columns
			NumColumns = MaxColumns;
			// Six bet levels share five columns: bets 1-4 show coins 1-4 plus the QQ column, and
			// bets 5-6 show coins 2-5 plus the QQ column.
			NumVirtualColumns = NumColumns + 1;

			// Initialize the rows
			Rows = new SeePayTableRowBehaviour[Rows_Length];

			// Initialize the bonus rows, if we have them
			if (BonusRow != null)
			{
					BonusRows = new SeePayTableRowBehaviour[Rows_Length];
			}
			
			// Y value between the rows
			int yShift = (int)((300f+VerticalSpacingAdjustment) / (Rows_Length - 1));
			
			// running vertical offset of the current row
			int reserve_yShift = 0;		


			SpriteText iNameLabel;
			GameObject o;
			GameObject obj;
			Vector3 v;
			bool tiledTextCreated;
			string oHelper;
			
			// Create each row
			for (int i = 0; i < Rows.Length; i++)
			{
					// Create the row
					obj = (GameObject)Instantiate(Row);
					Rows[i] = obj.AddComponent<SeePayTableRowBehaviour>();
					iNameLabel = obj.GetComponent<SpriteText>();
 		 
					// Shift it over the correct amount
					v = Row.transform.position;
					v.y += reserve_yShift;
					Rows[i].gameObject.transform.position = v;
						
					// Set the hand type
					Rows[i].Hand = ET[i].GetHandType();
		
					// Set the name of the GameObject
					obj.name = Rows[i].Hand.ToString();
		
					// Set the name of the row
					oHelper = EvalManagerBehaviour.GetHandName(Rows[i].Hand);
					tiledTextCreated = false;
					// Short names are padded with dots up to the column width; the last dot, which
					// crosses the limit, is removed below.
					while(GetScreenWidth(iNameLabel, oHelper) < NameColumn.width - TextWidthAdjustment)
					{
							tiledTextCreated = true;
							oHelper+=".";
					}
					// Remove the last character
					if(oHelper[oHelper.Length-1] == '.'){iNameLabel.Text = oHelper.Substring(0, oHelper.Length-1);}
					else{iNameLabel.Text = oHelper;}
					// Only names that were too long from the start are shrunk by reducing the
					// character size one step at a time.
					if (tiledTextCreated == false)
					{
							while (GetScreenWidth(iNameLabel, oHelper) > NameColumn.width - TextWidthAdjustment)
							{
									iNameLabel.SetCharacterSize(iNameLabel.characterSize - 1f);
							}
					}
					
					// Parent it to the interface so we can disable it easily
					obj.transform.parent = SeePayTableInterface.transform;
					
					// Create the Label array
					Rows[i].Labels = new SpriteText[NumColumns];
					
					// Set the vertical shift
					reserve_yShift = reserve_yShift - yShift;
					
					// Create all of the numeric labels in the row
					for (int j = 0; j < NumColumns; j++)
					{
							o = (GameObject) Instantiate(Value);


							// Set the name
							o.name = obj.name + "_" + j;
								
							// Move to the right over.
							v = obj.transform.position;
							// For example, with the defaults column 2 sits 440 + 274 = 714 units
							// right of the row.
							v.x += TextValueHorizontalSpace + (j * TextValueHorizontalBuffer);
							v.y += 2f;
							o.transform.position = v;

											
							// Parent it
							o.transform.parent = SeePayTableInterface.transform;						
													
							// Add it to our Label array
							Rows[i].Labels[j] = o.GetComponent<SpriteText>();
							Rows[i].Labels[j].Anchor = SpriteText.Anchor_Pos.Upper_Right;
				}
			}

			//the width of the table rows and the top and bottom
			//rows are different widths so we need to manually
			//position them dependent on the width of the columns
/////////// BLUE AND RED COLUMNS /////////
	RedColumns = new PackedSprite[NumColumns];
	BlueColumns = new PackedSprite[NumColumns];
	for(int i=0; i < NumColumns; i++)
	{
			// Create the blue column, which is activated on the paylines
			obj = (GameObject)Instantiate(BlueColumn);
	 
			// Name it
			obj.name = "BlueColumn" + i;
			
			// Parent it
			obj.transform.parent = SeePayTableInterface.transform;
			
			// Add it into our array
			BlueColumns[i] = obj.GetComponent<PackedSprite>();
				
			// Move it over by its width plus a small gap
			v = BlueColumn.transform.position;
			// Columns are laid side by side, each one its own width plus 2 units to the right of
			// the previous one.
			v.x += i * (2 + BlueColumns[i].width);
			BlueColumns[i].transform.position = v;
		
			// Create the red column, which is activated on the payline
			obj = (GameObject)Instantiate(RedColumn);
			
			// Name it
			obj.name = "RedColumn" + i;
			
			// Parent it
			obj.transform.parent = SeePayTableInterface.transform;
			
			// Add it into our array
			RedColumns[i] = obj.GetComponent<PackedSprite>();
		
			// Move it over by its width plus a small gap
			v = RedColumn.transform.position;
			v.x += i * (2 + RedColumns[i].width);
			RedColumns[i].transform.position = v;
	}
			
		// Hide the prefab labels for reset
		Row.GetComponent<SpriteText>().Hide(true);
		Value.GetComponent<SpriteText>().Hide(true);
		RedColumn.GetComponent<PackedSprite>().Hide(true);
		BlueColumn.GetComponent<PackedSprite>().Hide(true);
	}
	
	// Occurs when a new paytable is painted
	private void OnPayTableView(PayTableBehaviour PayTable)
	{
			Debug.Log("THIS IS A NEW PAYTABLE");
			CurrentPT = PayTable;
			// Rows and columns are built once, from the first pay table seen; later tables must
			// have the same number of categories.
			if (!bRowsCreated)
			{
				CreateColumnsAndRows(PayTable);
				bRowsCreated = true;
			}		
			
			// Show the interface
			SeePayTableInterface.SetActiveRecursively(true);
			
			// Populate the numbers
			PopulateNumbers(PayTable, 0);
			
			// Repopulate the Bonus Column
			PopulateBonusColumn(PayTable);
		
			// Hide it
			SeePayTableInterface.SetActiveRecursively(false);
	}
	
	// Override to implement bonus column
	protected virtual void PopulateBonusColumn(PayTableBehaviour P) { }
	
	// Populate the numbers on the pay table, given the pay amounts from the paytable
	protected virtual void PopulateNumbers(PayTableBehaviour PayTable, int iShift)
	{
				Debug.Log("iShift:" + iShift);
				
				foreach (SeePayTableRowBehaviour Row in Rows)
				{
						// The layout shifts once iBet passes 3: columns 0-3 show coins 1-4 below
						// that and coins 2-5 from then on, with column 4 always the QQ table at 5
						// coins.
						for(int j = 0; j < NumColumns; j++)
						{
								// Every QQ100ListeningPost lookup here needs NormalPaytable to be
								// set by a ViewPayTable message first.
								if (iBet < 4)
								{
										if (j == 4)
										{
												if (QQManager.GetComponent<QQ100ListeningPost>().QQPaytable == null)
												{
														Row.Labels[j].Text = "Dana";
												}
												else
												{	
														Row.Labels[j].Text = QQManager.GetComponent<QQ100ListeningPost>().QQPaytable.CalculateWinnings(Row.Hand, 4+1).ToString();
												}
										}
										else
										{
												Row.Labels[j].Text = QQManager.GetComponent<QQ100ListeningPost>().NormalPaytable.CalculateWinnings(Row.Hand, j+1).ToString();
										}
								}
								else 
								{
										if (j == 4)
										{
												if (QQManager.GetComponent<QQ100ListeningPost>().QQPaytable == null)
												{
														Row.Labels[j].Text = "Dana";
												}
												else
												{	
														Row.Labels[j].Text = QQManager.GetComponent<QQ100ListeningPost>().QQPaytable.CalculateWinnings(Row.Hand, 5).ToString();
												}
										}
										else
										{
												Row.Labels[j].Text = QQManager.GetComponent<QQ100ListeningPost>().NormalPaytable.CalculateWinnings(Row.Hand, j+2).ToString();
										}
								}
						}
				}
	}

	
	private void Return()
	{
			// Play the button click
			AudioManagerBehaviour.PlayButtonClick();
			
			// Close the interface
			Close();
			
			// Unpause the game
			GameStateManagerBehaviour.Unpause();
	}
	
	// Occurs when the increase bet button is pressed.
	// This allows the user to cycle through the pay table for 1-6 coins pay
	protected virtual void BetUp()
	{
			// Increment our bet
			iBet++;
			// Repopulate the columns
			if (iBet == 4) 
			{
					// Crossing from bet 4 to bet 5 is where the column layout changes, so labels
					// are rebuilt only then.
					PopulateNumbers(CurrentPT, 0);
			}
			
			// Play the buttonclick
			AudioManagerBehaviour.PlayButtonClick(); 
			
			// Show/hide the correct red bars
			if (iBet == 5)
			{
					Debug.Log("Bet is 6");
					// At bet 6 the highlight moves from column 3 to the QQ column 4.
					RedColumns[3].Hide(true);
					RedColumns[4].Hide(false);
			}
			else if (iBet < 4)
			{
					// Bet 5 (iBet 4) leaves the highlight on column 3, since that column shows 5
					// coins in the shifted layout.
					Debug.Log("New Bet is 1 to 4");
					RedColumns[iBet].Hide(false);
					RedColumns[iBet-1].Hide(true);
			}
			
			// Adjust the label
			if(bNewLineInBetText){BetLabel.Text = "Bet\n" + (iBet+1);}
			else{BetLabel.Text = "Bet " + (iBet+1);}
			
			// Prevent too many bets
			if (iBet == 5)
			{
					BetUpButton.Hide(true);
			}
			
			// Show the DOWN arrow
			BetDownButton.Hide(false);
	}
	
	// Occurs when the decrease bet button is pressed.
	// This allows the user to cycle through the pay table 1-6 coins pay
	protected virtual void BetDown()
	{
			// Decrease our bet
			iBet--;
			// Repopulate the columns
			if (iBet == 3) 
			{
					// Dropping back to bet 4 returns to the unshifted layout.
					PopulateNumbers(CurrentPT, 0);
			}
			
			// Play the buttonclick
			AudioManagerBehaviour.PlayButtonClick(); 
			
			// Show/hide the correct red bars
			if (iBet == 4)
			{
					Debug.Log("Bet is 6");
					// Going from bet 6 to bet 5 moves the highlight back from the QQ column to
					// column 3.
					RedColumns[4].Hide(true);
					RedColumns[3].Hide(false);
			}
			else if (iBet < 4)
			{
					Debug.Log("New Bet is 1 to 4");
					// Coming down from iBet 4, column 4 was already hidden, so hiding column
					// iBet+1 has no effect there.
					RedColumns[iBet].Hide(false);
					RedColumns[iBet+1].Hide(true);
			}
			
			// Adjust the label
			if(bNewLineInBetText){BetLabel.Text = "Bet\n" + (iBet+1);}
			else{BetLabel.Text = "Bet " + (iBet+1);}
			
			// Prevent going below the lowest bet
			if(iBet == 0)
			{
					BetDownButton.Hide(true);
			}
			
			// Show the UP arrow
			BetUpButton.Hide(false);
	}
	
	// Occurs when the Help button is pressed
	private void Help()
	{
			// Play the buttonclick
			AudioManagerBehaviour.PlayButtonClick(); 
			
			// Close this interface
			Close();
			
			// Open up Help.
			Messenger<float>.Broadcast(MessengerMessageType.OpenHelpInterface, 0f);
	}
}
