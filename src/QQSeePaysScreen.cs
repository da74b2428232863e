/*
 * Runs a modal pay-table screen that lists hand names in rows with five payout columns and a red
 * highlight on the chosen bet, from bet 1 to bet 6. The first ViewPayTable message builds the
 * rows, value labels and column sprites from that table. Every view message refills the values
 * while the screen stays hidden. Open pauses the game, starts on bet 1 and moves the screen
 * on-screen. Close hides it and pushes it 500 units back in z. BetUp and BetDown move the
 * highlight and refill the labels where the bet range changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class QQSeePaysScreen : MonoBehaviour
{
	private const int MaxColumns = 5;
	public GameObject						Row;
	public GameObject						Value;
	public GameObject 						RedColumn;
	public GameObject 						BlueColumn;
	
	public GameObject 						BonusRow;
	public GameObject 						BonusValue;
	
	private bool							bRowsCreated = false;
	private SeePayTableRowBehaviour[]		Rows;
	protected SeePayTableRowBehaviour[]		BonusRows;
	public UIButton							BetUpButton;
	public UIButton							BetDownButton;
	
	private PackedSprite[]					RedColumns;
	private PackedSprite[]					BlueColumns;
	
	public PackedSprite						BonusRedColumn;
	public PackedSprite						BonusBlueColumn;
	
	public SpriteText						BetLabel;
	public GameObject						SeePayTableInterface;
	public PackedSprite 					NameColumn;
	
	private int NumColumns;
	private int NumVirtualColumns;
	
	private PayTableBehaviour CurrentPT = null;
	private DrawPayTableBehaviour[] QQPaytables;
	public GameObject QQManager;
	
	
	public float TextWidthAdjustment = 5.0f;
	/// <summary>
	/// x offset of the first value column from its row label. Each further column adds
	/// TextValueHorizontalBuffer, so column 2 lands 440+2*137=714 to the right.
	/// </summary>
	public float TextValueHorizontalSpace = 440.0f;
	public float TextValueHorizontalBuffer = 137.0f;
	public float VerticalSpacingAdjustment = 0.0f;
	
	protected Vector3 OldPos;
	
	public bool bNewLineInBetText = true;
	
	/// <summary>
	/// Zero-based bet from 0 to 5. Labels show iBet+1.
	/// </summary>
	private int iBet;
	private bool bBonus = false;
	
	private UIButton SeePaysButton = null;
	public Vector3 SeePaysButtonPos;
	
	void Awake()
	{
		// Must be stored before Close, because Close computes the off-screen position from OldPos.
		OldPos = transform.position;
		
		// A scene object named "SeePaysButton" with a UIButton must exist when Awake runs.
		SeePaysButton = GameObject.Find("SeePaysButton").GetComponent<UIButton>();
		
		Close();
	}

	private void OnEnable()
	{
		Messenger<PayTableBehaviour>.AddListener( MessengerMessageType.ViewPayTable, OnPayTableView );
		Messenger<float>.AddListener( MessengerMessageType.OpenSeePayTableInterface, Open );
	}
	
	private void OnDisable()
	{
		Messenger<PayTableBehaviour>.RemoveListener( MessengerMessageType.ViewPayTable, OnPayTableView );
		Messenger<float>.RemoveListener( MessengerMessageType.OpenSeePayTableInterface, Open );
	}

	/// <summary>
	/// Relies on RedColumns and CurrentPT, which exist only after a ViewPayTable message has built
	/// the rows.
	/// </summary>
	protected virtual void Open(float f)
	{
		GameStateManagerBehaviour.Pause();
		
		// 12-4-2010 : always start on Bet 1
		iBet = 0;
		
		SeePayTableInterface.SetActiveRecursively( true );
		
		PopulateNumbers(CurrentPT, 0);
		
		// 12-4-2010 : only initialize bet one on open
		for(int i=1; i<RedColumns.Length; i++){
			PackedSprite P = RedColumns[i];
			((SpriteBase)P).Hide( true );
		}
		
		
		if( BonusRedColumn != null ) ((SpriteBase)BonusRedColumn).Hide( true );
		
		// With iBet at 0, only column 0 keeps its red highlight.
		for( int i=0; i < RedColumns.Length; i++ ) {
			if( i == iBet )
				((SpriteBase)(RedColumns[i])).Hide( false );
			else
				((SpriteBase)(RedColumns[i])).Hide( true );
		}

		if( bNewLineInBetText )
			BetLabel.Text = "Bet\n"+ (iBet + 1);
		else
			BetLabel.Text = "Bet "+ (iBet + 1);


		((AutoSpriteControlBase)BetDownButton).Hide( true );
		((AutoSpriteControlBase)BetUpButton).Hide( false );
		
		// Moves the screen back from the off-screen z offset that Close applies.
		transform.position = OldPos;
	}
	
	protected virtual void Close()
	{
		SeePayTableInterface.SetActiveRecursively( false );
		Vector3 OffScreen = OldPos + new Vector3( 0, 0, 500 );
		transform.position = OffScreen;

		((Transform)SeePaysButton.transform).localPosition = SeePaysButtonPos;		
	}

	private float GetScreenWidth(SpriteText Label, string Text)
	{
		float width = Label.GetScreenWidth(Text);
		// Scales measured pixels to a 1024-wide reference, so 200 pixels on a 2048-wide screen
		// counts as 100.
		return width * (1024.0f / Screen.width);
	}	
	
	protected virtual void CreateColumnsAndRows(PayTableBehaviour P)
	{
		List<EvaluationTableEntry> EvaluationTable = EvalManagerBehaviour.GetEvaluationTableForPayTable(P);
		
		int NumPayCategories = P.CountPayCategories();
		
		NumColumns = 5;
		NumVirtualColumns = NumColumns + 1;
		Rows = new SeePayTableRowBehaviour[NumPayCategories];
		
		if( BonusRow != null )
			BonusRows = new SeePayTableRowBehaviour[NumPayCategories];
		
		// Spreads 300 units, plus the adjustment, over the gaps between rows. With 11 categories,
		// each row sits 30 below the one before.
		int EntryHeight = (int)((300.0f + VerticalSpacingAdjustment) / ( NumPayCategories - 1 ));
		
		int VertShift = 0;
		
		GameObject GameObj;
		GameObject ColumnGameObj;
		
		for( int i=0; i < Rows.Length; i++ ) {
			GameObj = (GameObject)Instantiate(Row);
			Rows[i] = GameObj.AddComponent<SeePayTableRowBehaviour>();
			SpriteText NewCol = GameObj.GetComponent<SpriteText>();
			Vector3 NewPos = ((Row.transform)).position;
			NewPos.y += VertShift;
			
			GameObj.transform.position = NewPos;
			// Row order and hand types follow the evaluation table entries for this paytable.
			Rows[i].Hand = EvaluationTable[i].GetHandType();
			GameObj.name = Rows[i].Hand.ToString();
			string HandName = EvalManagerBehaviour.GetHandName(Rows[i].Hand);
			HandName = HandName.Replace("\n", " ");
			bool bFitWithoutClipping = false;

			for(;GetScreenWidth(NewCol, HandName) < ((SpriteRoot)NameColumn).width - (TextWidthAdjustment);HandName += ".")
			{
				bFitWithoutClipping = true;
			}
			
			if(HandName[HandName.Length - 1] == '.') NewCol.Text = HandName.Substring(0, HandName.Length-1);	
			else NewCol.Text = HandName;
		    
			// If the bare name was already too wide, no dots are added. Instead the font shrinks
			// one size at a time until the name fits the name column.
			if(!bFitWithoutClipping)
			{
				while(GetScreenWidth(NewCol, HandName) > ((SpriteRoot)NameColumn).width - TextWidthAdjustment)
				{
					NewCol.SetCharacterSize(NewCol.characterSize - 1);
				}
			}
			
			GameObj.transform.parent = SeePayTableInterface.transform;
			
			Rows[i].Labels = new SpriteText[ NumColumns ];
			
			VertShift -= EntryHeight;
			
			for( int j=0; j < NumColumns; j++ ) {
				ColumnGameObj = (GameObject)Instantiate(Value);
				ColumnGameObj.name = GameObj.name + "_" + j;
				Vector3 Pos = GameObj.transform.position;
				Pos.x += TextValueHorizontalSpace + j * TextValueHorizontalBuffer;
				Pos.y += 2;
				ColumnGameObj.transform.position = Pos;
				
				ColumnGameObj.transform.parent = SeePayTableInterface.transform;
				
				
				Rows[i].Labels[j] = ColumnGameObj.GetComponent<SpriteText>();
				// The upper-right anchor lines the numbers up at their right edge.
				Rows[i].Labels[j].Anchor = SpriteText.Anchor_Pos.Upper_Right;
			}
		}
		
		this.RedColumns = new PackedSprite[ NumColumns ];
		this.BlueColumns = new PackedSprite[ NumColumns ];
		
		for( int i=0; i < NumColumns; i++ ) {
			ColumnGameObj = (GameObject)Instantiate(BlueColumn);
			ColumnGameObj.name = "BlueColumn" + i;
			ColumnGameObj.transform.parent = SeePayTableInterface.transform;
			this.BlueColumns[i] = ColumnGameObj.GetComponent<PackedSprite>();
			Vector3 Pos = BlueColumn.transform.position;
			// Places the column sprites side by side, each one sprite width plus 2 units to the
			// right of the last.
			Pos.x += i * (2 + ( ((SpriteRoot)BlueColumns[i]).width ) );
			((Transform)BlueColumns[i].transform).position = Pos;
			
			ColumnGameObj = (GameObject)Instantiate(RedColumn);
			ColumnGameObj.name = "RedColumn" + i;
			ColumnGameObj.transform.parent = SeePayTableInterface.transform;
			this.RedColumns[i] = ColumnGameObj.GetComponent<PackedSprite>();
			Pos = RedColumn.transform.position;
			Pos.x += i * (2 + ( ((SpriteRoot)RedColumns[i]).width ) );
			((Transform)RedColumns[i].transform).position = Pos;
		}
		
		// Hides the templates so that only the clones appear.
		Row.GetComponent<SpriteText>().Hide( true );
		Value.GetComponent<SpriteText>().Hide( true );
		RedColumn.GetComponent<PackedSprite>().Hide( true );
		BlueColumn.GetComponent<PackedSprite>().Hide( true );
	}

	private void OnPayTableView( PayTableBehaviour PayTable )
	{
		Debug.Log("THIS IS A NEW PAYTABLE");
		
		CurrentPT = PayTable;
		
		// Rows are built once. Later tables reuse the rows and hand types taken from the first
		// table.
		if( !bRowsCreated ) {
			CreateColumnsAndRows( PayTable );
			bRowsCreated = true;
		}
		
		// The interface is active only while the labels are filled, so a view message updates the
		// values without showing the screen.
		SeePayTableInterface.SetActiveRecursively(true);
		
		PopulateNumbers(PayTable, 0);
		PopulateBonusColumn(PayTable);
		
		SeePayTableInterface.SetActiveRecursively(false);
	}
	
	protected virtual void PopulateBonusColumn( PayTableBehaviour P ) {
		
	}
	
	
	/// <summary>
	/// Lookups use entry 0 of QQListeningPost's NormalPayTables and QQPayTables. Column 4 always
	/// shows the QQ table at bet 5. For iBet below 4, columns 0 to 3 show the normal table at bets
	/// 1 to 4. From iBet 4 up they show bets 2 to 5, so with iBet 4, column 2 uses bet 4.
	/// </summary>
	protected virtual void PopulateNumbers( PayTableBehaviour PayTable, int iShift )
	{
		Debug.Log("iShift:"+iShift);
		foreach( SeePayTableRowBehaviour Row in Rows ) {
			for( int j=0; j < NumColumns; j++)
			{
				if (iBet < 4) {
					if (j == 4) {
						if (QQManager.GetComponent<QQListeningPost>().QQPayTables[0] == null)
							Row.Labels[j].Text  = "Sam";
						else
							Row.Labels[j].Text = QQManager.GetComponent<QQListeningPost>().QQPayTables[0].CalculateWinnings(Row.Hand, 5).ToString ();
					}
					else
						Row.Labels[j].Text  = QQManager.GetComponent<QQListeningPost>().NormalPayTables[0].CalculateWinnings(Row.Hand, j+1).ToString();
				}
				else {
					if (j == 4) {
						if (QQManager.GetComponent<QQListeningPost>().QQPayTables[0] == null)
							Row.Labels[j].Text  = "Sam";
						else
							Row.Labels[j].Text = QQManager.GetComponent<QQListeningPost>().QQPayTables[0].CalculateWinnings(Row.Hand, 5).ToString ();
					}
					else
						Row.Labels[j].Text  = QQManager.GetComponent<QQListeningPost>().NormalPayTables[0].CalculateWinnings(Row.Hand, j+2).ToString();
				
					
				}	
			}
		}	
	}
	
	/// <summary>
	/// Unpauses after closing, which undoes the Pause in Open.
	/// </summary>
	private void Return()
	{
		AudioManagerBehaviour.PlayButtonClick();
		Close();		
		GameStateManagerBehaviour.Unpause();
	}
	
	protected virtual void BetUp()
	{
		// Going from 3 to 4 refills the values so that columns 0 to 3 show bets 2 to 5. The
		// highlight stays on column 3, which now holds bet 5.
		iBet++;
		if (iBet == 4) {
			PopulateNumbers(CurrentPT, 0);
		}
		
		
			
		AudioManagerBehaviour.PlayButtonClick();	
		
		// At iBet 5 (label "Bet 6") the highlight moves to the QQ column, and the up button is
		// hidden below.
		if (iBet == 5) {
			Debug.Log("Bet is 6");
			((SpriteBase)(RedColumns[3])).Hide( true );
			((SpriteBase)(RedColumns[4])).Hide( false );
		} else if (iBet < 4) {
			Debug.Log("New Bet is 1 to 4");
			((SpriteBase)(RedColumns[iBet])).Hide( false );
			((SpriteBase)(RedColumns[iBet-1])).Hide( true );
		}
		
		if( bNewLineInBetText )
			BetLabel.Text = "Bet\n"+ (iBet + 1);
		else
			BetLabel.Text = "Bet "+ (iBet + 1);
		
		
		if(iBet == 5) ((AutoSpriteControlBase)BetUpButton).Hide( true );
		((AutoSpriteControlBase)BetDownButton).Hide( false );
	}
	
	protected virtual void BetDown()
	{
		iBet--;
		// Going from 4 to 3 refills the values back to bets 1 to 4. The highlight stays on column
		// 3.
		if (iBet == 3) {
			PopulateNumbers(CurrentPT, 0);
		}
		
		
			
		AudioManagerBehaviour.PlayButtonClick();	
		
		// Coming down from 5 moves the highlight from the QQ column back to column 3.
		if (iBet == 4) {
			Debug.Log("Bet is 6");
			((SpriteBase)(RedColumns[4])).Hide( true );
			((SpriteBase)(RedColumns[3])).Hide( false );
		} else if (iBet < 4) {
			Debug.Log("New Bet is 1 to 4");
			((SpriteBase)(RedColumns[iBet])).Hide( false );
			((SpriteBase)(RedColumns[iBet+1])).Hide( true );
		}
		
		if( bNewLineInBetText )
			BetLabel.Text = "Bet\n"+ (iBet + 1);
		else
			BetLabel.Text = "Bet "+ (iBet + 1);
		
		
		if(iBet == 0) ((AutoSpriteControlBase)BetDownButton).Hide( true );
		((AutoSpriteControlBase)BetUpButton).Hide( false );
	}
	
	/// <summary>
	/// Unlike Return, this leaves the game paused when it hands over to the help interface.
	/// </summary>
	private void Help()
	{
		AudioManagerBehaviour.PlayButtonClick();
		Close();
		Messenger<float>.Broadcast( MessengerMessageType.OpenHelpInterface, 0.0f);
	}

}
