/*
 * Draws a random payout multiplier for the first hand when the bonus bet is on, shows it as a
 * sprite animation, and holds back other evaluations until that animation ends. Message listeners
 * drive it: DealEvaluationsBegin resets the hand count, the pre-deal callback flags a pending
 * royal flush, and DealEvaluationsReceived looks up a weighted Cell through MultiplierTable and
 * Row, pushes the value to DealingSystem and starts the display chain ScaleDone, MoveDone,
 * AnimFinished. CurrentlyActive, RoyalPending and GameStatePending are shared between these steps.
 * AnimFinished is where held evaluations, the top award and a logged game-state change are
 * released.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UltimateAcesMultiplierManager : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake, so GetInstance returns the most recently awakened manager, or null before any
    /// Awake has run.
    /// </summary>
    private static UltimateAcesMultiplierManager Instance;

    /// <summary>
    /// Reset to 0 when deal evaluations begin, and counted up once per evaluation received while
    /// the bonus bet is active.
    /// </summary>
    protected int HandIndex;

    /// <summary>
    /// Filled once by CreateMultiplierTables; some families get separate tables built over the same
    /// Row objects.
    /// </summary>
    private Dictionary<PublicConstants.GameFamily, MultiplierTable> MultiplierTables;
    /// <summary>
    /// Indexed by the highest-ace position reported by the hand, so it needs an entry for every
    /// position the hand can report.
    /// </summary>
    public Transform[] StartPositions;
    public Transform TargetPos; 
    /// <summary>
    /// Indexed by multiplier minus one: a multiplier of 4 shows element 3, and a ramp that reaches
    /// 10 reads element 9.
    /// </summary>
    public PackedSprite[] MultiplierSprites;
    public PackedSprite AllHands;
    protected UltimateAcesGameStateController UAGSC;
    /// <summary>
    /// Multiplier whose sprite is on screen; during a ramp it climbs from 2 toward HighMult.
    /// </summary>
    protected int CurrentMult = -1;

    /// <summary>
    /// Non-null from the moment a multiplier fires until the next WaitingForDealGameState hides and
    /// clears it.
    /// </summary>
    protected PackedSprite CurrentSprite;

    /// <summary>
    /// True while a multiplier display or a pending royal award is in progress; while set,
    /// evaluation delay requests get no immediate resume reply.
    /// </summary>
    protected bool CurrentlyActive;
    /// <summary>
    /// Set by the pre-deal check on a royal flush under the bonus bet; it makes AnimFinished hand
    /// out the top award instead of resuming evaluations.
    /// </summary>
    protected bool RoyalPending;
    /// <summary>
    /// Set from outside through LogGameStateChangeRequest, so that AnimFinished continues the
    /// game-state controller once the display ends.
    /// </summary>
    protected bool GameStatePending;

    /// <summary>
    /// Target value for RampMultiplier, used only for multipliers above 5.
    /// </summary>
    protected int HighMult = -1;
    /// <summary>
    /// StartPositions index for the ramp, reused for each stepped sprite.
    /// </summary>
    protected int HighPos;

    public static UltimateAcesMultiplierManager GetInstance()
    {
        return Instance;
    }

    protected void Awake()
    {
        Instance = this;
        // The controller must sit on the same GameObject; it is only used in AnimFinished when a
        // game-state change is pending.
        UAGSC = GetComponent<UltimateAcesGameStateController>();
        // Built in Awake so the tables exist before OnEnable subscribes to the evaluation messages
        // that read them.
        CreateMultiplierTables(); 
       
    }

    public bool IsCurrentlyActive()
    {
        return CurrentlyActive;
    }

    protected void Start()
    {
        // Nothing shows until a multiplier fires; null slots in MultiplierSprites are allowed and
        // skipped, but AllHands must be assigned.
        foreach (PackedSprite ps in MultiplierSprites)
        {
            if (null != ps)
            {
                ps.Hide(true);
            }
        }

        AllHands.Hide(true); 
    }

    /// <summary>
    /// Each Row takes its column-0 Cell plus a blank count, and table row r gets 3 - r blank cells,
    /// so row 0 allows only one ace and row 3 up to four. Each Cell lists values with weights;
    /// values {2,2,3,3,3,4} with weights {1,2,2,3,1,1} expand to ten entries: three 2s, six 3s and
    /// one 4.
    /// </summary>
    private void CreateMultiplierTables()
    {
        MultiplierTables = new Dictionary<PublicConstants.GameFamily, MultiplierTable>();
        
        //F0SF4
        Row R0 = new Row(new Cell(new int[] { 2, 2, 3, 3, 3, 4 }, new int[] { 1, 2, 2, 3, 1, 1 }), 3);
        Row R1 = new Row(new Cell(new int[] { 3, 3, 3, 4, 4, 5 }, new int[] { 2, 3, 2, 1, 1, 1 }), 2);
        Row R2 = new Row(new Cell(new int[] { 3, 3, 3, 4, 5, 6 }, new int[] { 2, 3, 2, 1, 1, 1 }), 1);
        Row R3 = new Row(new Cell(new int[] { 4, 5, 5, 6, 7, 10 }, new int[] { 2, 3, 2, 1, 1, 1 }), 0);
        MultiplierTables.Add(PublicConstants.GameFamily.F0SF4, new MultiplierTable(R0, R1, R2, R3));

        //F0SF3
        R0 = new Row(new Cell(new int[] { 2, 3, 3, 3, 4, 4 }, new int[] { 1, 2, 2, 3, 1, 1 }), 3);
        R1 = new Row(new Cell(new int[] { 2, 3, 4, 4, 5, 5 }, new int[] { 2, 3, 2, 1, 1, 1 }), 2);
        R2 = new Row(new Cell(new int[] { 2, 3, 3, 4, 5, 6 }, new int[] { 2, 3, 2, 1, 1, 1 }), 1);
        R3 = new Row(new Cell(new int[] { 4, 4, 5, 6, 7, 10 }, new int[] { 2, 3, 2, 1, 1, 1 }), 0);

        MultiplierTables.Add(PublicConstants.GameFamily.F0SF3, new MultiplierTable(R0, R1, R2, R3));

        //F0SF2
        R0 = new Row(new Cell(new int[] { 2, 2, 2, 3, 4, 4 }, new int[] { 3, 4, 6, 3, 2, 2 }), 3);
        R1 = new Row(new Cell(new int[] { 3, 3, 3, 3, 4, 5 }, new int[] { 2, 3, 2, 1, 1, 1 }), 2);
        R2 = new Row(new Cell(new int[] { 3, 3, 3, 4, 5, 6 }, new int[] { 2, 3, 2, 1, 1, 1 }), 1);
        R3 = new Row(new Cell(new int[] { 4, 5, 5, 6, 7, 10 }, new int[] { 2, 3, 2, 1, 1, 1 }), 0);
        MultiplierTables.Add(PublicConstants.GameFamily.F0SF2, new MultiplierTable(R0, R1, R2, R3));

        //F1SF2
        R0 = new Row(new Cell(new int[] { 2, 3, 3, 3, 4, 4 }, new int[] { 1, 2, 2, 3, 1, 1 }), 3);
        R1 = new Row(new Cell(new int[] { 2, 3, 3, 4, 4, 5 }, new int[] { 2, 3, 2, 1, 1, 1 }), 2);
        R2 = new Row(new Cell(new int[] { 2, 3, 3, 4, 5, 6 }, new int[] { 2, 3, 2, 1, 1, 1 }), 1);
        R3 = new Row(new Cell(new int[] { 4, 4, 5, 6, 7, 10 }, new int[] { 2, 3, 2, 1, 1, 1 }), 0);
        MultiplierTables.Add(PublicConstants.GameFamily.F1SF2, new MultiplierTable(R0, R1, R2, R3));

        //F1SF1
        R0 = new Row(new Cell(new int[] { 2, 2, 3, 3, 3, 4 }, new int[] { 1, 2, 2, 3, 1, 1 }), 3);
        R1 = new Row(new Cell(new int[] { 2, 3, 3, 4, 4, 5 }, new int[] { 2, 3, 2, 1, 1, 1 }), 2);
        R2 = new Row(new Cell(new int[] { 2, 3, 3, 4, 5, 6 }, new int[] { 2, 3, 2, 1, 1, 1 }), 1);
        R3 = new Row(new Cell(new int[] { 4, 4, 5, 6, 7, 10 }, new int[] { 2, 3, 2, 1, 1, 1 }), 0);
        MultiplierTables.Add(PublicConstants.GameFamily.F1SF1, new MultiplierTable(R0, R1, R2, R3));

        //F2SF2
        R0 = new Row(new Cell(new int[] { 2, 2, 3, 3, 4, 4 }, new int[] { 1, 2, 2, 3, 1, 1 }), 3);
        R1 = new Row(new Cell(new int[] { 2, 3, 4, 4, 5, 5 }, new int[] { 2, 3, 2, 1, 1, 1 }), 2);
        R2 = new Row(new Cell(new int[] { 3, 3, 4, 4, 5, 6 }, new int[] { 2, 3, 2, 1, 1, 1 }), 1);
        R3 = new Row(new Cell(new int[] { 4, 4, 5, 6, 7, 10 }, new int[] { 2, 3, 2, 1, 1, 1 }), 0);
        MultiplierTables.Add(PublicConstants.GameFamily.F2SF2, new MultiplierTable(R0, R1, R2, R3));

        //F2SF3
        R0 = new Row(new Cell(new int[] { 2, 2, 3, 3, 4, 4 }, new int[] { 1, 2, 2, 3, 1, 1 }), 3);
        R1 = new Row(new Cell(new int[] { 2, 3, 4, 4, 5, 5 }, new int[] { 2, 3, 2, 1, 1, 1 }), 2);
        R2 = new Row(new Cell(new int[] { 3, 3, 4, 4, 5, 6 }, new int[] { 2, 3, 2, 1, 1, 1 }), 1);
        R3 = new Row(new Cell(new int[] { 4, 4, 5, 6, 7, 10 }, new int[] { 2, 3, 2, 1, 1, 1 }), 0);
        MultiplierTables.Add(PublicConstants.GameFamily.F2SF3, new MultiplierTable(R0, R1, R2, R3));

        //F3SF2
        R0 = new Row(new Cell(new int[] { 2, 2, 3, 3, 3, 4 }, new int[] { 1, 2, 2, 3, 1, 1 }), 3);
        R1 = new Row(new Cell(new int[] { 2, 2, 3, 4, 4, 5 }, new int[] { 2, 3, 2, 1, 1, 1 }), 2);
        R2 = new Row(new Cell(new int[] { 2, 3, 3, 4, 5, 6 }, new int[] { 2, 3, 2, 1, 1, 1 }), 1);
        R3 = new Row(new Cell(new int[] { 4, 4, 5, 6, 7, 10 }, new int[] { 2, 3, 2, 1, 1, 1 }), 0);
        MultiplierTables.Add(PublicConstants.GameFamily.F3SF2, new MultiplierTable(R0, R1, R2, R3));

        //F3SF3
        R0 = new Row(new Cell(new int[] { 2, 2, 3, 3, 3, 4 }, new int[] { 1, 2, 2, 3, 1, 1 }), 3);
        R1 = new Row(new Cell(new int[] { 2, 2, 3, 3, 4, 5 }, new int[] { 2, 3, 2, 1, 1, 1 }), 2);
        R2 = new Row(new Cell(new int[] { 3, 3, 3, 4, 5, 6 }, new int[] { 2, 3, 2, 1, 1, 1 }), 1);
        R3 = new Row(new Cell(new int[] { 4, 4, 5, 6, 7, 10 }, new int[] { 2, 3, 2, 1, 1, 1 }), 0);
        MultiplierTables.Add(PublicConstants.GameFamily.F3SF3, new MultiplierTable(R0, R1, R2, R3));

        //F4SFX
        R0 = new Row(new Cell(new int[] { 2, 2, 2, 2, 3, 4 }, new int[] { 1, 2, 2, 3, 1, 1 }), 3);
        R1 = new Row(new Cell(new int[] { 2, 2, 2, 3, 4, 5 }, new int[] { 2, 3, 2, 1, 1, 1 }), 2);
        R2 = new Row(new Cell(new int[] { 2, 3, 3, 4, 5, 6 }, new int[] { 2, 3, 2, 1, 1, 1 }), 1);
        R3 = new Row(new Cell(new int[] { 4, 4, 5, 6, 7, 10 }, new int[] { 2, 3, 2, 1, 1, 1 }), 0);
        // The three F4 families get separate tables over the same Row objects, so they draw from
        // identical weights.
        MultiplierTables.Add(PublicConstants.GameFamily.F4SF2, new MultiplierTable(R0, R1, R2, R3));
        MultiplierTables.Add(PublicConstants.GameFamily.F4SF3, new MultiplierTable(R0, R1, R2, R3));
        MultiplierTables.Add(PublicConstants.GameFamily.F4SF4, new MultiplierTable(R0, R1, R2, R3));

        //F7SF2
        R0 = new Row(new Cell(new int[] { 2, 2, 2, 2, 3, 4 }, new int[] { 1, 2, 2, 3, 1, 1 }), 3);
        R1 = new Row(new Cell(new int[] { 2, 2, 3, 3, 4, 5 }, new int[] { 2, 3, 2, 1, 1, 1 }), 2);
        R2 = new Row(new Cell(new int[] { 2, 2, 3, 4, 5, 6 }, new int[] { 2, 3, 2, 1, 1, 1 }), 1);
        R3 = new Row(new Cell(new int[] { 4, 4, 5, 6, 7, 7 }, new int[] { 2, 3, 2, 1, 1, 1 }), 0);
        MultiplierTables.Add(PublicConstants.GameFamily.F7SF2, new MultiplierTable(R0, R1, R2, R3));

        //F7SF3
        R0 = new Row(new Cell(new int[] { 2, 2, 2, 2, 3, 4 }, new int[] { 1, 2, 2, 3, 1, 1 }), 3);
        R1 = new Row(new Cell(new int[] { 2, 2, 3, 3, 4, 5 }, new int[] { 10, 19, 6, 5, 5, 5 }), 2);
        R2 = new Row(new Cell(new int[] { 2, 2, 3, 4, 5, 6 }, new int[] { 2, 3, 2, 1, 1, 1 }), 1);
        R3 = new Row(new Cell(new int[] { 4, 4, 5, 6, 7, 7 }, new int[] { 2, 3, 2, 1, 1, 1 }), 0);
        MultiplierTables.Add(PublicConstants.GameFamily.F7SF3, new MultiplierTable(R0, R1, R2, R3));

        //F9SF3
        R0 = new Row(new Cell(new int[] { 2, 3, 3, 3, 4, 4 }, new int[] { 1, 2, 2, 3, 1, 1 }), 3);
        R1 = new Row(new Cell(new int[] { 3, 3, 4, 4, 5, 5 }, new int[] { 2, 3, 2, 1, 1, 1 }), 2);
        R2 = new Row(new Cell(new int[] { 3, 4, 5, 5, 6, 6 }, new int[] { 2, 3, 2, 1, 1, 1 }), 1);
        R3 = new Row(new Cell(new int[] { 4, 5, 5, 6, 7, 10 }, new int[] { 2, 3, 2, 1, 1, 1 }), 0);
        MultiplierTables.Add(PublicConstants.GameFamily.F9SF3, new MultiplierTable(R0, R1, R2, R3));
        // F9SF3, F9SF5 and F9SF6 share these rows in the same way.
        MultiplierTables.Add(PublicConstants.GameFamily.F9SF5, new MultiplierTable(R0, R1, R2, R3));
        MultiplierTables.Add(PublicConstants.GameFamily.F9SF6, new MultiplierTable(R0, R1, R2, R3));

        //F10SF2
        R0 = new Row(new Cell(new int[] { 2, 3, 3, 3, 4, 4 }, new int[] { 1, 2, 2, 3, 1, 1 }), 3);
        R1 = new Row(new Cell(new int[] { 2, 3, 4, 5, 5, 5 }, new int[] { 2, 3, 2, 1, 1, 1 }), 2);
        R2 = new Row(new Cell(new int[] { 3, 3, 4, 5, 6, 6 }, new int[] { 2, 3, 2, 1, 1, 1 }), 1);
        R3 = new Row(new Cell(new int[] { 4, 5, 5, 6, 7, 10 }, new int[] { 2, 3, 2, 1, 1, 1 }), 0);
        // F10SF2 and F10SF3 share these rows.
        MultiplierTables.Add(PublicConstants.GameFamily.F10SF2, new MultiplierTable(R0, R1, R2, R3));
        MultiplierTables.Add(PublicConstants.GameFamily.F10SF3, new MultiplierTable(R0, R1, R2, R3));
    }

    private void OnEnable()
    {
        // Each subscription is removed in OnDisable with the same delegate, so a disabled manager
        // stops receiving evaluations.
        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.DealEvaluationsBegin, DealEvaluationsBegin);
        PublicMessenger<EvalManagerBehaviour.HandResultType>.AddListener(PublicMessengerMessageType.AltDealEvaluationReceived, DealEvaluationsReceived);
        PublicMessenger<EvaluationHand>.AddListener(PublicMessengerMessageType.STP100PreEvaluateDeal, PreDealHandReceived);
        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.DelayProspectiveEvaluation, DelayProspectiveEvaluation);
        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.DelayStandardEvaluation, DelayStandardEvaluation);
        PublicMessenger<GameState>.AddListener(PublicMessengerMessageType.GameStateBegins, GameStateChanges);
    }

    private void OnDisable()
    {
        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.DealEvaluationsBegin, DealEvaluationsBegin);
        PublicMessenger<EvalManagerBehaviour.HandResultType>.RemoveListener(PublicMessengerMessageType.AltDealEvaluationReceived, DealEvaluationsReceived);
        PublicMessenger<EvaluationHand>.RemoveListener(PublicMessengerMessageType.STP100PreEvaluateDeal, PreDealHandReceived);
        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.DelayProspectiveEvaluation, DelayProspectiveEvaluation);
        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.DelayStandardEvaluation, DelayStandardEvaluation);
        PublicMessenger<GameState>.RemoveListener(PublicMessengerMessageType.GameStateBegins, GameStateChanges);
 
    }

    private void GameStateChanges(GameState S)
    {
        // On return to waiting for a deal, removes the last multiplier display and shows max bet
        // again, which ScaleDone hid; nothing happens if no multiplier fired this round.
        if (S is WaitingForDealGameState)
        {
            if (null != CurrentSprite)
            {
                PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.ShowMaxBet, true);
                CurrentSprite.Hide(true);
                CurrentSprite = null;                
                AllHands.Hide(true); 
            }
        }
        
    }

    private void DelayProspectiveEvaluation(bool b)
    {
        // Replies at once when no multiplier is showing; otherwise the resume comes from
        // AnimFinished, and only when no royal is pending.
        if(false == CurrentlyActive)
        {
            PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.ResumeProspectiveEvaluation, true);
        }
    }

    private void DelayStandardEvaluation(bool b)
    {
        // Same rule for the standard evaluation.
        if (false == CurrentlyActive)
        {
            PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.ResumeStandardEvaluation, true);
        }
    }  

    protected void DealEvaluationsBegin(bool b)
    {
        HandIndex = 0; 
    }

    protected void PreDealHandReceived(EvaluationHand CurrentHand)
    {
        // Replaces the hand's callback so the evaluator reports this pre-deal result to
        // PreDealEvaluationReceived.
        CurrentHand.Callback = PreDealEvaluationReceived;
        Messenger<EvaluationHand>.Broadcast(MessengerMessageType.EvaluateThisHand, CurrentHand); 
    }

    protected void PreDealEvaluationReceived(EvalManagerBehaviour.HandResultType Result)
    {
        // Only a royal flush, with or without wilds, under the bonus bet marks the manager active
        // and royal-pending; any other result leaves state unchanged.
        if (BettingSystem.GetInstance().IsBonusBetActive())
        {
            if ((EvalManagerBehaviour.HandResultType.RoyalFlush == Result) || (EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild == Result))
            {
                CurrentlyActive = true;
                RoyalPending = true; 
            }
        }
    }

    protected void DealEvaluationsReceived(EvalManagerBehaviour.HandResultType R)
    {
        if (BettingSystem.GetInstance().IsBonusBetActive())
        {
            // Only the first hand is examined, however many hands were dealt.
            Hand LocalHand = DealingSystem.GetInstance().Hands[0];
            int HighAce = LocalHand.GetHighestAce();
            // A negative HighAce skips the table; otherwise it selects the table row, so it must
            // lie from 0 to 3.
            if (HighAce > -1)
            {
                // The position picks the StartPositions entry where the sprite appears.
                int HighAcePos = LocalHand.GetHighestAcePos(HighAce); 
                int NumAces = LocalHand.CountAces();
                // Example: family F0SF4 with two aces and HighAce 2 reads row R2, column 1. That
                // is the cell derived by dropping the first value and weight, {3,3,4,5,6} with
                // weights {3,2,1,1,1}: eight entries, five of them 3, so 3 comes up with
                // probability 5/8.
                int iMultiplier = CalculateMultiplier(NumAces, HighAce, GameStateManagerBehaviour.GetPayTable().GetFamily());
                // Blank cells and a missing family both return -1 and fall to the multiplier-1
                // branch.
                if (iMultiplier > 0)
                {
                    // Values 6, 7 and 10 take the ramp path; 2 to 5 are shown directly.
                    if (iMultiplier > 5)
                    {
                        FireHighMultiplier(iMultiplier, HighAcePos);
                    }
                    else
                    {
                        FireMultiplier(iMultiplier, HighAcePos);

                    }
                    // The multiplier is applied to the hand at once; the animation only displays
                    // it.
                    SetMultiplier(iMultiplier);
                }
                else
                {
                    Messenger<float>.Broadcast(MessengerMessageType.EnableDrawButton, 0.0f);
                    SetMultiplier(1);
                    // With nothing to animate, AnimFinished is called directly so a pending royal
                    // still gets its top award and the active flag is cleared.
                    if (RoyalPending)
                    {
                        AnimFinished(null);
                    }
                }
            }
            else
            {
                Messenger<float>.Broadcast(MessengerMessageType.EnableDrawButton, 0.0f);
                SetMultiplier(1);
                if (RoyalPending)
                {
                    AnimFinished(null);
                }
            }
            
            HandIndex++;
        }
        else
        {
            // No royal can be pending here, since PreDealEvaluationReceived also requires the
            // bonus bet, so only the draw button and a multiplier of 1 are needed.
            Debug.Log("No Bonus Bet");
            Messenger<float>.Broadcast(MessengerMessageType.EnableDrawButton, 0.0f);
            SetMultiplier(1);
        }
        
    }

    protected void SetMultiplier(int iMult)
    {
        DealingSystem.GetInstance().SetHandMultiplier(iMult);
    }

    public void LogGameStateChangeRequest()
    {
        // The request is carried out in AnimFinished, so it only takes effect once an animation or
        // the royal path reaches that method.
        GameStatePending = true; 
        
    }
    /// <summary>
    /// Shows a multiplier from 2 to 5 at the ace position and scales it in over 0.5 s with
    /// ScaleDone as the completion. Deal stays disabled until the chain ends.
    /// </summary>
    protected void FireMultiplier(int iMult, int iPos)
    {
        CurrentMult = iMult;
        Debug.Log("Fire Multiplier:" + iMult);       
        // A sprite must exist at index iMult - 1.
        CurrentSprite = MultiplierSprites[CurrentMult - 1];
        CurrentSprite.transform.position = StartPositions[iPos].position;
        UltimateAcesAudioManagerBehaviour.PlayMultiplierAppearSound(CurrentMult - 1); 
        AnimateScale.Do(CurrentSprite.gameObject, EZAnimation.ANIM_MODE.By, new Vector3(0.0f, 0.0f, 0.0f),
            new Vector3(1.0f, 1.0f, 1.0f), EZAnimation.sinusInOut, 0.5f, 0.0f, null, ScaleDone); 
        Messenger<float>.Broadcast(MessengerMessageType.SetDealButtonDisabled, 0.0f);
        CurrentSprite.Hide(false);
        CurrentlyActive = true;
    }

    /// <summary>
    /// The display always starts at the 2 sprite; target and position are stored for
    /// RampMultiplier, which ScaleDone_High starts after the scale-in.
    /// </summary>
    protected void FireHighMultiplier(int iMult, int iPos)
    {
        CurrentMult = 2;
        HighMult = iMult; 
        HighPos = iPos;

        CurrentSprite = MultiplierSprites[CurrentMult - 1];
        CurrentSprite.transform.position = StartPositions[iPos].position;
        UltimateAcesAudioManagerBehaviour.PlayMultiplierAppearSound(CurrentMult - 1); 
        AnimateScale.Do(CurrentSprite.gameObject, EZAnimation.ANIM_MODE.By, new Vector3(0.0f, 0.0f, 0.0f),
            new Vector3(1.0f, 1.0f, 1.0f), EZAnimation.sinusInOut, 0.5f, 0.0f, null, ScaleDone_High);
 
        Messenger<float>.Broadcast(MessengerMessageType.SetDealButtonDisabled, 0.0f);
        CurrentSprite.Hide(false);
        CurrentlyActive = true;
    }

    protected void ScaleDone_High(EZAnimation A)
    {
        // The coroutine runs on this component, so deactivating its GameObject stops the ramp
        // before ScaleDone is reached.
        StartCoroutine(RampMultiplier());
    }

    /// <summary>
    /// Steps every 0.25 s, swapping in the next sprite at the same position. For HighMult 7 it
    /// shows 3, 4, 5, 6 and 7: five steps taking 1.25 s. For 10 it shows 3 through 7 and then 10:
    /// six steps.
    /// </summary>
    protected IEnumerator RampMultiplier()
    {
        while (CurrentMult < HighMult)
        {
            yield return new WaitForSeconds(0.25f);
            
            CurrentMult++;
            // Sprites 8 and 9 are never shown; the tables hold only 2 to 7 and 10, so HighMult
            // never falls on a skipped value.
            if (CurrentMult == 8)
            {
                CurrentMult = 10; 
            }
            CurrentSprite.Hide(true);
             Debug.Log("Current Mult:" + CurrentMult);
            CurrentSprite = MultiplierSprites[CurrentMult - 1];
            CurrentSprite.transform.position = StartPositions[HighPos].position;
            // Each replacement is set to unit scale, as only the first sprite went through the
            // scale-in.
            CurrentSprite.transform.localScale = new Vector3(1.0f,1.0f, 1.0f);  
            CurrentSprite.Hide(false);
        }

        // After the last step, the final sprite joins the same move path as a direct multiplier.
        ScaleDone(null); 
    }

    protected void ScaleDone(EZAnimation A)
    {
         // Moves the sprite to TargetPos with MoveDone as the completion; max bet stays hidden
         // until GameStateChanges shows it again.
         AnimatePosition.Do(CurrentSprite.gameObject, EZAnimation.ANIM_MODE.To, TargetPos.position,
             EZAnimation.sinusInOut, 1, 1, null, MoveDone);

        StartCoroutine(PlayMoveSound()); 
        PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.HideMaxBet, true);   
        
    }

    private IEnumerator PlayMoveSound()
    {
        // The move sound trails the start of the move by one second.
        yield return new WaitForSeconds(1.0f);
        UltimateAcesAudioManagerBehaviour.PlayMultiplierMovesSound(); 
    }

    protected void MoveDone(EZAnimation A)
    {

        UltimateAcesAudioManagerBehaviour.PlayMultiplierLandsSound(); 
        // The AllHands animation is the last stage; its completion calls AnimFinished.
        AllHands.Hide(false);
        AllHands.SetAnimCompleteDelegate(AnimFinished);
        AllHands.PlayAnim(0);
        
    }

    /// <summary>
    /// Every display path ends here, as does a royal with no multiplier. It clears the active flag,
    /// then either awards the royal on the first hand or enables draw and resumes both held
    /// evaluations, and finally runs any deferred game-state change.
    /// </summary>
    protected void AnimFinished(SpriteBase S)
    {
        Vector3 TargetPosition = TargetPos.position;
        TargetPosition.z += 10.0f; 
        CurrentlyActive = false;
        if (RoyalPending)
        {
            DealingSystem.GetInstance().Hands[0].HandleTopAward(); 
        }
        else
        {
            Messenger<float>.Broadcast(MessengerMessageType.EnableDrawButton, 0.0f);
            PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.ResumeProspectiveEvaluation, true);
            PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.ResumeStandardEvaluation, true);
        }
        
        RoyalPending = false; 
        
        if (GameStatePending)
        {
            
            UAGSC.Continue();
            GameStatePending = false; 
        }
    }

    protected int CalculateMultiplier(int iNumAces, int iHighAce, PublicConstants.GameFamily Family)
    {
        Debug.Log("Family:" + Family);

        // The ace count is shifted to a column, so one ace reads column 0. An unknown family logs,
        // pauses the editor through Debug.Break and returns -1, which the caller treats as no
        // multiplier.
        if (MultiplierTables.ContainsKey(Family))
        {
            return MultiplierTables[Family].GetValue(iNumAces - 1, iHighAce);
        }
        else
        {
            Debug.Log("Family Not Found!");
            Debug.Break(); 
        }

        return -1;
    }
}

/// <summary>
/// Four rows indexed by the highest-ace value; each lookup draws afresh, so two calls with the same
/// inputs can return different values.
/// </summary>
public class MultiplierTable
{
    protected Row[] CellData;

    public MultiplierTable(Row R0, Row R1, Row R2, Row R3)
    {
        CellData = new Row[4];
        CellData[0] = R0;
        CellData[1] = R1;
        CellData[2] = R2;
        CellData[3] = R3;
    }

    /// <summary>
    /// Logs the expanded values of four cells per row as one comma-separated line, with the
    /// trailing comma cut off; blank cells appear as -1.
    /// </summary>
    public void DebugMe()
    {
        string S = string.Empty; 
        for (int r = 0; r < CellData.Length; r++)
        {
            Row R = CellData[r]; 
            for (int c = 0; c < 4; c++)
            {
                Cell C = CellData[r].GetCell(c);
                for (int i = 0; i < C.GetLength(); i++)
                {
                    S += C.GetValue(i) + ","; 
                }
            }
        }

        S = S.Substring(0, S.Length - 1);
        Debug.Log("Table:" + S); 
    }

    public int GetValue(int iNumAces, int iHighAce)
    {
        // Row comes from iHighAce and column from iNumAces, the reverse of the parameter order.
        return CellData[iHighAce].GetCell(iNumAces).GetValue(); 
    }
}

/// <summary>
/// Four cells, one for each ace count from one to four.
/// </summary>
public class Row
{
    protected Cell[] Cells;

    public Row(Cell C0, Cell C1, Cell C2, Cell C3)
    {
        Cells = new Cell[4];
        Cells[0] = C0; 
        Cells[1] = C1; 
        Cells[2] = C2; 
        Cells[3] = C3; 
    }
    /// <summary>
    /// Fills the last NumBlankCells slots with single -1 cells, and derives each middle slot i from
    /// C0 by dropping its first i values. With NumBlankCells 1, slot 3 is blank and slots 1 and 2
    /// drop one and two leading entries; counts from 0 to 3 keep C0 in slot 0.
    /// </summary>
    public Row(Cell C0, int NumBlankCells)
    {
        Cells = new Cell[4];
        Cells[0] = C0; 
        for (int k = 0; k < NumBlankCells; k++)
        {
            Cells[3 - k] = new Cell(new int[] { -1 }, new int[] { 1 }); 
        }
        for (int i = 1; i < 4 - NumBlankCells; i++)
        {
            Cells[i] = new Cell(C0, i);
        }
    }

    public Cell GetCell(int i)
    {
        return Cells[i]; 
    }

}

/// <summary>
/// Weighted list of multipliers; Values holds each value repeated by its weight, so a uniform index
/// gives a weighted pick.
/// </summary>
public class Cell
{
    protected int[] Values;
    /// <summary>
    /// The source arrays are kept so that Row can cut derived cells from them.
    /// </summary>
    protected int[] SourceVals;
    protected int[] SourceWeights; 

    /// <summary>
    /// Takes the source lists from position iIndex on. iIndex 2 on {2,2,3,3,3,4} with weights
    /// {1,2,2,3,1,1} gives {3,3,3,4} with weights {2,3,1,1}. iIndex must not exceed the source
    /// length; each derived cell is logged.
    /// </summary>
    public Cell(Cell C0, int iIndex)
    {
        int[] AllVals = C0.GetSourceVals();
        int[] AllWeights = C0.GetSourceWeights(); 
        int[] MyValues = new int[AllVals.Length - iIndex];
        string Weights=string.Empty;
        string Vals=string.Empty; 
        for (int i = 0; i < MyValues.Length; i++)
        {
            MyValues[i] = AllVals[i+iIndex];
            Vals += MyValues[i].ToString() + ","; 
        }
        int[] MyWeights = new int[AllWeights.Length - iIndex];
        for (int k = 0; k < MyWeights.Length; k++)
        {
            MyWeights[k] = AllWeights[k + iIndex];
            Weights +=MyWeights[k].ToString() + ","; 
        }
        Debug.Log("Values:"+Vals);
        Debug.Log("Weights:"+Weights);
        Init(MyValues, MyWeights); 
    }

    public Cell(int[] V, int[] W)
    {
        Init(V, W); 

    }

    public int[] GetSourceVals()
    {
        return SourceVals; 
    }

    public int[] GetSourceWeights()
    {
        return SourceWeights; 
    }
    
    /// <summary>
    /// V and W pair by index; the array length is the weight total, and a weight of 0 leaves its
    /// value out of the draw.
    /// </summary>
    public void Init(int[] V, int[] W)
    {
        int iLength = 0;
        SourceVals = V;
        SourceWeights = W; 
        
        for (int i = 0; i < W.Length; i++)
        {
            iLength += W[i];
        }
        
        Values = new int[iLength];

        int iOffset = 0; 

        for (int k = 0; k < V.Length; k++)
        { 
            for (int j = 0; j < W[k]; j++)
            {
                Values[iOffset + j] = V[k];
            }
            iOffset += W[k]; 
        }
    }

    public int[] GetValues()
    {
        return Values;
    }

    public int GetLength()
    {
        return Values.Length;
    }

    public int GetValue()
    {
        // The integer Range excludes its upper bound, so every index of Values can be drawn.
        return Values[UnityEngine.Random.Range(0, Values.Length)]; 
    }

    public int GetValue(int i)
    {
        return Values[i]; 

    }

}
