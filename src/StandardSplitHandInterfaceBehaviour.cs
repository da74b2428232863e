/*
 * A hand view with gold and silver bet indicators, only one of which is visible at a time.
 * Pay-table messages pick the colour by comparing the array's second entry against this hand's
 * Bet. The chosen colour also decides whether the hand indicator button is enabled during each
 * evaluation display. Bets are announced per hand through PerHandBetSet messages.
 */
using UnityEngine;

public class StandardSplitHandInterfaceBehaviour : HandInterfaceBehaviour
{
	public UIButton GoldBetIndicator;
	public UIButton SilverBetIndicator;
	/// <summary>
	/// True when the gold indicator is the visible one; only SetGold changes it.
	/// </summary>
	protected bool bGold = true;

	/// <summary>
	/// Does not call the base OnEnable, so only these four messages are subscribed here; both
	/// pay-table messages share one handler.
	/// </summary>
	protected override void OnEnable()
	{
		Messenger<float>.AddListener(MessengerMessageType.HideAllHeldIndicators, HideAllHeldIndicators);
		Messenger<int[]>.AddListener(MessengerMessageType.UpdatePayTable, UpdatePayTable);
		Messenger<PublicConstants.GameType>.AddListener(MessengerMessageType.AnnounceGameType, SetGameType);
		Messenger<int[]>.AddListener(MessengerMessageType.UpdatePayTableWithoutBonus, UpdatePayTable);
	}
	
	protected override void OnDisable()
	{
		Messenger<float>.RemoveListener(MessengerMessageType.HideAllHeldIndicators, HideAllHeldIndicators);
		Messenger<int[]>.RemoveListener(MessengerMessageType.UpdatePayTable, UpdatePayTable);
		Messenger<PublicConstants.GameType>.RemoveListener(MessengerMessageType.AnnounceGameType, SetGameType);
		Messenger<int[]>.RemoveListener(MessengerMessageType.UpdatePayTableWithoutBonus, UpdatePayTable);
	}

	public override void Enable()
	{
		BaseEnable();
		if(GoldBetIndicator != null)
		{
			GoldBetIndicator.controlIsEnabled = true;
		}
		if(SilverBetIndicator != null)
		{
			SilverBetIndicator.controlIsEnabled = true;
		}
	}

	public override void Disable()
	{
		BaseDisable();
		if(GoldBetIndicator != null)
		{
			GoldBetIndicator.controlIsEnabled = false;
		}
		if(SilverBetIndicator != null)
		{
			SilverBetIndicator.controlIsEnabled = false;
		}
	}

	void SetGold(bool b)
	{
		bGold = b;
		if(bGold)
		{
			if(GoldBetIndicator != null)
			{
				GoldBetIndicator.Hide(false);
			}
			if(SilverBetIndicator != null)
			{
				SilverBetIndicator.Hide(true);
			}
		} else {
			if(GoldBetIndicator != null)
			{
				GoldBetIndicator.Hide(true);
			}
			if(SilverBetIndicator != null)
			{
				SilverBetIndicator.Hide(false);
			}
		}
	}

	/// <summary>
	/// Picks silver when the array has a second entry larger than Bet, and gold otherwise. With Bet
	/// 3, {1, 5} gives silver, while {1, 2} or {4} gives gold.
	/// </summary>
	void UpdatePayTable(int[] Bets)
	{
		if(Bets.Length > 1){
			if(Bets[1] > Bet){
				SetGold(false);
			} else {
				SetGold(true);
			}
		} else {
			SetGold(true);
		}
	}

	void Start ()
	{
		// Hand 0 starts with a bet of 1 and every other hand with 0. Each call also broadcasts
		// PerHandBetSet before the base start-up runs.
		SetGold(true);
		if(HandIndex == 0)
		{
			SetCurrentBet(1);
		}
		else
		{
			SetCurrentBet(0);
		}
		StartBase();
	}
	
	public override void SetCurrentBet(int iBet)
	{
		PublicMessenger<BetInfo>.Broadcast(PublicMessengerMessageType.PerHandBetSet, new BetInfo(HandIndex, iBet));
		BaseSetCurrentBet(iBet);
		if(GoldBetIndicator!=null)
		{
			GoldBetIndicator.spriteText.Text = iBet.ToString();
		}
		if(SilverBetIndicator!=null)
		{
			SilverBetIndicator.spriteText.Text = iBet.ToString();
		}
	}

	public override void ShowStandardEvaluation(EvalManagerBehaviour.HandResultType Result)
	{
		if(bGold)
		{
			HandIndicatorButton.controlIsEnabled = true;
		}
		else
		{
			HandIndicatorButton.controlIsEnabled = false;
		}

		BaseShowStandardEvaluation(Result);
	}
	
	public override void ShowProspectiveEvaluation(int PretendWinnings)
	{
		if(bGold)
		{
			HandIndicatorButton.controlIsEnabled = true;
		}
		else
		{
			HandIndicatorButton.controlIsEnabled = false;
		}

		BaseShowProspectiveEvaluation(PretendWinnings);
	}
	
	public override void ShowFinalEvaluation(EvalManagerBehaviour.HandResultType Result)
	{
		Debug.Log("ShowFinalEvaluation:" + Result);
		if(bGold)
		{
			HandIndicatorButton.controlIsEnabled = true;
		}
		else
		{
			HandIndicatorButton.controlIsEnabled = false;
		}
		BaseShowFinalEvaluation(Result);
	}

	public override void ShowWinnings(EvalManagerBehaviour.HandResultType Result, int iWinnings)
	{
		Debug.LogWarning("ShowWinnings:" + iWinnings);
		BaseShowWinnings(Result, iWinnings);
		// This runs after the base call, so the gold/silver rule is the last setting applied to
		// the indicator button in this method.
		if(HandIndicatorButton != null)
		{
			if(bGold)
			{
				HandIndicatorButton.controlIsEnabled = true;
			}
			else
			{
				HandIndicatorButton.controlIsEnabled = false;
			}
		}
	}
}
