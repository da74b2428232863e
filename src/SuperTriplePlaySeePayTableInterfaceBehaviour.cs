/*
 * Builds and runs a pay table screen with one row per hand category and a grid of payout columns,
 * one column per bet. Before the screen can open, a ViewPayTable message must arrive. Its handler
 * stores the table, builds rows and columns once from Row, Value, RedColumn and BlueColumn
 * templates, fills the numbers and hides everything. Open pauses the game and starts the highlight
 * at bet 1. BetUp and BetDown move the red highlight, and once the bet passes the visible columns
 * they refill the numbers with a shift so the chosen bet stays on screen. A "Super" marker is
 * placed next to four-of-a-kind payouts, and Return closes the screen and unpauses the game.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Scripts/Interface/SeePayTableInterfaceSuperTriple")]
public class SuperTriplePlaySeePayTableInterfaceBehaviour : MonoBehaviour
{
    /// <summary>
    /// Caps the number of on-screen columns; bets beyond this are reached by shifting the values
    /// rather than adding columns.
    /// </summary>
    protected const int MaxColumns = 5;

    // Public Variables
    public GameObject Row;
    public GameObject Value;
    public GameObject RedColumn;
    public GameObject BlueColumn;

    // Bonus hand value holder
    public GameObject Super;

    /// <summary>
    /// Rows are built only on the first ViewPayTable, so later tables reuse that layout and its row
    /// count.
    /// </summary>
    private bool bRowsCreated = false;
    protected SeePayTableRowBehaviour[] Rows;
    public UIButton BetUpButton;
    public UIButton BetDownButton;
    protected PackedSprite[] RedColumns;
    protected PackedSprite[] BlueColumns;
    public SpriteText BetLabel;
    public GameObject SeePayTableInterface;
    public PackedSprite NameColumn;

    /// <summary>
    /// Physical columns on screen: the maximum bet per hand, capped at MaxColumns.
    /// </summary>
    protected int NumColumns;
    /// <summary>
    /// The uncapped maximum bet, which is the highest value iBet + 1 can reach.
    /// </summary>
    protected int NumVirtualColumns;
    /// <summary>
    /// When set, the last physical column always shows the payout for NumVirtualColumns and only
    /// the other columns scroll.
    /// </summary>
    public bool bFixLastColumn;
    /// <summary>
    /// Reference width that pixel measurements are scaled to in GetScreenWidth.
    /// </summary>
    public float screenWidth = 1024.0f;

    /// <summary>
    /// Marker objects created in PopulateNumbers; they are destroyed and rebuilt on every refill.
    /// </summary>
    protected List<GameObject> Supers = new List<GameObject>();

    /// <summary>
    /// Set by OnPayTableView and reused by Open, BetUp and BetDown when they refill the numbers.
    /// </summary>
    private PayTableBehaviour CurrentPT;
    /// <summary>
    /// Zero-based selected bet; the label shows iBet + 1.
    /// </summary>
    private int iBet = 0;


    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void OnEnable()
    {
        Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, new Callback<PayTableBehaviour>(OnPayTableView));
        Messenger<float>.AddListener(MessengerMessageType.OpenSeePayTableInterface, new Callback<float>(Open));
    }
    private void OnDisable()
    {
        Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, new Callback<PayTableBehaviour>(OnPayTableView));
        Messenger<float>.RemoveListener(MessengerMessageType.OpenSeePayTableInterface, new Callback<float>(Open));
    }

    /// <summary>
    /// Depends on OnPayTableView having run first, because RedColumns and CurrentPT are null until
    /// then.
    /// </summary>
    private void Open(float f)
    {
        Debug.LogWarning("Open See Pays");
        GameStateManagerBehaviour.Pause();

        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(true);
        }

        for (int i = 1; i < RedColumns.Length; i++)
        {
            RedColumns[i].Hide(true);
        }

        // Every opening starts back at bet 1 with no shift, whatever was selected before.
        iBet = 0;

        // First thing first: set our beginning bet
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

        BetLabel.Text = "Bet\n" + (iBet + 1);
        BetDownButton.Hide(true);
        BetUpButton.Hide(false);

        // Shift 0 maps column 0 to bet 1, matching the reset iBet.
        PopulateNumbers(CurrentPT, 0);
        // The templates are deactivated after the child loop, so if any of them are children they
        // stay hidden.
        Row.SetActive(false);
        Value.SetActive(false);
        RedColumn.SetActive(false);
        BlueColumn.SetActive(false);
    }

    private void Close()
    {
        HidePaytable();
    }

    // Gets the current screen width in pixels when
    // given a SpriteText object and an sample string to test with
    private float GetScreenWidth(SpriteText Label, string Text)
    {
        float pixels = Label.GetScreenWidth(Text);
        return pixels * (screenWidth / Screen.width);
    }

    // Creates the Columns for credit and those for the paytable itself
    protected virtual void CreateColumnsAndRows(PayTableBehaviour P)
    {
        // Row i takes its hand from entry i, so the table must have at least CountPayCategories
        // entries.
        List<EvaluationTableEntry> paytable = EvalManagerBehaviour.GetEvaluationTableForPayTable(P);
        int NumRows = P.CountPayCategories();

        // Get the number of columns needed:
        NumColumns = BettingSystem.GetInstance().GetMaximumBetPerHand(false);
        NumVirtualColumns = NumColumns;
        // For example, a maximum bet of 10 gives 10 virtual columns but only 5 physical ones.
        if (NumColumns > MaxColumns)
        {
            NumColumns = MaxColumns;
        }

        Rows = new SeePayTableRowBehaviour[NumRows];

        // Spreads 326 units over the gaps between rows. For example, 10 rows gives 326 / 9 = 36.2,
        // truncated to 36 per row.
        int paytableRowHeight = (int)(326f / (NumRows - 1));
        int y = 0;
        for (int row = 0; row < Rows.Length; row++)
        {
            GameObject rowGo = (GameObject)Instantiate(Row);
            Rows[row] = rowGo.AddComponent<SeePayTableRowBehaviour>();

            var rowSpriteText = rowGo.GetComponent<SpriteText>();

            // Move our label up accordingly
            Vector3 pos = Row.transform.position;
            // y starts at 0 and drops by one row height each pass, so row 0 sits at the template's
            // position and later rows go downward.
            pos.y += y;
            Rows[row].gameObject.transform.position = pos;
            y -= paytableRowHeight;

            Rows[row].Hand = paytable[row].GetHandType();
            rowGo.name = Rows[row].Hand.ToString();

            var handName = EvalManagerBehaviour.GetHandName(Rows[row].Hand);

            // Adjust font to fit inside column
            var okay = false;
            // Names narrower than the name column, minus 5, get trailing dots until they reach it;
            // okay records that padding happened.
            while (rowSpriteText.GetWidth(handName) < (NameColumn.width - 5))
            {
                handName += ".";
                okay = true;
            }

            // Attempt to make the hand name fit inside the box
            // This is necessary for longer names like
            // Royal Flush and 4X Soft Natural Royal Flush
            if (okay == false)
            {
                // Names that were already at least as wide as the column are shrunk one character
                // size at a time until they fit.
                while (rowSpriteText.GetWidth(handName) > (NameColumn.width - 5))
                {

                    rowSpriteText.SetCharacterSize(rowSpriteText.characterSize - 1);
                }
            }

            // Padded names drop their last two characters.
            rowSpriteText.Text = okay ? handName.Substring(0, handName.Length - 2) : handName;
            rowGo.transform.parent = SeePayTableInterface.transform;

            Rows[row].Labels = new SpriteText[NumColumns];
            for (var col = 0; col < NumColumns; col++)
            {
                GameObject go = (GameObject)Instantiate(Value);
                go.name = rowGo.name + "_" + col;
                pos = rowGo.transform.position;
                // Value labels start 430 units right of the row label, 120 apart. For example,
                // with 5 columns the last one sits at 430 + 4 × 120 + 85 = 995.
                pos.x += 430 + (col * 120);
                pos.y += 2; //2px offset required due to weird height variation between the value column and the name column

                //Append the # of the last column to be indented a bit more
                //More space for extra digits
                if (col == (NumColumns - 1))
                {
                    pos.x += 85;
                }
                go.transform.position = pos;
                go.transform.parent = SeePayTableInterface.transform;
                Rows[row].Labels[col] = go.GetComponent<SpriteText>();
                // An upper-right anchor right-aligns the numbers, so longer payouts grow to the
                // left.
                Rows[row].Labels[col].Anchor = SpriteText.Anchor_Pos.Upper_Right;
            }
        }

        // All the other nonsense
        RedColumns = new PackedSprite[NumColumns];
        BlueColumns = new PackedSprite[NumColumns];

        //lay out the grid
        for (var c = 0; c < NumColumns; c++)
        {
            //blue column
            {
                GameObject go = (GameObject)Instantiate(BlueColumn);
                go.name = "BlueColumn" + c;
                go.transform.parent = SeePayTableInterface.transform;
                BlueColumns[c] = go.GetComponent<PackedSprite>();
                Vector3 p = BlueColumn.transform.position;
                // Columns are laid out left to right with a 2-unit gap, each offset by its own
                // sprite width.
                p.x += c * (2 + BlueColumns[c].width);
                BlueColumns[c].transform.position = p;
                if (c == (NumColumns - 1))
                {
                    // The last column is widened after it is positioned, so it grows without
                    // shifting, matching the extra 85 units on the last value label.
                    BlueColumns[c].width += 85;
                }

            }

            //red column
            {
                GameObject go = (GameObject)Instantiate(RedColumn);
                go.name = "RedColumn" + c;
                go.transform.parent = SeePayTableInterface.transform;
                RedColumns[c] = go.GetComponent<PackedSprite>();
                Vector3 p = RedColumn.transform.position;
                p.x += c * (2 + RedColumns[c].width);
                RedColumns[c].transform.position = p;
                if (c == (NumColumns - 1))
                {
                    // Same widening as the blue column, so the red highlight covers the wider last
                    // value.
                    RedColumns[c].width += 85;
                }
            }
        }
    }

    /// <summary>
    /// Later paytables replace CurrentPT and refill the existing rows but never rebuild them.
    /// </summary>
    private void OnPayTableView(PayTableBehaviour PayTable)
    {
        CurrentPT = PayTable;
        if (!bRowsCreated)
        {
            CreateColumnsAndRows(PayTable);
            bRowsCreated = true;
        }

        PopulateNumbers(PayTable, 0);
        // Viewing a paytable only prepares the grid; the screen stays hidden until Open.
        HidePaytable();
    }

    protected void DestroySupers()
    {
        foreach (GameObject go in Supers)
        {
            // Markers are destroyed before the list is cleared, so no marker is left in the scene
            // once it is forgotten.
            Destroy(go);
        }
        Supers.Clear();
    }

    private void HidePaytable()
    {
        // Deactivates every direct child, including the generated rows and columns parented under
        // SeePayTableInterface if that object is a child.
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }

        Row.SetActive(false);
        Value.SetActive(false);
        RedColumn.SetActive(false);
        BlueColumn.SetActive(false);
    }

    /// <summary>
    /// Column col shows the payout for bet col + 1 + iShift. For example, with 5 columns and iShift
    /// 2, the columns show bets 3 through 7.
    /// </summary>
    protected virtual void PopulateNumbers(PayTableBehaviour PayTable, int iShift)
    {
        DestroySupers();
        foreach (SeePayTableRowBehaviour row in Rows)
        {
            for (var col = 0; col < NumColumns; col++)
            {
                if (!bFixLastColumn)
                {
                    row.Labels[col].Text = PayTable.CalculateWinnings(row.Hand, col + 1 + iShift).ToString();
                }
                else
                {
                    if (col == (NumColumns - 1))
                        row.Labels[col].Text = PayTable.CalculateWinnings(row.Hand, NumVirtualColumns).ToString();
                    else
                        row.Labels[col].Text = PayTable.CalculateWinnings(row.Hand, col + 1 + iShift).ToString();
                }

                if (!bFixLastColumn)
                {
                    // Without a fixed column, only one marker is placed: on the first
                    // four-of-a-kind row, in row order, whose column currently shows bet 6. No
                    // marker appears when bet 6 is scrolled off screen.
                    if (BonusManager.IsFourOfAKind(row.Hand) && col + 1 + iShift == 6 && Supers.Count == 0)
                    {
                        //Add the name text
                        var go = (GameObject)Instantiate(Super);
                        go.name = "Super_" + row.Hand.ToString();
                        Vector3 pos = row.transform.position;
                        // 3 units further right than the value labels.
                        pos.x += 433 + (col * 120);
                        pos.y += 2;
                        go.transform.position = pos;
                        go.transform.parent = SeePayTableInterface.transform;
                        go.GetComponent<SpriteText>().Hide(false);
                        go.GetComponent<SpriteText>().Anchor = SpriteText.Anchor_Pos.Upper_Right;

                        Supers.Add(go);
                    }
                }
                else
                {
                    if (BonusManager.IsFourOfAKind(row.Hand) && col == (NumColumns - 1))
                    {
                        //Add Only one 1x text on last 2nd column
                        if (SuperTextExist("Super_" + row.Hand.ToString()) == false)
                        {
                            var go = (GameObject)Instantiate(Super);
                            go.name = "Super_" + row.Hand.ToString();
                            Vector3 pos = row.transform.position;
                            pos.x += 433 + (col * 120);
                            pos.y += 2;
                            go.transform.position = pos;
                            go.transform.parent = SeePayTableInterface.transform;
                            go.GetComponent<SpriteText>().Hide(false);
                            go.GetComponent<SpriteText>().Anchor = SpriteText.Anchor_Pos.Upper_Right;

                            Supers.Add(go);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Linear search by object name over the current markers.
    /// </summary>
    protected bool SuperTextExist(string name)
    {
        foreach (GameObject go in Supers)
        {
            if (go.name == name)
                return true;
        }
        return false;
    }
    private void Return()
    {
        AudioManagerBehaviour.PlayButtonClick();
        Close();
        // Balances the Pause call in Open.
        GameStateManagerBehaviour.Unpause();
    }

    private void BetUp()
    {
        if (!bFixLastColumn)
        {
            // The highlight moves column by column until it reaches the last physical column.
            if (iBet < NumColumns - 1)
            {
                AudioManagerBehaviour.PlayButtonClick();
                RedColumns[iBet].Hide(true);
                iBet++;
                RedColumns[iBet].Hide(false);
                BetLabel.Text = "Bet\n" + (iBet + 1);
            }
            else if (iBet < NumVirtualColumns - 1)
            {
                // After that, the highlight stays on the last column while the values shift. For
                // example, with 5 columns and iBet 4, shift 1 makes the columns show bets 2
                // through 6, and bet 6 is the new iBet 5 + 1.
                PopulateNumbers(CurrentPT, iBet - NumColumns + 2);
                AudioManagerBehaviour.PlayButtonClick();
                iBet++;
                BetLabel.Text = "Bet\n" + (iBet + 1);

            }
        }
        else
        {
            // With a fixed last column, the highlight moves only up to the second-to-last column.
            if (iBet < NumColumns - 2)
            {
                AudioManagerBehaviour.PlayButtonClick();
                RedColumns[iBet].Hide(true);
                iBet++;
                RedColumns[iBet].Hide(false);
                BetLabel.Text = "Bet\n" + (iBet + 1);
            }
            else if (iBet < NumVirtualColumns - 2)
            {
                // For example, with 5 columns and iBet 3, shift 1 puts bet 5 in column 3, which
                // matches the new iBet 4.
                PopulateNumbers(CurrentPT, iBet - NumColumns + 3);
                AudioManagerBehaviour.PlayButtonClick();
                iBet++;
                BetLabel.Text = "Bet\n" + (iBet + 1);

            }
            else
            {
                AudioManagerBehaviour.PlayButtonClick();
                // On the last step the highlight goes to the fixed last column.
                RedColumns[NumColumns - 2].Hide(true);
                iBet++;
                RedColumns[NumColumns - 1].Hide(false);
                BetLabel.Text = "Bet\n" + (iBet + 1);
            }
        }

        // The up button disappears once the maximum virtual bet is selected.
        if (iBet == NumVirtualColumns - 1)
        {
            BetUpButton.Hide(true);
        }

        // The down button reappears on the first step up from bet 1.
        if (iBet == 1)
        {
            BetDownButton.Hide(false);
        }
    }

    private void BetDown()
    {
        if (!bFixLastColumn)
        {
            if (iBet > 0)
            {
                // While the selection is on a physical column, only the highlight moves back.
                if (iBet <= NumColumns - 1)
                {
                    AudioManagerBehaviour.PlayButtonClick();
                    RedColumns[iBet].Hide(true);
                    iBet--;
                    RedColumns[iBet].Hide(false);
                    BetLabel.Text = "Bet\n" + (iBet + 1);
                }
                else
                {
                    // For example, with 5 columns and iBet 6, shift 1 shows bets 2 through 6, so
                    // the new bet 6 lands in the last column.
                    PopulateNumbers(CurrentPT, iBet - NumColumns);
                    AudioManagerBehaviour.PlayButtonClick();
                    iBet--;
                    BetLabel.Text = "Bet\n" + (iBet + 1);
                }
            }
        }
        else
        {
            if (iBet > 0)
            {
                // Leaving the maximum bet moves the highlight from the fixed last column back to
                // the second-to-last column, without refilling the numbers.
                if (iBet == NumVirtualColumns - 1)
                {
                    AudioManagerBehaviour.PlayButtonClick();
                    RedColumns[NumColumns - 1].Hide(true);
                    iBet--;
                    RedColumns[NumColumns - 2].Hide(false);
                    BetLabel.Text = "Bet\n" + (iBet + 1);
                }
                else if (iBet < NumColumns - 1)
                {
                    AudioManagerBehaviour.PlayButtonClick();
                    RedColumns[iBet].Hide(true);
                    iBet--;
                    RedColumns[iBet].Hide(false);
                    BetLabel.Text = "Bet\n" + (iBet + 1);
                }
                else
                {
                    // For example, with 5 columns and iBet 5, shift 1 puts bet 5 in column 3 for
                    // the new iBet 4.
                    PopulateNumbers(CurrentPT, iBet - NumColumns + 1);
                    AudioManagerBehaviour.PlayButtonClick();
                    iBet--;
                    BetLabel.Text = "Bet\n" + (iBet + 1);
                }
            }
        }

        if (iBet == 0)
        {
            BetDownButton.Hide(true);
        }

        // The up button returns on the first step down from the maximum bet.
        if (iBet == NumVirtualColumns - 2)
        {
            BetUpButton.Hide(false);
        }

    }

    private void Help()
    {
        AudioManagerBehaviour.PlayButtonClick();
        // Close does not unpause, so the game stays paused while the help screen opens.
        Close();
        Messenger<float>.Broadcast(MessengerMessageType.OpenHelpInterface, 0);
    }

}
