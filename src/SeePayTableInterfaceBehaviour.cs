/*
 * Shows a pay table viewer that lists each row's winnings at bets 1 to 5, with a highlighted bet
 * column the player can step up and down. Labels are filled when a ViewPayTable message arrives.
 * Opening pauses the game and resets the view to bet 1. Return and Help close the viewer and
 * unpause the game, and Help also opens the help screen.
 */
using UnityEngine;

//-----------------------------////////////////////////----------------------------

public class SeePayTableInterfaceBehaviour : MonoBehaviour
{
	public SeePayTableRowBehaviour[] Rows;
	public UIButton BetUpButton;
	public UIButton BetDownButton;
	public PackedSprite[] OverlaySprites;
	public SpriteText BetLabel;
	public GameObject SeePayTableInterface;
	
	/// <summary>
	/// Zero-based index into OverlaySprites, shown to the player as iBet + 1 and kept within 0 to
	/// 4.
	/// </summary>
	protected int iBet;
	
	/////////////////////////////////

	private void Awake()
	{
		// The viewer starts hidden until an OpenSeePayTableInterface message opens it.
		Close();
	}
	
	// Register to messages
	private void OnEnable()
	{
		Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, OnPayTableView);
		Messenger<float>.AddListener(MessengerMessageType.OpenSeePayTableInterface, new Callback<float>(Open));
	}
	
	// De-register from messages
	private void OnDisable()
	{
		Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, OnPayTableView);
		Messenger<float>.RemoveListener(MessengerMessageType.OpenSeePayTableInterface, new Callback<float>(Open));
	}
	
	protected virtual void Open( float f )
	{
		GameStateManagerBehaviour.Pause();
		
		SeePayTableInterface.SetActiveRecursively( true );
		
		for (int i = 1; i < OverlaySprites.Length; i++)
		{
			OverlaySprites[i].Hide(true);
		}
		iBet = 0;
		
		// Leaves only the overlay at iBet, here the first, visible.
		for (int i = 0; i < OverlaySprites.Length; i++)
		{	
			if (i == iBet)	
				OverlaySprites[i].Hide(false);			
			else
				OverlaySprites[i].Hide(true);
		}
		setBetLabel( iBet + 1 );
		// At bet 1 only the up button is offered.
		BetDownButton.Hide( true );
		BetUpButton.Hide( false );
	}
	
	///////////////////////////////////////////////
	    
	private void Close()
	{
		SeePayTableInterface.SetActiveRecursively( false );
	}
	
	///////////////////////////////////////////////

	// payTableEntries are in order based on bet levels. 
	// 1, 2, 3, 4, 5
	protected virtual void OnPayTableView(PayTableBehaviour PayTable)
	{
		// The interface is active only while the labels are written, so a pay table update doesn't
		// leave the viewer open.
		SeePayTableInterface.SetActiveRecursively( true );

		foreach (SeePayTableRowBehaviour row in Rows)
		{
			for (int i = 0; i < 5; i++)
			{
				// Column i holds the winnings at bet i + 1, so every row needs at least five
				// labels.
				row.Labels[i].Text = PayTable.CalculateWinnings(row.Hand,i+1).ToString();
			}
		}

		SeePayTableInterface.SetActiveRecursively( false );
	}
	
	///////////////////////////////////////////////
	
	private void Return() 
	{ 
		AudioManagerBehaviour.PlayButtonClick();			
		Close();
		
		GameStateManagerBehaviour.Unpause();			
	}
	
	///////////////////////////////////////////////
	
	protected virtual void BetUp()
	{
		// Index 4 is bet 5. The up button hides on reaching it, and the down button reappears on
		// leaving index 0.
		if (iBet < 4)
		{
			AudioManagerBehaviour.PlayButtonClick();	
			OverlaySprites[iBet].Hide(true);
			iBet++;
			OverlaySprites[iBet].Hide(false);	
			setBetLabel( iBet + 1 );
		}
		
		if (iBet == 4 )
			BetUpButton.Hide( true );
		
		if (iBet == 1 )	
			BetDownButton.Hide( false );
	}		
	
	///////////////////////////////////////////////
	
	protected virtual void BetDown()
	{
		// Mirrors BetUp: the down button hides at index 0, and the up button returns on stepping
		// down from 4 to 3.
		if (iBet > 0)
		{
			AudioManagerBehaviour.PlayButtonClick();	
			OverlaySprites[iBet].Hide(true);
			iBet--;
			OverlaySprites[iBet].Hide(false);
			setBetLabel( iBet + 1 );
		}
		
		if (iBet == 0 ) 
			BetDownButton.Hide( true );
		
		if (iBet == 3 )
			BetUpButton.Hide( false );
	}
	
	///////////////////////////////////////////////
	
	private void Help() 
	{ 
		AudioManagerBehaviour.PlayButtonClick();			
		Close();
		GameStateManagerBehaviour.Unpause();			
		Messenger<float>.Broadcast(MessengerMessageType.OpenHelpInterface,0f);		
	}
	
	///////////////////////////////////////////////
	
	protected virtual void setBetLabel( int num )
	{
		// The newline puts the bet number under the word.
		BetLabel.Text = "Bet\n" + num;
	}
	
} ///////////////////////////////////////////////
