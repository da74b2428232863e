/*
 * Collects evaluated hand lines from messages and shows them one at a time as a stacked list of
 * pay boxes, one box per result type with a count. OnHandAnalyze queues each HandMask in
 * payBoxEvals. Every ShowLinesTime seconds, Update takes the next queued mask in hand-then-line
 * order, broadcasts it, then adds or bumps its pay box. When the queue empties, Update lets the
 * state controller continue and later broadcasts the highlight message. Reset clears both lists
 * and recounts the bet lines, and OnNoWins counts lines without wins for the state controller's
 * comparison.
 */
using UnityEngine;
using System.Collections;

public class TripleSpinPayBoxController : MonoBehaviour 
{
	public PackedSprite PayBoxTopMarker;
	public TripleSpinPayBox[] payBoxTypes;
	public TripleSpinGameStateController gameStateController;
	
	[System.NonSerialized]
	public bool bRoyalFlushDealt = false;
	
	[System.NonSerialized]
	public int iNoWins = 0;
	
	[System.NonSerialized]
	public int iTotalHandLinesBet = 0;
	
	public float payboxDivider = 1f;
	public float ShowLinesTime = 0.5f;
	public float DelayTimeHighlight = 1f;
	float NextLineTime;
	
	ArrayList payBoxEvals = new ArrayList();
	ArrayList payBoxDisplay = new ArrayList();
	
	int iCurrentHandIndex = 0;
	int iCurrentLine = 0;
	
	
	void Start()
	{
		// The marker only sets where the boxes stack and stays inactive.
		PayBoxTopMarker.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Counts the hand/line pairs that carry a bet, for the no-win comparison in the state
	/// controller. The counters and the walk indices are always reset. Boxes are cleared only when
	/// something was queued or shown.
	/// </summary>
	public void Reset(bool flag)
	{
		iNoWins = 0;
		bRoyalFlushDealt = false;
		int iTotalHands = BettingSystem.GetInstance().GetHandsBet();
		int iTotalHandsInPlay = DealingSystem.GetInstance().GetHandsBet();
		int iTotalLines = BettingSystem.GetInstance().GetMaximumLinesPerHand();
		
		iTotalHandLinesBet = 0;
		
		// Every hand is checked against the maximum lines per hand; 3 hands of 5 lines, all bet,
		// gives 15.
		for(int j = 0; j < iTotalHands; j++)
		{
			for(int i = 0; i < iTotalLines; i++)
			{
				int iBet = BettingSystem.GetInstance().GetCurrentBet(j,i);
				
				if(iBet > 0)
				{
					iTotalHandLinesBet++;
				}
			}
		}
		
		Debug.Log ("Reset called " + iTotalHandLinesBet);
		
		iCurrentHandIndex = 0;
		iCurrentLine = 0;
		
		// With nothing queued or shown there is nothing to destroy.
		if(payBoxEvals.Count == 0 && payBoxDisplay.Count == 0)
		{
			return;
		}
		
		payBoxEvals.Clear();
		
		for (int i = 0; i < payBoxDisplay.Count; i++) 
		{
			if((payBoxDisplay[i] as PayBoxDisplay).payBox != null)
		  	{
		    	GameObject.Destroy((payBoxDisplay[i] as PayBoxDisplay).payBox.gameObject);
		  	}
		}
		
		payBoxDisplay.Clear();
	}
	
	/// <summary>
	/// A result type already shown only gets its count raised; its pays label keeps the first
	/// line's winnings.
	/// </summary>
	public void AddHand(HandMask handMask)
	{
		for (int i = 0; i < payBoxDisplay.Count; i++) 
		{
			PayBoxDisplay existing = (payBoxDisplay[i] as PayBoxDisplay);
		  	if (existing.rResult == handMask.result)
		  	{
		  		existing.iCount++;
		  		existing.payBox.HandCountLabel.Text = existing.iCount.ToString();
		    	return;
		  	}
		}
		
		TripleSpinPayBox payBox = null;
		
		// Each result type picks a prefab by a fixed index into payBoxTypes, and several types
		// share one prefab. A type not listed gets no box and is dropped.
		switch(handMask.result) 
		{
			case EvalManagerBehaviour.HandResultType.JacksOrBetterOr2Pair:
			case EvalManagerBehaviour.HandResultType.JacksOrBetter: payBox = Instantiate(payBoxTypes[15]) as TripleSpinPayBox; break;
			case EvalManagerBehaviour.HandResultType.TwoPair: payBox = Instantiate(payBoxTypes[14]) as TripleSpinPayBox; break;
			case EvalManagerBehaviour.HandResultType.Straight: payBox = Instantiate(payBoxTypes[12]) as TripleSpinPayBox; break;
			case EvalManagerBehaviour.HandResultType.StraightFlush: payBox = Instantiate(payBoxTypes[8]) as TripleSpinPayBox; break;
			case EvalManagerBehaviour.HandResultType.RoyalFlush: payBox = Instantiate(payBoxTypes[2]) as TripleSpinPayBox; break;
		  	
		  	
		  	case EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild: payBox = Instantiate(payBoxTypes[1]) as TripleSpinPayBox; break;
		  	case EvalManagerBehaviour.HandResultType.RoyalFlush_Wild: payBox = Instantiate(payBoxTypes[2]) as TripleSpinPayBox; break;
		  	case EvalManagerBehaviour.HandResultType.FourOfAKind_JQK: payBox = Instantiate(payBoxTypes[1]) as TripleSpinPayBox; break;
		  	case EvalManagerBehaviour.HandResultType.FourOfAKind_234: payBox = Instantiate(payBoxTypes[4]) as TripleSpinPayBox; break;
			case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces: payBox = Instantiate(payBoxTypes[5]) as TripleSpinPayBox; break;
		  	case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK: payBox = Instantiate(payBoxTypes[9]) as TripleSpinPayBox; break;
		  	
		  	case EvalManagerBehaviour.HandResultType.FiveOfAKind_Aces: payBox = Instantiate(payBoxTypes[12]) as TripleSpinPayBox; break;
		  	case EvalManagerBehaviour.HandResultType.FiveOfAKind_3Thru5: payBox = Instantiate(payBoxTypes[6]) as TripleSpinPayBox; break;
		  	case EvalManagerBehaviour.HandResultType.FiveOfAKind_6ThruK: payBox = Instantiate(payBoxTypes[4]) as TripleSpinPayBox; break;
		  	
		  	case EvalManagerBehaviour.HandResultType.FullHouse: payBox = Instantiate(payBoxTypes[10]) as TripleSpinPayBox; break;
		  	case EvalManagerBehaviour.HandResultType.Flush: payBox = Instantiate(payBoxTypes[11]) as TripleSpinPayBox; break;
		  	case EvalManagerBehaviour.HandResultType.ThreeOfAKind: payBox = Instantiate(payBoxTypes[13]) as TripleSpinPayBox; break;
		  	case EvalManagerBehaviour.HandResultType.FourTwoPlusAce: payBox = Instantiate(payBoxTypes[7]) as TripleSpinPayBox; break;
		  	case EvalManagerBehaviour.HandResultType.FourW: payBox = Instantiate(payBoxTypes[3]) as TripleSpinPayBox; break;
		  	case EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker: payBox = Instantiate(payBoxTypes[3]) as TripleSpinPayBox; break;
		  	case EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker: payBox = Instantiate(payBoxTypes[3]) as TripleSpinPayBox; break;
		  	case EvalManagerBehaviour.HandResultType.FourOfAKind: payBox = Instantiate(payBoxTypes[9]) as TripleSpinPayBox; break;
		  	case EvalManagerBehaviour.HandResultType.FiveK: payBox = Instantiate(payBoxTypes[4]) as TripleSpinPayBox; break;
		}
		
		if(payBox == null)
		{
			return;
		}
		
		PayBoxDisplay pd = new PayBoxDisplay();
		pd.rResult = handMask.result;
		pd.iCount = 1;
		pd.payBox = payBox;
		
		payBox.HandCountLabel.Text = pd.iCount.ToString();
		payBox.HandTypeLabel.Text = EvalManagerBehaviour.GetHandName(handMask.result);
		payBox.HandPaysLabel.Text = handMask.iWinnings.ToString();
		
		// Boxes stack down from the marker by one marker height per box already shown, plus one
		// divider once any exist: marker y 10, height 2, divider 1 and two boxes shown gives 5.
		Vector3 v3 = PayBoxTopMarker.transform.position;
		v3.y -= PayBoxTopMarker.height * payBoxDisplay.Count;
		
		if(payBoxDisplay.Count > 0)
		{
			v3.y -= payboxDivider;
		}
		
		pd.payBox.gameObject.transform.position = v3;
		
		payBoxDisplay.Add(pd);
	}
	
	void OnEnable()
	{
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.SpinResetPayBoxes, Reset);
		PublicMessenger<HandMask>.AddListener(PublicMessengerMessageType.SpinHandAnalyze, OnHandAnalyze);
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.SpinNoWins, OnNoWins);
	}
	
	void OnDisable()
	{
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.SpinNoWins, OnNoWins);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.SpinResetPayBoxes, Reset);
		PublicMessenger<HandMask>.RemoveListener(PublicMessengerMessageType.SpinHandAnalyze, OnHandAnalyze);
	}
	
	void OnNoWins(int i)
	{
		// Reset sets this back to zero each round.
		iNoWins++;
	}
	
	void OnHandAnalyze(HandMask handMask)
	{
		Debug.Log("Added hand " + handMask.iHandIndex + " Line " + handMask.iLine + " Result " + handMask.result);
		payBoxEvals.Add(handMask);
		// Each new mask pushes the display back, so showing starts ShowLinesTime after the last
		// mask arrives.
		NextLineTime = Time.time + ShowLinesTime;
		
		// The zero-valued result and RoyalFlush_Wild both mark a royal flush as dealt.
		if(handMask.result == 0 || handMask.result == EvalManagerBehaviour.HandResultType.RoyalFlush_Wild)
		{
			bRoyalFlushDealt = true;
		}
	}
	
	/// <summary>
	/// Linear search for the queued mask of one hand and line; returns null when none is queued.
	/// </summary>
	HandMask GetHandMask(int handIndex, int currentLine)
	{
		for(int i = 0; i < payBoxEvals.Count; i++)
		{
			HandMask handMask = payBoxEvals[i] as HandMask;
			{
				if(handMask.iHandIndex == handIndex && handMask.iLine == currentLine)
				{
					return handMask;
				}
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Waits DelayTimeHighlight seconds after the last pay box before the highlights are asked for.
	/// </summary>
	IEnumerator DelayShowHandHighlights()
	{	
		yield return new WaitForSeconds(DelayTimeHighlight);
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.SpinShowHandHighlights, true);
	}
	
	void Update()
	{	
		if(payBoxEvals.Count == 0)
		{
			return;
		}
		
		if(Time.time < NextLineTime)
		{
			return;
		}
		
		HandMask handMask = GetHandMask(iCurrentHandIndex, iCurrentLine);
		// Steps forward a line at a time, moving to the next hand after the last line. The
		// position only moves forward until Reset, so masks appear in ascending hand, then line,
		// order.
		while(handMask == null)
		{
			iCurrentLine++;
			if(iCurrentLine == BettingSystem.GetInstance().GetMaximumLinesPerHand())
			{
				iCurrentHandIndex++;
				iCurrentLine = 0;
			}
			
			handMask = GetHandMask(iCurrentHandIndex, iCurrentLine);
		}
		
		LineAudioManager.PlayWinSoundFromResult(handMask.result);
		
		PublicMessenger<HandMask>.Broadcast(PublicMessengerMessageType.SpinShowHandMask, handMask);
		AddHand(handMask);
		payBoxEvals.Remove(handMask);
		NextLineTime = Time.time + ShowLinesTime;
		
		// The last mask ends the sequence: the game state continues, and the highlights follow
		// after the delay.
		if(payBoxEvals.Count == 0)
		{
			gameStateController.ContinueWithCollectWinnings();
			StartCoroutine("DelayShowHandHighlights");
		}
		
	}
}
