/*
 * A single-hand view that picks one of several hand indicator buttons and drives its own win and
 * hand-name labels. Enable, Disable and SetCurrentBet call the base helpers directly, which skips
 * the parent class's bet indicator and its AllHandsBetSet broadcast. Evaluation displays broadcast
 * SelectWinIndicator with this hand's index. When per-hand multipliers are permitted and above 1,
 * the win text includes a multiplier breakdown.
 */
using UnityEngine;
using System;

public class UltimateNoSplitHandInterface : StandardNoSplitHandInterfaceBehaviour{
    public UIButton[] HandIndicatorButtons;
    UIButton CurrentHandIndicatorButton;

	/// <summary>
	/// The index is 1-based: 1 selects HandIndicatorButtons[0].
	/// </summary>
	public override void SetCurrentHandIndicator(int iIndex)
	{
		CurrentHandIndicatorButton = HandIndicatorButtons[iIndex-1];
	}


	void Start()
	{
		// All indicator buttons start hidden and disabled, and the first one is current until
		// SetCurrentHandIndicator is called.
		foreach(UIButton HandIndicatorButton in HandIndicatorButtons){
			HandIndicatorButton.Hide(true);
			HandIndicatorButton.controlIsEnabled = false;
		}
		CurrentHandIndicatorButton = HandIndicatorButtons[0];

		StartBase();
	}

    protected override void DestroyCollidersOnHandIndicator()
    {
        foreach (UIButton HandIndicatorButton in HandIndicatorButtons)
        {
            // Removes only the colliders and leaves the button objects in place.
            UnityEngine.Object.Destroy(HandIndicatorButton.gameObject.collider);
        }
    }

	public override void Disable()
	{
		BaseDisable();
	}

	public override void Enable()
	{
		BaseEnable();
	}
	public override void SetCurrentBet(int iBet)
	{
		BaseSetCurrentBet(iBet);
	}
	public override void HideHandIndicator()
	{

		// The label and button changes happen only when WinIndicatorLabel is set, but the
		// HideWinIndicators broadcast is sent either way.
		if(WinIndicatorLabel != null)
		{
			WinIndicatorLabel.Hide(true);
			HandIndicatorLabel.Hide(true);
			CurrentHandIndicatorButton.Hide(true);
			CurrentHandIndicatorButton.controlIsEnabled = false;
		}

		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.HideWinIndicators, HandIndex);
	}


	public override void ShowStandardEvaluation(EvalManagerBehaviour.HandResultType Result)
	{
		PublicMessenger<HandResultInfo>.Broadcast(PublicMessengerMessageType.SelectWinIndicator, new HandResultInfo(Result, HandIndex));

		if(WinIndicatorLabel != null)
		{
			CurrentHandIndicatorButton.Hide(false);
			HandIndicatorLabel.Hide(false);

			HandIndicatorLabel.Text = SetHandIndicatorLabel(Result);
		}
	}
	
	public override void ShowProspectiveEvaluation(int PretendWinnings)
	{
		if(WinIndicatorLabel != null)
		{
			WinIndicatorLabel.Hide(false);
			CurrentHandIndicatorButton.Hide(false);

			if(BettingSystem.GetInstance().bPermitPerHandMultipliers)
			{
				int mult = DealingSystem.GetInstance().GetHandMultiplier(HandIndex);
				// Example: a multiplier of 3 with 20 pending shows "3 x 20 = 60"; a multiplier of
				// 1 or less shows just the amount.
				if(mult > 1)
				{
					int total = mult*PretendWinnings;
					WinIndicatorLabel.Text = mult + " x " + PretendWinnings.ToString() + " = " + total.ToString();
				} else {
					WinIndicatorLabel.Text = PretendWinnings.ToString();
				}
			} else {
				WinIndicatorLabel.Text = PretendWinnings.ToString();
			}
		}
	}
	
	public override void ShowFinalEvaluation(EvalManagerBehaviour.HandResultType Result)
	{
		PublicMessenger<HandResultInfo>.Broadcast(PublicMessengerMessageType.SelectWinIndicator, new HandResultInfo(Result, HandIndex));

		if(WinIndicatorLabel != null)
		{
			WinIndicatorLabel.Hide(false);
			CurrentHandIndicatorButton.Hide(false);
		}

			// CollectWinnings runs whenever this method does, even when there is no label to show
			// the result; the label only changes for a positive amount.
			Winnings = GameStateManagerBehaviour.CollectWinnings(Result, BettingSystem.GetInstance().GetCurrentBet(HandIndex), HandIndex, true);

		if(Winnings > 0 && WinIndicatorLabel != null){
			if(BettingSystem.GetInstance().bPermitPerHandMultipliers)
			{
				int mult = DealingSystem.GetInstance().GetHandMultiplier(HandIndex);
				if(mult > 1)
				{
					int total = mult*Winnings;
					WinIndicatorLabel.Text = mult + " x " + Winnings.ToString() + " = " + total.ToString();
				} else {
					WinIndicatorLabel.Text = Winnings.ToString();
				}
			} else {
				WinIndicatorLabel.Text = Winnings.ToString();
			}
		}
	}

	public override void ShowWinnings(EvalManagerBehaviour.HandResultType Result, int iWinnings)
	{
		PublicMessenger<HandResultInfo>.Broadcast(PublicMessengerMessageType.SelectWinIndicator, new HandResultInfo(Result, HandIndex));

		if(WinIndicatorLabel != null)
		{
			WinIndicatorLabel.Hide(false);
			CurrentHandIndicatorButton.Hide(false);
			HandIndicatorLabel.Hide(false);
			HandIndicatorLabel.Text = SetHandIndicatorLabel(Result);
		}

		if(iWinnings > 0 && WinIndicatorLabel != null){
			if(BettingSystem.GetInstance().bPermitPerHandMultipliers)
			{
				int mult = DealingSystem.GetInstance().GetHandMultiplier(HandIndex);
				// Here the amount already includes the multiplier, so it is divided back out: 60
				// with multiplier 3 shows "3 x 20 = 60". Integer division drops any remainder in
				// the middle figure.
				if(mult > 1)
				{
					int win = iWinnings/mult;
					WinIndicatorLabel.Text = mult + " x " + win.ToString() + " = " + iWinnings.ToString();
				} else {
					WinIndicatorLabel.Text = iWinnings.ToString();
				}
			} else {
				WinIndicatorLabel.Text = iWinnings.ToString();
			}
		}
	}
}
