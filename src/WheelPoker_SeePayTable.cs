/*
 * Builds and drives a pay-table viewer. The first ViewPayTable message builds one row per pay
 * category, with four value labels plus red and blue column sprites; later messages only refill
 * the numbers. Opening pauses the game at bet 1. BetUp and BetDown first shift which bets the
 * three left columns show, then move the red highlight across the columns. The right-hand column
 * always shows bet-5 winnings, with a prefix for four- and five-of-a-kind hands, and closing
 * pushes the panel 500 units along z and deactivates it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WheelPoker_SeePayTable : MonoBehaviour
{
    private const int MaxColumns = 5;
    public GameObject Row;
    public GameObject Value;

    public GameObject RedColumn;
    public GameObject BlueColumn;
    public GameObject BonusRow;

    public GameObject BonusValue;

    /// <summary>
    /// Set after the first build, so rows and columns are created once, from whichever pay table
    /// arrives first.
    /// </summary>
    private bool bRowsCreated = false;
    private SeePayTableRowBehaviour[] Rows;

    protected SeePayTableRowBehaviour[] BonusRows;

    public bool bNewLineInBetText = true;
    public float TextWidthAdjustment = 5;

    public UIButton BetUpButton;
    public UIButton BetDownButton;

    private PackedSprite[] RedColumns;
    private PackedSprite[] BlueColumns;

    public PackedSprite BonusRedColumn;
    public PackedSprite BonusBlueColumn;

    public SpriteText BetLabel;

    public GameObject SeePayTableInterface;
    public PackedSprite NameColumn;

    /// <summary>
    /// Set to 4 by each build: three bet columns and one right-hand column.
    /// </summary>
    private int NumColumns;

    private PayTableBehaviour CurrentPT;


    /// <summary>
    /// Resting position captured in Awake. Close offsets from it and Open restores it.
    /// </summary>
    protected Vector3 OldPos;

    public float columnHeight;

    /// <summary>
    /// Zero-based bet step from 0 to 5; the bet label shows iBet + 1.
    /// </summary>
    private int iBet;

    private void Awake()
    {
        OldPos = transform.position;
        // Running Close here makes the panel start deactivated and moved away.
        Close();
    }

    private void OnEnable()
    {
        Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, OnPayTableView);
        Messenger<float>.AddListener(MessengerMessageType.OpenSeePayTableInterface, Open);
    }

    private void OnDisable()
    {
        Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, OnPayTableView);
        Messenger<float>.RemoveListener(MessengerMessageType.OpenSeePayTableInterface, Open);
    }

    protected virtual void Open(float f)
    {
        // Paired with the Unpause in Return; Help closes without unpausing.
        GameStateManagerBehaviour.Pause();
        SeePayTableInterface.SetActiveRecursively(true);

        // RedColumns exists only after OnPayTableView has built the table, so a ViewPayTable
        // message must arrive before the first Open.
        for(int i=1; i < RedColumns.Length; i++)
        {
            RedColumns[i].Hide(true);
        }
		
		if(BonusRedColumn != null)
		{
			BonusRedColumn.Hide(true);
		}
		
        
        iBet = 0;

        // With iBet 0, this leaves only RedColumns[0] shown, matching bet 1.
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

        if (bNewLineInBetText)
        {
            BetLabel.Text = "Bet\n" + (iBet + 1);
        }
        else
        {
            BetLabel.Text = "Bet " + (iBet + 1);
        }

        BetUpButton.Hide(false);
        BetDownButton.Hide(true);

        transform.position = OldPos;
        // Shift 0 makes the columns show bets 1, 2, 3 and 5.
        PopulateNumbers(CurrentPT, 0);
    }

    protected virtual void Close()
    {
        SeePayTableInterface.SetActiveRecursively(false);

        // Moves the panel 500 units along z from its resting spot, so Open can bring it back by
        // restoring OldPos.
        Vector3 movedDown = OldPos + new Vector3(0, 0, 500);
        transform.position = movedDown;
    }

    private float GetScreenWidth(SpriteText Label, string Text)
    {
        float screenWidth = Label.GetScreenWidth(Text);
        // Scales the label's width to a 1024-wide reference; for example, 200 pixels on a
        // 2048-wide screen gives 100.
        return screenWidth * (1024.0f / Screen.width);
    }

    protected virtual void CreateColumnsAndRows(PayTableBehaviour P)
    {
        // Row i takes its hand from Entries[i], so Entries needs at least CountPayCategories
        // items.
        List<EvaluationTableEntry> Entries = EvalManagerBehaviour.GetEvaluationTableForPayTable(P);
        int NumRows = P.CountPayCategories();
        NumColumns = 4;

        if (NumColumns > MaxColumns)
        {
            NumColumns = MaxColumns;
        }

        Rows = new SeePayTableRowBehaviour[NumRows];

        if (BonusRow != null)
        {
            BonusRows = new SeePayTableRowBehaviour[NumRows];
        }


        // Spreads the rows over columnHeight: the first row sits at the template and the last sits
        // columnHeight lower. Example: 300 with 11 rows gives a spacing of 30 units, truncated to
        // an int.
        int jumpDown = (int)(columnHeight / (NumRows - 1));
        int offset = 0;
		
        for (int i = 0; i < Rows.Length; i++)
        {
            GameObject go = (GameObject)Instantiate(Row);
			
            Rows[i] = go.AddComponent<SeePayTableRowBehaviour>();
			SpriteText tempSPText = go.GetComponent <SpriteText>();
			Vector3 tempVec;
			
            tempVec = Row.transform.position;
            tempVec.y += offset;
            Rows[i].gameObject.transform.position = tempVec;
            Rows[i].Hand = Entries[i].GetHandType();
            go.name = Rows[i].Hand.ToString();
            string name = EvalManagerBehaviour.GetHandName(Rows[i].Hand);
            name = name.Replace("\n", " ");

            bool bFits = false;
            // Pads the name with dots until it reaches the column width. The dot that crosses the
            // limit is then dropped, so the text ends just inside. If the name was already too
            // wide, bFits stays false.
            while (GetScreenWidth(tempSPText, name) < NameColumn.width - TextWidthAdjustment)
            {
                bFits = true;
                name = name + ".";
            }

            if (name[name.Length - 1] == '.')
            {
                tempSPText.Text = name.Substring(0, name.Length - 1);
            }
            else
            {
                tempSPText.Text = name;
            }

            int reducedSize = 0;
            // A name that is too wide shrinks one character-size step at a time until it fits, and
            // reducedSize counts the steps.
            if (!bFits)
            {
                while (GetScreenWidth(tempSPText, name) > NameColumn.width - TextWidthAdjustment)
                {
                    tempSPText.SetCharacterSize(tempSPText.characterSize - 1);
                    reducedSize++;
                }
            }

            // Parenting rows under the interface lets SetActiveRecursively show and hide them with
            // the panel.
            go.transform.parent = SeePayTableInterface.transform;
            Rows[i].Labels = new SpriteText[NumColumns];

            GameObject bonusGo = null;

            if (BonusRow != null)
            {
                // The bonus row reuses the Row template, placed at BonusRow's position with the
                // same vertical offset, and gets a single label slot.
                bonusGo = (GameObject)Instantiate(Row);
                BonusRows[i] = bonusGo.AddComponent<SeePayTableRowBehaviour>();
                tempSPText = bonusGo.GetComponent<SpriteText>();
                tempVec = BonusRow.transform.position;
                tempVec.y += offset;
                BonusRows[i].gameObject.transform.position = tempVec;
                BonusRows[i].Hand = Entries[i].GetHandType();
                bonusGo.name = BonusRows[i].Hand.ToString();
                name = EvalManagerBehaviour.GetHandName(BonusRows[i].Hand);

                while (tempSPText.GetScreenWidth(name) < NameColumn.width - TextWidthAdjustment)
                {
                    name = name + ".";
                }

                tempSPText.Text = name.Substring(0, name.Length - 1);
                bonusGo.transform.parent = SeePayTableInterface.transform;
                BonusRows[i].Labels = new SpriteText[1];
            }

            // The value labels below take their position from Rows[i], so this offset change
            // affects only later rows.
            offset -= jumpDown;
            for (int iPrize = 0; iPrize < NumColumns; iPrize++)
            {
                go = (GameObject)Instantiate(Value);
                go.name = Rows[i].name + "_" + iPrize;

                tempVec = Rows[i].transform.position;
                
                // Value labels sit 440 units right of the row, 137 apart, and column 3 skips a
                // slot. Example: column 3's x offset is 440 + 3 * 137 + 137 = 988.
                tempVec.x += 440 + (iPrize) * 137;
                tempVec.y += 2;

                if (iPrize == 3)
                {
                    tempVec.x += 137;
                }

                go.transform.position = tempVec;

                go.transform.parent = SeePayTableInterface.transform;
                Rows[i].Labels[iPrize] = go.GetComponent<SpriteText>();
                Rows[i].Labels[iPrize].Anchor = SpriteText.Anchor_Pos.Upper_Right;

                // Only the first value column gets a bonus copy. It writes into BonusRows, which
                // exists only when BonusRow is set.
                if (iPrize == 0 && BonusValue != null)
                {
                    bonusGo = (GameObject)Instantiate(BonusValue);
                    go.name = Rows[i].name + "_" + iPrize;

                    tempVec = BonusRows[i].transform.position;
                    
                    tempVec.x += 440 + (iPrize) * 137;
                    tempVec.y += 2;

                    bonusGo.transform.position = tempVec;

                    bonusGo.transform.parent = SeePayTableInterface.transform;
                    BonusRows[i].Labels[iPrize] = bonusGo.GetComponent<SpriteText>();
                    BonusRows[i].Labels[iPrize].Anchor = SpriteText.Anchor_Pos.Upper_Right;
                }
            }

            // tempSPText is lowered 8 units after more than ten size steps and 3 units after one
            // to ten; with no shrinking it stays put.
            if (reducedSize > 10)
            {
                Vector3 temp = tempSPText.transform.position;
                temp.y -= 8;
                tempSPText.transform.position = temp;
            }
            else if (reducedSize > 0)
            {
                Vector3 temp = tempSPText.transform.position;
                temp.y -= 3;
                tempSPText.transform.position = temp;
            }
        }

        RedColumns = new PackedSprite[NumColumns];
        BlueColumns = new PackedSprite[NumColumns];
        for (int i = 0; i < NumColumns; i++)
        {
            GameObject go;
            go = (GameObject)Instantiate(BlueColumn);
            go.name = "BlueColumn" + i;
            go.transform.parent = SeePayTableInterface.transform;
            BlueColumns[i] = go.GetComponent<PackedSprite>();

            Vector3 tempVec = BlueColumn.transform.position;
            // Columns sit 2 units apart. Column 3 is placed by its undoubled width and then
            // widened to twice that plus 4, spanning the skipped slot. Example: a width of 135
            // puts column 3 at 411 and makes it 274 wide.
            tempVec.x += i * (2 + BlueColumns[i].width);

            if (i == 3)
            {
                BlueColumns[i].width *= 2;
                BlueColumns[i].width += 4;
            }
            BlueColumns[i].transform.position = tempVec;

            go = (GameObject)Instantiate(RedColumn);
            go.name = "RedColumn" + i;
            go.transform.parent = SeePayTableInterface.transform;
            RedColumns[i] = go.GetComponent<PackedSprite>();

            tempVec = RedColumn.transform.position;
            tempVec.x += i * (2 + RedColumns[i].width);

            if (i == 3)
            {
                RedColumns[i].width *= 2;
                RedColumns[i].width += 4;
            }

            RedColumns[i].transform.position = tempVec;
        }
		
		// The templates are hidden once copies exist, so only the instantiated rows and columns
		// show.
		Row.GetComponent<SpriteText>().Hide(true);
		Value.GetComponent<SpriteText>().Hide(true);
		if(BonusValue != null)
		{
			BonusValue.GetComponent<SpriteText>().Hide(true);
		}
		
		if(BonusRow != null)
		{
			BonusRow.GetComponent<SpriteText>().Hide(true);
		}
		RedColumn.GetComponent<PackedSprite>().Hide(true);
		BlueColumn.GetComponent<PackedSprite>().Hide(true);
    }

    private void OnPayTableView(PayTableBehaviour PayTable)
    {
        CurrentPT = PayTable;
        if (bRowsCreated == false)
        {
            CreateColumnsAndRows(PayTable);
            bRowsCreated = true;
        }

        // The panel is active only while the labels are filled and is left inactive afterwards;
        // Open reactivates it.
        SeePayTableInterface.SetActiveRecursively(true);

        PopulateNumbers(PayTable, 0);
        PopulateBonusColumn(PayTable);

        SeePayTableInterface.SetActiveRecursively(false);
    }

    protected virtual void PopulateBonusColumn(PayTableBehaviour P)
    {
    }

    protected virtual void PopulateNumbers(PayTableBehaviour PayTable, int iShift)
    {
        foreach(SeePayTableRowBehaviour Row in Rows)
        {
            // The three left columns show bets 1 + iShift to 3 + iShift; for example, iShift 2
            // shows bets 3, 4 and 5.
            for (int i = 0; i < NumColumns - 1; i++)
            {
                Row.Labels[i].Text = PayTable.CalculateWinnings(Row.Hand, i + 1 + iShift).ToString();
            }
			
			// The right-hand column shows bet-5 winnings whatever the shift.
			int n = 3;
            Row.Labels[n].Text = PayTable.CalculateWinnings(Row.Hand, 5).ToString();
            
            EvalManagerBehaviour.HandResultType rHandBeingAnalyzed = Row.Hand;
            
            if(rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FiveK  
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FiveK_1Deuce  
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FiveOfAKind_3Thru5  
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FiveOfAKind_6ThruK 
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FiveOfAKind_Aces 
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FourOfAKind  
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker  
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FourOfAKind_234QQ 
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FourOfAKind_2ThruT 
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK 
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruKQQ 
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker 
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FourOfAKind_Aces   
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FourOfAKind_JQK  
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FourOfAKind_QQ 
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FourTwoPlusAce  
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FourW
				|| rHandBeingAnalyzed == EvalManagerBehaviour.HandResultType.FourOfAKind_234
				)
            {
                // Four- and five-of-a-kind categories get this prefix in the right-hand column.
                // BetUp highlights that column at bet 6, the bet the hand interface ties to the
                // spin.
                Row.Labels[n].Text = "Wheel Win+" + Row.Labels[n].Text;
            }
        }
    }

    private void Return()
    {
        AudioManagerBehaviour.PlayButtonClick();
        Close();
        GameStateManagerBehaviour.Unpause();
    }

    protected virtual void BetUp()
    {
		AudioManagerBehaviour.PlayButtonClick();
		
        // For iBet 0 to 2 (bets 1 to 3), the highlight stays on RedColumns[0] and the numbers
        // refill with shift iBet, so the left column shows the chosen bet.
        if(iBet == 0 || iBet == 1)
        {
            iBet++;
            PopulateNumbers(CurrentPT, iBet);
            
            if (bNewLineInBetText)
            {
                BetLabel.Text = "Bet\n" + (iBet + 1);
            }
            else
            {
                BetLabel.Text = "Bet " + (iBet + 1);
            }
	   }
	   else if( iBet == 2 || iBet == 3 || iBet == 4 || iBet == 5 )
	   {
			RedColumns[iBet-2].Hide(true);
			iBet++;
			RedColumns[iBet-2].Hide(false);
			
			if (bNewLineInBetText)
            {
                BetLabel.Text = "Bet\n" + (iBet + 1);
            }
            else
            {
                BetLabel.Text = "Bet " + (iBet + 1);
            }
	   }
	   
	   // The up button hides at iBet 5 (Bet 6) and the down button at iBet 0.
	   BetUpButton.Hide(iBet == 5);
       BetDownButton.Hide(iBet == 0);
    }

    protected virtual void BetDown()
    {
		AudioManagerBehaviour.PlayButtonClick();
		
        // Works like BetUp in reverse. iBet 1 and 2 refill the numbers with the lowered shift,
        // while iBet 3 to 5 move the highlight left; for example, iBet 3 hides RedColumns[1] and
        // shows RedColumns[0] at iBet 2.
        if(iBet == 1 || iBet == 2)
        {
            iBet--;
            PopulateNumbers(CurrentPT, iBet);
            
            if (bNewLineInBetText)
            {
                BetLabel.Text = "Bet\n" + (iBet + 1);
            }
            else
            {
                BetLabel.Text = "Bet " + (iBet + 1);
            }
	   }
	   else if( iBet == 3 || iBet == 4 || iBet == 5 )
	   {
			RedColumns[iBet-2].Hide(true);
			iBet--;
			RedColumns[iBet-2].Hide(false);
			
			if (bNewLineInBetText)
            {
                BetLabel.Text = "Bet\n" + (iBet + 1);
            }
            else
            {
                BetLabel.Text = "Bet " + (iBet + 1);
            }
	   }
	   
	   BetUpButton.Hide(iBet == 5);
       BetDownButton.Hide(iBet == 0);
    }


    private void Help()
    {
        AudioManagerBehaviour.PlayButtonClick();
        Close();
        // Leaves the game paused from Open while the help interface opens.
        Messenger<float>.Broadcast(MessengerMessageType.OpenHelpInterface, 0.0f);
    }
}
