/*
 * Evaluates a hand's coming cards before they are dealt, on request over the public messenger.
 * PreEvaluateDeal walks EvaluationTable in order and broadcasts the hand type of the first entry
 * whose category the cards satisfy, or Nothing if none match. The dealing system stores that
 * broadcast and reads it when choosing its multiplier.
 */
using UnityEngine;


public class STP100EvalManager : EvalManagerBehaviour
{
    private void PreEvaluateDeal( EvaluationHand H )
    {
        //Evaluates the deal result now.

        int[] Cards = H.GetCards();
        int[] Wilds = H.GetWildcards();

        int priority = 0;
        int index = 0;

        foreach (EvaluationTableEntry t in EvaluationTable)
        {
            HandResultType Result = t.GetHandType();
            bool bWild = false;
            priority = GetPCat(Result, ref bWild);

            if (Evaluate(Cards, Wilds, priority))
            {
                Debug.Log("Hand Result is " + Result);
                PublicMessenger<HandResultType>.Broadcast(PublicMessengerMessageType.STP100PreDealHandResult, Result);
                return;
            }
        }

        PublicMessenger<HandResultType>.Broadcast(PublicMessengerMessageType.STP100PreDealHandResult, HandResultType.Nothing);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        PublicMessenger<EvaluationHand>.AddListener(PublicMessengerMessageType.STP100PreEvaluateDeal, PreEvaluateDeal);
    }

    protected override void OnDisable()
    {
        PublicMessenger<EvaluationHand>.RemoveListener(PublicMessengerMessageType.STP100PreEvaluateDeal, PreEvaluateDeal);
        base.OnDisable();
    }
}
