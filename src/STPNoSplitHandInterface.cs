/*
 * Drives the on-screen result display for one hand: a chosen indicator button, a hand-name label
 * and a win label. SetCurrentHandIndicator picks which indicator button the Show and Hide methods
 * reveal, and Start hides them all and defaults to the first. Each Show method broadcasts
 * SelectWinIndicator with this hand's index. When per-hand multipliers are permitted, the win
 * label is written as multiplier x base = total. ShowFinalEvaluation also collects the hand's
 * winnings through the game state manager.
 */
using UnityEngine;

public class STPNoSplitHandInterface : StandardNoSplitHandInterfaceBehaviour
{
	public UIButton[] HandIndicatorButtons;
	private UIButton CurrentHandIndicatorButton;
	
	/// <summary>
	/// iIndex is one-based, so 1 selects HandIndicatorButtons[0]. An index above the array length
	/// leaves the current button unchanged.
	/// </summary>
	public override void SetCurrentHandIndicator(int iIndex)
	{
		if (iIndex > HandIndicatorButtons.Length)
		{
			return;
		}
		
		Debug.Log("Setting Hand Indicator Index to :" + iIndex);
		
		CurrentHandIndicatorButton = HandIndicatorButtons[iIndex-1];		
	}
	

	
	/// <summary>
	/// Buttons start hidden and disabled. The current one defaults to the first so the Show methods
	/// have a button to reveal, or to null when none are assigned.
	/// </summary>
	void Start()
	{
		foreach (UIButton uib in HandIndicatorButtons)
		{
			uib.Hide(true);
			uib.controlIsEnabled = false;
		}	
		
		if (HandIndicatorButtons.Length > 0)
		{
			CurrentHandIndicatorButton = HandIndicatorButtons[0];
		}
		else
		{
			CurrentHandIndicatorButton = null;
		}
		
		StartBase();
	}
	
	/// <summary>
	/// Destroys the collider on every indicator button, not only on the current one.
	/// </summary>
	protected override void DestroyCollidersOnHandIndicator()
	{
		foreach (UIButton uib in HandIndicatorButtons)
		{
			Destroy(uib.gameObject.collider);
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
		// The labels and button are hidden only when a win label exists, but the HideWinIndicators
		// broadcast always goes out.
		if(WinIndicatorLabel != null) {
			WinIndicatorLabel.Hide(true);
			HandIndicatorLabel.Hide(true);
			CurrentHandIndicatorButton.Hide(true);
			CurrentHandIndicatorButton.controlIsEnabled = false;
		}
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.HideWinIndicators, HandIndex);
	}
	
	public override void ShowStandardEvaluation(EvalManagerBehaviour.HandResultType Result)
	{
		PublicMessenger<HandResultInfo>.Broadcast(PublicMessengerMessageType.SelectWinIndicator, 
			new HandResultInfo(Result, HandIndex)); 
		
		if (WinIndicatorLabel != null)
		{		
			CurrentHandIndicatorButton.Hide(false);
			
			HandIndicatorLabel.Hide(false);
			HandIndicatorLabel.Text = SetHandIndicatorLabel(Result);
		}	
	}	
	
	/// <summary>
	/// Previews a win without collecting it. With multiplier 3 and PretendWinnings 10, the label
	/// reads 3 x 10 = 30.
	/// </summary>
	public override void ShowProspectiveEvaluation(int PretendWinnings)
	{
		if (WinIndicatorLabel != null)
		{
			WinIndicatorLabel.Hide(false);
			CurrentHandIndicatorButton.Hide(false);
			
			if (BettingSystem.GetInstance().bPermitPerHandMultipliers)
			{
				 int IndexMultiplier = DealingSystem.GetInstance().GetHandMultiplier(HandIndex);
				
				if (IndexMultiplier > 1)
				{
					int CombinedWin = IndexMultiplier * PretendWinnings;
					
					WinIndicatorLabel.Text = IndexMultiplier + " x " + PretendWinnings + " = " + CombinedWin;					
				}
				else
				{
					WinIndicatorLabel.Text = PretendWinnings.ToString();
				}
			}
			else
			{
				WinIndicatorLabel.Text = PretendWinnings.ToString();
			}
		}
	}
	
	public override void ShowFinalEvaluation(EvalManagerBehaviour.HandResultType Result)
	{
		PublicMessenger<HandResultInfo>.Broadcast(PublicMessengerMessageType.SelectWinIndicator,
			new HandResultInfo(Result, HandIndex)); 
		
		if (WinIndicatorLabel != null)
		{
			WinIndicatorLabel.Hide(false);
			CurrentHandIndicatorButton.Hide(false);
		}
		
		// Winnings come from GameStateManagerBehaviour.CollectWinnings using this hand's current
		// bet. The label text and the win sound follow only if the amount is positive.
		Winnings = GameStateManagerBehaviour.CollectWinnings(Result, 
			BettingSystem.GetInstance().GetCurrentBet(HandIndex), 
			HandIndex, true);
		
		if ((Winnings > 0) && (WinIndicatorLabel != null))
		{
			if (BettingSystem.GetInstance().bPermitPerHandMultipliers)
			{
				int IndexMultiplier = DealingSystem.GetInstance().GetHandMultiplier(HandIndex);
				
				if (IndexMultiplier > 1)
				{
					int CombinedWin = IndexMultiplier * Winnings;
					
					WinIndicatorLabel.Text = IndexMultiplier + " x " + Winnings + " = " + CombinedWin;					
				}
				else
				{
					WinIndicatorLabel.Text = Winnings.ToString();
				}
			}
			else
			{
				WinIndicatorLabel.Text = Winnings.ToString();
			}
			
			// Win sounds are skipped at turbo speed.
			if (!GameStateManagerBehaviour.IsTurboSpeed())
			{
				STPAudioManager.PlayWinSoundFromResult(Result);
			}
		}
	}
	
	/// <summary>
	/// Here iWinnings already includes the multiplier, so the base is recovered by division: 30
	/// with multiplier 3 shows 3 x 10 = 30. Integer division drops any remainder.
	/// </summary>
	public override void ShowWinnings(EvalManagerBehaviour.HandResultType Result, int iWinnings)
	{
		PublicMessenger<HandResultInfo>.Broadcast(PublicMessengerMessageType.SelectWinIndicator, 
			new HandResultInfo(Result, HandIndex)); 
		
		if (WinIndicatorLabel != null)
		{
			WinIndicatorLabel.Hide(false);
			CurrentHandIndicatorButton.Hide(false);
			
			HandIndicatorLabel.Hide(false);
			HandIndicatorLabel.Text = SetHandIndicatorLabel(Result);
		}
		
		if (iWinnings > 0 && WinIndicatorLabel != null)
		{
			if (BettingSystem.GetInstance().bPermitPerHandMultipliers)
			{
				int IndexMultiplier = DealingSystem.GetInstance().GetHandMultiplier(HandIndex);
				
				Debug.Log("Hand multiplier is " + IndexMultiplier);
				
				if (IndexMultiplier > 1)
				{
					int CombinedWin = iWinnings/IndexMultiplier;
					
					WinIndicatorLabel.Text = IndexMultiplier + " x " + CombinedWin + " = " + iWinnings;					
				}
				else
				{
					WinIndicatorLabel.Text = iWinnings.ToString();
				}
			}
			else
			{
				WinIndicatorLabel.Text = iWinnings.ToString();
			}
		}		
	}
}
