    /*
     * Runs the betting rules for a split-hand game that carries an extra keno side bet. Bet One,
     * Bet All and Bet Max raise per-hand bets, then bonus bets, and push each total to
     * DealingSystem; once the hands are full the keno bet buttons appear, and restarting from a
     * full bet closes the keno screen and clears the keno bet. The keno amount lives in kenoBet,
     * changes through KenoSetBet and is charged separately in CollectAllBets. Keno screen state
     * and marked-spot count arrive as messages subscribed in OnEnable.
     */
    using UnityEngine;

public class KenoSplitBetBettingSystem : SplitBetBettingSystem
{
    /// <summary>
    /// Keno side bet; zero means none, and a nonzero amount is charged on top of the hand bets in
    /// CollectAllBets.
    /// </summary>
    private int kenoBet = 0;
    /// <summary>
    /// Spot count last reported by the keno board; Bet Max opens the keno screen while fewer than 2
    /// are marked.
    /// </summary>
    private int kenoSpotsMarked = 0;
    /// <summary>
    /// Set only by the Announced methods; both buttons must be set before any keno bet change,
    /// since KenoSetBet(0) and the Clicked handlers use them.
    /// </summary>
    private UIStateToggleBtn KenoBet5Button;
    private UIStateToggleBtn KenoBet10Button;
    /// <summary>
    /// Tracked from open and close messages so a close is broadcast only while the screen is open.
    /// </summary>
    private bool kenoScreenOpen = false;

	/// <summary>
	/// Keno amount placed by Bet Max and included in its cash check.
	/// </summary>
	public int KenoMaxBet = 10;

    /// <summary>
    /// Adds one unit to the hand with the lowest bet, taking the earliest on ties, so hands fill
    /// evenly: {0,0} becomes {1,0}, then {1,1}, then {2,1}. Because of this levelling, the last
    /// hand reaching the maximum means all hands are full, and from then on each call applies bonus
    /// bets instead.
    /// </summary>
    protected override void BetOne()
    {
        int minBet = 999;
        int minHand = -1;

        PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoClearBoard, 0);

        if (Bets[Bets.Length - 1] < MaximumBetPerHand)
        {
            for (int i = 0; i < Bets.Length; i++)
            {
                int bet = Bets[i];
                if (bet < minBet)
                {
                    minBet = bet;
                    minHand = i;
                }
            }

            if (minHand < Bets.Length)
            {
                if (Bets[minHand] < MaximumBetPerHand)
                {
                    Bets[minHand]++;
                    DealingSystem.GetInstance().SetHandBet(minHand, Bets[minHand]);

                    // The keno buttons appear on the call that fills the last hand, and only when
                    // the game has no bonus bet.
                    if (Bets[minHand] == MaximumBetPerHand && minHand == Bets.Length - 1)
                    {
                        if (BonusBetPerHand == 0)
                        {
                            Debug.Log("Show Keno bet buttons");
                            (GetInterface() as KenoSplitBettingSystemInterface).ShowKenoBetButtons(true);
                        }
                    }
                }
            }
            else
            {
                if (Bets[0] < MaximumBetPerHand)
                {
                    Bets[0]++;
                    DealingSystem.GetInstance().SetHandBet(0, Bets[0]);
                }
            }
        }
        else if (!BonusBetCanBeAppliedSeparately)
        {
            // Non-separate bonus: every hand gets its bonus in one call and the round then deals
            // automatically.
            for (int i = 0; i < BonusBets.Length; i++)
            {
                BonusBets[i] = BonusBetPerHand;
                PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);
                DealingSystem.GetInstance().SetHandBet(i, Bets[i] + BonusBets[i]);

            }
            Debug.Log("Automatically Deal");
            Messenger<float>.Broadcast(MessengerMessageType.AutomaticallyDeal, 0);
        }
        else
        {
            Debug.Log("Separate Bonus Bets");
            // Separate bonus: each call gives the bonus to the first hand still without one and
            // returns; the deal starts when the last hand receives it, so with two hands the first
            // call covers hand 0 and the second covers hand 1 and deals.
            for (int i = 0; i < BonusBets.Length; i++)
            {
                if (BonusBets[i] == 0)
                {
                    BonusBets[i] = BonusBetPerHand;
                    DealingSystem.GetInstance().SetHandBet(i, Bets[i] + BonusBets[i]);

                    if (i == BonusBets.Length - 1)
                    {

                        Debug.Log("Automatically Deal");
                        Messenger<float>.Broadcast(MessengerMessageType.AutomaticallyDeal, 0);
                    }

                    return;
                }
            }
        }
    }

    /// <summary>
    /// Switches the left display between split and single bet visuals; betOne goes to both the
    /// single text and the left split text, betTwo to the right. Nothing changes if any of the five
    /// display objects is unassigned.
    /// </summary>
    protected override void SetBetState(bool isSplit, int betOne, int betTwo)
    {
        Debug.Log("SetBetState:" + isSplit);

        // Early out if one is missing
        if (SplitBackground_left == null ||
            SplitTextLeft_left == null ||
            SplitTextRight_left == null ||
            NonSplitBackground_left == null ||
            NonSplitText_left == null)
        {
            return;
        }

        SplitBackground_left.renderer.enabled = isSplit;
        SplitTextLeft_left.renderer.enabled = isSplit;
        SplitTextRight_left.renderer.enabled = isSplit;
        NonSplitBackground_left.renderer.enabled = !isSplit;
        NonSplitText_left.renderer.enabled = !isSplit;

        NonSplitText_left.Text = betOne.ToString();
        SplitTextLeft_left.Text = betOne.ToString();
        SplitTextRight_left.Text = betTwo.ToString();
    }

    /// <summary>
    /// Acts only while waiting for a deal. After a bet button was used this round, nothing happens
    /// once the last hand holds a bonus; a full last hand either adds a separate bonus or, without
    /// separate bonuses, clears the keno bet, calls ZeroBet and bets one again; otherwise one unit
    /// is added. Each branch first checks cash covers the total bet plus the new cost.
    /// </summary>
    public override void BetOneClicked()
    {
        if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
        {
            Messenger<float>.Broadcast(MessengerMessageType.DisableStopLight, 0);

            if (AnyBetButtonPressed)
            {
                if (BonusBets[BonusBets.Length - 1] == 0)
                {
                    if (Bets[Bets.Length - 1] == MaximumBetPerHand)
                    {
                        if (BonusBetCanBeAppliedSeparately)
                        {
                            // E.g. a total bet of 10 and bonus of 1 need at least 11 cash.
                            if (GameStateManagerBehaviour.GetCash() >= BonusBetPerHand + GameStateManagerBehaviour.GetTotalBet())
                            {
                                AudioManagerBehaviour.PlayButtonClick();

                                BetOne();
                                Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0);
                            }
                        }
                        else
                        {
                            // The cost counts the bonus for every available hand: bonus 1, 3 hands
                            // and total bet 15 need 18.
                            if (GameStateManagerBehaviour.GetCash() >= BonusBetPerHand * GetNumberOfHandsAvailable() + GameStateManagerBehaviour.GetTotalBet())
                            {
                                AudioManagerBehaviour.PlayButtonClick();

                                if (kenoScreenOpen)
                                {
                                    PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoScreenClose, 0);
                                }

                                (GetInterface() as KenoSplitBettingSystemInterface).ShowKenoBetButtons(false);
                                (GetInterface() as KenoSplitBettingSystemInterface).ShowBetZeroLabel(true);
                                KenoSetBet(0);
                                ZeroBet();
                                Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
                                BetOne();
                                Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0);
                            }
                        }
                    }
                    else
                    {
                        if (GameStateManagerBehaviour.GetCash() >= 1 + GameStateManagerBehaviour.GetTotalBet())
                        {
                            AudioManagerBehaviour.PlayButtonClick();

                            Debug.Log("Bet One");
                            BetOne();
                            Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0);
                        }
                    }
                }
            }
            else
            {
                // First bet press of the round: with at least 1 cash it closes the keno screen,
                // clears the keno bet, calls ZeroBet and places one unit; without cash it still
                // calls ZeroBet and marks the button as pressed.
                Messenger<float>.Broadcast(MessengerMessageType.HideAllHeldIndicators, 0);

                if (GameStateManagerBehaviour.GetCash() >= 1)
                {
                    AudioManagerBehaviour.PlayButtonClick();
                    
                    if (kenoScreenOpen)
                    {
                        PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoScreenClose, 0);
                    }

                    (GetInterface() as KenoSplitBettingSystemInterface).ShowKenoBetButtons(false);
                    (GetInterface() as KenoSplitBettingSystemInterface).ShowBetZeroLabel(true);
                    KenoSetBet(0);

                    ZeroBet();
                    Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
                    BetOne();
                    Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0);

                    SetAnyBetButtonPressed(true);
                }
                else
                {
                    AudioManagerBehaviour.PlayButtonClick();
                    ZeroBet();
                    Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
                    Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0);
                    SetAnyBetButtonPressed(true);
                }
            }
        }
        // Refreshes the bet numbers after every click, even outside WaitingForDeal.
        UpdateBetNumbers();
    }

    /// <summary>
    /// Charges each available hand's GetCurrentBetIncludingBonus total, skipping zeros, then the
    /// keno bet as one more charge; totals of 6 and 6 with a keno bet of 10 give charges of 6, 6
    /// and 10.
    /// </summary>
    public override void CollectAllBets()
    {
        for (int i = 0; i < GetNumberOfHandsAvailable(); i++)
        {
            int totalBet = GetCurrentBetIncludingBonus(i);
            if (totalBet > 0)
            {
                GameStateManagerBehaviour.CollectBet(totalBet);
            }
        }
        if (kenoBet != 0)
        {
            Debug.Log("Collecting Keno Bet" + kenoBet);
            GameStateManagerBehaviour.CollectBet(kenoBet);
        }
    }

    /// <summary>
    /// When the last hand is already full, it closes the keno screen if open, clears the keno bet,
    /// calls ZeroBet, runs BetAllHands again on the bets ZeroBet leaves, and then gives every hand
    /// its bonus.
    /// </summary>
    protected override void BetAllHands()
    {
        PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoClearBoard, 0);

        if (Bets[Bets.Length - 1] == MaximumBetPerHand)
        {

            if (kenoScreenOpen)
            {
                PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoScreenClose, 0);
            }

            (GetInterface() as KenoSplitBettingSystemInterface).ShowKenoBetButtons(false);
            (GetInterface() as KenoSplitBettingSystemInterface).ShowBetZeroLabel(true);
            KenoSetBet(0);
            ZeroBet();
            BetAllHands();
            Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
            Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0);
            for (int i = 0; i < BonusBets.Length; i++)
            {
                BonusBets[i] = BonusBetPerHand;
                DealingSystem.GetInstance().SetHandBet(i, Bets[i] + BonusBets[i]);
            }
            PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);
        }
        else
        {
            // A lone first-hand bet of 1 with all others at 0 spreads to every hand, so {1,0,0}
            // becomes {1,1,1} rather than {2,1,1}.
            bool setAllToOne = true;
            if (Bets[0] == 1)
            {
                for (int i = 1; i < Bets.Length; i++)
                {
                    if (Bets[i] > 0)
                    {
                        setAllToOne = false;
                    }
                }
            }
            else
            {
                setAllToOne = false;
            }


            if (setAllToOne)
            {
                // Set them all to one.
                for (int i = 1; i < Bets.Length; i++)
                {
                    Bets[i] = 1;
                    DealingSystem.GetInstance().SetHandBet(i, 1);
                }
            }
            else
            {
                // Bet all hands 1 then 2

                for (int i = 0; i < Bets.Length; i++)
                {
                    // Hands already at the maximum stay put, so {5,4} with a maximum of 5 becomes
                    // {5,5}.
                    if (Bets[i] < MaximumBetPerHand)
                    {
                        Bets[i]++;
                        DealingSystem.GetInstance().SetHandBet(i, Bets[i]);
                    }
                }
            }


            // Keno buttons appear only when every hand is at the maximum and, if a bonus is
            // configured, every hand also holds its full bonus; otherwise the keno screen is
            // closed and the keno bet cleared.
            bool showKenoButtons = true;

            for (int i = 0; i < Bets.Length; i++)
            {
                if (Bets[i] < MaximumBetPerHand)
                {
                    showKenoButtons = false;
                } 
            }

            if (BonusBetPerHand > 0)
            {
                for (int i = 0; i < Bets.Length; i++)
                {
                    if (BonusBets[i] < BonusBetPerHand)
                    {
                        showKenoButtons = false;
                    } 
                }
            }

            if (showKenoButtons)
            {
                PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);
                (GetInterface() as KenoSplitBettingSystemInterface).ShowKenoBetButtons(true);
                (GetInterface() as KenoSplitBettingSystemInterface).ShowBetZeroLabel(false);
            }
            else 
            {
                if (kenoScreenOpen)
                {
                    PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoScreenClose, 0);
                }

                (GetInterface() as KenoSplitBettingSystemInterface).ShowKenoBetButtons(false);
                (GetInterface() as KenoSplitBettingSystemInterface).ShowBetZeroLabel(true);
                KenoSetBet(0);
            }
        }
    }

    /// <summary>
    /// Every hand's total sent to DealingSystem is maximum plus bonus, and the keno bet becomes
    /// KenoMaxBet.
    /// </summary>
    protected override void BetMax()
    {
        Debug.Log("Bet Max");
        AudioManagerBehaviour.PlayBetMaxSound();
        PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);
        for (int i = 0; i < Bets.Length; i++)
        {
            Bets[i] = MaximumBetPerHand;
            if (BonusBetPerHand > 0)
            {
                BonusBets[i] = BonusBetPerHand;
            }

            DealingSystem.GetInstance().SetHandBet(i, MaximumBetPerHand + BonusBetPerHand);
        }

		KenoSetBet(KenoMaxBet);
    }

    /// <summary>
    /// Required cash is hands times (maximum plus bonus) plus KenoMaxBet: 2 hands, maximum 5, bonus
    /// 1 and KenoMaxBet 10 need 22. On the first press of the round with too little cash, ZeroBet
    /// still runs and the button counts as pressed.
    /// </summary>
    public override void BetMaxClicked()
    {
        if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
        {
            Debug.Log("Keno Spot " + kenoSpotsMarked);
            if (AnyBetButtonPressed)
            {
                if (GameStateManagerBehaviour.GetCash() >= GameStateManagerBehaviour.GetHandsAvailable() * (MaximumBetPerHand + BonusBetPerHand) + KenoMaxBet)
                {
                    AudioManagerBehaviour.PlayButtonClick();

                    BetMax();

                    Debug.Log("Keno 1 Bet " + kenoBet + " Spots Marked " + kenoSpotsMarked);

                    // With no keno bet or fewer than 2 spots marked, the 10 button is selected and
                    // the keno screen opens so spots can be chosen; otherwise the round deals at
                    // once.
                    if (kenoBet == 0 || kenoSpotsMarked < 2)
                    {
                        KenoBet10Clicked();
                        PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoScreenOpen, 0);
                    }
                    else
                    {
                        OnAutoDeal(0f);
                    }


                    Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0);
                }
            }
            else
            {
                if (GameStateManagerBehaviour.GetCash() >= GameStateManagerBehaviour.GetHandsAvailable() * (MaximumBetPerHand + BonusBetPerHand) + KenoMaxBet)
                {
                    AudioManagerBehaviour.PlayButtonClick();
                    ZeroBet();
                    Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
                    BetMax();

                    Debug.Log("Keno 2 Bet " + kenoBet + " Spots Marked " + kenoSpotsMarked);

                    if (kenoBet == 0 || kenoSpotsMarked < 2)
                    {
                        KenoBet10Clicked();

                        PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoScreenOpen, 0);
                    }
                    else
                    {
                        OnAutoDeal(0f);
                    }

                    Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0);
                    SetAnyBetButtonPressed(true);
                }
                else
                {
                    AudioManagerBehaviour.PlayButtonClick();
                    ZeroBet();
                    Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
                    Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0);
                    SetAnyBetButtonPressed(true);
                }
            }
        }
        UpdateBetNumbers();
    }

    /// <summary>
    /// Turns the other amount button off and this one on, so only one keno amount shows as
    /// selected.
    /// </summary>
    public void KenoBet5Clicked()
    {
        AudioManagerBehaviour.PlayButtonClick();
        KenoBet10Button.SetState(0);
        KenoBet5Button.SetState(1);
        KenoSetBet(5);
    }

    public void KenoBet10Clicked()
    {
        AudioManagerBehaviour.PlayButtonClick();
        KenoBet5Button.SetState(0);
        KenoBet10Button.SetState(1);
        KenoSetBet(10);
    }

    /// <summary>
    /// Keeps the button and wires its release event to call KenoBet5Clicked on this object by
    /// method name.
    /// </summary>
    public void KenoBet5Announced(UIStateToggleBtn b)
    {
        KenoBet5Button = b;
        b.scriptWithMethodToInvoke = this;
        b.methodToInvoke = "KenoBet5Clicked";
        b.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
    }

    /// <summary>
    /// Same wiring as KenoBet5Announced, for the 10 button.
    /// </summary>
    public void KenoBet10Announced(UIStateToggleBtn b)
    {
        KenoBet10Button = b;
        b.scriptWithMethodToInvoke = this;
        b.methodToInvoke = "KenoBet10Clicked";
        b.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // These keep kenoScreenOpen and kenoSpotsMarked current; OnDisable removes the same three.
        PublicMessenger<float>.AddListener(PublicMessengerMessageType.KenoScreenOpen, KenoScreenOpen);
        PublicMessenger<float>.AddListener(PublicMessengerMessageType.KenoScreenClose, KenoScreenClose);
        PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoNumberSpotsMarked, KenoSpotsMarked);
    }

    protected override void OnDisable()
    {
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoNumberSpotsMarked, KenoSpotsMarked);
        PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.KenoScreenOpen, KenoScreenOpen);
        PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.KenoScreenClose, KenoScreenClose);
        base.OnDisable();
    }

    /// <summary>
    /// Clearing the bet also turns both buttons off; the broadcast lets keno board listeners follow
    /// the new amount.
    /// </summary>
    private void KenoSetBet(int bet)
    {
        kenoBet = bet;

        if (kenoBet == 0)
        {
            KenoBet5Button.SetState(0);
            KenoBet10Button.SetState(0);
        }

        PublicMessenger<int>.Broadcast(PublicMessengerMessageType.KenoSetBet, bet);
    }

    private void KenoSpotsMarked(int spots)
    {
        kenoSpotsMarked = spots;
    }

    private void KenoScreenOpen(float f)
    {
        kenoScreenOpen = true;
    }

    private void KenoScreenClose(float f)
    {
        kenoScreenOpen = false;
    }
}
