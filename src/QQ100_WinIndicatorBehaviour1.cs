/*
 * Lays out and pages the win indicators shown after a deal. CreateWinIndicator keeps one indicator
 * per hand result. It takes that indicator from GetDoubleWinIndicator at the slot
 * GetQQIndicatorIndex gives for the result, places the first three in a left column and later ones
 * mirrored on the right, and counts repeats with AddInstance. Once six or more are displayed,
 * SetPage keeps the left three visible and shows the right-hand ones two at a time, and Update
 * flips the page every two seconds. DealEvaluationReceived prices the first hand's result and
 * passes it on for display.
 */
using System;
using UnityEngine;



public class QQ100_WinIndicatorBehaviour1 : VP100_WinIndicatorBehaviour
{

    protected override void CreateWinIndicator(EvalManagerBehaviour.HandResultType Result, int iWinnings)
    {
        VP100_DoubleWinIndicator W;
        // WinIndicatorDictionary is keyed by result, so a result already on screen only has its
        // instance count raised below; its position is set once, when it first appears.
        if (false == WinIndicatorDictionary.TryGetValue(Result, out W))
        {

            Debug.Log("Double:" + Result);
            Debug.Log("Double:" + GetQQIndicatorIndex(Result));

            W = GetDoubleWinIndicator(GetQQIndicatorIndex(Result));

            Debug.Log("Double:" + W.gameObject.name);

            Vector3 NewWinIndicatorPosition = W.transform.position;

            // IndicatorsDisplayed still holds the count before this indicator. Indicators 0 to 2
            // therefore fill the left column at x 94, from top to bottom at y -428, -478 and -528.
            if (IndicatorsDisplayed < 3)
            {
                NewWinIndicatorPosition.x = 94.0f;
                W.SetScale(128.0f, 31.0f);
                W.SetInstancesLabelX(-48.0f);
                W.SetResultLabelX(15.0f);
                W.SetWinLabelX(15.0f);

                switch (IndicatorsDisplayed % 3)
                {
                    case 0:
                        NewWinIndicatorPosition.y = -428.0f;
                        break;
                    case 1:
                        NewWinIndicatorPosition.y = -478.0f;
                        break;
                    case 2:
                        NewWinIndicatorPosition.y = -528.0f;
                        break;
                }
            }
            else
            {
                // Later indicators get a negative x scale and mirrored label offsets so they face
                // the other way. They alternate between two spots at x 728: indicator 3 goes to y
                // -428, indicator 4 to -478, indicator 5 to -428 again, and so on. Indicators
                // sharing a spot are shown in turn by SetPage.
                NewWinIndicatorPosition.x = 728.0f;
                W.SetScale(-128.0f, 31.0f);
                W.SetInstancesLabelX(48.0f);
                W.SetResultLabelX(-14.0f);
                W.SetWinLabelX(-14.0f);

                switch (IndicatorsDisplayed % 2)
                {
                    case 0:
                        NewWinIndicatorPosition.y = -478.0f;
                        break;
                    case 1:
                        NewWinIndicatorPosition.y = -428.0f;
                        break;
                }
            }

            W.Show(Result, iWinnings);
            W.transform.position = NewWinIndicatorPosition;

            WinIndicatorDictionary.Add(Result, W);
            WinIndicators.Add(W);

            IndicatorsDisplayed++;
        }

        W.AddInstance();

        // From the sixth indicator on, every call redraws the current page, so a newly shown
        // indicator that is not on that page is hidden again.
        if (IndicatorsDisplayed - 1 > 4)
        {
            if (IndicatorsDisplayed % 2 == 1 && IndicatorsDisplayed < 2 + PageIndex * 2)
            {
                PageIndex++;
            }

            SetPage(PageIndex);
        }
    }

    protected override void SetPage(int iPageIndex)
    {
        // The left three stay visible while every right-hand indicator is hidden. The pair at
        // indices 2p+1 and 2p+2 is then shown again: page 1 gives indicators 3 and 4, and page 2
        // gives 5 and 6. The count checks skip a missing second member.
        for (int i = 3; i < WinIndicators.Count; i++)
        {
            WinIndicators[i].Hide();
        }

        if (WinIndicators.Count > 2 * iPageIndex + 1)
        {
            WinIndicators[2 * iPageIndex + 1].Show(EvalManagerBehaviour.HandResultType.Nothing, 0);
        }

        if (WinIndicators.Count > 2 * iPageIndex + 2)
        {
            WinIndicators[2 * iPageIndex + 2].Show(EvalManagerBehaviour.HandResultType.Nothing, 0);
        }
    }

    protected override void Update()
    {
        if (IndicatorsDisplayed > 5)
        {
            FlipPageTime += Time.deltaTime;

            if (FlipPageTime > 2.0f)
            {
                FlipPageTime = 0.0f;
                PageIndex++;
                // After the last page the index wraps to 1. With 7 indicators, page 3 would need 2
                // + 3 × 2 = 8 > 7, so pages 1 and 2 alternate.
                if (IndicatorsDisplayed < 2 + PageIndex * 2)
                {
                    PageIndex = 1;
                }
                SetPage(PageIndex);
            }
        }
    }

    public static int GetQQIndicatorIndex(EvalManagerBehaviour.HandResultType Result)
    {
        // Several results share a slot: the three FourOfAKind_...QQ results all use 0, and the
        // pair and JacksOrBetter results use 15. Any result not listed also falls back to 15.
        switch (Result)
        {
            case EvalManagerBehaviour.HandResultType.FourOfAKind_234QQ:
                return (0);

            case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruKQQ:
                return (0);

            case EvalManagerBehaviour.HandResultType.FourOfAKind_QQ:
                return (0);

            case EvalManagerBehaviour.HandResultType.Flush:
                return(11);

            case EvalManagerBehaviour.HandResultType.FourOfAKind:
                return(9);

            case EvalManagerBehaviour.HandResultType.FourOfAKind_234:
                return(4);

            case EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker:
                return (1);

            case EvalManagerBehaviour.HandResultType.FourOfAKind_2ThruT:
                return(4);

            case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK:
                return(9);

            case EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker:
                return(3);

            case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces:
                return(5);

            case EvalManagerBehaviour.HandResultType.FourOfAKind_JQK:
                return(6);

            case EvalManagerBehaviour.HandResultType.FullHouse:
                return(10);

            case EvalManagerBehaviour.HandResultType.JacksOrBetter:
                return(15);

            case EvalManagerBehaviour.HandResultType.Nothing:
                return(7);

            case EvalManagerBehaviour.HandResultType.Pair5ThruT:
                return(15);

            case EvalManagerBehaviour.HandResultType.PairAces:
                return(15);

            case EvalManagerBehaviour.HandResultType.RoyalFlush:
                return(2);

            case EvalManagerBehaviour.HandResultType.Straight:
                return(12);

            case EvalManagerBehaviour.HandResultType.StraightFlush:
                return(8);

            case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
                return(13);

            case EvalManagerBehaviour.HandResultType.TwoPair:
                return(14);

        }
        return (15);

    }

    public override void DealEvaluationReceived( EvalManagerBehaviour.HandResultType Result)
    {

        if (Result != EvalManagerBehaviour.HandResultType.Nothing)
        {
            int Winnings;

            // Only hand 0's bet is read. At a bet of 6, the bonus pay table is used when the
            // active pay table has it enabled; otherwise the normal table pays.
            int betPerHand = BettingSystem.GetInstance().GetCurrentBet(0);
            if (betPerHand == 6 && GameStateManagerBehaviour.GetPayTable().bUseBonusPaytable)
                Winnings = GameStateManagerBehaviour.GetPayTable().BonusPaytable.CalculateWinnings(Result, betPerHand);
            else
                Winnings = GameStateManagerBehaviour.GetPayTable().CalculateWinnings(Result, betPerHand);

            ShowHandZeroWinIndicator(Result, Winnings);
        }
    }

}
