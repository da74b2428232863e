/*
 * Starts each deal and chooses its bet multiplier using the result of the cards about to be dealt.
 * OnEnable subscribes to the pay table and pre-deal result messages. BeginDealing resets the deal
 * state, clears the table and asks hand 0 to pre-evaluate its coming cards, whose result lands in
 * dealHandResult through OnPreDealHandResult. It then picks or caps the multiplier, with odds and
 * caps that depend on that result and the game type. PlayWinSound plays a win or loss sound for
 * each hand before the last bet hand.
 */
using System;
using UnityEngine;

public class STP100DealingSystem : STPDealingSystem
{
    /// <summary>
    /// Result of the cards about to be dealt; it stays Nothing until the first pre-deal result
    /// arrives.
    /// </summary>
    EvalManagerBehaviour.HandResultType dealHandResult = EvalManagerBehaviour.HandResultType.Nothing;
    /// <summary>
    /// Set only from the ViewPayTable message. PickMultiplier and BeginDealing read its game type,
    /// so it has to arrive before a multiplied deal.
    /// </summary>
    private PayTableBehaviour PayTable;

    public override void BeginDealing()
    {
        NextCard = 0;
        NextHand = 0;

        AccumulatedTime = 0.0f;

        bSkipEnd = false;
        bFinishingEarly = false;
        bFinishingInstantly = false;
        Debug.Log("BeginDealing");
        TimePerCard = GameStateManagerBehaviour.GetTimePerCard();

        AudioManagerBehaviour.SkipRoyalFlushSound();
        AudioManagerBehaviour.SkipRollUpSound();

        BettingSystem.GetInstance().GetInterface().DeactivateAllBetButtons(0.0f);

        Messenger< float >.Broadcast( MessengerMessageType.HideAllHeldIndicators, 0.0f );
        Messenger< float >.Broadcast( MessengerMessageType.HideAllHandIndicators, 0.0f );
        Messenger< float >.Broadcast( MessengerMessageType.CollectAllBets, 0.0f );

        Messenger< int >.Broadcast( MessengerMessageType.HideWinnings, 0 );

        Messenger< float >.Broadcast( MessengerMessageType.HideStopLight, 0.0f );

        PublicMessenger< bool >.Broadcast( PublicMessengerMessageType.DealEvaluationsBegin, true );

        (Hands[0] as STP100Hand).PreCheckDealCards();

        // Hand 0's pre-check above sends its coming cards for evaluation and receives the result
        // into dealHandResult. That step has to come before the multiplier is picked, because
        // picking reads the result.
        multiplyBet = (BettingSystem.GetInstance() as STPHandBettingSystem).GetMultiplyBet();

        pauseDealing = false;

        // A multiplier is rolled only while multiplyPicked is false. When it is already true, the
        // block below instead caps the existing value to what the current result allows.
        if ( !multiplyPicked && (multiplyBet > 0) )
        {
            PickMultiplier();
        }

        if (multiplyPicked)
        {
            // Under DoubleDoubleBonus with FourOfAKind_AceKicker, the multiplier is capped at 5.
            // For Nothing or RoyalFlush_NoWild, any value other than 1 becomes 2; for example, 10
            // becomes 2. These caps match the values PickMultiplier can roll for those results.
            if (PayTable.GetGameType() == PublicConstants.GameType.DoubleDoubleBonus && dealHandResult == EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker)
            {
                if (multiply > 5)
                {
                    multiply = 5;
                }
            }
            else if (dealHandResult == EvalManagerBehaviour.HandResultType.Nothing || dealHandResult == EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild)
            {
                if (multiply != 1)
                {
                    multiply = 2;
                }
            }
        }

    }

    protected override void OnEnable()
    {
        base.OnEnable();
        PublicMessenger<EvalManagerBehaviour.HandResultType>.AddListener(PublicMessengerMessageType.STP100PreDealHandResult, OnPreDealHandResult);
        Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, OnSetPayTable);
    }
    protected override void OnDisable()
    {
        Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, OnSetPayTable);
        PublicMessenger<EvalManagerBehaviour.HandResultType>.RemoveListener(PublicMessengerMessageType.STP100PreDealHandResult, OnPreDealHandResult);
        base.OnDisable();
    }

    protected override void PickMultiplier()
    {
        multiply = 1;
        Debug.Log("Pick multiplier");
        if ((BettingSystem.GetInstance() as STPHandBettingSystem).GetMultiplyBet() == 0)
        {
            return;
        }

        // Range with int arguments excludes the upper bound, so roll is 0 to 1498: 1499 values.
        // Rolls under 1400 keep a multiplier of 1 in every branch, so 1400 of 1499 outcomes have
        // no multiplier.
        int roll = UnityEngine.Random.Range(0, 1499);

        // multiplyCard is 0 to 3.
        multiplyCard = UnityEngine.Random.Range(0, 4);

        if (PayTable.GetGameType() == PublicConstants.GameType.DoubleDoubleBonus && dealHandResult == EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker)
        {
            // Ace-kicker bands: 2 for rolls 1400–1414 (15 rolls), 3 for 1415–1431 (17), 4 for
            // 1432–1447 (16) and 5 for 1448–1498 (51).
            if (roll < 1400)
                multiply = 1;
            else if (roll < 1415)
                multiply = 2;
            else if (roll < 1432)
                multiply = 3;
            else if (roll < 1448)
                multiply = 4;
            else
                multiply = 5;

            return;
        }
        if (dealHandResult == EvalManagerBehaviour.HandResultType.Nothing || dealHandResult == EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild)
        {
            // For these results the multiplier is only 1 or 2, and 99 of the 1499 rolls give 2.
            if (roll < 1400)
                multiply = 1;
            else
                multiply = 2;
        }
        else
        {

            // Other results: 2 for 17 rolls, 3 for 33, 4 for 16, 5 for 24, 8 for 6, and 10 for the
            // last 3 (1496–1498).
            if (roll < 1400)
                multiply = 1;
            else if (roll < 1417)
                multiply = 2;
            else if (roll < 1450)
                multiply = 3;
            else if (roll < 1466)
                multiply = 4;
            else if (roll < 1490)
                multiply = 5;
            else if (roll < 1496)
                multiply = 8;
            else
                multiply = 10;
        }
    }

    private void OnSetPayTable(PayTableBehaviour P)
    {
        PayTable = P;
    }

    private void OnPreDealHandResult(EvalManagerBehaviour.HandResultType handResult)
    {
        Debug.Log("Received Pre Deal Hand Result " + handResult);
        dealHandResult = handResult;
    }

    public override void PlayWinSound(int iHandIndex, EvalManagerBehaviour.HandResultType result)
    {
        Debug.Log("Play Win Sound");
        // Only hands with an index below GetHandsBet() - 1 get a sound here. With
        // bCountUpWinSounds set, a win plays its category clip and a loss plays the loss clip;
        // without it, each such hand plays the loss clip whatever its result.
        if (bCountUpWinSounds)
        {
            if (iHandIndex < GetHandsBet() - 1)
            {
                if (result != EvalManagerBehaviour.HandResultType.Nothing)
                {
                    STPAudioManager.PlayWinSoundFromResult(result);
                }
                else
                {
                    STP100AudioManager.PlayLooseSound();
                }
            }
        }
        else
        {
            if (iHandIndex < GetHandsBet() - 1)
            {
                STP100AudioManager.PlayLooseSound();
            }
        }
    }
}
