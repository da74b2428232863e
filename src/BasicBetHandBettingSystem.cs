/*
 * Bets a chosen number of hands at one shared per-hand amount. SetNumberOfHandsAvailable sizes the
 * per-hand Bets and BonusBets arrays and resets the counts, so it must run before SetBet or any
 * bet getter. Announced UI buttons are wired to the three click handlers by method name. Those
 * handlers act only while the game waits for a deal: they change HandsBet or BetPerHand under a
 * cash check, then SetBet rebuilds both arrays, updates the labels and DealingSystem, and
 * broadcasts bet changes. BetMax fills every hand at the maximum and triggers an auto deal.
 */
using UnityEngine;

public class BasicBetHandBettingSystem : BettingSystem
{
    UIButton SelectHandsButton;
    UIButton BetPerHandButton;
    UIButton BetMaxButton;

    /// <summary>
    /// Base bet per hand index; hands beyond HandsBet hold 0.
    /// </summary>
    protected int[] Bets;
    /// <summary>
    /// Bonus bet per hand, set to BonusBetPerHand only on hands whose bet exceeded the non-bonus
    /// maximum.
    /// </summary>
    protected int[] BonusBets;

    protected SpriteText BetPerHandLabel;
    protected SpriteText SelectHandsLabel;

    /// <summary>
    /// Number of active hands, from 1 up to NumberOfHandsAvailable; the Select Hands button cycles
    /// it.
    /// </summary>
    protected int HandsBet;
    protected int BetPerHand;

    /// <summary>
    /// Listeners are added here and removed in OnDisable, so a disabled instance receives no reset
    /// or force messages.
    /// </summary>
    void OnEnable()
    {
        OnBaseEnable();
        Messenger<float>.AddListener(MessengerMessageType.ResetAnyBetButtonPressed, ResetAnyBetButtonPressed);
        Messenger<float>.AddListener(MessengerMessageType.ForceAnyBetButtonPressed, ForceAnyBetButtonPressed);
    }

    void OnDisable()
    {
        OnBaseDisable();
        Messenger<float>.RemoveListener(MessengerMessageType.ResetAnyBetButtonPressed, ResetAnyBetButtonPressed);
        Messenger<float>.RemoveListener(MessengerMessageType.ForceAnyBetButtonPressed, ForceAnyBetButtonPressed);
    }

    public override int GetVirtualHands()
    {
        return HandsBet;
    }

	/// <summary>
	/// Starts with every available hand active at a bet of 1 each; the arrays are recreated, so
	/// earlier bets are discarded.
	/// </summary>
	public override void SetNumberOfHandsAvailable(int iNum) 
	{
        NumberOfHandsAvailable = iNum;
        Bets = new int[NumberOfHandsAvailable];
        BonusBets = new int[NumberOfHandsAvailable];
        HandsBet = NumberOfHandsAvailable;
        BetPerHand = 1;
	}

    public override void SetInitialBet()
    {
        Debug.Log("Set Initial Bet");
        SetBet();
    }

    public override void BetPerHandLabelAnnounced(SpriteText L)
    {
        BetPerHandLabel = L;
    }

    public override void SelectHandsLabelAnnounced(SpriteText L)
    {
        SelectHandsLabel = L;
    }

    public override void SelectHandsButtonAnnounced(UIButton B)
    {
        SelectHandsButton = B;
        // The button calls back by method name, so renaming the handler methods silently breaks
        // these buttons.
        B.scriptWithMethodToInvoke = this;
        B.methodToInvoke = "SelectHandsClicked";
        B.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
    }

    public override void BetPerHandButtonAnnounced(UIButton B)
    {
        BetPerHandButton = B;
        B.scriptWithMethodToInvoke = this;
        B.methodToInvoke = "BetPerHandClicked";
        B.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
    }

    public override void BetMaxButtonAnnounced(UIButton B)
    {
        BetMaxButton = B;
        B.scriptWithMethodToInvoke = this;
        B.methodToInvoke = "BetMaxClicked";
        B.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
    }

    protected override void AnnounceHandsBet(float f)
    {
        // Hand 0 always counts, and each later hand with a positive bet adds one: Bets {0, 2, 0,
        // 3} gives 3.
        int iHands = 1;
        for (int i = 1; i < Bets.Length; i++)
        {
            if (Bets[i] > 0)
                iHands++;
        }
        GameStateManagerBehaviour.SetHandsBet(iHands);
    }

    public override int GetHandsBet()
    {
        return HandsBet;
    }

    public override int GetBetPerHand()
    {
        return BetPerHand;
    }

    protected override void CreateInstance()
    {
        Instance = this;
    }

    public override BetSystemType GetBetSystemType()
    {
        return BetSystemType.Hands_Bet;
    }

    public override int GetCurrentBetIncludingBonus(int iHand)
    {
        return Bets[iHand] + BonusBets[iHand];
    }

	/// <summary>
	/// Pay tables see only the base bet when IgnoreBonusInPayTables is set; otherwise they see base
	/// plus bonus.
	/// </summary>
	public override int GetCurrentBet(int iHand)
	{
        if (IgnoreBonusInPayTables)
        {
            return Bets[iHand];
        }
        else
        {
            return Bets[iHand] + BonusBets[iHand];
        }
	}

    public virtual void SelectHandsClicked()
    {
        if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
        {
            Messenger<float>.Broadcast(MessengerMessageType.HideAllHeldIndicators, 0f);
            Messenger<float>.Broadcast(MessengerMessageType.DisableStopLight, 0f);
            
            // Adding a hand costs one more BetPerHand: with cash 10, total bet 8 and BetPerHand 2,
            // 10 >= 10 allows it. At the maximum the count wraps to 1 without a cash check.
            if (HandsBet < NumberOfHandsAvailable)
            {
                if (GameStateManagerBehaviour.GetCash() >= BetPerHand + GameStateManagerBehaviour.GetTotalBet())
                {
                    AudioManagerBehaviour.PlayButtonClick();
                    HandsBet++;
                    SetBet();
                    Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0f);
                }
            }
            else
            {
                AudioManagerBehaviour.PlayButtonClick(); 
                HandsBet = 1;
                SetBet();
                Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0f);
            }
            // Runs on the first bet press of a round even if the bet did not change, hiding the
            // last winnings and cards once.
            if (!AnyBetButtonPressed)
            {
                Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
                DealingSystem.GetInstance().HideAllCards();
                SetAnyBetButtonPressed(true);
            }
        }
    }

    public virtual void BetPerHandClicked()
    {
        if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
        {
            Messenger<float>.Broadcast(MessengerMessageType.HideAllHeldIndicators, 0f);
            Messenger<float>.Broadcast(MessengerMessageType.DisableStopLight, 0f);
            
            if (BetPerHand < MaximumBetPerHand)
            {
                // Raising the per-hand bet costs one credit per active hand: with 5 hands, total
                // bet 10 and cash 14, 14 < 15 blocks it, with no click sound.
                if (GameStateManagerBehaviour.GetCash() >= HandsBet + GameStateManagerBehaviour.GetTotalBet())
                {
                    AudioManagerBehaviour.PlayButtonClick();
                    BetPerHand++;
                    SetBet();
                    Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0f);
                }
            }
            else
            {
                AudioManagerBehaviour.PlayButtonClick();
                BetPerHand = 1;
                SetBet();      
                Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0f);
            }
            if (!AnyBetButtonPressed)
            {
                Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
                DealingSystem.GetInstance().HideAllCards();
                SetAnyBetButtonPressed(true);
            }
        }
        
    }

    public virtual void BetMaxClicked()
    {
        if (bInitialized && GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
        {
            // Needs enough cash for every available hand at the maximum bet; otherwise nothing is
            // bet or dealt, though the first-press cleanup below still runs.
            if (GameStateManagerBehaviour.GetCash() >= GameStateManagerBehaviour.GetHandsAvailable() * GetMaximumBetPerHand(true))
            {
                AudioManagerBehaviour.PlayButtonClick();               
                BetMax();
                OnAutoDeal(0.0f);
                Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0f);
            }
            if (!AnyBetButtonPressed)
            {
                Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
                DealingSystem.GetInstance().HideAllCards();
                SetAnyBetButtonPressed(true);
            }
        }
    }

    protected virtual void SetBet()
    {
        // The bonus state is announced as off first and turned back on below only if some hand
        // exceeds the cap.
        PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, false);
        bBonusBetActive = false;

        if (SelectHandsLabel != null)
            SelectHandsLabel.Text = HandsBet.ToString();
        if (BetPerHandLabel != null)
            BetPerHandLabel.Text = BetPerHand.ToString();

        for (int i = 0; i < Bets.Length; i++)
        {
            BonusBets[i] = 0;
            // Hands with index below HandsBet get BetPerHand; the rest are zeroed. If
            // GetMaximumBetPerHand(false) returns 5 and BetPerHand is 6, the hand keeps 5 and gets
            // BonusBetPerHand as its bonus.
            if (i < HandsBet)
            {
                Bets[i] = BetPerHand;
                if (Bets[i] > GetMaximumBetPerHand(false))
                {
                    Bets[i] = GetMaximumBetPerHand(false);
                    BonusBets[i] = BonusBetPerHand;
                    PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);
                    bBonusBetActive = true;
                }
                // DealingSystem receives the uncapped BetPerHand, not the capped value in Bets.
                DealingSystem.GetInstance().SetHandBet(i, BetPerHand);
            }
            else
            {
                Bets[i] = 0;
                DealingSystem.GetInstance().SetHandBet(i, 0);
            }
        }
        Messenger<float>.Broadcast(MessengerMessageType.TestBetButtons, 0f);
    }
    
    /// <summary>
    /// Activates every hand at GetMaximumBetPerHand(true), capping each at the non-bonus maximum
    /// and moving it into the bonus bet the same way SetBet does.
    /// </summary>
    protected virtual void BetMax()
    {
        int iBet = GetMaximumBetPerHand(true);
        BetPerHand = iBet;
        HandsBet = Bets.Length;
        SelectHandsLabel.Text = HandsBet.ToString();
        BetPerHandLabel.Text = BetPerHand.ToString();
        AudioManagerBehaviour.PlayBetMaxSound();
        for (int i = 0; i < Bets.Length; i++)
        {
            Bets[i] = iBet;
            if (Bets[i] > GetMaximumBetPerHand(false))
            {
                Bets[i] = GetMaximumBetPerHand(false);                
                BonusBets[i] = BonusBetPerHand;
                PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);
                bBonusBetActive = true;
            }
            // Each hand is reported to DealingSystem with MaximumBetPerHand rather than iBet.
            DealingSystem.GetInstance().SetHandBet(i, MaximumBetPerHand);
        }
    }
}
