/*
 * Shows a pay table as a column of dotted hand names beside one pay column per bet level,
 * highlighting the column for the selected bet. Opening pauses the game and resets the bet to 1,
 * and Return closes the screen and unpauses. A ViewPayTable message fills the columns. BetUp and
 * BetDown move the red highlight and show or hide the arrow buttons at either end.
 */
using UnityEngine;

public class STPSeePaysScreen : MonoBehaviour 
{
	public GameObject SeePayTableInterface;
	
	public UIButton betUpButton;
	public UIButton betDownButton;
	public PackedSprite[] RedColumns;
	public SpriteText BetLabel;
	
	public SpriteText NameColumn;
	public SpriteText[] PayColumns;
	public float NameColumnWidth = 350;
	
	// This number has to be an approximation about how much 
	// private width to deduct from the NameColumnWidth to get
	// it to fit nicely
	public float TextWidthAdjustment = 5f;
	
	/// <summary>
	/// One-based bet level. RedColumns[Bet-1] is the highlighted column, and Bet stays between 1
	/// and RedColumns.Length.
	/// </summary>
	protected int Bet = 1;
	
	/// <summary>
	/// Position saved in Awake. Close moves the screen 500 units along z from here, and Open puts
	/// it back.
	/// </summary>
	protected Vector3 OldPos;
	
	private PayTableBehaviour CurrentPT;
	
	void Return()
	{
		AudioManagerBehaviour.PlayButtonClick();
		Close();
		GameStateManagerBehaviour.Unpause();
	}
	
	/// <summary>
	/// At the top bet nothing happens. Otherwise the highlight moves one column right, and the up
	/// button hides once the last column is reached.
	/// </summary>
	protected virtual void BetUp()
	{
		if(Bet == RedColumns.Length)
		{
			return;
		}
		
		AudioManagerBehaviour.PlayButtonClick();
		
		RedColumns[Bet-1].Hide(true);
		Bet++;
		RedColumns[Bet-1].Hide(false);
		if(Bet >1 )
		{
			betDownButton.Hide (false);
		}
		if(Bet == RedColumns.Length)
		{
			betUpButton.Hide(true);
		}
		
		ShowBet();
	}
	
	
	/// <summary>
	/// Mirrors BetUp. Reaching 1 hides the down button, and any step down shows the up button
	/// again.
	/// </summary>
	protected virtual void BetDown()
	{
		if(Bet == 1) 
		{
			return;
		}
		
		AudioManagerBehaviour.PlayButtonClick();
		
		RedColumns[Bet-1].Hide(true);
		Bet--;
		RedColumns[Bet-1].Hide(false);
		if(Bet == 1 )
		{
			betDownButton.Hide (true);
			betUpButton.Hide(false);
		}
		else if(Bet != RedColumns.Length)
		{
			betUpButton.Hide(false);
		}
		ShowBet();
	}
	
	protected virtual void ShowBet()
	{
		BetLabel.Text = "Bet \n" + Bet;
	}
	
	// Use this for initialization
	void Awake () 
	{
		// Saved before Close so the offset position is not taken as the home position.
		OldPos = transform.position;
		Close();
	}
	
	void OnEnable()
	{
		Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, new Callback<PayTableBehaviour>(OnPayTableView));
		Messenger<float>.AddListener(MessengerMessageType.OpenSeePayTableInterface, new Callback<float>(Open));
	}
	
	void OnDisable()
	{
		Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, new Callback<PayTableBehaviour>(OnPayTableView));
		Messenger<float>.RemoveListener(MessengerMessageType.OpenSeePayTableInterface, new Callback<float>(Open));
	}
	
	protected virtual void Open(float f)
	{
		Bet = 1;
		
		GameStateManagerBehaviour.Pause();
		
		SeePayTableInterface.SetActiveRecursively(true);
		transform.position = OldPos;
		
		for(int i = 0; i < RedColumns.Length; i++)
		{
			RedColumns[i].Hide(true);
		}
		
		// Only the first bet column is highlighted after opening.
		RedColumns[Bet-1].Hide(false);
		
		betDownButton.Hide (true);
		betUpButton.Hide(false);
		
		ShowBet();
	}
	
	protected virtual void Close()
	{
		SeePayTableInterface.SetActiveRecursively(false);
		
		Vector3 newPos = OldPos + new Vector3(0.0f, 0.0f, 500);
		transform.position = newPos;
	}
	
	private void OnPayTableView(PayTableBehaviour PayTable)
	{
		// Holds reference to exact PT being displayed for invoking calcs later
		CurrentPT = PayTable;
		
		EvalManagerBehaviour.HandResultType evTableHand; 
		
		System.Collections.Generic.List<EvaluationTableEntry> EvalTable = 
			EvalManagerBehaviour.GetEvaluationTableForPayTable(this.CurrentPT);
		
		int PayCategories = this.CurrentPT.CountPayCategories();
		NameColumn.Text = string.Empty;
		string NameToAdd;
		
		for (int j = 1; j <= PayColumns.Length; j++)
		{
			PayColumns[j-1].Text = string.Empty;
		}
		
		for (int i = 0; i < PayCategories; i++)
		{
			evTableHand = EvalTable[i].GetHandType();
			
			NameToAdd = EvalManagerBehaviour.GetHandName(evTableHand);
			
			// Pads the name with dots until its scaled width reaches the column width minus the
			// adjustment. One dot is then dropped below, so the line stays just under that limit.
			while (GetScreenWidth(NameColumn, NameToAdd) < (NameColumnWidth - TextWidthAdjustment))
			{
				NameToAdd = NameToAdd + ".";
			}
			
			if (NameToAdd[NameToAdd.Length-1] == '.')
			{
				NameColumn.Text = NameColumn.Text + NameToAdd.Substring(0, NameToAdd.Length-1) + "\n";
			}
			else
			{
				NameColumn.Text = NameColumn.Text + NameToAdd + "\n";
			}
			
			// Column j lists the pay for this hand at bet j.
			for (int j = 1; j <= PayColumns.Length; j++)
			{
				PayColumns[j-1].Text = PayColumns[j-1].Text + 
					CurrentPT.CalculateWinnings(EvalTable[i].GetHandType(), j).ToString() + "\n";
			}
		}
	}
	
	/// <summary>
	/// Scales the label's pixel width to a 1024-wide reference, so 200 pixels on a 2048-pixel
	/// screen counts as 100.
	/// </summary>
	private float GetScreenWidth(SpriteText Label, string Text)
	{
		float val;
		
		val = Label.GetScreenWidth(Text);
		
		return val*(1024f/Screen.width);
	}
}
