/*
 * Runs the full-screen keno board view by reacting to messages. Open and close messages show or
 * hide the board, pay table, prompt and return button. Mark, unmark, drawn and hit messages update
 * the board, and spot-count and bet messages drive the prompt and return button through CheckUI.
 * Each drawn or hit spot is remembered so ClearKenoBoard can undo it, and Quick Pick and Erase
 * work only by broadcasting clear and select messages. Start creates that list, wires the return
 * button to ShowPoker and closes the screen.
 */
using UnityEngine;
using System.Collections;

public class KenoScreenInterface : MonoBehaviour
{
	public const string boardPromptDefault = "MARK 2 TO 10 SPOTS";
	public const string boardPromptDeal = "MARK 2 TO 10 SPOTS OR PRESS DEAL";
	public const string boardPromptChange = "CHANGE SPOTS OR PRESS DEAL";
	public const string boardPromptBet = "MARK 2 TO 10 SPOTS AND BET";
	public const string boardPromptBetChange = "CHANGE SPOTS AND BET";
	
	public KenoManager kenoManager;
	public KenoBoardBig kenoBoardBig;

	public SpriteText boardPromptLabel;
	public KenoPayTable kenoPayTable;
	
	public PackedSprite background;
	public UIButton ShowPokerButton;
	
	public GameObject MultiplyText;

	/// <summary>
	/// Set when marks change while the manager reports the screen open, and reset by
	/// ClearKenoBoard. ShowPoker reads it to decide whether to clear the board.
	/// </summary>
	[System.NonSerialized]
	public bool _marksChanged = false;

	int _handBet = 0;
	int _kenoBet = 0;	
	int _marked = 0;
	bool kenoScreenOpen = false;
	/// <summary>
	/// Holds the 0-based spots of every drawn or hit overlay since the last ClearKenoBoard. It is
	/// created in Start.
	/// </summary>
	ArrayList _hitDrawnList;
	
	void QuickPick(float f)
	{
		Debug.Log("Quick Pick");
		
		ArrayList possibleSpots = new ArrayList();
		
		// The pool is 1 to numBalls of the draw's configuration, so every spot can be quick-picked.
		for (int i=1;i<=kenoManager.kenoConfig.numBalls;i++)
		{
			possibleSpots.Add(i);
		}
		
		// The pick count is the manager's quickPick, or the current marked count when any spots
		// are marked, and never fewer than 2. For example, 5 marked gives 5 picks, and none marked
		// with a quickPick of 1 gives 2.
		int pickNumber = kenoManager.quickPick;
		if (kenoManager.marked > 0)
		{
			pickNumber = kenoManager.marked;
		}
		if (pickNumber < 2) 
		{
			pickNumber = 2;
		}
		// Marks are cleared first, so the picks replace the current marks instead of adding to
		// them.
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoClearMarks, 0); 
		
		for (int i=0;i<pickNumber;i++)
		{
			// The int overload of Random.Range excludes its upper bound, and each chosen number is
			// removed from the pool, so no number is picked twice.
			int index = UnityEngine.Random.Range(0,possibleSpots.Count);
			int ballNumber = (int)possibleSpots[index];
			possibleSpots.RemoveAt(index);
			PublicMessenger<int>.Broadcast(PublicMessengerMessageType.KenoSelectBall, ballNumber);
		}
	}
	
	void Erase(float f)
	{
		Debug.Log("Erase picked");
		// _marked is zeroed directly. CheckUI is not called, so the prompt keeps its text until
		// the next spot-count or bet message.
		_marked = 0;
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoClearMarks, 0); 
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoClearBoard, 0);
	}

	void Open(float f)
	{
		kenoScreenOpen = true;
		background.Hide(false);
		boardPromptLabel.Hide(false);
		kenoPayTable.Show();
		kenoBoardBig.Show();
		MultiplyText.gameObject.active = true;
		MultiplyText.SetActiveRecursively(true);
		CheckUI();
	}

	void Close(float f)
	{
		kenoScreenOpen = false;
		background.Hide(true);
		kenoBoardBig.Hide();
		kenoPayTable.Hide();
		boardPromptLabel.Hide(true);
		ShowPokerButton.Hide(true);
		ShowPokerButton.controlIsEnabled = false;
		MultiplyText.SetActiveRecursively(false);
		
	}
	
	void MarkBall(int ballValue)
	{
		kenoBoardBig.Mark(ballValue, true);
		// Marks made while the manager reports the screen closed leave _marksChanged alone.
		if (kenoManager.kenoScreenOpen)
		{
			_marksChanged = true;            
		}
	}
	
	void UnMarkBall(int ballValue)
	{
		kenoBoardBig.Mark(ballValue, false);
		if (kenoManager.kenoScreenOpen)
		{
			_marksChanged = true;
		}
	}
	
	void BallHit(int ballValue)
	{
		kenoBoardBig.SetHit(ballValue);
		// Stored 0-based, the form ClearSpot takes.
		_hitDrawnList.Add(ballValue - 1);
	}
	void BallDrawn(int ballValue)
	{
		kenoBoardBig.SetDrawn(ballValue);
		_hitDrawnList.Add(ballValue - 1);
	}
	
	
	void KenoBet(int betValue)
	{
		_kenoBet = betValue;
		kenoPayTable.SetBet(betValue);
		CheckUI();
	}
	
	void SpotsMarked(int marked)
	{
		_marked = marked;
		kenoPayTable.SetMarked(marked);
		CheckUI();
	}

    void CheckUI()
    {
    	// Does nothing while the screen is closed, and Open calls it again. With minimumSpots 2
    	// and maximumSpots 10: 1 marked hides the return button and asks for marks, 5 marked with
    	// no bet asks for marks and a bet, and 10 marked with a bet asks to change spots or deal.
    	if (!kenoScreenOpen) return;

		if (_marked >= kenoManager.kenoConfig.minimumSpots)
		{
			ShowPokerButton.Hide(false);
			ShowPokerButton.controlIsEnabled = true;
		}
		else
		{
			ShowPokerButton.Hide(true);
			ShowPokerButton.controlIsEnabled = false;
		}
			
		
		if (_marked < kenoManager.kenoConfig.minimumSpots)
		{
			boardPromptLabel.Text = boardPromptDefault;
		}
		else if (_marked != kenoManager.kenoConfig.maximumSpots)
		{
			if (_kenoBet != 0)
			{
			    boardPromptLabel.Text = boardPromptDeal;
			}
			else
			{
			    boardPromptLabel.Text = boardPromptBet;
			}
		}
		else
		{
			if (_kenoBet != 0)
			{
			    boardPromptLabel.Text = boardPromptChange;
			}
			else
			{
			    boardPromptLabel.Text = boardPromptBetChange;
			}
		}
	}		

	void ClearKenoBoard(float f)
	{
		// With nothing recorded, it returns before resetting _marksChanged, so the flag survives
		// an empty clear.
		if (_hitDrawnList.Count == 0) {return;}
		
		foreach (int spot in _hitDrawnList)
		{
			kenoBoardBig.ClearSpot(spot);
		}
	
		_hitDrawnList.Clear();
		
		_marksChanged = false; 
	}
	
	
	void OnEnable()
	{
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.KenoScreenOpen, new PublicCallback<float>(Open));
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.KenoScreenClose, new PublicCallback<float>(Close));
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoMarkBall, new PublicCallback<int>(MarkBall));
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoUnMarkBall, new PublicCallback<int>(UnMarkBall));
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.KenoErasePick, new PublicCallback<float>(Erase));
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.KenoQuickPick, new PublicCallback<float>(QuickPick));
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.KenoClearBoard, new PublicCallback<float>(ClearKenoBoard));
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoNumberSpotsMarked, new PublicCallback<int>(SpotsMarked));
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoSetBet, new PublicCallback<int>(KenoBet));

		PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoBallDrawn, new PublicCallback<int>(BallDrawn));
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoBallHit, new PublicCallback<int>(BallHit));        
	}

	void OnDisable()
	{
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.KenoScreenOpen, new PublicCallback<float>(Open));
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.KenoScreenClose, new PublicCallback<float>(Close));
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoMarkBall, new PublicCallback<int>(MarkBall));
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoUnMarkBall, new PublicCallback<int>(UnMarkBall));
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.KenoErasePick, new PublicCallback<float>(Erase));
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.KenoQuickPick, new PublicCallback<float>(QuickPick));
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.KenoClearBoard, new PublicCallback<float>(ClearKenoBoard));
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoNumberSpotsMarked, new PublicCallback<int>(SpotsMarked));
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoSetBet, new PublicCallback<int>(KenoBet));
		
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoBallDrawn, new PublicCallback<int>(BallDrawn));
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoBallHit, new PublicCallback<int>(BallHit));        
	}
	
	void ShowPoker()
	{
		AudioManagerBehaviour.PlayButtonClick();
		// The screen is closed first. The board is cleared only when marks changed while it was
		// open.
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoScreenClose, 0); 
		if (_marksChanged)
		{
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoClearBoard, 0);
		}
	}	
	
	void Start()
	{
		_hitDrawnList = new ArrayList();
		boardPromptLabel.Text = boardPromptDefault;
		// The button calls ShowPoker by name on press, which is how that method is reached.
		ShowPokerButton.scriptWithMethodToInvoke = this;
        ShowPokerButton.methodToInvoke = "ShowPoker";
        ShowPokerButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		
		// Starting closed leaves every screen element hidden.
		Close(0);
	}
}
