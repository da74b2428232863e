/*
 * Tracks poker-hand bonuses for the bet of exactly 6 and a running count of picks. A single
 * component registers itself as Instance in Awake and listens for three messenger events.
 * EvaluationsBegin allocates one result slot per available hand. Each final evaluation then fills
 * the next slot, and the deal evaluation sets the two deal-bonus flags. Query methods read those
 * slots and flags, or inspect the live "HandN" scene objects directly. Static helpers classify
 * HandResultType values by comparing their enum names.
 */
using UnityEngine;

public class BonusManager : MonoBehaviour
{
    /// <summary>
    /// Returns whichever component most recently ran Awake, or null if none has yet.
    /// </summary>
    public static BonusManager GetInstance ()
    {
        return BonusManager.Instance;
    }
    // Methods
    private void Awake ()
    {
        // Each Awake overwrites the shared reference, so a second BonusManager in the scene
        // replaces the first.
        Instance = this;
    }

    public void OnEnable ()
    {
        // Subscribing in OnEnable and unsubscribing in OnDisable means a disabled component
        // receives no evaluation events.
        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.EvaluationsBegin, new PublicCallback<bool>(this.onEvaluationsBegin));
        PublicMessenger<EvalManagerBehaviour.HandResultType>.AddListener(PublicMessengerMessageType.AltFinalEvaluationReceived, new PublicCallback<EvalManagerBehaviour.HandResultType>(this.onFinalEvaluationReceived));
        PublicMessenger<EvalManagerBehaviour.HandResultType>.AddListener(PublicMessengerMessageType.AltDealEvaluationReceived, new PublicCallback<EvalManagerBehaviour.HandResultType>(this.onDealEvaluationReceived));
    }

    public void OnDisable ()
    {
        // A freshly built delegate still removes the earlier one, because C# delegates compare
        // equal when their target and method match.
        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.EvaluationsBegin, new PublicCallback<bool>(this.onEvaluationsBegin));
        PublicMessenger<EvalManagerBehaviour.HandResultType>.RemoveListener(PublicMessengerMessageType.AltFinalEvaluationReceived, new PublicCallback<EvalManagerBehaviour.HandResultType>(this.onFinalEvaluationReceived));
        PublicMessenger<EvalManagerBehaviour.HandResultType>.RemoveListener(PublicMessengerMessageType.AltDealEvaluationReceived, new PublicCallback<EvalManagerBehaviour.HandResultType>(this.onDealEvaluationReceived));
    }

    /// <summary>
    /// Picks accumulate across calls until ResetTotalPicks sets them back to zero; negative
    /// arguments subtract.
    /// </summary>
    public void AddPicks(int thisHandPicks)
    {
        this.numberOfPicks += thisHandPicks;
    }

    public int GetTotalPicks()
    {
        return this.numberOfPicks;
    }

    public void ResetTotalPicks()
    {
        this.numberOfPicks = 0;
    }

    // Fields
    protected EvalManagerBehaviour.HandResultType[] HandResults;
    /// <summary>
    /// Next free slot in HandResults; reset to 0 at the start of each evaluation round.
    /// </summary>
    protected int ResultIndex;
    
    /// <summary>
    /// Set in Awake and read through GetInstance.
    /// </summary>
    static BonusManager Instance;
    
    /// <summary>
    /// Result of the latest deal evaluation, read through IsDealBonus.
    /// </summary>
    private bool DealtBonus = false;
    private int numberOfPicks = 0;
    /// <summary>
    /// True only when the latest deal evaluation was FourOfAKind_Aces_BJ; read through
    /// IsTopBJBonus.
    /// </summary>
    private bool BJ_DealtBonus = false;

    protected virtual void onEvaluationsBegin(bool unused)
    {
        ResultIndex = 0;
        // One slot per available hand, so a round may deliver at most that many final results
        // before the next EvaluationsBegin.
        HandResults = new EvalManagerBehaviour.HandResultType[BettingSystem.GetInstance().GetNumberOfHandsAvailable()];
    }

    protected virtual void onFinalEvaluationReceived(EvalManagerBehaviour.HandResultType result)
    {
        // Results are stored in arrival order, so slot i is assumed to belong to hand i.
        HandResults[ResultIndex] = result;
        ResultIndex++;
    }

    private void onDealEvaluationReceived(EvalManagerBehaviour.HandResultType result)
    {
        // Only the bet on hand 0 is checked for the deal bonus.
        int currentBet = BettingSystem.GetInstance().GetCurrentBet(0);
        if (currentBet == 6 && IsFourOfAKind(result))
        {
            DealtBonus = true;
        }
        else
        {
            DealtBonus = false;
        }

        // Unlike DealtBonus, this flag does not depend on the bet.
        if (IsTopBJ(result))
        {
            BJ_DealtBonus = true;
        }
        else
        {
            BJ_DealtBonus = false;
        }
    }

    public bool IsDealBonus()
    {
        return DealtBonus;
    }

    /// <summary>
    /// Reads the stored final result, so iHand must already have been filled this round; it throws
    /// if no round has begun or the index is out of range.
    /// </summary>
    public bool IsDrawBonus(int iHand)
    {
        int currentBet = BettingSystem.GetInstance().GetCurrentBet(iHand);
        if (currentBet == 6 && IsFourOfAKind(HandResults[iHand]))
        {
            return true;
        }

        return false;
    }

    public static bool IsFourOfAKind(EvalManagerBehaviour.HandResultType Result)
    {
        // Matching is on the enum's name, so renaming an enum member silently stops it matching
        // here.
        switch (Result.ToString())
        {
            case "FourOfAKind_AceKicker":
            case "FourOfAKind_234Kicker":
            case "FourOfAKind_Aces":
            case "FourOfAKind_234":
            case "FourOfAKind_5ThruK":
            case "FourOfAKind":
                return true;

        }

        return false;
    }

    /// <summary>
    /// Any result, including one that is not four of a kind, earns at least 1 pick. For example,
    /// FourOfAKind_Aces gives 3, FourOfAKind_234 gives 2, and Nothing gives 1.
    /// </summary>
    public static int GetNumberOfPicks(EvalManagerBehaviour.HandResultType Result)
    {

        switch (Result.ToString())
        {
            case "FourOfAKind_Aces":
            case "FourOfAKind_AceKicker":
                return 3;

            case "FourOfAKind_234Kicker":
                return 2;
            case "FourOfAKind_234":
                return 2;

            case "FourOfAKind_5ThruK":
                return 1;
            default:
                return 1;
        }
    }

    /// <summary>
    /// Looks up the scene object named "Hand" plus the one-based index, so index 0 finds "Hand1";
    /// it throws if that object does not exist. The checks run in a fixed order and the first match
    /// wins, so a hand that satisfies both AceKicker and Aces reports AceKicker.
    /// </summary>
    public static EvalManagerBehaviour.HandResultType GetSpecificPaycat(int HandIndex)
    {
        GameObject handObject = GameObject.Find("Hand" + (HandIndex + 1).ToString());
        Hand hand = handObject.GetComponent<Hand>();

        if (hand.EvaluateSpecific(EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker))
        {
            return EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker;
        }
        if (hand.EvaluateSpecific(EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker))
        {
            return EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker;
        }
        if (hand.EvaluateSpecific(EvalManagerBehaviour.HandResultType.FourOfAKind_Aces))
        {
            return EvalManagerBehaviour.HandResultType.FourOfAKind_Aces;
        }
        if (hand.EvaluateSpecific(EvalManagerBehaviour.HandResultType.FourOfAKind_234))
        {
            return EvalManagerBehaviour.HandResultType.FourOfAKind_234;
        }
        if (hand.EvaluateSpecific(EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK))
        {
            return EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK;
        }

        return EvalManagerBehaviour.HandResultType.Nothing;
    }

    /// <summary>
    /// Plain FourOfAKind counts only when isDW is false; every other listed category counts
    /// regardless of isDW.
    /// </summary>
    public static bool IsBonusedPaycat(EvalManagerBehaviour.HandResultType Result, bool isDW)
    {
        switch (Result.ToString())
        {
            case "FourOfAKind_AceKicker":
            case "FourOfAKind_234Kicker":
            case "FourOfAKind_Aces":
            case "FourOfAKind_234":
            case "FourOfAKind_5ThruK":
            case "FiveK_1Deuce":
            case "FourOfAKind_Natural":
            case "FourW":
                return true;

            case "FourOfAKind":
                return !isDW;
        }

        return false;
    }

    /// <summary>
    /// Only these three _BJ categories count; IsTopBJ accepts just the first of them.
    /// </summary>
    public static bool IsBlackJack(EvalManagerBehaviour.HandResultType Result)
    {
        switch (Result.ToString())
        {
            case "FourOfAKind_Aces_BJ":
            case "FourOfAKind_234_BJ":
            case "FourOfAKind_BJ":
                return true;
        }

        return false;
    }

    public static bool IsTopBJ(EvalManagerBehaviour.HandResultType Result)
    {
        if (Result.ToString() == "FourOfAKind_Aces_BJ")
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same lookup and order as GetSpecificPaycat, but it also accepts plain FourOfAKind and
    /// returns only a yes/no answer.
    /// </summary>
    public static bool IsFourOfAKindSpecific(int i)
    {
        GameObject handObject = GameObject.Find("Hand" + (i + 1).ToString());
        Hand hand = handObject.GetComponent<Hand>();

        if (hand.EvaluateSpecific(EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker))
        {
            return true;
        }
        if (hand.EvaluateSpecific(EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker))
        {
            return true;
        }
        if (hand.EvaluateSpecific(EvalManagerBehaviour.HandResultType.FourOfAKind_Aces))
        {
            return true;
        }
        if (hand.EvaluateSpecific(EvalManagerBehaviour.HandResultType.FourOfAKind_234))
        {
            return true;
        }
        if (hand.EvaluateSpecific(EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK))
        {
            return true;
        }
        if (hand.EvaluateSpecific(EvalManagerBehaviour.HandResultType.FourOfAKind))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// HandResults only provides the loop count here. Each hand is re-evaluated from its live scene
    /// object, and the first hand with a bet of 6 that holds four of a kind returns true.
    /// </summary>
    public bool IsActiveBonus()
    {
        if (HandResults == null)
        {
            return false;
        }

        for (int i = 0; i < HandResults.Length; i++)
        {
            int currentBet = BettingSystem.GetInstance().GetCurrentBet(i);
            if (currentBet == 6 && IsFourOfAKindSpecific(i))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Unfilled slots hold the enum's default value, so hands whose final result has not yet
    /// arrived are tested as that default.
    /// </summary>
    public bool IsActiveBJBonus()
    {
        if (HandResults == null)
        {
            return false;
        }

        for (int i = 0; i < HandResults.Length; i++)
        {
            if (IsBlackJack(HandResults[i]))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Reflects only the most recent deal evaluation, not the final results.
    /// </summary>
    public bool IsTopBJBonus()
    {
        return BJ_DealtBonus;
    }
}
