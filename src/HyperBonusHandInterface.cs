/*
 * Shows a hand's result and winnings on a hand label, a win label and a red indicator button, and
 * can hold back a prospective winnings display while a bonus bet is active.
 * ShowProspectiveEvaluation stores the amount and sets a resume flag. With no bonus it shows the
 * amount at once; otherwise it waits for the ResumeProspectiveEvaluation message.
 * ShowStandardEvaluation only records the result for doStandardEval to display later.
 * ShowFinalEvaluation records the result, gets Winnings from
 * GameStateManagerBehaviour.CollectWinnings and shows them. Both win displays append the per-hand
 * multiplier when multipliers are permitted and it exceeds 1.
 */
using UnityEngine;

public class HyperBonusHandInterface : StandardSplitHandInterfaceBehaviour
{
	public UIButton RedHandIndicatorButton;

	private int pretendWinnings;
	/// <summary>
	/// Latest value from the BonusBetChanges message; while true, a prospective amount waits for
	/// the resume message.
	/// </summary>
	private bool isBonus;
	/// <summary>
	/// Set while a prospective amount is pending and cleared once it is shown, so repeated resume
	/// messages draw it only once.
	/// </summary>
	private bool resumeProspectiveEval;
	private EvalManagerBehaviour.HandResultType result;

	protected override void OnEnable()
	{
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.ResumeProspectiveEvaluation, ResumeProspectiveEvaluation);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.BonusBetChanges, onBonusBetChanges);
		base.OnEnable();
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.ResumeProspectiveEvaluation, ResumeProspectiveEvaluation);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.BonusBetChanges, onBonusBetChanges);
	}

	void Start()
	{
		// The indicator starts hidden and unclickable until an evaluation shows it.
		resumeProspectiveEval = false;
		RedHandIndicatorButton.Hide(true);
		RedHandIndicatorButton.controlIsEnabled = false;
		StartBase();
	}

	void onBonusBetChanges(bool bonus)
	{
		isBonus = bonus;
	}

	public override void HideHandIndicator()
	{
		// HandIndicatorLabel is used under WinIndicatorLabel's null check, so the two are expected
		// to be assigned together.
		if (WinIndicatorLabel != null)
		{
			WinIndicatorLabel.Hide(true);
			HandIndicatorLabel.Hide(true);
		}
		RedHandIndicatorButton.Hide(true);
		RedHandIndicatorButton.controlIsEnabled = false;
		// Broadcasts HandIndex so listeners know which hand's win indicators were hidden.
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.HideWinIndicators, HandIndex);
	}

	protected override void DestroyCollidersOnHandIndicator()
	{
		Destroy(RedHandIndicatorButton.gameObject.collider);
	}

	public override void ShowProspectiveEvaluation(int PretendWinnings)
	{
		pretendWinnings = PretendWinnings;
		resumeProspectiveEval = true;
		if (!isBonus)
			ResumeProspectiveEvaluation(true);
	}

	void doStandardEval()
	{
		if (WinIndicatorLabel != null)
		{
			HandIndicatorLabel.Hide(false);
			// Uses the result saved by ShowStandardEvaluation or ShowFinalEvaluation, so one of those
			// calls must come first or the label shows a stale or default result.
			HandIndicatorLabel.Text = SetHandIndicatorLabel(result);
			RedHandIndicatorButton.Hide(false);
		}
	}

	void ResumeProspectiveEvaluation(bool flag)
	{
		if (resumeProspectiveEval)
		{
			resumeProspectiveEval = false;
			doStandardEval();
			if (WinIndicatorLabel != null)
			{
				WinIndicatorLabel.Hide(false);
				RedHandIndicatorButton.Hide(false);
				// Example: pretendWinnings 50 with multiplier 3 shows "50 x 3 = 150"; a multiplier
				// of 1 shows just "50".
				if (BettingSystem.GetInstance().bPermitPerHandMultipliers)
				{
					int handMultiplier = DealingSystem.GetInstance().GetHandMultiplier(HandIndex);
					if (handMultiplier > 1)
					{
						int amount = handMultiplier * pretendWinnings;
						WinIndicatorLabel.Text = pretendWinnings.ToString() + " x " + handMultiplier + " = " + amount.ToString();
					}
					else
						WinIndicatorLabel.Text = pretendWinnings.ToString();
				}
				else
					WinIndicatorLabel.Text = pretendWinnings.ToString();
			}
		}
	}

	public override void ShowStandardEvaluation(EvalManagerBehaviour.HandResultType Result)
	{
		result = Result;
	}

	public override void ShowFinalEvaluation(EvalManagerBehaviour.HandResultType Result)
	{
		result = Result;
		doStandardEval();
		if (WinIndicatorLabel != null)
		{
			WinIndicatorLabel.Hide(false);
			RedHandIndicatorButton.Hide(false);
		}
		Winnings = GameStateManagerBehaviour.CollectWinnings(Result, BettingSystem.GetInstance().GetCurrentBet(HandIndex), HandIndex, true);
		// The multiplied amount appears only in the label text, while Winnings stays unmultiplied;
		// with zero winnings the label text is not updated.
		if ((Winnings > 0) && (WinIndicatorLabel != null))
		{
			if (BettingSystem.GetInstance().bPermitPerHandMultipliers)
			{
				int handMultiplier = DealingSystem.GetInstance().GetHandMultiplier(HandIndex);
				if (handMultiplier > 1)
				{
					int amount = handMultiplier * Winnings;
					WinIndicatorLabel.Text = Winnings.ToString() + " x " + handMultiplier + " = " + amount.ToString();
				}
				else
					WinIndicatorLabel.Text = Winnings.ToString();
			}
			else
				WinIndicatorLabel.Text = Winnings.ToString();
		}
	}
}
