/*
 * Runs the bonus wheel on top of the base dealing flow, driven by three messenger events. When the
 * final card is dealt and a bonus bet is placed, the first hand's cards pick a segment amount and
 * decide whether the sign uses its all-segments look, and that amount is added to the wheel. As
 * each final evaluation arrives a counter climbs; once it equals the number of hands bet, the sign
 * is hidden and SpinPressed totals the round's winnings and passes them to the wheel.
 * spinRevealAmount is the state carried from the deal step to the spin step, and SpinRollupStart
 * and SpinCompleted are public entry points for the rollup display and for hiding the wheel
 * afterwards.
 */
using UnityEngine;


public class BuildAWheel_DealingSystem : DealingSystem 
{

    /// <summary>
    /// Hides the base class Wheel field with this game's wheel type; every wheel call here goes
    /// through this field, and OnStart already dereferences it.
    /// </summary>
    public new BuildAWheel_Wheel Wheel;
    int currentSpinValue = 0;
    public AudioClip WaitSound = null;
    float delayTimeStart = 0; 
    public BuildAWheel_BettingSystem betSystem;
    /// <summary>
    /// Shown in timeToCheckForSpin when a segment is picked, and hidden again when the last hand's
    /// evaluation arrives.
    /// </summary>
    public BuildAWheel_FlashingSign sign;
    /// <summary>
    /// Number of final evaluations received since the last EvaluationsBegin, compared with the
    /// hands bet to spot the last one.
    /// </summary>
    int evalCount = 0;
    /// <summary>
    /// Segment amount picked at the final deal; zero means no spin this round, and SpinPressed
    /// checks it before doing anything.
    /// </summary>
    int spinRevealAmount = 0;

    protected override void OnStart()
    {
        // The wheel starts hidden; SpinPressed shows it only when a segment amount was picked.
        Wheel.hide(true);

    }

    /// <summary>
    /// Listeners are added on every enable and the same three are removed in OnDisable, so repeated
    /// enable and disable cycles leave no duplicate subscriptions.
    /// </summary>
    protected override void OnEnable()
    {
        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.FinalCardDealt, timeToCheckForSpin);  

        PublicMessenger<bool>.AddListener(PublicMessengerMessageType.EvaluationsBegin, onEvalBegins);
        PublicMessenger<EvalManagerBehaviour.HandResultType>.AddListener(PublicMessengerMessageType.FinalEvaluationReceived, onEvalReceived);             

        base.OnEnable();
    }

    protected override void OnDisable()
    {

        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.EvaluationsBegin, onEvalBegins);
        PublicMessenger<EvalManagerBehaviour.HandResultType>.RemoveListener(PublicMessengerMessageType.FinalEvaluationReceived, onEvalReceived);

        PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.FinalCardDealt, timeToCheckForSpin);



        base.OnDisable();
    }

    /// <summary>
    /// Runs at the start of each evaluation pass: clears the wheel's running total and restarts the
    /// count, so the last-hand test in onEvalReceived counts only this round.
    /// </summary>
    void onEvalBegins(bool param1)
    {

        Wheel.resetTotal();
        evalCount = 0;
    }


    /// <summary>
    /// Only the number of results matters; the result value is not read. Example: with three hands
    /// bet the third call triggers the spin, and any later call in the same round doesn't, because
    /// the test is equality.
    /// </summary>
    void onEvalReceived(EvalManagerBehaviour.HandResultType rResult)
    {
        evalCount++;

        if (evalCount == GetHandsBet())
        {
            sign.setVisible(false,false);
            SpinPressed();
        }
    }

    /// <summary>
    /// Shows the wheel on demand, whether or not a spin is pending.
    /// </summary>
    public void wheelButtonPressed()
    {
        Wheel.showWheel();
    }

    /// <summary>
    /// With no bonus bet this returns before picking, leaving spinRevealAmount at zero for the round.
    /// </summary>
    void timeToCheckForSpin(bool na)
    {
        BuildAWheel_BettingSystem bettingSystem = (BuildAWheel_BettingSystem)BettingSystem.GetInstance();

        // Cleared first, so a round without a qualifying hand cannot reuse the previous round's
        // amount.
        spinRevealAmount = 0;
        if (bettingSystem.getBonusAmount() == 0)
            return;

        // Computed before the amount; true for full house or better, and passed both to the sign's
        // material choice and to the wheel's new segment.
        bool all = revealingAllSegments(); 

        spinRevealAmount = pickSegmentAmount(); 

        // Hands below three of a kind pick 0, so neither the sign nor a segment is added.
        if (spinRevealAmount > 0)
        {
            sign.setVisible(true,all);
            Wheel.addSegment(spinRevealAmount, false, all, false);
        }
    }

    /// <summary>
    /// Casts the shared base-class instance; if that instance is not this type, the cast throws
    /// InvalidCastException.
    /// </summary>
    public static new BuildAWheel_DealingSystem GetInstance()
    {
        return (BuildAWheel_DealingSystem)DealingSystem.GetInstance();
    }

    /// <summary>
    /// Called when the last hand's evaluation arrives. Its work depends on spinRevealAmount having
    /// been set at the final deal; with zero it does nothing and the wheel stays hidden.
    /// </summary>
    public void SpinPressed()
    {

        if (spinRevealAmount > 0)
        {

            Wheel.hide(false);

            int iWinnings = 0;
  
            // With line betting, hands sit three apart and only every third one is counted: with
            // two hands bet, Hands[0] and Hands[3] are summed.
            for (int i = 0; i < BettingSystem.GetInstance().GetHandsBet(); i++)
            {
                if (!LineBetting)
                {
                    iWinnings += Hands[i].GetWinnings();
                }
                else
                {
                    iWinnings += Hands[i * 3].GetWinnings();
                }
            }

            // Game-specific winnings are added once, after the per-hand loop.
            iWinnings += GameStateManagerBehaviour.GetGameSpecificWinnings();

            BuildAWheel_BettingSystem bettingSystem = (BuildAWheel_BettingSystem)BettingSystem.GetInstance();

            // The bonus amount is checked again here, so the wheel is driven only while a bonus
            // bet is still in place.
            if (bettingSystem.getBonusAmount() > 0)
                Wheel.doWheelAction(iWinnings);
        }

    }

    /// <summary>
    /// The rollup sound's length is derived from the winnings, so it scales with the amount; the
    /// spin text is written only on the first hand's interface.
    /// </summary>
    public void SpinRollupStart(int iWinnings)
    {
        float iDuration = CalculateRollupDuration(iWinnings);
        AudioManagerBehaviour.PlayCreditsRollupSound(iDuration);

        WheelPoker_HandInterface interface_ = (WheelPoker_HandInterface)Hands[0].Interface;
        interface_.replaceSpinText(iWinnings);
       
    }

    /// <summary>
    /// Hides the wheel again and stores the current time in delayTimeStart.
    /// </summary>
    public void SpinCompleted()
    {
        Wheel.hide(true);
        delayTimeStart = Time.time;
    }

    /// <summary>
    /// Maps the first hand to a segment amount by checking hand types from royal flush downward and
    /// returning on the first match, so the order of the blocks sets precedence. Within a type the
    /// amount rises with the rank of the deciding card. Returns 0 when none of the checked types
    /// matches.
    /// </summary>
    int pickSegmentAmount()
    {
        WheelPoker_hand handEval = (WheelPoker_hand)Hands[0];
        Card[] cards = handEval.GetCards();

        EvalManagerBehaviour.HandResultType evalType = EvalManagerBehaviour.HandResultType.RoyalFlush;

        if (handEval.EvaluateSpecific(evalType))
        {
            return 4000;
        }

        evalType = EvalManagerBehaviour.HandResultType.StraightFlush;

        //high pay
        if (handEval.EvaluateSpecific(evalType))
        {
            return 4000;
        }

        evalType = EvalManagerBehaviour.HandResultType.FourOfAKind;

        //high pay
        if (handEval.EvaluateSpecific(evalType))
        {
            // In four of a kind only one card differs, so at least two of the first three share
            // the quad rank. Example: 5,K,K,K,K fails the first test, matches cards 1 and 2, picks
            // King and returns 3500.
            Card.Value testValue = cards[0].GetValue();
            Card.Value valueToTest = cards[1].GetValue();
            Card.Value thirdCardValue = cards[2].GetValue();

            Card.Value finalValue = testValue;

            if (testValue == valueToTest)
                finalValue = testValue;
            else if (valueToTest == thirdCardValue)
                finalValue = valueToTest;
            else if (testValue == thirdCardValue)
                finalValue = testValue;

            if (finalValue == Card.Value.Ace)
                return 4000;
            else if (finalValue == Card.Value.King)
                return 3500;
            else if (finalValue == Card.Value.Queen)
                return 3000;
            else if (finalValue == Card.Value.Jack)
                return 2500;
            else if (finalValue == Card.Value.Ten)
                return 2000;
            else if (finalValue == Card.Value.Nine)
                return 1900;
            else if (finalValue == Card.Value.Eight)
                return 1800;
            else if (finalValue == Card.Value.Seven)
                return 1750;
            else if (finalValue == Card.Value.Six)
                return 1700;
            else if (finalValue == Card.Value.Five)
                return 1650;
            else if (finalValue == Card.Value.Four)
                return 1600;
            else if (finalValue == Card.Value.Three)
                return 1550;
            else if (finalValue == Card.Value.Two)
                return 1500;
        }

        evalType = EvalManagerBehaviour.HandResultType.FullHouse;
        if (handEval.EvaluateSpecific(evalType))
        {
            // Finds a card whose rank appears exactly three times; the pair's rank appears only
            // twice, so this picks the trips. Example: 8,8,Q,Q,8 counts three Eights at index 0
            // and returns 900.
            int highCardIndex = -1;
            //one of these cards is the one with three in it, find it 
            for (int i = 0; i < 5; i++)
            {
                Card.Value valueToTest = cards[i].GetValue();
                int count = 0;

                for (int j = 0; j < 5; j++)
                {
                    if (cards[j].GetValue() == valueToTest)
                    {
                        count++;
                    }
                }

                if (count == 3)
                {
                    highCardIndex = i;
                    break;
                }
            }

            Card.Value finalValue = cards[highCardIndex].GetValue();

            if (finalValue == Card.Value.Ace)
                return 1500;
            else if (finalValue == Card.Value.King)
                return 1400;
            else if (finalValue == Card.Value.Queen)
                return 1300;
            else if (finalValue == Card.Value.Jack)
                return 1200;
            else if (finalValue == Card.Value.Ten)
                return 1100;
            else if (finalValue == Card.Value.Nine)
                return 1000;
            else if (finalValue == Card.Value.Eight)
                return 900;
            else if (finalValue == Card.Value.Seven)
                return 800;
            else if (finalValue == Card.Value.Six)
                return 700;
            else if (finalValue == Card.Value.Five)
                return 650;
            else if (finalValue == Card.Value.Four)
                return 600;
            else if (finalValue == Card.Value.Three)
                return 550;
            else if (finalValue == Card.Value.Two)
                return 500;


        }

        evalType = EvalManagerBehaviour.HandResultType.Flush;
        if (handEval.EvaluateSpecific(evalType))
        {
            // Scans for the highest rank present, starting at Ace, and returns as soon as one is
            // found; Seven is the lowest rank checked, and a flush holding none of the listed
            // ranks falls through to the checks below.
            Card.Value valueToTest = Card.Value.Ace;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 1600;
                }

            }

            valueToTest = Card.Value.King;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 1500;
                }

            }

            valueToTest = Card.Value.Queen;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 1400;
                }

            }

            valueToTest = Card.Value.Jack;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 1300;
                }

            }

            valueToTest = Card.Value.Ten;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 1200;
                }

            }

            valueToTest = Card.Value.Nine;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 1100;
                }

            }

            valueToTest = Card.Value.Eight;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 1000;
                }

            }

            valueToTest = Card.Value.Seven;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 800;
                }

            }

        }

        evalType = EvalManagerBehaviour.HandResultType.Straight;
        if (handEval.EvaluateSpecific(evalType))
        {
            // An Ace counts high only together with a King, so ten to Ace returns 1200. Ace to
            // Five has no King, falls through to the rank scan below, and returns 800 at Five.
            Card.Value valueToTest;

            bool foundAce = false;
            valueToTest = Card.Value.Ace;
            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    foundAce = true;

                }

            }

            if (foundAce)
            {
                valueToTest = Card.Value.King;
                for (int i = 0; i < 5; i++)
                {
                    if (cards[i].GetValue() == valueToTest)
                    {
                        return 1200;
                    }

                }
            }


            // Otherwise the highest rank present decides the amount: nine to King returns 1100,
            // and two to Six returns 825.
            valueToTest = Card.Value.King;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 1100;
                }

            }

            valueToTest = Card.Value.Queen;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 1000;
                }

            }

            valueToTest = Card.Value.Jack;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 975;
                }

            }

            valueToTest = Card.Value.Ten;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 950;
                }

            }

            valueToTest = Card.Value.Nine;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 925;
                }

            }

            valueToTest = Card.Value.Eight;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 900;
                }

            }

            valueToTest = Card.Value.Seven;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 850;
                }

            }

            valueToTest = Card.Value.Six;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 825;
                }

            }

            valueToTest = Card.Value.Five;

            for (int i = 0; i < 5; i++)
            {
                if (cards[i].GetValue() == valueToTest)
                {
                    return 800;
                }

            }
        }

        evalType = EvalManagerBehaviour.HandResultType.ThreeOfAKind;
        if (handEval.EvaluateSpecific(evalType))
        {
            // Same trips search as the full house block. Example: 3,3,3,K,9 finds Three at index 0
            // and returns 525.
            int highCardIndex = -1;
            //one of these cards is the one with three in it, find it 
            for (int i = 0; i < 5; i++)
            {
                Card.Value valueToTest = cards[i].GetValue();
                int count = 0;

                for (int j = 0; j < 5; j++)
                {
                    if (cards[j].GetValue() == valueToTest)
                    {
                        count++;
                    }
                }

                if (count == 3)
                {
                    highCardIndex = i;
                    break;
                }
            }

            Card.Value finalValue = cards[highCardIndex].GetValue();

            if (finalValue == Card.Value.Ace)
                return 800;
            else if (finalValue == Card.Value.King)
                return 775;
            else if (finalValue == Card.Value.Queen)
                return 750;
            else if (finalValue == Card.Value.Jack)
                return 725;
            else if (finalValue == Card.Value.Ten)
                return 700;
            else if (finalValue == Card.Value.Nine)
                return 675;
            else if (finalValue == Card.Value.Eight)
                return 650;
            else if (finalValue == Card.Value.Seven)
                return 625;
            else if (finalValue == Card.Value.Six)
                return 600;
            else if (finalValue == Card.Value.Five)
                return 575;
            else if (finalValue == Card.Value.Four)
                return 550;
            else if (finalValue == Card.Value.Three)
                return 525;
            else if (finalValue == Card.Value.Two)
                return 500;
        }


        // Reached when none of the checked types matched, or when a matched block returned
        // nothing.
        return 0;
    }

    /// <summary>
    /// Reports whether the first hand is a full house or better, using the same EvaluateSpecific
    /// checks in the same order as pickSegmentAmount; the result selects the all variant of the
    /// sign and of the wheel segment.
    /// </summary>
    bool revealingAllSegments()
    {
        WheelPoker_hand handEval = (WheelPoker_hand)Hands[0];
        Card[] cards = handEval.GetCards();

        EvalManagerBehaviour.HandResultType evalType = EvalManagerBehaviour.HandResultType.RoyalFlush;

        if (handEval.EvaluateSpecific(evalType))
        {
            return true;
        }

        evalType = EvalManagerBehaviour.HandResultType.StraightFlush;

        //high pay
        if (handEval.EvaluateSpecific(evalType))
        {
            return true;
        }

        evalType = EvalManagerBehaviour.HandResultType.FourOfAKind;

        //high pay
        if (handEval.EvaluateSpecific(evalType))
        {
            return true;
        }

        evalType = EvalManagerBehaviour.HandResultType.FullHouse;
        //high pay
        if (handEval.EvaluateSpecific(evalType))
        {
            return true;
        }

        return false;
    
    }

  

}
