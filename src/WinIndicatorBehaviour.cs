/*
 * Shows win indicators as evaluation messages arrive. A winning result for hand 0, on the deal or
 * the final evaluation, lights a single indicator; every final winning result lights the double
 * indicator that GetIndicatorIndex picks, and a repeated result adds to that row's instance count.
 * Rows fill a left column of three, then a right column made of three-row pages, which Update
 * flips every two seconds once there are more than six rows. EvaluationsBegin must run before each
 * round's results to reset the counts and lookups.
 */
using UnityEngine;
using System.Collections.Generic;

public class VP100_SingleWinIndicator : MonoBehaviour
{
	PackedSprite Sprite;
	public SpriteText ResultLabel;
	public SpriteText WinLabel;
	
	
	private Vector3 _originalScale;
	
	/// <summary>
	/// Stores the label's scale from the scene so Show can restore it after shrinking it for
	/// FourTwoPlusAce.
	/// </summary>
	void Awake()
	{
		
		_originalScale = ResultLabel.transform.localScale;
		Sprite = GetComponent<PackedSprite>();
		
	}	
	
	public void Hide()
	{
		Sprite.Hide(true);
		ResultLabel.Hide(true);
		WinLabel.Hide(true);
	}
	public void Show(EvalManagerBehaviour.HandResultType Result, int Amount)
	{
		
		Sprite.Hide(false);
		ResultLabel.Hide(false);
		WinLabel.Hide(false);
		WinLabel.Text = Amount.ToString();
		
		ResultLabel.Text = EvalManagerBehaviour.GetHandName(Result);
		if(Result == EvalManagerBehaviour.HandResultType.FourOfAKind_QQ)
		{
			ResultLabel.Text = "Quick Quads";
		}
		
		Debug.Log("Result is " + Result);
		// This result is drawn at 0.75 scale and every other result resets to the stored scale,
		// since the same indicator can be shown again with another result.
		if(Result == EvalManagerBehaviour.HandResultType.FourTwoPlusAce)
		{
			Debug.Log("Four of a kind Ace kicker");
			ResultLabel.transform.localScale = new Vector3(0.75f, 0.75f, 1);
		}
		else
		{
			ResultLabel.transform.localScale = _originalScale;	
		}
	}
}


public class VP100_WinIndicatorBehaviour : MonoBehaviour
{
	protected const float TimePerPage = 2.0f;
	
	public VP100_DoubleWinIndicator[] DoubleWinIndicators;
	public VP100_SingleWinIndicator[] SingleWinIndicators;
	
	/// <summary>
	/// The single indicator shown last, kept so HideIndicator(0) can hide it.
	/// </summary>
	private VP100_SingleWinIndicator SelectedSingleIndicator;
	
	/// <summary>
	/// Page 1 holds rows 3 to 5, page 2 rows 6 to 8, and so on; rows 0 to 2 stay in the left column
	/// and are never paged.
	/// </summary>
	protected int PageIndex = 1;
	protected float FlipPageTime = 0;
	
	protected Dictionary<EvalManagerBehaviour.HandResultType, VP100_DoubleWinIndicator> WinIndicatorDictionary = new Dictionary<EvalManagerBehaviour.HandResultType, VP100_DoubleWinIndicator>();
	protected List<VP100_DoubleWinIndicator> WinIndicators = new List<VP100_DoubleWinIndicator>();
	
	/// <summary>
	/// Count of rows placed this round; it decides each new row's column and height, and when
	/// paging starts.
	/// </summary>
	protected int IndicatorsDisplayed = 0;
		
	private int ResultIndex = 0;
	
	void Start()
	{
		
		foreach(VP100_SingleWinIndicator Indicator in SingleWinIndicators)
			Indicator.Hide();
		
		foreach(VP100_DoubleWinIndicator Indicator in DoubleWinIndicators)
			Indicator.Hide();
	}
	
	void OnEnable()
	{
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.EvaluationsBegin, EvaluationsBegin);
		PublicMessenger<EvalManagerBehaviour.HandResultType>.AddListener(PublicMessengerMessageType.FinalEvaluationReceived, EvaluationReceived);
		PublicMessenger<EvalManagerBehaviour.HandResultType>.AddListener(PublicMessengerMessageType.DealEvaluationReceived, DealEvaluationReceived);
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.HideWinIndicators, HideIndicator);
        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.HideAllWinIndicators, HideAllIndicators);	
	}
	
	void OnDisable()
	{
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.EvaluationsBegin, EvaluationsBegin);
		PublicMessenger<EvalManagerBehaviour.HandResultType>.RemoveListener(PublicMessengerMessageType.FinalEvaluationReceived, EvaluationReceived);
		PublicMessenger<EvalManagerBehaviour.HandResultType>.RemoveListener(PublicMessengerMessageType.DealEvaluationReceived, DealEvaluationReceived);
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.HideWinIndicators, HideIndicator);
        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.HideAllWinIndicators, HideAllIndicators);	
	}
	
	/// <summary>
	/// Only index 0 does anything, hiding the single indicator; other values are ignored.
	/// </summary>
	void HideIndicator(int i)
	{
		if(i == 0 && SelectedSingleIndicator != null)
		{
			SelectedSingleIndicator.Hide();	
		}
	}
	
	/// <summary>
	/// Hides the single indicator and every row, then reuses EvaluationsBegin to clear counts and
	/// lookups so the next round starts empty.
	/// </summary>
	void HideAllIndicators(bool bNothing)
	{
		HideIndicator(0);
		
		if (null != WinIndicatorDictionary)
		{
			foreach (VP100_DoubleWinIndicator i in WinIndicatorDictionary.Values)
			{
				i.Hide();
			}
		}
		
		EvaluationsBegin(true);	
	
	}
	
	 
	
	public virtual void DealEvaluationReceived(EvalManagerBehaviour.HandResultType Result)
	{
		if(Result != EvalManagerBehaviour.HandResultType.Nothing)
		{
			// The pay table prices the result at hand 0's current bet, because only hand 0 is
			// shown on the deal.
			int BetPerHand = BettingSystem.GetInstance().GetCurrentBet(0);
			int Winnings = GameStateManagerBehaviour.GetPayTable().CalculateWinnings(Result, BetPerHand);
			
			ShowHandZeroWinIndicator(Result, Winnings);
		}
	}
	
	void EvaluationsBegin(bool bNothing)
	{
		// ZeroInstances on every row means the next AddInstance shows the row again with its count
		// starting at 1.
		ResultIndex = 0;
		IndicatorsDisplayed = 0;
		WinIndicatorDictionary.Clear();
		WinIndicators.Clear();
		foreach(VP100_DoubleWinIndicator Indicator in DoubleWinIndicators)
			Indicator.ZeroInstances();
	}
	
	EvalManagerBehaviour.HandResultType CheatResults(EvalManagerBehaviour.HandResultType Result)
	{
		return Result;
	}	
	
	void EvaluationReceived(EvalManagerBehaviour.HandResultType Result)
	{
		Result = CheatResults(Result);
			
		if(Result != EvalManagerBehaviour.HandResultType.Nothing)
		{
			// ResultIndex serves as the hand index, so results must arrive one per hand in hand
			// order; it also advances on Nothing to keep that alignment.
			int Winnings = DealingSystem.GetInstance().Hands[ResultIndex].GetDrawWinnings();
			
			if(ResultIndex == 0)
			{			
				ShowHandZeroWinIndicator(Result, Winnings);
			}
			CreateWinIndicator(Result, Winnings);
		}
		
		++ResultIndex;
	}
	
	public void ShowHandZeroWinIndicator(EvalManagerBehaviour.HandResultType Result, int Amount)
	{
		Debug.Log("Single:" + GetIndicatorIndex(Result));	
		// The slot from GetIndicatorIndex indexes the array directly, so it needs an entry for
		// every slot up to 15.
		var Indicator = GetSingleWinIndicator(GetIndicatorIndex(Result));
		SelectedSingleIndicator = Indicator;
		Indicator.Show(Result, Amount);
		
	}
	
	protected VP100_DoubleWinIndicator GetDoubleWinIndicator(int i)
	{
		return DoubleWinIndicators[i];
	}
	
	protected VP100_SingleWinIndicator GetSingleWinIndicator(int i)
	{
		return SingleWinIndicators[i];
	}
	
	public static int GetIndicatorIndex(EvalManagerBehaviour.HandResultType Result)
	{
		// Maps each result to a slot from 0 to 15, used by both indicator arrays and the hand
		// colors; several results share a slot, and Nothing and unlisted results fall to 0.
		switch(Result)
	 	{
		case EvalManagerBehaviour.HandResultType.FiveK:
			return 4;
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_3Thru5:
			return 6;	
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_6ThruK:
			return 4;		
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_Aces:
			return 5;
		case EvalManagerBehaviour.HandResultType.Flush:
			return 11;
		case EvalManagerBehaviour.HandResultType.FourOfAKind:
			return 9;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234:
			return 4;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker:
			return 1;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234QQ:
			return 0;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_2ThruT:
			return 0;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK:
			return 9;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruKQQ:
			return 0;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker:
			return 3;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces:
			return 5;			
		case EvalManagerBehaviour.HandResultType.FourOfAKind_JQK:
			return 0;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_QQ:
			return 0;
		case EvalManagerBehaviour.HandResultType.FourTwoPlusAce:
			return 7;
		case EvalManagerBehaviour.HandResultType.FourW:
			return 3;
		case EvalManagerBehaviour.HandResultType.FullHouse:
			return 10;
		case EvalManagerBehaviour.HandResultType.JacksOrBetter:
			return 15;
		case EvalManagerBehaviour.HandResultType.JacksOrBetterOr2Pair:
			return 0;
		case EvalManagerBehaviour.HandResultType.Nothing:
			return 0;
		case EvalManagerBehaviour.HandResultType.Pair5ThruT:
			return 0;
		case EvalManagerBehaviour.HandResultType.PairAces:
			return 0;
		case EvalManagerBehaviour.HandResultType.QB:
			return 0;
		case EvalManagerBehaviour.HandResultType.RoyalFlush:
			return 2;
		case EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild:
			return 1;
		case EvalManagerBehaviour.HandResultType.RoyalFlush_Wild:
			return 2;
		case EvalManagerBehaviour.HandResultType.Straight:
			return 12;
		case EvalManagerBehaviour.HandResultType.StraightFlush:
			return 8;
		case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
			return 13;
		case EvalManagerBehaviour.HandResultType.TwoPair:
			return 14;
			default:
				return 0;
		}
	}
	
	protected virtual void CreateWinIndicator(EvalManagerBehaviour.HandResultType Result, int iWinnings)
	{
		VP100_DoubleWinIndicator Indicator;
		// A result already placed this round only gains an instance; a new one takes its slot's
		// indicator and is positioned.
		if(WinIndicatorDictionary.TryGetValue(Result, out Indicator) == false)
		{
			Indicator = GetDoubleWinIndicator(GetIndicatorIndex(Result));
			Vector3 pos = Indicator.transform.position;
			// The first three rows go in the left column at x 94; later ones go in the right
			// column at x 728, with a negative width and the labels' x offsets reversed.
			if(IndicatorsDisplayed < 3)
			{
				pos.x = 94.0f;	
				Indicator.SetScale(128.0f, 31.0f);
				
				Indicator.SetInstancesLabelX(-48.0f);
				
				Indicator.SetResultLabelX(15.0f);
				Indicator.SetWinLabelX(15.0f);
			}
			else
			{
				pos.x = 728.0f;
				Indicator.SetScale(-128.0f, 31.0f);
				Indicator.SetInstancesLabelX(48.0f);
				Indicator.SetResultLabelX(-14.0f);
				Indicator.SetWinLabelX(-14.0f);
			}
			// Rows cycle through three heights 50 apart, so rows 3, 6 and 9 share the top-right
			// spot and differ only by page; with 5 rows, row 4 sits at y -478.
			switch(IndicatorsDisplayed % 3)
			{
			case 0:
				pos.y = -428.0f;
				break;
			case 1:
				pos.y = -478.0f;
				break;
			case 2:
				pos.y = -528.0f;
				break;
			}
			Indicator.Show(Result, iWinnings);
			Indicator.transform.position = pos;
			WinIndicatorDictionary.Add(Result, Indicator);
			WinIndicators.Add(Indicator);
			++IndicatorsDisplayed;
		}
		
		Indicator.AddInstance();
		
		// Paging starts at the seventh row. When a row opens a new page (7, 10, ...), PageIndex
		// jumps to it, (7 - 1) / 3 = 2, so the newest row shows; otherwise the current page is
		// redrawn, which hides a new row that sits on another page.
		if(IndicatorsDisplayed > 6)
		{
			if(IndicatorsDisplayed % 3 == 1)
			{
				PageIndex = (IndicatorsDisplayed - 1) / 3;
			}
			SetPage(PageIndex);
		}
	}
	
	protected virtual void SetPage(int iPageIndex)
	{
		Debug.Log("iPageIndex:" + iPageIndex);
		
		// Starts at 3 because left-column rows are never paged; showing with Nothing brings a row
		// back without changing its texts.
		for(int i = 3; i < WinIndicators.Count; ++i)
		{
			if(i <= iPageIndex * 3	 + 2)
			{
				if(i >= iPageIndex * 3)
				{
					Debug.Log("Show:" + i);
					WinIndicators[i].Show(EvalManagerBehaviour.HandResultType.Nothing, 0);
				}
				else
				{
					Debug.Log("Hide:" + i);
					WinIndicators[i].Hide();
				}
			}
			else
			{
				Debug.Log("Hide:" + i);
				WinIndicators[i].Hide();
			}
		}
	}
	
	protected virtual void Update()
	{
		if(IndicatorsDisplayed > 6)
		{
			FlipPageTime += Time.deltaTime;
			if(FlipPageTime > TimePerPage)
			{
				FlipPageTime = 0;
				
				PageIndex++;
				
				// Wraps when the page would start past the last row: with 8 rows, page 2 shows
				// rows 6 and 7, and on the next flip 8 < 1 + 9, so it returns to page 1.
				if(IndicatorsDisplayed < 1 + PageIndex*3)

				{
					PageIndex = 1;
				}
				
				SetPage(PageIndex);
		
			}
		}
	}
}
