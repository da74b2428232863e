/*
 * Plays Keno_Root from its keno board: marking, quick pick, erase, the keno bet and its pay table,
 * the ten-ball deal and ten-ball draw, pays, see pays and balls fixed on the pick screen. Open
 * bets every hand at the maximum, picks a keno bet and opens the keno screen, so each round costs
 * 15 plus that keno bet. Pick fixes the coming balls and cards through the pick screen. Balls
 * reads whichever ball labels are on screen. Spots taps the big board, and the asserts read
 * KenoManager and the sprites shown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using GS = GameStateBehaviour.GameStateType;
using static Play;

public class KenoTests
{
	static KenoManager Km { get { return Play.Find<KenoManager>(); } }
	static void Spots(params int[] spots) { foreach (int s in spots) Tap("Spot" + s); }
	/// <summary>
	/// Counts only visible clones of the prefab, so hidden marks do not count.
	/// </summary>
	static int Shown(string prefab) { return Object.FindObjectsOfType<PackedSprite>().Count(s => s.name == prefab + "(Clone)" && !s.IsHidden()); }
	/// <summary>
	/// Missing labels are skipped, so the length is the number of balls drawn so far.
	/// </summary>
	static string[] Balls() { return Enumerable.Range(0, 20).Select(i => GameObject.Find("BallText" + i)).Where(g => g != null).Select(g => g.GetComponent<SpriteText>().Text).ToArray(); }

	/// <summary>Every hand at the maximum (Bet All Hands five times), the keno bet, then the keno screen from the mini board.</summary>
	static void Open(int kenoBet = 5)
	{
		Play.Start("Keno_Root");
		Shell.Wait(0.3f);
		Buy();
		for (int i = 0; i < 5; i++) Tap("BetAllHandsButton");
		Tap("KenoBet" + kenoBet + "Button", "OpenKenoButton");
	}

	/// <summary>On the pick screen: the balls (arrows to each number, then the ball button), then five cards or Return.</summary>
	static void Pick(int[] balls, params string[] cards)
	{
		Tap("PickButton");
		// The ball cursor starts at 1 and is not reset between balls.
		int at = 1;
		foreach (int b in balls)
		{
			// Steps right with wrap-around: from 80, 80 % 80 + 1 is 1. For balls {1, 2}, ball 1
			// needs no step and ball 2 one step.
			for (; at != b; at = at % 80 + 1) Tap("PickBallRight");
			Tap("PickBall");
		}
		// With no cards, PickReturn leaves the pick screen with only the balls fixed.
		Tap(cards.Length > 0 ? cards.Select(c => "Pick" + c).ToArray() : new[] { "PickReturn" });
	}

	[Fact]
	public void MarksOnTheBigBoardShowOnTheMiniBoard()
	{
		Open();
		Assert.Equal("MARK 2 TO 10 SPOTS", Text("KenoPrompt"));
		Spots(1, 40, 80);
		Assert.Equal(3, Km.marked);
		Assert.Equal(3, Shown("Marked"));
		// Two or more marks let a deal go ahead, and the prompt says so.
		Assert.Equal("MARK 2 TO 10 SPOTS OR PRESS DEAL", Text("KenoPrompt"));
		// Tapping 40 again unmarks it, leaving 1 and 80.
		Spots(40);
		Tap("ShowPokerButton");
		Assert.Equal(2, Km.marked);
		Assert.Equal(2, Shown("MiniMarked"));
		Assert.Equal("2", Text("KenoMarks"));
		Play.NoErrors();
	}

	[Fact]
	public void QuickPickMarksAsManyAgainAndCanPickEverySpot()
	{
		Open();
		var seen = new HashSet<int>();
		PublicCallback<int> mark = b => seen.Add(b);
		// The listener records each ball marked by any message, so the set shows every spot quick
		// pick has reached.
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoMarkBall, mark);
		Spots(1, 2, 3);
		for (int i = 0; i < 150; i++) Tap("QuickPickButton");
		// Removed before the asserts so later marks do not add to the set.
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoMarkBall, mark);
		// Quick pick marks as many spots as were marked, three, each press.
		Assert.Equal(3, Km.marked);
		Assert.Equal(3, Shown("Marked"));
		// Across 150 presses every spot from 1 to 80 came up.
		Assert.Equal(Enumerable.Range(1, 80), seen.OrderBy(b => b));
		Play.NoErrors();
	}

	[Fact]
	public void EraseClearsTheMarks()
	{
		Open();
		Spots(5, 6, 7);
		Tap("EraseButton");
		Assert.Equal(0, Km.marked);
		Assert.Equal(0, Shown("Marked"));
		Assert.Equal("MARK 2 TO 10 SPOTS", Text("KenoPrompt"));
		// With no marks, Erase hides itself.
		Assert.True(GameObject.Find("EraseButton").GetComponent<UIButton>().IsHidden());
		Play.NoErrors();
	}

	[Fact]
	public void TheKenoBetSetsItsPayTableAndTheBetLabel()
	{
		Open(10);
		Spots(Enumerable.Range(1, 10).ToArray());
		Assert.Equal(10, Km.kenoBet);
		// The label shows the 15 poker coins and the keno bet apart.
		Assert.Equal("Bet 15 + 10", Text("BetLabel"));
		Assert.Equal(new[] { "10", "100000", "7x" }, new[] { "Hits", "Pay", "Multiplier" }.Select(l => Text("KenoScreenPaysLine5" + l)));
		Assert.True(GameObject.Find("KenoPanelPaysLine5Hits").GetComponent<SpriteText>().IsHidden());
		Tap("KenoBet5Button");
		Assert.Equal(5, Km.kenoBet);
		Assert.Equal("Bet 15 + 5", Text("BetLabel"));
		// At a keno bet of 5 the same line pays 50000.
		Assert.Equal("50000", Text("KenoScreenPaysLine5Pay"));
		Play.NoErrors();
	}

	[Fact]
	public void DealDrawsTenBallsAndTheDrawTenMore()
	{
		Open();
		Spots(1, 2);
		Tap("DealButton");
		Shell.Wait(5);
		Assert.Equal(GS.WaitingForDraw, State);
		// 15 for the poker hands and 5 for the keno bet.
		Assert.Equal(10000 - 15 - 5, Cash);
		Assert.Equal(10, Balls().Length);
		Tap("Hand0/Card0", "DrawButton");
		// Until all 20 balls are out, the round must not reach WaitingForDeal.
		for (int i = 0; i < 40 && Balls().Length < 20; i++) { Assert.NotEqual(GS.WaitingForDeal, State); Shell.Wait(0.25f); }
		Shell.Wait(3);
		Assert.Equal(GS.WaitingForDeal, State);
		Assert.Equal(20, Balls().Distinct().Count());
		// Every hand starts from hand 0's held first card.
		Assert.All(DealingSystem.GetInstance().Hands, h => Assert.Equal(DealingSystem.GetInstance().Hands[0].GetCard(0).ToString(), h.GetCard(0).ToString()));
		Play.NoErrors();
	}

	[Fact]
	public void HitsPayTheKenoTableAndMultiplyThePokerWins()
	{
		Open();
		Spots(1, 2, 3, 4, 5);
		// Balls 1 to 5 match the five marks, so all five hit. The cards deal four aces.
		Pick(new[] { 1, 2, 3, 4, 5 }, "AceClubs", "AceDiamonds", "AceHearts", "AceSpades", "KingClubs");
		Tap("DealButton");
		Shell.Wait(5);
		Tap("Hand0/Card0", "Hand0/Card1", "Hand0/Card2", "Hand0/Card3", "Hand0/Card4", "DrawButton");
		Shell.Wait(8);
		Assert.Equal(GS.WaitingForDeal, State);
		Assert.Equal("5", Text("KenoHits"));
		// Hand 2 shows its 125 times the multiplier 4.
		Assert.Equal("4 x 125 = 500", Text("Hand2/Win"));
		// The labels show 1500 + 4050 = 5550.
		Assert.Equal(new[] { "1500", "+", "4050", "=", "5550" }, Enumerable.Range(0, 5).Select(i => Text("KenoWinAmount" + i)));
		// 20 out, 5550 back.
		Assert.Equal(10000 - 20 + 5550, Cash);
		Assert.False(GameObject.Find("KenoPanelPaysLine2HitLight").GetComponent<PackedSprite>().IsHidden());
		Play.NoErrors();
	}

	[Theory, InlineData(false), InlineData(true)]
	public void ADealtRoyalDrawsAllTwentyBallsAtOnce(bool turbo)
	{
		Open();
		if (turbo) Tap("TurboButton");
		Spots(1, 2);
		Pick(new[] { 1, 2 }, "AceSpades", "KingSpades", "QueenSpades", "JackSpades", "TenSpades");
		Tap("DealButton");
		// For ten seconds the round never waits for a draw, so all 20 balls come without one.
		for (int i = 0; i < 40; i++) { Shell.Wait(0.25f); Assert.NotEqual(GS.WaitingForDraw, State); }
		Assert.Equal(GS.WaitingForDeal, State);
		Assert.Equal(20, Balls().Length);
		// Two hits on two spots pay 75 and a multiplier of 2 on each of the three hands' 4000:
		// 24000 + 75.
		Assert.Equal(10000 - 20 + 3 * 4000 * 2 + 75, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void SeePaysTurnsToTheKenoPaysOfEachBet()
	{
		Open();
		Tap("ShowPokerButton", "SeePaysButton", "SeePaysNext");
		Assert.Equal("KENO PAYS AND POKER MULTIPLIERS", Text("SeePaysTitle"));
		Assert.Equal("10 SPOTS: 5 HITS 25 2X  6 HITS 120 3X  7 HITS 710 4X  8 HITS 5000 5X  9 HITS 22500 6X  10 HITS 50000 7X", Text("Keno5Mark10"));
		// The total is 15 plus the keno bet: 20 here and 25 after BetUp.
		Assert.Equal("20", Text("KenoTotalBet"));
		Tap("SeePaysBetUp");
		// Going up to a keno bet of 10 removes the rows of the bet of 5.
		Assert.Null(GameObject.Find("Keno5Mark10"));
		Assert.Equal("2 SPOTS: 2 HITS 150 2X", Text("Keno10Mark2"));
		Assert.Equal("25", Text("KenoTotalBet"));
		Tap("SeePaysPrev");
		Assert.Equal("POKER PAYS", Text("SeePaysTitle"));
		// Back on the poker page, the keno rows are gone.
		Assert.Null(GameObject.Find("KenoBets"));
		Play.NoErrors();
	}

	[Fact]
	public void ThePickScreensBallsAreDrawnFirst()
	{
		Open();
		Spots(7, 9);
		// Left from ball 1 wraps to 80.
		Tap("ShowPokerButton", "PickButton", "PickBallLeft", "PickBall");
		// From 80, seven right taps pass 1 to reach 7.
		for (int i = 0; i < 7; i++) Tap("PickBallRight");
		Tap("PickBall");
		Assert.Equal("Balls Picked: 80 7 ", Text("PickedBalls"));
		Tap("PickReturn", "DealButton");
		Shell.Wait(5);
		// The picked balls are drawn first, in the order picked.
		Assert.Equal(new[] { "80", "7" }, Balls().Take(2));
		// Of the picked balls only 7 is marked, so the hits count the drawn 7 and 9 only.
		Assert.Equal(Balls().Count(b => b == "7" || b == "9").ToString(), Text("KenoHits"));
		Play.NoErrors();
	}
}
