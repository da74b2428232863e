using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Pay table screen. Shows at most MaxColumns bet columns; when the maximum bet is larger, the last
/// column always shows the maximum bet and the others slide as a window over the lower bets.
/// </summary>
public class U4kMHSeePayTableInterfaceBehaviour : MonoBehaviour {
  private const int MaxColumns = 4;

  public GameObject Row;
  public GameObject Value;
  public GameObject RedColumn;
  public GameObject BlueColumn;
  public GameObject Super;

  private bool bRowsCreated = false;
  private SeePayTableRowBehaviour[] Rows;
  public UIButton BetUpButton;
  public UIButton BetDownButton;
  private PackedSprite[] RedColumns;
  private PackedSprite[] BlueColumns;
  public SpriteText BetLabel;
  public GameObject SeePayTableInterface;

  private List<GameObject> Supers = new List<GameObject>();

  public PackedSprite NameColumn;

  private int NumColumns;
  private int NumVirtualColumns;
  private int iBet;
  private PayTableBehaviour CurrentPT;

	/// <summary>
	/// The whole screen starts hidden. It is only shown by Open or briefly by OnPayTableView.
	/// </summary>
	void Awake () {
    SeePayTableInterface.SetActiveRecursively(false);
	}

  void OnEnable() {
    Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable
        ,OnPayTableView);
    Messenger<float>.AddListener(MessengerMessageType.OpenSeePayTableInterface, Open);
  }

  void OnDisable() {
    Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable
        ,OnPayTableView);
    Messenger<float>.RemoveListener(MessengerMessageType.OpenSeePayTableInterface, Open);
  }

  /// <summary>
  /// Opens at bet 1: only the first red column is lit and the down button is hidden. RedColumns
  /// must already exist, so a ViewPayTable message has to arrive before this.
  /// </summary>
  private void Open(float f) {
    GameStateManagerBehaviour.Pause();
    SeePayTableInterface.SetActiveRecursively(true);
    for (int i = 1; i < RedColumns.Length; i++) {
      RedColumns[i].Hide(true);
    }
    iBet = 0;
    for (int i = 0; i < RedColumns.Length; i++) {
      if (i == iBet) {
        RedColumns[i].Hide(false);
      } else {
        RedColumns[i].Hide(true);
      }
    }
    BetLabel.Text = "Bet\n" + (iBet + 1);
    BetDownButton.Hide(true);
  }

  /// <summary>
  /// Restores the unshifted window (bet 1 onward) so the next Open starts consistent with iBet = 0.
  /// </summary>
  private void Close() {
    SeePayTableInterface.SetActiveRecursively(false);
    BetUpButton.Hide(false);
    PopulateNumbers(CurrentPT, 0);
    HideSupers();
  }

  private void HideSupers() {
    foreach (GameObject T in Supers) {
      T.SetActiveRecursively(false);
    }
  }

  private float GetScreenWidth(SpriteText Label, String Text) {
    float w = Label.GetScreenWidth(Text);
    // Scales the pixel width to a 1024-wide layout, e.g. 200 px on a 512-wide screen counts as
    // 400.
    return w * (1024.0f / Screen.width); //works for columns only
  }

  private void CreateColumnsAndRows(PayTableBehaviour P) {
    
    // populate an array of RowObjects
    List<EvaluationTableEntry> evalTable = EvalManagerBehaviour.GetEvaluationTableForPayTable(P);
    // Needs at least 2 rows: with 1 row the spacing divides by zero. Rows are spread over 326
    // units, e.g. 10 rows give a 36-unit step.
    int NumRows = P.CountPayCategories();
    
    // NumVirtualColumns keeps the real maximum bet while NumColumns is capped for display. With a
    // max of 10, four columns are shown and the last one reads bet 10.
    NumColumns = BettingSystem.GetInstance().GetMaximumBetPerHand(true);
    NumVirtualColumns = NumColumns;
    if (NumColumns > MaxColumns) {
      NumColumns = MaxColumns;
    }

    Rows = new SeePayTableRowBehaviour[NumRows];
    int Spacing = (int)(326.0f / (NumRows - 1));
    
    int i = 0; //for row spacing algo
    for (int r = 0; r < Rows.Length; r++) {
      //the rows array also has information about the row numbers
      GameObject rowObj = (GameObject)Instantiate(Row);
      SpriteText rowLabel;
      
      Rows[r] = rowObj.AddComponent<SeePayTableRowBehaviour>();
      rowLabel = rowObj.GetComponent<SpriteText>();

      //position
      Vector3 posn = Row.transform.position;
      posn.y += i;
      Rows[r].gameObject.transform.position = posn;
      i -= Spacing;

      //populate row labels with row number along with name for name column
      Rows[r].Hand = evalTable[r].GetHandType();
      rowObj.name = Rows[r].Hand.ToString();

      String temp = EvalManagerBehaviour.GetHandName(Rows[r].Hand);
      bool RestoreLetter = false;
      
      //if handname is shorter than column, add dots until it doesn't hit column
      while (rowLabel.GetWidth(temp) < NameColumn.width - 5) {
        temp += ".";
        RestoreLetter = true;
      }

      if (RestoreLetter == false) {
        // Long names shrink the font one step per loop until they fit. Nothing stops this at a
        // minimum size.
        while (rowLabel.GetWidth(temp) > NameColumn.width - 5) {//if handname is longer than column, make font smaller
          rowLabel.SetCharacterSize(rowLabel.characterSize - 1);
        }
        rowLabel.Text = temp;
      } else {
        rowLabel.Text = temp.Substring(0, temp.Length - 2);//because it added 2 dots, it went over.
      }

      rowObj.transform.parent = SeePayTableInterface.transform;

      //create value columns for row, and populate labels
      Rows[r].Labels = new SpriteText[NumColumns];
      for (int j = 0; j < NumColumns; j++) {
        GameObject Temp = (GameObject)Instantiate(Value);
        Temp.name = rowObj.name + "_" + j;
        
        //position
        posn = rowObj.transform.position;
        posn.x += 430 + (j * 120);
        posn.y += 2;
        
        // The last column is pushed 206 units further right so it stands apart as the maximum-bet
        // column. The blue and red highlight sprites are widened by the same amount below.
        if (j == NumColumns - 1) {
          posn.x += 85 + 121;
        }

        Temp.transform.position = posn;
        Temp.transform.parent = SeePayTableInterface.transform;

        Rows[r].Labels[j] = Temp.GetComponent<SpriteText>();
        Rows[r].Labels[j].Anchor = SpriteText.Anchor_Pos.Upper_Right;
      }
    } //for

    //create blue and red columns
    RedColumns = new PackedSprite[NumColumns];
    BlueColumns = new PackedSprite[NumColumns];

    for (int j = 0; j < NumColumns; j++) {
      GameObject temp = (GameObject)Instantiate(BlueColumn);
      temp.name = "BlueColumn" + j;
      temp.transform.parent = SeePayTableInterface.transform;
      BlueColumns[j] = temp.GetComponent<PackedSprite>();

      //position
      Vector3 posn = BlueColumn.transform.position;
      // Columns are laid side by side with a 2-unit gap, using the width of the freshly
      // instantiated sprite.
      posn.x += j * (2 + BlueColumns[j].width);
      BlueColumns[j].transform.position = posn;

      if (j == NumColumns - 1) {
        BlueColumns[j].width += 85 + 121;
      }

      temp = (GameObject)Instantiate(RedColumn);
      temp.name = "RedColumn" + j;
      temp.transform.parent = SeePayTableInterface.transform;
      RedColumns[j] = temp.GetComponent<PackedSprite>();

      //position
      posn = RedColumn.transform.position;
      posn.x += j * (2 + RedColumns[j].width);
      RedColumns[j].transform.position = posn;

      if (j == NumColumns - 1) {
        RedColumns[j].width += 85 + 121;
      }
    }
  }

  /// <summary>
  /// Rows and columns are built once, from the first pay table seen. A later pay table with a
  /// different row count or maximum bet reuses that layout.
  /// </summary>
  private void OnPayTableView(PayTableBehaviour PayTable) {
    CurrentPT = PayTable;
    if (!bRowsCreated) {
      CreateColumnsAndRows(PayTable);
      bRowsCreated = true;
    }
    // The screen is activated while the labels are filled and then hidden again until Open shows
    // it.
    SeePayTableInterface.SetActiveRecursively(true);
    PopulateNumbers(PayTable, 0);
    // make invisible until we have our tweening action
    SeePayTableInterface.SetActiveRecursively(false);
  }

  private void DestroySupers() {
    foreach (GameObject T in Supers) {
      GameObject.Destroy(T);
    }
  }

  /// <summary>
  /// iShift moves the window. Column j shows bet j+1+iShift, except the last column, which always
  /// shows the maximum bet. Example: with iShift 2 the columns read bets 3, 4, 5 and the max.
  /// </summary>
  private void PopulateNumbers(PayTableBehaviour PayTable, int iShift) {
    
    int i = 0; // for row spacing
    foreach (SeePayTableRowBehaviour T in Rows) {
      i++;
      for (int j = 0; j < NumColumns; j++) {

        if (j == NumColumns - 1) {
          T.Labels[j].Text = PayTable.CalculateWinnings(T.Hand, NumVirtualColumns).ToString();
        } else {
          T.Labels[j].Text = PayTable.CalculateWinnings(T.Hand, j + 1 + iShift).ToString();
        }

        // For Deuces games the bonused-paycat check is passed true.
        var bDouble = (GameStateManagerBehaviour.GetPayTable().GetGameType () == PublicConstants.GameType.Deuces) ? true : false;
        if (BonusManager.IsBonusedPaycat(T.Hand,bDouble) && j == NumColumns-1) {
          // Super labels are keyed by hand name, so each bonused row gets only one, however often
          // the numbers are repopulated.
          if (SuperTextExist("Super_" + T.Hand)) {
            continue;
          }
          //Instantiate our supertext
          GameObject Temp = (GameObject)Instantiate(Super);
          Temp.name = "Super_" + T.Hand;
          //position
          Vector3 posn = T.transform.position;
          posn.x += 433 + (j * 120) + 121;
          posn.y += 2;
          Temp.transform.position = posn;

          Temp.transform.parent = SeePayTableInterface.transform;
          Temp.GetComponent<SpriteText>().Hide(false);
          Temp.GetComponent<SpriteText>().Anchor = SpriteText.Anchor_Pos.Upper_Right;

          //add it to our list so we can destroy it later
          Supers.Add(Temp);
        }
      }
    }
  }

  private bool SuperTextExist(string name) {
    foreach (GameObject T in Supers) {
      if (T.name == name) {
        return true;
      }
    }
    return false;
  }

  private void Return() {
    AudioManagerBehaviour.PlayButtonClick();
    Close();
    GameStateManagerBehaviour.Unpause();
  }

  private void BetUp() {

    // Three cases. While the red marker can move within the first NumColumns-1 columns it just
    // moves. After that, the numbers shift under a fixed marker. Near the top it steps over to the
    // last column, which holds the max.
    if (iBet < NumColumns - 2) { //normal
      AudioManagerBehaviour.PlayButtonClick();
      RedColumns[iBet].Hide(true);
      iBet++;
      RedColumns[iBet].Hide(false);
      BetLabel.Text = "Bet\n" + (iBet + 1);
    } else if (iBet < NumVirtualColumns - 2) { //large but shifting window
      //moves the window, one at a time, until the red bet column icon is on the last visible column
      PopulateNumbers(CurrentPT, (iBet - NumColumns) + 3);
      AudioManagerBehaviour.PlayButtonClick();
      iBet++;
      BetLabel.Text = "Bet\n" + (iBet + 1);
    } else { //move the red bet column icon to the last visible column
      //this will appear to stay in the same place
      AudioManagerBehaviour.PlayButtonClick();
      // In this branch the marker steps from column NumColumns-2 to the last column, NumColumns-1.
      RedColumns[NumColumns - 2].Hide(true);
      iBet++;
      RedColumns[NumColumns - 1].Hide(false);
      BetLabel.Text = "Bet\n" + (iBet + 1);
    }
    
    // The up button disappears at the maximum bet and the down button reappears once iBet leaves
    // 0. The two are kept in step with BetDown.
    if (iBet == NumVirtualColumns - 1) {
      BetUpButton.Hide(true);
    }

    if (iBet == 1) {
      BetDownButton.Hide(false);
    }
  }

  private void BetDown() {

    if (iBet > 0) {
      // This mirrors the last branch of BetUp: stepping down from the maximum moves the marker
      // back one column, from the last column to NumColumns-2.
      if (iBet == NumVirtualColumns - 1) { //coming down from max
        AudioManagerBehaviour.PlayButtonClick();
        RedColumns[NumColumns - 1].Hide(true);
        iBet--;
        RedColumns[NumColumns - 2].Hide(false);
        BetLabel.Text = "Bet\n" + (iBet + 1);
      } else if(iBet < NumColumns - 1) { //regular down scroll
        AudioManagerBehaviour.PlayButtonClick();
        RedColumns[iBet].Hide(true);
        iBet--;
        RedColumns[iBet].Hide(false);
        BetLabel.Text = "Bet\n" + (iBet + 1);
      } else { //down scroll for a big bet paytable
        // The shift puts the numbers back where BetUp had them.
        PopulateNumbers(CurrentPT, (iBet - NumColumns) + 1);
        AudioManagerBehaviour.PlayButtonClick();
        iBet--;
        BetLabel.Text = "Bet\n" + (iBet + 1);       
      }
    }

    if (iBet == 0) {
      BetDownButton.Hide(true);
    }

    if (iBet == NumVirtualColumns - 2) {
      BetUpButton.Hide(false);
    }
  }

  private void Help() {
    AudioManagerBehaviour.PlayButtonClick();
    Close();
    Messenger<float>.Broadcast(MessengerMessageType.OpenHelpInterface, 0);
  }
}
