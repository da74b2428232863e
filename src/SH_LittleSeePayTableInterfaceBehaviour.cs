using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Compact pay table for single-hand play. Rows are pay categories and columns are bet levels,
/// capped at MaxColumns. The red column marks the current bet, and the winning row can blink.
/// </summary>
public class SH_LittleSeePayTableInterfaceBehaviour : MonoBehaviour
{
    #region ivars
    protected const int MaxColumns = 5; // From PayTables
    public GameObject Row;
    public GameObject Value; // We will stamp out copies of these based on the number of paycategories
    public GameObject RedColumn; // The Red Column to highlight where we are in our current paschedule taking into account column offset
    public GameObject BlueColumn; // The columns to display from column offset + 1 forward
    public Color rowTextColor = new Color(1.0f, 1.0f, 0.0f, 1.0f);
    protected bool bRowsCreated;
    protected SeePayTableRowBehaviour[] Rows; // The Rows we'll stamp out, effectively representing paycategories.
    protected PackedSprite[] RedColumns; // The red column
    protected PackedSprite[] BlueColumns; // The blue, inactive, columns
    public GameObject SeePayTableInterface; // We'll children all of these
    public PackedSprite NameColumn; // We need the size of this to size the rows (for translations)
    protected int NumColumns; // The number of columns of winnings to display
    protected int NumVirtualColumns; // The number of virtual columns we might display
    public bool bFixLastColumn; // Games where we "fix" the last column display the winnings in the last column to still look like max bet.
    protected PayTableBehaviour CurrentPT; // The current pay table
    private int iBet = 0; // The current bet
    /// <summary>
    /// Set by SH_FlagBlinking. The Blink coroutine loops only while this stays true, so clearing it
    /// ends the blink within one 0.7 second half-cycle.
    /// </summary>
    private bool keepBlinking = false;
    /// <summary>
    /// Index into Rows of the row last chosen to blink. Kept so the stop branch can restore that
    /// row's colours.
    /// </summary>
    private int row = 0;
    #endregion
    
    void OnEnable()
    {
        Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, OnPayTableView);
        Messenger<string>.AddListener(MessengerMessageType.NewTotalDisplayBet, SetTotalBet);
        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.SH_FlagBlinking, SetBlinkFlag);
        PublicMessenger<EvalManagerBehaviour.HandResultType>.AddListener(PublicMessengerMessageType.SH_WinningRow, BlinkWinningRow);
    }
    
    void OnDisable()
    {
        Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, OnPayTableView);
        Messenger<string>.RemoveListener(MessengerMessageType.NewTotalDisplayBet, SetTotalBet);
        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.SH_FlagBlinking, SetBlinkFlag);
        PublicMessenger<EvalManagerBehaviour.HandResultType>.RemoveListener(PublicMessengerMessageType.SH_WinningRow, BlinkWinningRow);
    }
    
    public void SetBlinkFlag(bool flag) {
        keepBlinking = flag;
    }
    
    /// <summary>
    /// With blinking on, this blinks the first row whose hand matches the result; if none matches,
    /// nothing starts. With blinking off, it stops the coroutine and resets the last blinked row to
    /// rowTextColor. Rows must already exist when blinking is on, or Rows.Length throws.
    /// </summary>
    public void BlinkWinningRow(EvalManagerBehaviour.HandResultType result) {
        if(true == keepBlinking) {
            for(int i = 0; i < Rows.Length; ++i) {
                if(Rows[i].Hand == result) {
                    // Finds the title by the "Little" + hand name given to the row in
                    // CreateColumnsAndRows. Renaming either place breaks this lookup.
                    SpriteText category = GameObject.Find("Little" + Rows[i].Hand.ToString()).GetComponent<SpriteText>() as SpriteText;
                    row = i;
                    // Started by string name so that StopCoroutine("Blink") can stop it.
                    StartCoroutine("Blink", category);
                    break;
                }
            }
        } else {
            StopCoroutine("Blink");
            if(null != Rows) {
                // Restores both the title and the value under the current bet. If iBet changed
                // after the blink started, the old bet's label keeps whatever colour it had.
                GameObject.Find("Little" + Rows[row].Hand.ToString()).GetComponent<SpriteText>().SetColor(rowTextColor);
                Rows[row].Labels[iBet].SetColor(rowTextColor);
            }
        }
    }
    
    /// <summary>
    /// Alternates white and rowTextColor every 0.7 seconds, which gives a 1.4 second cycle. Each
    /// pass reads Rows[row] and iBet again, so later changes to either move the highlight.
    /// </summary>
    private IEnumerator Blink(SpriteText paycatTitle) {
        while(true == keepBlinking) {
            paycatTitle.SetColor(Color.white);
            Rows[row].Labels[iBet].SetColor(Color.white);
            yield return new WaitForSeconds(0.7f);
            paycatTitle.SetColor(rowTextColor);
            Rows[row].Labels[iBet].SetColor(rowTextColor);
            yield return new WaitForSeconds(0.7f);
        }
    }
    
    /// <summary>
    /// The argument is a 1-based bet given as a string, for example "3" becomes column index 2. It
    /// must parse as an int and land within 1..NumColumns once RedColumns exists, or Parse or the
    /// array index throws.
    /// </summary>
    public virtual void SetTotalBet(string iTotalBet)
    {
        int iNewBet = Mathf.Min(int.Parse(iTotalBet.Split('+')[0]), MaxColumns) - 1;

        // Returning early on an unchanged bet keeps the currently shown red column from being
        // hidden and re-shown.
        if (iBet == iNewBet)
            return;

        // Before the columns are built, only iBet is recorded. Open shows the matching column
        // later.
        if (null != RedColumns) {
            RedColumns[iBet].Hide(true);
        }
        iBet = iNewBet;
        if (null != RedColumns) {
            RedColumns[iBet].Hide(false);
        }
    }
    
    // Calculates the current overall column for our hand and highlights the proper sprite
    // with using offsets.
    protected virtual void Open(float f)
    {
        // Reset everything
        for (int iBoxIndex = 0; iBoxIndex < RedColumns.Length; iBoxIndex++)
        {
            // Exactly one red column is visible, the one at the current bet index.
            if (iBoxIndex == this.iBet)
                RedColumns[iBoxIndex].Hide(false);
            else
                RedColumns[iBoxIndex].Hide(true);
        }
        
        PopulateNumbers(CurrentPT, 0);        
    }

    private float GetScreenWidth(SpriteText Label, string Text)
    {
        // Screen pixels are converted to the 1024-wide layout, for example 100 px on a 2048-wide
        // screen gives 50.
        float Width = Label.GetScreenWidth(Text);
        // Since this was laid out for 1024, we need to adjust our calculations back to 1024
        return Width * (1024.0f / (float)Screen.width);
    }
    
    // This function handles the creation of columns and rows and the supporting display lists for multi-hand games (5 hands played simultaneously).
    public virtual void CreateColumnsAndRows(PayTableBehaviour P)
    {
        // ET is indexed by the same row index as Rows, so it must hold at least CountPayCategories
        // entries in display order.
        List<EvaluationTableEntry> ET = EvalManagerBehaviour.GetEvaluationTableForPayTable(P);
        int iNoPayCategories = P.CountPayCategories();

        // Bets above MaxColumns still get their own winnings. NumVirtualColumns keeps the real
        // maximum for bFixLastColumn.
        NumColumns = BettingSystem.GetInstance().GetMaximumBetPerHand(false);
        NumVirtualColumns = NumColumns;
        if (NumColumns > MaxColumns)
            NumColumns = MaxColumns;
        
        Rows = new SeePayTableRowBehaviour[iNoPayCategories];
        
        // We've already got ONE, so we need to move down (277 is the max height of our display).
        int iIncrement = (int)(264.0f / (iNoPayCategories - 1));
        float fStartY = 2.0f;
        
        for (int iRowCount = 0; iRowCount < Rows.Length; ++iRowCount)
        {
            GameObject NewRowGO = (GameObject)Instantiate(Row);
            Rows[iRowCount] = NewRowGO.AddComponent<SeePayTableRowBehaviour>();
            SpriteText NewRowST = NewRowGO.GetComponent<SpriteText>();

            NewRowST.SetCharacterSize(22f);

            // Large pay tables use a smaller title font so that the rows fit.
            if (iNoPayCategories > 12)
            {
                NewRowST.SetCharacterSize(20f);
            }
            
            Vector3 V = Row.transform.position;
            V.y += fStartY;
            Rows[iRowCount].gameObject.transform.position = V;
            fStartY -= iIncrement;
            
            Rows[iRowCount].Hand = ET[iRowCount].GetHandType();
            NewRowGO.name = "Little" + Rows[iRowCount].Hand.ToString();                
            
            // Size the paycategory title so it fits appropriately.
            string ControlString = EvalManagerBehaviour.GetHandName(Rows[iRowCount].Hand);
            
            bool bSizingDown = false;
            // Short names are padded with dots until they fill the name column, less 5 units of
            // margin.
            while (NewRowST.GetWidth(ControlString) < this.NameColumn.width - 5)
            {
                ControlString += ".";
                bSizingDown = true;
            }
            
            if (!bSizingDown)
            {
                // Long names shrink the font one step at a time until they fit. This loop has no
                // lower bound on the size.
                while (NewRowST.GetWidth(ControlString) > this.NameColumn.width - 5)
                {
                    NewRowST.SetCharacterSize(NewRowST.characterSize - 1);
                }
                NewRowST.Text = ControlString.Substring(0, (ControlString.Length ));                    
            }
            else
            {
                // Padded names drop the last two dots to leave a gap before the first value
                // column.
                NewRowST.Text = ControlString.Substring(0, (ControlString.Length - 2));
            }
            NewRowGO.transform.parent = SeePayTableInterface.transform;    
                        
            Rows[iRowCount].Labels = new SpriteText[NumColumns];
             
            for (int i = 0; i < NumColumns; ++i)
            {
              GameObject V2 = (GameObject)Instantiate(Value);
              SpriteText ST = V2.GetComponent<SpriteText>();

              if (iNoPayCategories > 11)
              {
                ST.SetCharacterSize(28f);
              }
              V2.name = NewRowGO.name + "_" + i.ToString();
              
              Vector3 V1 = NewRowGO.transform.position;
              // The last column is pushed another 85 units right. This matches the 85 added to the
              // last column sprites' width below.
              V1.x += 430 + (i * 120); // 430 is the start of the columns
              V1.y += 2.0f;
              if (i == NumColumns - 1)
              {
                V1.x += 85;
              }
                            
              V2.transform.position = V1;
              V2.transform.parent = SeePayTableInterface.transform;   
                            
              Rows[iRowCount].Labels[i] = V2.GetComponent<SpriteText>();
              // Upper_Right anchoring right-aligns the numbers, so values of different digit
              // counts line up at the column's right edge.
              Rows[iRowCount].Labels[i].Anchor = SpriteText.Anchor_Pos.Upper_Right;

            }
        }
                    
        RedColumns = new PackedSprite[NumColumns];
        BlueColumns = new PackedSprite[NumColumns];
        
        for (int i = 0; i < NumColumns; ++i)
        {
        GameObject NewGO;      
            
        // BLUE
            NewGO = (GameObject)Instantiate(BlueColumn);
            NewGO.name = "BlueColumn" + i;
            NewGO.transform.parent = SeePayTableInterface.transform;
                
            BlueColumns[i] = NewGO.GetComponent<PackedSprite>();
            Vector3 V2 = BlueColumn.transform.position;
            // Columns are laid side by side with a 2-unit gap, using the template sprite's width
            // before the last column is widened.
            V2.x += i * (2 + BlueColumns[i].width);
            BlueColumns[i].transform.position = V2;
            
            if (i == NumColumns - 1)
            {
                BlueColumns[i].width += 85;
            }
                            
        // RED
            NewGO = (GameObject)Instantiate(RedColumn); // it's red
            NewGO.name = "RedColumn" + i;
            NewGO.transform.parent = SeePayTableInterface.transform;
                
            RedColumns[i] = NewGO.GetComponent<PackedSprite>();
            V2 = RedColumn.transform.position;
            V2.x += i * (2 + RedColumns[i].width);
            RedColumns[i].transform.position = V2;
            
            if (i == NumColumns - 1)
            {
                RedColumns[i].width += 85;
            }
        }
    }
    
    /// <summary>
    /// Called when the Paytable is shown to initialize it.
    /// </summary>
    /// <param name="PayTable">the paytable</param>
    void OnPayTableView(PayTableBehaviour PayTable)
    {
        CurrentPT = PayTable;
        
        // Rows and columns are built once, from the first pay table seen. A later table with a
        // different category count reuses the old rows.
        if (!bRowsCreated)
        {
            CreateColumnsAndRows(PayTable);
            bRowsCreated = true;
        }
        
        PopulateNumbers(PayTable, 0);
        Open(0.0f);
        // The templates are hidden only after cloning, because the clones copy their active state.
        this.Row.gameObject.SetActive(false);
        this.Value.gameObject.SetActive(false);
        this.RedColumn.gameObject.SetActive(false);
        this.BlueColumn.gameObject.SetActive(false);
    }
    
    // For a given column (indexed at 1) populate the memo field of the paytable with the proper winnings.
    private void PopulateNumbers(PayTableBehaviour PayTable, int iShift)
    {
        // Do the Rows and columns
        foreach (SeePayTableRowBehaviour MemoControl in this.Rows)
        {
            for (int i = 0; i < NumColumns; i++)
            {
                if (!bFixLastColumn)
                {
                    MemoControl.Labels[i].Text = PayTable.CalculateWinnings(MemoControl.Hand, i + 1 + iShift).ToString();
                }
                else
                {
                    // With bFixLastColumn on, the last column shows the real maximum bet's
                    // winnings even when the columns were capped at MaxColumns.
                    if (i == NumColumns - 1)
                    {
                        MemoControl.Labels[i].Text = PayTable.CalculateWinnings(MemoControl.Hand, NumVirtualColumns).ToString();
                    }
                    else
                    {
                        MemoControl.Labels[i].Text = PayTable.CalculateWinnings(MemoControl.Hand, i + 1 + iShift).ToString();    
                    }                    
                }
            }
        }
    }
}
