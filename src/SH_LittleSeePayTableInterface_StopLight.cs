/*
 * Builds a compact paytable grid, with one row per pay category and one column per bet level up to
 * five. It replaces the base layout with tighter spacing and builds the grid in Awake from the
 * first paytable button, instead of waiting for the first paytable-view message. The fields it
 * fills (Rows, RedColumns, BlueColumns, NumColumns, bRowsCreated) are the same ones the base
 * class's Open, PopulateNumbers, SetTotalBet and blink code read later.
 */
using UnityEngine;
using System.Collections.Generic;

public class SH_LittleSeePayTableInterface_StopLight : SH_LittleSeePayTableInterfaceBehaviour
{
    /// <summary>
    /// Becomes the object's localScale at the end of Awake, after every row, label and column has
    /// been placed.
    /// </summary>
    public Vector3 postScale = new Vector3(1.0f, 1.0f, 1.0f);
    
    /// <summary>
    /// Uses the base behaviour: it shows only the red column for the current bet and refills every
    /// label.
    /// </summary>
    protected override void Open(float f)
    {
        base.Open(f);
    }
    
    public override void CreateColumnsAndRows(PayTableBehaviour P)
    {
        List<EvaluationTableEntry> ET = EvalManagerBehaviour.GetEvaluationTableForPayTable(P);
        int iNoPayCategories = P.CountPayCategories();

        NumColumns = BettingSystem.GetInstance().GetMaximumBetPerHand(false);
        // Holds the uncapped maximum bet. When bFixLastColumn is set, the last visible column
        // shows winnings at this bet, so a maximum of 10 gives 5 columns with the fifth paid at
        // 10.
        NumVirtualColumns = NumColumns;
        if (NumColumns > MaxColumns)
            NumColumns = MaxColumns;
        
        Rows = new SeePayTableRowBehaviour[iNoPayCategories];
        
        // We've already got ONE, so we need to move down.
        int iIncrement = (int)(215.0f / (iNoPayCategories - 1));
        // Rows are spaced by 215 split over the gaps between rows, truncated to an int. For
        // example, 10 categories give 215/9 = 23.88, so each row is 23 units apart.
        float fStartY = 2.0f;
        
        for (int iRowCount = 0; iRowCount < Rows.Length; ++iRowCount)
        {
            GameObject NewRowGO = (GameObject)Instantiate(Row);
            Rows[iRowCount] = NewRowGO.AddComponent<SeePayTableRowBehaviour>();
            SpriteText NewRowST = NewRowGO.GetComponent<SpriteText>();

            NewRowST.SetCharacterSize(22f);

            if (iNoPayCategories > 12)
            {
                NewRowST.SetCharacterSize(20f);
                // fStartY carries across iterations, so this extra 0.8 adds up: row k ends up
                // 0.8*(k+1) lower than its plain spacing.
                fStartY -= .8f;
            }
            
            Vector3 V = Row.transform.position;
            V.y += fStartY;
            Rows[iRowCount].gameObject.transform.position = V;
            fStartY -= iIncrement;
            
            // ET is indexed by row, so the evaluation table needs at least as many entries as
            // CountPayCategories reports.
            Rows[iRowCount].Hand = ET[iRowCount].GetHandType();
            NewRowGO.name = "Little" + Rows[iRowCount].Hand.ToString();                
            
            // Size the paycategory title so it fits appropriately.
            string ControlString = EvalManagerBehaviour.GetHandName(Rows[iRowCount].Hand);
            
            bool bSizingDown = false;
            // A title narrower than the name column minus 5 is padded with dots until it reaches
            // that width. A title that is already as wide or wider shrinks its character size one
            // step at a time until it fits.
            while (NewRowST.GetWidth(ControlString) < this.NameColumn.width - 5)
            {
                ControlString += ".";
                bSizingDown = true;
            }
            
            if (!bSizingDown)
            {
                while (NewRowST.GetWidth(ControlString) > this.NameColumn.width - 5)
                {
                    NewRowST.SetCharacterSize(NewRowST.characterSize - 1);
                }
                NewRowST.Text = ControlString.Substring(0, (ControlString.Length ));                    
            }
            else
            {
                // Drops the last two characters of the dotted string.
                NewRowST.Text = ControlString.Substring(0, (ControlString.Length - 2));
            }
            NewRowGO.transform.parent = SeePayTableInterface.transform;    
                        
            Rows[iRowCount].Labels = new SpriteText[NumColumns];
             
            for (int i = 0; i < NumColumns; ++i)
            {
              // Reset for each label, so the -2 offset for more than 12 categories is not
              // cumulative, unlike the row's fStartY.
              float fStartY2 = 2.0f;
              GameObject V2 = (GameObject)Instantiate(Value);
              SpriteText ST = V2.GetComponent<SpriteText>();
              ST.SetCharacterSize(24f);

              if (iNoPayCategories > 12)
              {
                ST.SetCharacterSize(21f);
                fStartY2 -= 2;
              }
              V2.name = NewRowGO.name + "_" + i.ToString();
              
              Vector3 V1 = NewRowGO.transform.position;
              // Labels sit 360 right of their row and 96 apart, and the last one moves 55 further.
              // With 5 columns the offsets are 360, 456, 552, 648 and 799, all anchored upper
              // right.
              V1.x += 360 + (i * 96);
              V1.y += fStartY2;
              if (i == NumColumns - 1)
              {
                V1.x += 55;
              }
                            
              V2.transform.position = V1;
              V2.transform.parent = SeePayTableInterface.transform;   
                            
              Rows[iRowCount].Labels[i] = V2.GetComponent<SpriteText>();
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
            // Each sprite steps by its own width plus a 2 gap. The last one is widened by 57 only
            // after it has been placed, so its x position does not change.
            V2.x += i * (2 + BlueColumns[i].width);
            BlueColumns[i].transform.position = V2;
            
            if (i == NumColumns - 1)
            {
                BlueColumns[i].width += 57;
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
                RedColumns[i].width += 57;
            }
        }
    }
        
	void Awake () {
        // Needs a StandardCreditsAndPaytablesInterfaceBehaviour in the scene whose PayTableButtons
        // has at least one entry carrying a DrawPayTableBehaviour.
        StandardCreditsAndPaytablesInterfaceBehaviour ourPayTableBehaviour = FindObjectOfType(typeof(StandardCreditsAndPaytablesInterfaceBehaviour)) as StandardCreditsAndPaytablesInterfaceBehaviour;
        // grab the first paytable
        PayTableBehaviour defaultPaytableSelected = ourPayTableBehaviour.PayTableButtons[0].gameObject.GetComponent<DrawPayTableBehaviour>();
        
        // Setting the flag here makes the base paytable-view handler only refill numbers instead
        // of building the grid a second time.
        if( !bRowsCreated){
            CreateColumnsAndRows(defaultPaytableSelected);
            bRowsCreated = true;
        }
        
        //scale ourselves to fit into our spot better
        gameObject.transform.localScale = postScale;
	}
}
