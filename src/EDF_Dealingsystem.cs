/*
 * Runs a timed bonus round on top of the normal deal and draw: when hand 0 is dealt three of a
 * kind on a bet of 6, a stage machine kept in state and startTime walks through a delay, a
 * hand-count screen, extra dealt hands, a congrats screen and a GUI restore. setState does each
 * stage's one-time work, and Update moves a timed stage on once its delay has passed. The
 * FinalCardDealt and RollUpFinished messages start the bonus and end its draw. During the bonus,
 * the draw, announce and winnings overrides send requests above hand 0 to the hands of a prefab
 * loaded from Resources. Other classes read getEDFState and GetEDFHandsToDrawTo to gate clicks,
 * draw counts and the move to WaitingForDeal.
 */
using UnityEngine;
using System;

public class EDF_DealingSystem : DealingSystem
{
    /// <summary>
    /// Bonus stages in the order setState walks through them. irrelevent means no bonus is running,
    /// and the overrides below test for it to keep the normal game path.
    /// </summary>
    public enum edfState{ irrelevent, delayAfter3K, showNumHands, showingHands, delayAfterDraw, showCongratsScreen, reEnableGui };
    public GameObject edfInitiatedSign;
    public PlayScreenInterfaceBehaviour playScreen;
	/// <summary>
	/// Current bonus stage; only setState writes it.
	/// </summary>
	private edfState state;
	/// <summary>
	/// Time.time when the current stage began; Update subtracts it from Time.time to decide when a
	/// timed stage is over.
	/// </summary>
	private float startTime;
	/// <summary>
	/// Seconds Update waits in delayAfter3K before it moves to showNumHands.
	/// </summary>
	public float delayAfter3k = 3.0f;
	/// <summary>
	/// Seconds spent in showNumHands, and also the wait in delayAfterDraw before the congrats
	/// screen.
	/// </summary>
	public float showNumHandsTime = 3.0f;
	public PackedSprite numHandsScreenBG;
	public SpriteText numHandsScreen_number;
	public PackedSprite congratsScreenBG;
	public SpriteText congratsScreen_number;
	public float congratsScreenTime = 2.0f;
	/// <summary>
	/// Seconds the congrats screen stays up before reEnableGui.
	/// </summary>
	public float congratsShowTime = 3.0f;

	/// <summary>
	/// Main hands plus bonus hands, as returned by determineNumberOfHands in showNumHands. It is
	/// the prefab path index, the bound of the winnings loop and the draw count given to the game
	/// state manager.
	/// </summary>
	private int numEDFHands;
    public EDF_paytableInterface paytableInterface;
    public Sprite handGuideCover;
    public Sprite handGuideCover2;
    public Sprite handGuideCover3;

    /// <summary>
    /// Resources paths indexed by numEDFHands, filled in OnAwake.
    /// </summary>
    string[] prefabpaths;
    
    //EDF bonus hands
    EDF_bonusHand instantiatedPrefab;

    /// <summary>
    /// Its Continue is called in reEnableGui once the GUI is restored.
    /// </summary>
    public GameStateController gsController;
    public EDF_BlinkyInfoScreen blinkyInfoScreen;

    protected override void OnAwake()
    {
        // 35 paths cover counts 0 to 34, so numEDFHands must stay below 35 when showNumHands uses
        // it as an index. Example: i = 9 yields the path ending in edf_bonus_9.
        prefabpaths = new string[35];
        for (int i = 0; i < 35; i++)
        {
            prefabpaths[i] = "EDF/BonusPrefabs/edf_bonus_" + i.ToString();
        }
    }

    protected override void OnStart()
    {
        // Hides every bonus overlay at start, so each one appears only when its stage enables it.
        edfInitiatedSign.renderer.enabled = false;
        numHandsScreenBG.renderer.enabled = false;
        numHandsScreen_number.renderer.enabled = false;
        congratsScreenBG.renderer.enabled = false;
        congratsScreen_number.renderer.enabled = false;
        handGuideCover.renderer.enabled = false;
        handGuideCover2.renderer.enabled = false;
        handGuideCover3.renderer.enabled = false;
    }

    protected override void OnEnable()
    {
        // FinalCardDealt starts the bonus check and RollUpFinished ends the bonus draw. Both
        // listeners are removed again in OnDisable.
        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.FinalCardDealt, timeToCheckForFrenzy);
        Messenger<float>.AddListener(MessengerMessageType.RollUpFinished, RollUpFinished);
        base.OnEnable();        
    }

    protected override void OnDisable()
    {
        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.FinalCardDealt, timeToCheckForFrenzy);
        Messenger<float>.RemoveListener(MessengerMessageType.RollUpFinished, RollUpFinished);
        base.OnDisable();
    }

    /// <summary>
    /// Runs after the final card is dealt, and the bool argument is ignored. The bonus starts only
    /// when hand 0's bet including bonus is exactly 6 and its cards pass the three-of-a-kind test
    /// but fail both the four-of-a-kind and the full-house tests.
    /// </summary>
    void timeToCheckForFrenzy(bool na)
    {
        BettingSystem betting = BettingSystem.GetInstance();
        if (betting.GetCurrentBetIncludingBonus(0) != 6)
            return;

        Hand hand = Hands[0];
        EvalManagerBehaviour.HandResultType type;
        type = EvalManagerBehaviour.HandResultType.ThreeOfAKind;
        if (hand.EvaluateSpecific(type))
        {
            // Four of a kind and full house are ruled out here, so a bonus only starts from a hand
            // that passes the three-of-a-kind test alone.
            type = EvalManagerBehaviour.HandResultType.FourOfAKind;
            if (!hand.EvaluateSpecific(type))
            {
                type = EvalManagerBehaviour.HandResultType.FullHouse;
                if (!hand.EvaluateSpecific(type))
                {
                    setState(edfState.delayAfter3K);
                }
            }
        }
    }

    /// <summary>
    /// Any bonus stage moves to delayAfterDraw when a roll-up finishes. TotalWinnings below
    /// broadcasts this message itself when the bonus total is 0 or a royal flush was dealt, so
    /// those cases skip the roll-up wait.
    /// </summary>
    public void RollUpFinished(float na)
    {
        if (state != edfState.irrelevent)
        {
            setState(edfState.delayAfterDraw);
        }
    }

	/// <summary>
	/// The base finish step runs only outside the bonus; during the bonus, the stage change comes
	/// from RollUpFinished instead.
	/// </summary>
	public override void FinishDrawing ()
    {
        if (state == edfState.irrelevent)
		    base.FinishDrawing ();
	}
    /// <summary>
    /// Empty hook. setState calls it after storing each new stage and before that stage's own work,
    /// including the nested switch to irrelevent at the end of reEnableGui; a subclass can override
    /// it to react to stages.
    /// </summary>
    protected virtual void ExternalStateNotify(edfState newState)
    {
    }

    /// <summary>
    /// Enters a stage: restarts the stage timer, stores the stage, calls the hook, then does that
    /// stage's one-time work. irrelevent and delayAfterDraw have no branch here, so entering them
    /// does nothing beyond those first three steps.
    /// </summary>
    void setState(edfState newState)
    {
		startTime = Time.time;
        state = newState;
        ExternalStateNotify(newState);

        if (state == edfState.delayAfter3K)
        {
            //disable buttons here...
            for (int i = 0; i < Hands.Length; i++)
            {
                // Clears the method name on each card button of every main hand, so the buttons
                // name no method to call while the bonus runs. reEnableGui clears the same field
                // again.
                for (int j = 0; j < 5; j++)
                {
                    Hands[i].Interface.GetCardButton(j).methodToInvoke = string.Empty;
                }
            }

            edfInitiatedSign.renderer.enabled = true;
            EDF_BettingSystem bet = ((EDF_BettingSystem)BettingSystem.GetInstance());
            // The bet buttons and the pays, more-games and pick buttons are hidden for the bonus;
            // reEnableGui shows them again.
            bet.BetOneVisible(false);
            bet.BetMaxVisible(false);
            bet.BetAllVisible(false);

            playScreen.SeePaysButton.renderer.enabled = false;
            playScreen.MoreGamesButton.renderer.enabled = false;
            playScreen.PickButton.renderer.enabled = false;
            // musicPlaying keeps the bonus music from being started twice; reEnableGui stops the
            // music and clears the flag.
            if (!musicPlaying)
            {
                ((EDF_AudioManager)AudioManagerBehaviour.Instance).PlayEDFSound();
                musicPlaying = true;
            }
		}
		else if (state == edfState.showNumHands)
		{
            edfInitiatedSign.renderer.enabled = false;

			// Both number displays show the full count of main plus bonus hands.
			numEDFHands = determineNumberOfHands();
            numHandsScreen_number.Text = numEDFHands.ToString();
            blinkyInfoScreen.numHands.Text = numEDFHands.ToString();

			numHandsScreenBG.renderer.enabled = true;
			numHandsScreen_number.renderer.enabled = true;

            // Hides hand 0's indicator while the bonus hands are on screen.
            Hands[0].Interface.HandIndicatorButton.renderer.enabled = false;
            Hands[0].Interface.HideHandIndicator();

            // The prefab is chosen by the full count. Example: 3 main hands and 6 bonus hands load
            // edf_bonus_9.
            UnityEngine.Object prefab = Resources.Load(prefabpaths[numEDFHands], typeof(EDF_bonusHand));
            instantiatedPrefab = Instantiate(prefab) as EDF_bonusHand;

            //still need to do this since it is just a prefab that has missing stuff in inspector
            for(int i = 0; i < instantiatedPrefab.hands.Length; i++)
            {
                // Numbering the prefab hands from 1 puts them right after hand 0. This matches the
                // draw code, which maps draw request hand n to prefab hand n - 1.
                instantiatedPrefab.hands[i].HandIndex = i + 1;
            }

            Vector3 tempPos = instantiatedPrefab.transform.position;
            // Places the bonus hands one unit further along z than the first guide cover.
            tempPos.z = handGuideCover.transform.position.z + 1f;
            instantiatedPrefab.transform.position = tempPos;

            // Hides hand 0's gold bet indicator and its text for the bonus; reEnableGui shows both
            // again.
            StandardSplitHandInterfaceBehaviour regHandInt = (StandardSplitHandInterfaceBehaviour)Hands[0].Interface;
            regHandInt.GoldBetIndicator.renderer.enabled = false;
            regHandInt.GoldBetIndicator.spriteText.renderer.enabled = false;
        }
        else if (state == edfState.showingHands)
        {
            // The count screen gives way to the three guide covers, which stay up until
            // reEnableGui.
            numHandsScreenBG.renderer.enabled = false;
            numHandsScreen_number.renderer.enabled = false;
            handGuideCover.renderer.enabled = true;
            handGuideCover2.renderer.enabled = true;
            handGuideCover3.renderer.enabled = true;

            //package and deal the cards to the new hands
            for (int i = 0; i < instantiatedPrefab.hands.Length; i++)
            {
                // Each bonus hand gets its own fresh pack from CreatePack, with hand 0's five
                // cards removed from it.
                Pack oldPack = Hands[0].GetPack();
                Pack pack = CreatePack();
                for (int j = 0; j < 5; j++)
                {
                    Card card = Hands[0].GetCard(j);
                    pack.Cards.Remove(card);
                }

                Hand h = instantiatedPrefab.hands[i];
                h.SetPack(pack);
                h.ReplaceAllCardsAndShuffle();
                // Points each bonus hand's interface at this dealing system.
                h.Interface.SetManager(this);

                // After the shuffle, MatchCard pairs each of the bonus hand's five positions with
                // hand 0's card at that position.
                for (int cardIndex = 0; cardIndex < 5; cardIndex++)
                {
                    Card card = Hands[0].GetCard(cardIndex);
                    h.MatchCard(cardIndex, card);
                }
            }

            //check if we need to hold any cards in the main hand...(find the duplicate ones)
            for (int i = 0; i <= 2; i++)
            {
                // Finds the triple. The first card of a triple at position i needs two matches
                // after it, so only i from 0 to 2 is tried. Example: values K, 5, K, 9, K give two
                // matches at i = 0. Positions 0, 2 and 4 are then held in hand 0, while positions
                // 1 and 3 are hidden and unheld on every bonus hand.
                int numMatches = 0;
                Card.Value valCompare = Hands[0].GetCard(i).GetValue();
                for (int j = i + 1; j < 5; j++)
                {
                    if (Hands[0].GetCard(j).GetValue() == valCompare)
                    {
                        numMatches++;
                    }
                }

                if (numMatches == 2)
                {
                    //now hold the cards that match in the main hand and don't hold in the others
                    for (int j = 0; j < 5; j++)
                    {
                        if (Hands[0].GetCard(j).GetValue() == valCompare)
                        {
                            Card originalCardClick = Hands[0].GetCard(j);
                            // Sets both the interface's hold display and the card's own hold
                            // state.
                            Hands[0].Interface.ToggleHold(j, originalCardClick);
                            originalCardClick.Hold();
                        }
                        else
                        {
                            // Hides hand 0's sprite at this position. On every bonus hand it hides
                            // the sprite, enables the interface and unholds the card there, so
                            // ShouldDraw returns true for that position.
                            Hands[0].Interface.HideCardSprite(j);
                            for (int i2 = 0; i2 < instantiatedPrefab.hands.Length; i2++)
                            {
                                Card cardToUnhold = instantiatedPrefab.hands[i2].GetCard(j);
                                instantiatedPrefab.hands[i2].Interface.HideCardSprite(j);
                                instantiatedPrefab.hands[i2].Interface.Enable();
                                cardToUnhold.Unhold();
                            }
                        }
                    }
                    // Stops after the first triple found.
                    break;
                }
            }

            // Turns the draw button back on; Update forced it off on every frame of delayAfter3K.
            playScreen.DrawButton.controlIsEnabled = true;
        }
        else if (state == edfState.showCongratsScreen)
        {
            // Tears down the bonus hands: first each card sprite and card button, then the prefab
            // object. TotalWinnings reads these hands, so this teardown must come after it.
            for (int i = 0; i < instantiatedPrefab.hands.Length; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    instantiatedPrefab.hands[i].GetInterface().DestroyCardSprite(j);
                    Destroy(instantiatedPrefab.hands[i].GetInterface().GetCardButton(j));
                }
            }
            Destroy(instantiatedPrefab.gameObject);
            // Nulling the field sends AnnounceNextDrawnCard back to its base path.
            instantiatedPrefab = null;

            congratsScreenBG.renderer.enabled = true;
            congratsScreen_number.renderer.enabled = true;
        }
        else if (state == edfState.reEnableGui)
        {
            // Restores every control and indicator that delayAfter3K and showNumHands hid, and
            // takes down the congrats screen and the guide covers.
            EDF_BettingSystem bet = ((EDF_BettingSystem)BettingSystem.GetInstance());
            bet.BetOneVisible(true);
            bet.BetMaxVisible(true);
            bet.BetAllVisible(true);

            
            playScreen.SeePaysButton.renderer.enabled = true;
            playScreen.MoreGamesButton.renderer.enabled = true;
            playScreen.PickButton.renderer.enabled = true;

            congratsScreenBG.renderer.enabled = false;
            congratsScreen_number.renderer.enabled = false;
            handGuideCover.renderer.enabled = false;
            handGuideCover2.renderer.enabled = false;
            handGuideCover3.renderer.enabled = false;

            // Leaves the card buttons as Hand.Start set them: holds go through the hand's swipe zones.
            for (int i = 0; i < Hands.Length; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    Hands[i].Interface.GetCardButton(j).methodToInvoke = string.Empty;
                }
            }

            // Continue runs while state is still reEnableGui, before the nested setState below.
            // Any getEDFState check made during this call still sees the bonus as active.
            gsController.Continue();

            // Re-enables the deal button through a broadcast; the float argument is 0.
            Messenger<float>.Broadcast(MessengerMessageType.EnableDealButton, 0f);

            // Switches to irrelevent inside this call: the timer resets and the hook fires again.
            // The lines after it run with the bonus already off.
            setState(edfState.irrelevent);
            blinkyInfoScreen.startBlinking();
            ((EDF_AudioManager)AudioManagerBehaviour.Instance).StopEDFSound();
            musicPlaying = false;

            StandardSplitHandInterfaceBehaviour regHandInt = (StandardSplitHandInterfaceBehaviour)Hands[0].Interface;
            regHandInt.GoldBetIndicator.renderer.enabled = true;
            regHandInt.GoldBetIndicator.spriteText.renderer.enabled = true;
        }
    }

    /// <summary>
    /// During the bonus this adds numEDFHands to Hands.Length. numEDFHands counts hand 0 and its
    /// bonus hands, and every main hand's result comes in too, so the sum covers them all.
    /// </summary>
    public int GetNumberOfHands()
	{
		// Example: 3 main hands and 6 bonus hands make numEDFHands 9, so during the bonus this
		// returns 12.
		if (state != edfState.irrelevent)
		{
			return numEDFHands + Hands.Length;
		}
		else
		{
			return Hands.Length;
		}
    }

    private bool musicPlaying = false;

	/// <summary>
	/// In showingHands, a request above hand 0 whose index is still a main hand uses the base rule.
	/// Higher indices read prefab hand index - 1: the position is drawn when its card is null or
	/// not held, and positions above 4 are never drawn. Example with 3 main hands: hand 2 uses the
	/// base rule, and hand 3 checks prefab hand 2.
	/// </summary>
	public override bool ShouldDraw (int iHandIndex, int iCardIndex)
	{
        if (state == edfState.showingHands && iHandIndex > 0)
        {
            if (iHandIndex < Hands.Length)
                return base.ShouldDraw(iHandIndex, iCardIndex);
            else if (iCardIndex <= 4)
            {
                if(instantiatedPrefab.hands[iHandIndex-1].Cards[iCardIndex] == null)
                    return true;
                else
                    return !instantiatedPrefab.hands[iHandIndex-1].Cards[iCardIndex].IsHeld();
            }
            else
                return false;
        }

        return base.ShouldDraw (iHandIndex, iCardIndex);
	}

	/// <summary>
	/// In showingHands, each request above hand 0 draws into prefab hand index - 1. When the index
	/// is also a main hand, that main hand is then dealt the card the prefab hand just drew, so
	/// main hands from 1 up mirror prefab hands from 0 up. Outside that case, the request goes
	/// straight to the main hand's Draw.
	/// </summary>
	protected override void OnDrawCard (DealCardRequest R)
	{
        if (state == edfState.showingHands && R.GetHand() > 0)
        {
            //show bonus hands
            instantiatedPrefab.hands[R.GetHand()-1].Draw(R.GetCard(), R.IsInstant());
            if(R.GetHand() < Hands.Length)
                Hands[R.GetHand()].DealSpecific(R.GetCard(), instantiatedPrefab.hands[R.GetHand()-1].GetCard(R.GetCard()), true, true);
        }
        else
            Hands[R.GetHand ()].Draw(R.GetCard (), R.IsInstant ());
	}

	/// <summary>
	/// Hand 0, and any request made with no bonus running or no prefab, take the base path. For a
	/// bonus hand, the only action is telling the game state manager to skip the next card when
	/// that prefab hand cannot draw the position; no base announcement is made.
	/// </summary>
	protected override void AnnounceNextDrawnCard (DealCardRequest R)
	{
        if (instantiatedPrefab == null || state == edfState.irrelevent || R.GetHand() == 0)
        {
            base.AnnounceNextDrawnCard(R);
            return;
        }

        if (!instantiatedPrefab.hands[R.GetHand() - 1].CanDraw(R.GetCard()))
        {
            GameStateManagerBehaviour.SkipNextDrawnCard();
        }
	}

    /// <summary>
    /// Outside the bonus, the base total runs. In the bonus, the total is hand 0's winnings plus
    /// the first numEDFHands - 1 prefab hands plus the game-specific winnings, so the loaded prefab
    /// must hold at least that many hands. Example: with numEDFHands 3 the loop reads prefab hands
    /// 0 and 1, and winnings of 5, 10, 0 and 0 give 15.
    /// </summary>
    protected override void TotalWinnings (float f)
    {
        
        if (state == edfState.irrelevent)
        {
            base.TotalWinnings(f);
        }
        else
        {
            int win = 0;

            win += Hands[0].GetWinnings();

            for (int i = 0; i < numEDFHands - 1; i++)
            {
                win += instantiatedPrefab.hands[i].GetWinnings();
            }

            win += (GameStateManagerBehaviour.GetGameSpecificWinnings());

            float rollupDur = CalculateRollupDuration(win);

            // The congrats screen and the blinky info screen both show the bonus total.
            congratsScreen_number.Text = win.ToString();
            blinkyInfoScreen.numCredits.Text = win.ToString();
            // A dealt royal flush skips the roll-up: it plays its own sound, shows the total at
            // once and broadcasts RollUpFinished, which moves this class to delayAfterDraw
            // straight away. A total of 0 broadcasts RollUpFinished without showing anything.
            if (win > 0)
            {
                bool specialRF = bRoyalFlushesDealt;
                if (specialRF == false)
                {
                    AudioManagerBehaviour.PlayCreditsRollupSound(rollupDur);
                    PublicMessenger<float>.Broadcast(PublicMessengerMessageType.AnnounceRollupDuration, rollupDur);
                }
                else
                {
                    AudioManagerBehaviour.PlayRoyalFlushSound();
                }

                if (specialRF == false)
                {
                    Messenger<WinningsInfo>.Broadcast(MessengerMessageType.RollUpWinnings, new WinningsInfo(win, rollupDur));
                }
                else
                {
                    Messenger<int>.Broadcast(MessengerMessageType.ShowWinnings, (int)win);
                    Messenger<float>.Broadcast(MessengerMessageType.RollUpFinished, 0.0f);
                }
            }
            else
                Messenger<float>.Broadcast(MessengerMessageType.RollUpFinished, 0.0f);
        }
    }

    /// <summary>
    /// EDF_GameStateManagerBehaviour reads this as the draw count while the bonus runs.
    /// </summary>
    public int GetEDFHandsToDrawTo()
    {
        return numEDFHands;
    }

    public edfState getEDFState()
    {
        return state;
    }

	/// <summary>
	/// Moves timed stages on: each compares the time since startTime with its delay and calls
	/// setState, which resets the timer for the next stage. showingHands has no timer and leaves
	/// only through RollUpFinished. Example: with delayAfter3k 3, a bonus started at 10 s shows the
	/// hand count on the first frame after 13 s.
	/// </summary>
	public void Update()
    {
        if (state == edfState.delayAfter3K)
        {
            //dsiable pulling draw button...
            playScreen.DrawButton.controlIsEnabled = false;

            if (Time.time - startTime > delayAfter3k)
            {
                setState(edfState.showNumHands);
            }
        }
        else if (state == edfState.showNumHands)
        {
            if (Time.time - startTime > showNumHandsTime)
            {
                setState(edfState.showingHands);
            }
        }
        else if (state == edfState.delayAfterDraw)
        {
            if (Time.time - startTime > showNumHandsTime)
            {
                setState(edfState.showCongratsScreen);
            }
        }
        else if (state == edfState.showCongratsScreen)
        {
            if (Time.time - startTime > congratsShowTime)
            {
                setState(edfState.reEnableGui);
            }
        }
    }

    /// <summary>
    /// Returns the pay table currently chosen in the paytable interface; a subclass can override it
    /// to supply another.
    /// </summary>
    protected virtual PayTableBehaviour GetPayTable()
    {
        return paytableInterface.getPaytable(paytableInterface.CurrentlySetPayTableIndex);
    }

    /// <summary>
    /// When set, determineNumberOfHands returns numTestHands unchanged, without adding the main
    /// hand count, and that value indexes prefabpaths.
    /// </summary>
    public bool useTestHandValue = false; //should set to false for deployment
    public int numTestHands = 6;

    /// <summary>
    /// Draws a random bonus hand count from a table chosen by pay-table family and main hand count,
    /// and returns main plus bonus hands. Each table maps an integer from Random.Range, whose upper
    /// bound is exclusive, through cumulative thresholds. A family and hand count pair that no
    /// branch lists leaves the bonus at 0, so only the main hands are returned.
    /// </summary>
    private int determineNumberOfHands()
    {
        PayTableBehaviour pay = GetPayTable();
        PublicConstants.GameFamily home = pay.Family;
        int numMainHands = Hands.Length; //there should only be one hand dealt at this point...if hands>0
        int numbonusHands = 0;
        
        //test values....
        if (useTestHandValue)
            return numTestHands;

        if ((home == PublicConstants.GameFamily.F1SF0 && numMainHands == 3) || (home == PublicConstants.GameFamily.F1SF1 && numMainHands == 3))
        {
            // F1SF0 and F1SF1 with 3 main hands: rand runs 0 to 9, giving 4 bonus hands for 0, 5
            // for 1, 6 for 2 to 6 and 7 for 7 to 9.
            int rand = UnityEngine.Random.Range(0, 10);
            if (rand <= 0)
                numbonusHands = 4;
            else if (rand <= 1)
                numbonusHands = 5;
            else if (rand <= 6)
                numbonusHands = 6;
            else if (rand <= 9)
                numbonusHands = 7;
            else if (rand <= 10)
                numbonusHands = 8;

        }
        else if ((home == PublicConstants.GameFamily.F1SF0 && numMainHands == 5) || (home == PublicConstants.GameFamily.F1SF1 && numMainHands == 5) || (home == PublicConstants.GameFamily.F1SF2 && numMainHands == 5))
        {
            // F1SF0, F1SF1 or F1SF2 with 5 main hands: rand runs 0 to 123, giving 8 for 0 to 14, 9
            // for 15 to 26, 10 for 27 to 36, 11 for 37 to 114 and 12 for 115 to 123. So 11 comes
            // up for 78 of the 124 values.
            int rand = UnityEngine.Random.Range(0, 124);
            if (rand <= 14)
            {
                numbonusHands = 8;
            }
            else if (rand <= 26)
            {
                numbonusHands = 9;
            }
            else if (rand <= 36)
            {
                numbonusHands = 10;
            }
            else if (rand <= 114)
            {
                numbonusHands = 11;
            }
            else if (rand <= 124)
            {
                numbonusHands = 12;
            }
        }
        else if ((home == PublicConstants.GameFamily.F1SF0 && numMainHands == 10) || (home == PublicConstants.GameFamily.F1SF1 && numMainHands == 10))
        {
            // F1SF0 or F1SF1 with 10 main hands: rand runs 0 to 6, giving 18 to 21 for 0 to 3 and
            // 22 for 4 to 6.
            int rand = UnityEngine.Random.Range(0, 7);
            if (rand <= 0)
            {
                numbonusHands = 18;
            }
            else if (rand <= 1)
            {
                numbonusHands = 19;
            }
            else if (rand <= 2)
            {
                numbonusHands = 20;
            }
            else if (rand <= 3)
            {
                numbonusHands = 21;
            }
            else if (rand <= 7)
            {
                numbonusHands = 22;
            }
        }
        else if ((home == PublicConstants.GameFamily.F1SF2 && numMainHands == 3))
        {
            // F1SF2 with 3 main hands: rand runs 0 to 10, giving 4 for 0, 5 for 1, 6 for 2 to 6, 7
            // for 7 to 9 and 8 for 10.
            int rand = UnityEngine.Random.Range(0, 11);
            if (rand <= 0)
                numbonusHands = 4;
            else if (rand <= 1)
                numbonusHands = 5;
            else if (rand <= 6)
                numbonusHands = 6;
            else if (rand <= 9)
                numbonusHands = 7;
            else if (rand <= 11)
                numbonusHands = 8;
        }
        else if ((home == PublicConstants.GameFamily.F1SF2 && numMainHands == 10))
        {
            // F1SF2 with 10 main hands: rand runs 0 to 8, giving 20 for 0 to 3, 21 for 4 to 6, 22
            // for 7 and 23 for 8. Example: rand 5 returns 10 + 21 = 31.
            int rand = UnityEngine.Random.Range(0, 9);
            if (rand <= 3)
            {
                numbonusHands = 20;
            }
            else if (rand <= 6)
            {
                numbonusHands = 21;
            }
            else if (rand <= 7)
            {
                numbonusHands = 22;
            }
            else if (rand <= 8)
            {
                numbonusHands = 23;
            }
            else if (rand <= 9)
            {
                numbonusHands = 24;
            }
        }
        else if ((home == PublicConstants.GameFamily.F2SF0 && numMainHands == 3) || (home == PublicConstants.GameFamily.F2SF1 && numMainHands == 3) ||
            (home == PublicConstants.GameFamily.F2SF2 && numMainHands == 3) || (home == PublicConstants.GameFamily.F2SF3 && numMainHands == 3))
        {
            // F2SF0 to F2SF3 with 3 main hands: rand runs 0 to 9, giving 3 for 0 to 3, 4 for 4 to
            // 6, 5 for 7 and 8, and 6 for 9.
            int rand = UnityEngine.Random.Range(0, 10);
            if (rand <= 3)
            {
                numbonusHands = 3;
            }
            else if (rand <= 6)
            {
                numbonusHands = 4;
            }
            else if (rand <= 8)
            {
                numbonusHands = 5;
            }
            else if (rand <= 9)
            {
                numbonusHands = 6;
            }
            else if (rand <= 10)
            {
                numbonusHands = 7;
            }
        }
        else if ((home == PublicConstants.GameFamily.F2SF0 && numMainHands == 5) || (home == PublicConstants.GameFamily.F2SF1 && numMainHands == 5) ||
            (home == PublicConstants.GameFamily.F2SF2 && numMainHands == 5))
        {
            // F2SF0 to F2SF2 with 5 main hands: rand runs 0 to 7, giving 5 for 0, 6 for 1, 7 for 2
            // to 5, and 8 for 6 and 7.
            int rand = UnityEngine.Random.Range(0, 8);
            if (rand <= 0)
            {
                numbonusHands = 5;
            }
            else if (rand <= 1)
            {
                numbonusHands = 6;
            }
            else if (rand <= 5)
            {
                numbonusHands = 7;
            }
            else if (rand <= 7)
            {
                numbonusHands = 8;
            }
            else if (rand <= 8)
            {
                numbonusHands = 9;
            }
        }
        else if ((home == PublicConstants.GameFamily.F2SF0 && numMainHands == 10))
        {
            // F2SF0 with 10 main hands: rand runs 0 to 11, giving 11 to 14 for 0 to 3 and 15 for
            // the other 8 values.
            int rand = UnityEngine.Random.Range(0, 12);
            if (rand <= 0)
            {
                numbonusHands = 11;
            }
            else if (rand <= 1)
            {
                numbonusHands = 12;
            }
            else if (rand <= 2)
            {
                numbonusHands = 13;
            }
            else if (rand <= 3)
            {
                numbonusHands = 14;
            }
            else if (rand <= 12)
            {
                numbonusHands = 15;
            }
        }
        else if ((home == PublicConstants.GameFamily.F2SF1 && numMainHands == 10))
        {
            // F2SF1 with 10 main hands: the same outcomes as F2SF0, but rand runs 0 to 10, so 15
            // covers 7 of the 11 values.
            int rand = UnityEngine.Random.Range(0, 11);
            if (rand <= 0)
            {
                numbonusHands = 11;
            }
            else if (rand <= 1)
            {
                numbonusHands = 12;
            }
            else if (rand <= 2)
            {
                numbonusHands = 13;
            }
            else if (rand <= 3)
            {
                numbonusHands = 14;
            }
            else if (rand <= 11)
            {
                numbonusHands = 15;
            }
        }
        else if ((home == PublicConstants.GameFamily.F2SF2 && numMainHands == 10))
        {
            // F2SF2 with 10 main hands: rand runs 0 to 12, and 15 covers 4 to 12, which is 9 of
            // the 13 values.
            int rand = UnityEngine.Random.Range(0, 13);
            if (rand <= 0)
            {
                numbonusHands = 11;
            }
            else if (rand <= 1)
            {
                numbonusHands = 12;
            }
            else if (rand <= 2)
            {
                numbonusHands = 13;
            }
            else if (rand <= 3)
            {
                numbonusHands = 14;
            }
            else if (rand <= 13)
            {
                numbonusHands = 15;
            }
        }
        else if ((home == PublicConstants.GameFamily.F2SF3 && numMainHands == 5))
        {
            // F2SF3 with 5 main hands has its own table: rand runs 0 to 8, giving 5 for 0, 6 for
            // 1, 7 for 2 to 5 and 8 for 6 to 8.
            int rand = UnityEngine.Random.Range(0, 9);
            if (rand <= 0)
            {
                numbonusHands = 5;
            }
            else if (rand <= 1)
            {
                numbonusHands = 6;
            }
            else if (rand <= 5)
            {
                numbonusHands = 7;
            }
            else if (rand <= 8)
            {
                numbonusHands = 8;
            }
            else if (rand <= 9)
            {
                numbonusHands = 9;
            }

        }
        else if ((home == PublicConstants.GameFamily.F2SF3 && numMainHands == 10))
        {
            // F2SF3 with 10 main hands: rand runs 0 to 17, giving 11 to 14 for 0 to 3 and 15 for
            // the other 14 values.
            int rand = UnityEngine.Random.Range(0, 18);
            if (rand <= 0)
            {
                numbonusHands = 11;
            }
            else if (rand <= 1)
            {
                numbonusHands = 12;
            }
            else if (rand <= 2)
            {
                numbonusHands = 13;
            }
            else if (rand <= 3)
            {
                numbonusHands = 14;
            }
            else if (rand <= 18)
            {
                numbonusHands = 15;
            }
        }
        else if ((home == PublicConstants.GameFamily.F3SF1 && numMainHands == 3) || (home == PublicConstants.GameFamily.F3SF2 && numMainHands == 3) ||
            (home == PublicConstants.GameFamily.F3SF3 && numMainHands == 3))
        {
            // F3SF1 to F3SF3 with 3 main hands: rand runs 0 to 8, giving 2, 3 and 4 for 0, 1 and
            // 2, then 5 for 3 to 6, and 6 for 7 and 8.
            int rand = UnityEngine.Random.Range(0, 9);
            if (rand <= 0)
            {
                numbonusHands = 2;
            }
            else if (rand <= 1)
            {
                numbonusHands = 3;
            }
            else if (rand <= 2)
            {
                numbonusHands = 4;
            }
            else if (rand <= 6)
            {
                numbonusHands = 5;
            }
            else if (rand <= 9)
            {
                numbonusHands = 6;
            }
        }
        else if ((home == PublicConstants.GameFamily.F3SF1 && numMainHands == 5) || (home == PublicConstants.GameFamily.F3SF2 && numMainHands == 5) ||
            (home == PublicConstants.GameFamily.F3SF3 && numMainHands == 5))
        {
            // F3SF1 to F3SF3 with 5 main hands: rand runs 0 to 10, giving 6, 7 and 8 for 0, 1 and
            // 2, and 9 for 3 to 6. The closing plain else gives 10 for 7 to 10.
            int rand = UnityEngine.Random.Range(0, 11);
            if (rand <= 0)
            {
                numbonusHands = 6;
            }
            else if (rand <= 1)
            {
                numbonusHands = 7;
            }
            else if (rand <= 2)
            {
                numbonusHands = 8;
            }
            else if (rand <= 6)
            {
                numbonusHands = 9;
            }
            else
            {
                numbonusHands = 10;
            }
        }
        else if ((home == PublicConstants.GameFamily.F3SF1 && numMainHands == 10) || (home == PublicConstants.GameFamily.F3SF2 && numMainHands == 10) ||
            (home == PublicConstants.GameFamily.F3SF3 && numMainHands == 10))
        {
            // F3SF1 to F3SF3 with 10 main hands: rand runs 0 to 6, giving 13 to 16 for 0 to 3 and
            // 17 for 4 to 6.
            int rand = UnityEngine.Random.Range(0, 7);
            if (rand <= 0)
            {
                numbonusHands = 13;
            }
            else if (rand <= 1)
            {
                numbonusHands = 14;
            }
            else if (rand <= 2)
            {
                numbonusHands = 15;
            }
            else if (rand <= 3)
            {
                numbonusHands = 16;
            }
            else if (rand <= 7)
            {
                numbonusHands = 17;
            }
        }
        else if ((home == PublicConstants.GameFamily.F4SF1 && numMainHands == 3) || (home == PublicConstants.GameFamily.F4SF2 && numMainHands == 3) ||
            (home == PublicConstants.GameFamily.F4SF3 && numMainHands == 3) || (home == PublicConstants.GameFamily.F4SF4 && numMainHands == 3))
        {
            // F4SF1 to F4SF4 with 3 main hands: rand runs 0 to 8, giving 3 for 0 to 3, 4 for 4 and
            // 5, 5 for 6, and 6 for 7 and 8.
            int rand = UnityEngine.Random.Range(0, 9);
            if (rand <= 3)
            {
                numbonusHands = 3;
            }
            else if (rand <= 5)
            {
                numbonusHands = 4;
            }
            else if (rand <= 6)
            {
                numbonusHands = 5;
            }
            else if (rand <= 8)
            {
                numbonusHands = 6;
            }
            else if (rand <= 9)
            {
                numbonusHands = 7;
            }
        }
        else if ((home == PublicConstants.GameFamily.F4SF1 && numMainHands == 5) || (home == PublicConstants.GameFamily.F4SF2 && numMainHands == 5) ||
            (home == PublicConstants.GameFamily.F4SF3 && numMainHands == 5) || (home == PublicConstants.GameFamily.F4SF4 && numMainHands == 5))
        {
            // F4SF1 to F4SF4 with 5 main hands: rand runs 0 to 4 and maps one to one onto 5
            // through 9 bonus hands.
            int rand = UnityEngine.Random.Range(0, 5);
            if (rand <= 0)
            {
                numbonusHands = 5;
            }
            else if (rand <= 1)
            {
                numbonusHands = 6;
            }
            else if (rand <= 2)
            {
                numbonusHands = 7;
            }
            else if (rand <= 3)
            {
                numbonusHands = 8;
            }
            else if (rand <= 5)
            {
                numbonusHands = 9;
            }
        }
        else if ((home == PublicConstants.GameFamily.F4SF1 && numMainHands == 10) || (home == PublicConstants.GameFamily.F4SF2 && numMainHands == 10) ||
            (home == PublicConstants.GameFamily.F4SF3 && numMainHands == 10) || (home == PublicConstants.GameFamily.F4SF4 && numMainHands == 10))
        {
            // F4SF1 to F4SF4 with 10 main hands: rand runs 0 to 25, giving 11 to 14 for 0 to 3 and
            // 15 for the other 22 values.
            int rand = UnityEngine.Random.Range(0, 26);
            if (rand <= 0)
            {
                numbonusHands = 11;
            }
            else if (rand <= 1)
            {
                numbonusHands = 12;
            }
            else if (rand <= 2)
            {
                numbonusHands = 13;
            }
            else if (rand <= 3)
            {
                numbonusHands = 14;
            }
            else if (rand <= 26)
            {
                numbonusHands = 15;
            }
        }
        else if ((home == PublicConstants.GameFamily.F0SF0 && numMainHands == 3) || (home == PublicConstants.GameFamily.F0SF1 && numMainHands == 3) ||
            (home == PublicConstants.GameFamily.F0SF3 && numMainHands == 3) || (home == PublicConstants.GameFamily.F0SF4 && numMainHands == 3))
        {
            // F0SF0, F0SF1, F0SF3 and F0SF4 with 3 main hands; F0SF2 has no branch in this method
            // and so gets no bonus hands. rand runs 0 to 5, giving 5 for 0 and 1, 6 for 2 and 3, 7
            // for 4 and 8 for 5.
            int rand = UnityEngine.Random.Range(0, 6);
            if (rand <= 1)
            {
                numbonusHands = 5;
            }
            else if (rand <= 3)
            {
                numbonusHands = 6;
            }
            else if (rand <= 4)
            {
                numbonusHands = 7;
            }
            else if (rand <= 5)
            {
                numbonusHands = 8;
            }
            else if (rand <= 6)
            {
                numbonusHands = 9;
            }
        }
        else if ((home == PublicConstants.GameFamily.F0SF0 && numMainHands == 5) || (home == PublicConstants.GameFamily.F0SF1 && numMainHands == 5) ||
            (home == PublicConstants.GameFamily.F0SF3 && numMainHands == 5) || (home == PublicConstants.GameFamily.F0SF4 && numMainHands == 5))
        {
            // The same F0 families with 5 main hands: rand runs 0 to 19, giving 8 for 0, 9 for 1,
            // 10 for 2 and 3, 11 for 4 to 14 and 12 for 15 to 19.
            int rand = UnityEngine.Random.Range(0, 20);
            if (rand <= 0)
            {
                numbonusHands = 8;
            }
            else if (rand <= 1)
            {
                numbonusHands = 9;
            }
            else if (rand <= 3)
            {
                numbonusHands = 10;
            }
            else if (rand <= 14)
            {
                numbonusHands = 11;
            }
            else if (rand <= 20)
            {
                numbonusHands = 12;
            }
        }
        else if ((home == PublicConstants.GameFamily.F0SF0 && numMainHands == 10) || (home == PublicConstants.GameFamily.F0SF1 && numMainHands == 10) ||
            (home == PublicConstants.GameFamily.F0SF3 && numMainHands == 10) || (home == PublicConstants.GameFamily.F0SF4 && numMainHands == 10))
        {
            // The same F0 families with 10 main hands: rand runs 0 to 3, giving 20, 21, 22 or 23
            // in turn.
            int rand = UnityEngine.Random.Range(0, 4);
            if (rand <= 0)
            {
                numbonusHands = 20;
            }
            else if (rand <= 1)
            {
                numbonusHands = 21;
            }
            else if (rand <= 2)
            {
                numbonusHands = 22;
            }
            else if (rand <= 3)
            {
                numbonusHands = 23;
            }
            else if (rand <= 4)
            {
                numbonusHands = 24;
            }
        }
        else if ((home == PublicConstants.GameFamily.F7SF0 && numMainHands == 3) || (home == PublicConstants.GameFamily.F7SF1 && numMainHands == 3) ||
            (home == PublicConstants.GameFamily.F7SF2 && numMainHands == 3) || (home == PublicConstants.GameFamily.F7SF3 && numMainHands == 3))
        {
            // F7SF0 to F7SF3 with 3 main hands use the same table as the F4 families with 3: 3 for
            // 0 to 3, 4 for 4 and 5, 5 for 6, and 6 for 7 and 8.
            int rand = UnityEngine.Random.Range(0, 9);
            if (rand <= 3)
            {
                numbonusHands = 3;
            }
            else if (rand <= 5)
            {
                numbonusHands = 4;
            }
            else if (rand <= 6)
            {
                numbonusHands = 5;
            }
            else if (rand <= 8)
            {
                numbonusHands = 6;
            }
            else if (rand <= 9)
            {
                numbonusHands = 7;
            }
        }
        else if ((home == PublicConstants.GameFamily.F7SF0 && numMainHands == 5) || (home == PublicConstants.GameFamily.F7SF1 && numMainHands == 5) ||
            (home == PublicConstants.GameFamily.F7SF2 && numMainHands == 5) || (home == PublicConstants.GameFamily.F7SF3 && numMainHands == 5))
        {
            // F7SF0 to F7SF3 with 5 main hands: rand runs 0 to 7, giving 6 for 0 to 2, 7 for 3 to
            // 5, 8 for 6 and 9 for 7.
            int rand = UnityEngine.Random.Range(0, 8);
            if (rand <= 2)
            {
                numbonusHands = 6;
            }
            else if (rand <= 5)
            {
                numbonusHands = 7;
            }
            else if (rand <= 6)
            {
                numbonusHands = 8;
            }
            else if (rand <= 7)
            {
                numbonusHands = 9;
            }
            else if (rand <= 8)
            {
                numbonusHands = 10;
            }
        }
        else if ((home == PublicConstants.GameFamily.F7SF0 && numMainHands == 10) || (home == PublicConstants.GameFamily.F7SF1 && numMainHands == 10) ||
            (home == PublicConstants.GameFamily.F7SF2 && numMainHands == 10) || (home == PublicConstants.GameFamily.F7SF3 && numMainHands == 10))
        {
            // F7SF0 to F7SF3 with 10 main hands: rand runs 0 to 27, giving 11 to 14 for 0 to 3 and
            // 15 for the other 24 values.
            int rand = UnityEngine.Random.Range(0, 28);
            if (rand <= 0)
            {
                numbonusHands = 11;
            }
            else if (rand <= 1)
            {
                numbonusHands = 12;
            }
            else if (rand <= 2)
            {
                numbonusHands = 13;
            }
            else if (rand <= 3)
            {
                numbonusHands = 14;
            }
            else if (rand <= 28)
            {
                numbonusHands = 15;
            }
        }
  
        // Example: 5 main hands with 11 bonus hands return 16, which showNumHands stores in
        // numEDFHands and uses to load edf_bonus_16.
        return numMainHands + numbonusHands;
    }

    /// <summary>
    /// Plays sounds through VP100_AudioManagerBehaviour: a result-specific win sound for any result
    /// but Nothing, and the lose sound otherwise. The hand index is not used.
    /// </summary>
    public override void PlayWinSound(int iHandIndex, EvalManagerBehaviour.HandResultType result)
    {
        if (result != EvalManagerBehaviour.HandResultType.Nothing)
        {
            VP100_AudioManagerBehaviour.PlayWinSoundFromResult(result);
        }
        else
        {
            VP100_AudioManagerBehaviour.PlayLooseSound();
        }
    }
}
