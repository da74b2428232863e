/*
 * Extends the split-bet betting panel with keno bet buttons and labels. Connecting the buttons
 * hands the keno 5 and 10 buttons to the current KenoSplitBetBettingSystem and then hides them.
 * Keno screen messages show them on open and hide them on close unless a keno bet is recorded by
 * KenoSetBet. TestBetButtons sets bet buttons from the player's cash, reports zero credits and
 * controls the deal button, while winnings messages hide the zero-bet label.
 */
using UnityEngine;

public class KenoSplitBettingSystemInterface : SplitBettingSystemInterfaceBehaviour
{
	public UIStateToggleBtn kenoBet5Button;
	public UIStateToggleBtn kenoBet10Button;
	public SpriteText kenoLabel;
	public SpriteText orLabel;
	public SpriteText BetZeroLabel;
	public SpriteText BetZeroWithMaxBetLabel;


	int kenoBet = 0;
	bool kenoScreenOpen = false;
	
    protected override void ConnectBetButtons()
    {
        base.ConnectBetButtons();

		// The betting system instance must be a KenoSplitBetBettingSystem; otherwise the as cast
		// yields null and the next call throws.
		KenoSplitBetBettingSystem kenoSplitBettingSystem = BettingSystem.GetInstance() as KenoSplitBetBettingSystem;
        kenoSplitBettingSystem.KenoBet5Announced(kenoBet5Button);
		kenoSplitBettingSystem.KenoBet10Announced(kenoBet10Button);

		kenoBet5Button.Hide(true);
		kenoBet10Button.Hide(true);
		kenoLabel.Hide(true);
		orLabel.Hide(true);
		
		BetZeroWithMaxBetLabel.Hide(true);
	}

	protected override bool TestBetButtons()
	{
		bool disableAll = false;
		
		int cash = GameStateManagerBehaviour.GetCash();
		
		Debug.Log("Cash:" + cash);
		
		switch (BettingSystem.GetInstance().GetBetSystemType())
		{
		case BettingSystem.BetSystemType.Hands_Bet:
            break;
        case BettingSystem.BetSystemType.Lines_Hands_Bet:
            break;
        // Only split-bet mode sets button states here. The other modes leave them as they are, and
        // disableAll stays false.
        case BettingSystem.BetSystemType.SplitBet:            
            if (cash < 1)
            {
                Debug.Log("Cannot bet 1");
				BetOneButton.controlIsEnabled = false;
                disableAll = true;
			}
			else
			{
				BetOneButton.controlIsEnabled = true;
			}
			
            if (cash < GameStateManagerBehaviour.GetHandsAvailable())
            {
                BetAllHandsButton.controlIsEnabled = false;
            }
			else
			{
				BetAllHandsButton.controlIsEnabled = true;
			}
			// Bet Max needs every hand at the per-hand maximum plus the keno maximum. For example,
			// 3 hands at 5 each with a keno maximum of 10 needs 25 credits.
			int totalBet = GameStateManagerBehaviour.GetHandsAvailable() * BettingSystem.GetInstance().GetMaximumBetPerHand(true) + (BettingSystem.GetInstance() as KenoSplitBetBettingSystem).KenoMaxBet;
            if (cash < totalBet)
            {
                BetMaxButton.controlIsEnabled = false;
            }
			else
			{
				BetMaxButton.controlIsEnabled = true;
			}
            
            break;
        }
        // CreditsAreZero is true only when split-bet mode finds less than 1 credit.
        if (!disableAll)
        {
        	Messenger<bool>.Broadcast(MessengerMessageType.CreditsAreZero, false);
        }
        else
        {
        	Messenger<bool>.Broadcast(MessengerMessageType.CreditsAreZero, true);
   		}		
        
		
		// Returns false and disables Deal when cash can't cover the total bet. Otherwise it
		// returns true and enables Deal only while the keno screen is closed. With the screen
		// open, the Deal button state is left alone.
		if (cash < GameStateManagerBehaviour.GetTotalBet())
		{
			Messenger<float>.Broadcast(MessengerMessageType.SetDealButtonDisabled, 0);
			return false;
		}
		else if (!kenoScreenOpen)
		{
			Messenger<float>.Broadcast(MessengerMessageType.SetDealButtonEnabled, 0);
			return true;
		}

		return true;
	}

	void KenoScreenOpen(float f)
	{
		ShowKenoBetButtons(true);
		// ShowKenoBetButtons(true) also shows this label, so it is hidden again right after.
		BetZeroWithMaxBetLabel.Hide(true);
		kenoScreenOpen = true;
	}

	void KenoScreenClose(float f)
	{
		// A recorded keno bet keeps its buttons visible after the screen closes.
		if (kenoBet == 0)
		{
			ShowKenoBetButtons(false);
		}
		kenoScreenOpen = false;
	}

	void RollupWinnings(WinningsInfo winInfo)
	{
		ShowWinnings(winInfo.Win);	
	}
	
	/// <summary>
	/// The win amount is unused, so any win report just hides the zero-bet label.
	/// </summary>
	void ShowWinnings(int win)
	{
		BetZeroLabel.Hide(true);
	}
	
	void KenoSetBet(int bet)
	{
		kenoBet = bet;
	}

    protected override void OnEnable()
    {
        base.OnEnable();
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.KenoScreenOpen, new PublicCallback<float>(KenoScreenOpen));
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.KenoScreenClose, new PublicCallback<float>(KenoScreenClose));
		Messenger<WinningsInfo>.AddListener(MessengerMessageType.RollUpWinnings, new Callback<WinningsInfo>(RollupWinnings));
		Messenger<int>.AddListener(MessengerMessageType.ShowWinnings, new Callback<int>(ShowWinnings));
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoSetBet, new PublicCallback<int>(KenoSetBet));
    }

    protected override void OnDisable()
    {
		// Listeners are removed before the base class tears down, the reverse of the order in
		// OnEnable.
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoSetBet, new PublicCallback<int>(KenoSetBet));
		Messenger<WinningsInfo>.RemoveListener(MessengerMessageType.RollUpWinnings, new Callback<WinningsInfo>(RollupWinnings));	
		Messenger<int>.RemoveListener(MessengerMessageType.ShowWinnings, new Callback<int>(ShowWinnings));
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.KenoScreenOpen, new PublicCallback<float>(KenoScreenOpen));
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.KenoScreenClose, new PublicCallback<float>(KenoScreenClose));	
		base.OnDisable();
    }



	public void ShowKenoBetButtons(bool b)
	{
		Debug.Log("Show Keno Buttons");
		kenoBet5Button.Hide(!b);
		kenoBet10Button.Hide(!b);
		kenoLabel.Hide(!b);
		orLabel.Hide(!b);
		BetZeroWithMaxBetLabel.Hide(!b);
		// Showing the keno buttons hides BetZeroLabel, while hiding them leaves it as it was.
		if (b) {BetZeroLabel.Hide(b);}
	}
	
	public void ShowBetZeroLabel(bool b)
	{
		BetZeroLabel.Hide(!b);
		
	}
	
	public override void DeactivateAllBetButtons(float f)
    {
    	base.DeactivateAllBetButtons(f);
 
		ShowKenoBetButtons(false);
   }
}
