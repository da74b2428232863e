using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Rates the holds the stop light sends (VerifyStopLightScenario) through the strategy engine, with the
/// pays of the game's own evaluator and pay table; keeps the stop light's hands played and hands correct
/// for the pay table in force, in PlayerPrefs, and answers RequestStopLightStats with the counts and the
/// percentage.
/// </summary>
public class StopLightStatsBehaviour : MonoBehaviour
{
	public static StopLightStatsBehaviour Instance;
	public static int GM;
	public static int HandsPlayed;
	public static int HandsCorrect;

	protected string UniqueHandsPlayedVariableName = "HandsPlayed";
	protected string UniqueHandsCorrectVariableName = "HandsCorrect";

	/// <summary>
	/// A hand is counted at its first rating only; repeats before its draw ends are not.
	/// </summary>
	bool bHandRated = false;
	EvalManagerBehaviour.HandResultType EvaluatedResult;

	protected virtual void Awake()
	{
		Instance = this;
		GM = StopLightBinding.CreateGameManager();
	}

	void OnEnable()
	{
		Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, NewPayTableSet);
		Messenger<float>.AddListener(MessengerMessageType.RequestStopLightStats, StatsRequested);
		Messenger<StopLightScenario>.AddListener(MessengerMessageType.VerifyStopLightScenario, Rate);
		Messenger<float>.AddListener(MessengerMessageType.ResetStopLightAttempts, HandDrawn);
	}

	void OnDisable()
	{
		Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, NewPayTableSet);
		Messenger<float>.RemoveListener(MessengerMessageType.RequestStopLightStats, StatsRequested);
		Messenger<StopLightScenario>.RemoveListener(MessengerMessageType.VerifyStopLightScenario, Rate);
		Messenger<float>.RemoveListener(MessengerMessageType.ResetStopLightAttempts, HandDrawn);
	}

	void HandDrawn(float f)
	{
		bHandRated = false;
	}

	/// <summary>
	/// Green (1) for a best hold, yellow (2) when it falls short by less than a twentieth of a coin per
	/// coin bet, red (3) otherwise; the best hold goes back for the mini cards.
	/// </summary>
	void Rate(StopLightScenario S)
	{
		PayTableBehaviour P = GameStateManagerBehaviour.GetPayTable();
		if (S.GetUseBonus() && P.bUseBonusPaytable)
		{
			P = P.BonusPaytable;
		}
		List<EvaluationTableEntry> Table = EvalManagerBehaviour.GetEvaluationTableForPayTable(P);
		int Bet = BettingSystem.GetInstance().GetCurrentBet(0);
		int[] Wilds = BettingSystem.GetInstance().UsesWildcards() ? new int[4]{ 0, 13, 26, 39 } : new int[1]{ -1 };
		bool[] BestHolds = new bool[5];
		double Shortfall = StopLightBinding.RateHold(GM, S.GetCards(), S.GetCardsHeld(), C => Pay(C, Wilds, Table, P, Bet), BestHolds) / Bet;
		int iResult = Shortfall < 0.000001 ? 1 : (Shortfall < 0.05 ? 2 : 3);

		if (!bHandRated)
		{
			bHandRated = true;
			HandsPlayed++;
			if (iResult == 1)
			{
				HandsCorrect++;
			}
			PlayerPrefs.SetInt(UniqueHandsPlayedVariableName, HandsPlayed);
			PlayerPrefs.SetInt(UniqueHandsCorrectVariableName, HandsCorrect);
			StatsRequested(0);
		}

		S.SetHolds(BestHolds);
		S.ShowHolds(BestHolds);
		S.Return(iResult);
	}

	/// <summary>
	/// The pay of a final hand: the first category of the table that the evaluator finds in it.
	/// </summary>
	int Pay(int[] Cards, int[] Wilds, List<EvaluationTableEntry> Table, PayTableBehaviour P, int Bet)
	{
		foreach (EvaluationTableEntry E in Table)
		{
			EvaluatedResult = EvalManagerBehaviour.HandResultType.Nothing;
			SpecificEvaluationHand H = new SpecificEvaluationHand(Cards, Wilds, CollectResult, 0, E.Result);
			Messenger<SpecificEvaluationHand>.Broadcast(MessengerMessageType.EvaluateSpecificPaycat, H);
			if (EvaluatedResult == E.Result)
			{
				return P.CalculateWinnings(E.Result, Bet);
			}
		}
		return 0;
	}

	void CollectResult(EvalManagerBehaviour.HandResultType R)
	{
		EvaluatedResult = R;
	}

	protected virtual void NewPayTableSet(PayTableBehaviour P)
	{
		UniqueHandsPlayedVariableName = P.GetFamily() + "_HandsPlayed";
		UniqueHandsCorrectVariableName = P.GetFamily() + "_HandsCorrect";
		HandsPlayed = PlayerPrefs.GetInt(UniqueHandsPlayedVariableName);
		HandsCorrect = PlayerPrefs.GetInt(UniqueHandsCorrectVariableName);
		StatsRequested(0);
	}

	protected void StatsRequested(float f)
	{
		Messenger<int>.Broadcast(MessengerMessageType.DisplayStopLightHandsPlayed, HandsPlayed);
		Messenger<int>.Broadcast(MessengerMessageType.DisplayStopLightHandsCorrect, HandsCorrect);
		Messenger<int>.Broadcast(MessengerMessageType.DisplayStopLightCorrectPercentage, HandsPlayed == 0 ? 0 : HandsCorrect * 100 / HandsPlayed);
	}

	public static void Reset()
	{
		HandsPlayed = 0;
		HandsCorrect = 0;
		if (Instance != null)
		{
			PlayerPrefs.SetInt(Instance.UniqueHandsPlayedVariableName, 0);
			PlayerPrefs.SetInt(Instance.UniqueHandsCorrectVariableName, 0);
			Instance.StatsRequested(0);
		}
	}
}
