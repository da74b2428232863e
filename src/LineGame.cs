using UnityEngine;

/// <summary>
/// The centre hand of a spin game. With the two dummy hands after it (the row above, then the row
/// below) it shows three rows of five reels, and it owns the nine pay lines across them: after the
/// draw each bet line is evaluated and paid at its own bet, the winning lines are announced with the
/// cards that make them, and a tap on a card of the upper or lower row holds that reel.
/// </summary>
public class LineGame : Hand
{
	// For each line, the row of its card on each reel: 0 this hand, 1 the row above, 2 the row below.
	static readonly int[,] LineRows = new int[,] {
		{0,0,0,0,0}, {1,1,1,1,1}, {2,2,2,2,2}, {1,0,2,0,1}, {2,0,1,0,2},
		{1,1,0,2,2}, {2,2,0,1,1}, {0,1,1,1,0}, {0,2,2,2,0} };

	int[] LineWinnings = new int[9];
	EvalManagerBehaviour.HandResultType[] LineResults = new EvalManagerBehaviour.HandResultType[9];
	EvalManagerBehaviour.HandResultType LineResult;

	public void Card1Clicked() { RowCardClicked(0); }
	public void Card2Clicked() { RowCardClicked(1); }
	public void Card3Clicked() { RowCardClicked(2); }
	public void Card4Clicked() { RowCardClicked(3); }
	public void Card5Clicked() { RowCardClicked(4); }

	void RowCardClicked(int i)
	{
		if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDraw)
			Click(i);
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.FinalCardDrawn, EvaluateLines);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.EvaluationsBegin, EvaluateDealtLines);
	}

	protected override void OnDisable()
	{
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.FinalCardDrawn, EvaluateLines);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.EvaluationsBegin, EvaluateDealtLines);
		base.OnDisable();
	}

	/// <summary>
	/// A royal dealt skips the draw, so no final card is drawn: its lines are evaluated when its pay
	/// begins (a draw begins its evaluations too, while Drawing, before any card is in).
	/// </summary>
	void EvaluateDealtLines(bool b)
	{
		if (GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.Drawing)
			EvaluateLines(b);
	}

	/// <summary>
	/// The deal is evaluated as a plain hand (the centre row). The lines are evaluated when the last
	/// card of the draw is in, so every game's lines are reported together, before the winnings are
	/// collected.
	/// </summary>
	protected override void EvaluateMe(int ind)
	{
		if (GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.Drawing)
			base.EvaluateMe(ind);
	}

	void EvaluateLines(bool b)
	{
		if (HandIndex >= BettingSystem.GetInstance().GetHandsToDrawTo())
			return;
		DealingSystem DS = DealingSystem.GetInstance();
		Hand[] Rows = new Hand[] { this, DS.Hands[HandIndex + 1], DS.Hands[HandIndex + 2] };
		bool bWild = BettingSystem.GetInstance().UsesWildcards();

		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.SpinHandAnalyzeBegin, HandIndex);
		Winnings = 0;
		Result = EvalManagerBehaviour.HandResultType.Nothing;
		for (int iLine = 0; iLine < LineWinnings.Length; iLine++)
		{
			SetLineHandWin(iLine, 0);
			LineResults[iLine] = EvalManagerBehaviour.HandResultType.Nothing;
			int iBet = BettingSystem.GetInstance().GetCurrentBet(HandIndex, iLine);
			if (iBet <= 0)
				continue;

			Card[] LineCards = new Card[5];
			int[] EvalCards = new int[5];
			bool[] Wilds = new bool[5];
			for (int c = 0; c < 5; c++)
			{
				LineCards[c] = Rows[LineRows[iLine, c]].Cards[c];
				EvalCards[c] = LineCards[c].ToEval();
				Wilds[c] = bWild && LineCards[c].GetValue() == Card.Value.Two;
			}
			LineResult = EvalManagerBehaviour.HandResultType.Nothing;
			Messenger<EvaluationHand>.Broadcast(MessengerMessageType.EvaluateThisHand, new EvaluationHand(EvalCards, bWild ? DeuceWildcards : NullWildcards, ReceiveLineEvaluation, HandIndex));
			int iWin = LineResult == EvalManagerBehaviour.HandResultType.Nothing ? 0 : GameStateManagerBehaviour.CollectWinnings(LineResult, iBet, HandIndex, true);
			if (iWin <= 0)
			{
				PublicMessenger<int>.Broadcast(PublicMessengerMessageType.SpinNoWins, iLine);
				continue;
			}

			LineResults[iLine] = LineResult;
			SetLineHandWin(iLine, iWin);
			Winnings += iWin;
			if (LineResult < Result)
				Result = LineResult;

			HandMask Mask = new HandMask();
			Mask.iHandIndex = HandIndex;
			Mask.iLine = iLine;
			Mask.iWinnings = iWin;
			Mask.result = LineResult;
			Mask.Cards = HandAnalyzer.GetCardResultMask(LineCards, Wilds, LineResult);
			((LineHandInterfaceBehaviour)Interface).ShowFinalEvaluation(LineResult, iLine);
			PublicMessenger<HandMask>.Broadcast(PublicMessengerMessageType.SpinHandAnalyze, Mask);
		}
	}

	void ReceiveLineEvaluation(EvalManagerBehaviour.HandResultType rResult)
	{
		LineResult = rResult;
	}

	public override int GetWinnings(int iLine)
	{
		return LineWinnings[iLine];
	}

	public override EvalManagerBehaviour.HandResultType GetResult(int iLine)
	{
		return LineResults[iLine];
	}

	public override void SetLineHandWin(int iLine, int iWin)
	{
		LineWinnings[iLine] = iWin;
	}
}
