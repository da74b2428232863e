/*
 * Plays the nine-line Spin poker scenes (tablet, phone, pocket and the three-game TripleSpin) by
 * tapping buttons and waiting out reel animations. The tests check line selection, per-line
 * stakes, reel spinning and stopping, holds shared across rows, and line payouts. Each test opens
 * its scene through Start, which calls Player.Reset first. Bought also buys, and Pick fixes the
 * dealt cards so payouts can be predicted. Each game's three rows are consecutive DealingSystem
 * hands, so LineWins reads game g's nine line winnings from hand 3 × g.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using RT = EvalManagerBehaviour.HandResultType;
using GS = GameStateBehaviour.GameStateType;
using static Play;

public class SpinTests
{
	// Player.Reset first: the last test's objects put their cards back and shuffle as they go.
	static void Start(string scene = "Spin_Root") { Player.Reset(); Open(scene); }
	/// <summary>
	/// Same as Start, then buys, for tests that need the paying or TripleSpin features.
	/// </summary>
	static void Bought(string scene = "Spin_Root") { Start(scene); Buy(); }
	// The Deal button takes turns with its flashing "Play 9 Lines" copy; a player taps the one on show.
	static void Deal() { Tap(Shown("DealButton") ? "DealButton" : "DealFlashButton"); }
	/// <summary>
	/// The Stop tap halts the reels at once, so the deal completes without waiting for the reels to
	/// stop themselves.
	/// </summary>
	static void DealAndStop() { Deal(); Shell.Wait(1f); Tap("StopButton"); }
	static void Hold(params int[] cards) { foreach (int c in cards) Tap("Hand0/Card" + c); }
	/// <summary>
	/// Rows 0 to 2 are the three rows of the first game; TripleSpin adds rows 3 to 8 for its other
	/// games.
	/// </summary>
	static Hand Row(int h) { return Play.Find<DealingSystem>().Hands[h]; }
	/// <summary>
	/// GetWinnings is called for line indices 0 to 8 on the game's first row; for example, game 1
	/// reads hand 3.
	/// </summary>
	static int[] LineWins(int game = 0) { return Enumerable.Range(0, 9).Select(((LineGame)Row(3 * game)).GetWinnings).ToArray(); }
	static int TotalBet { get { return GameStateManagerBehaviour.GetTotalBet(); } }
	/// <summary>
	/// True while any reel controller reports it is still moving.
	/// </summary>
	static bool Spinning { get { return Object.FindObjectsOfType<SpinReelController>().Any(r => r.isMoving()); } }
	/// <summary>
	/// The four kings sit around TwoClubs at position 2, so holding 0, 1, 3 and 4 keeps all four.
	/// </summary>
	static readonly string[] Kings = { "KingSpades", "KingHearts", "TwoClubs", "KingClubs", "KingDiamonds" };
	/// <summary>
	/// Five different ranks, mixed suits and no straight, so held as dealt this hand wins nothing.
	/// </summary>
	static readonly string[] Nothing = { "TwoClubs", "FiveDiamonds", "SevenHearts", "NineSpades", "JackClubs" };

	[Fact]
	public void SelectLinesBetsOneLineMoreATapUpToNineThenOneAgain()
	{
		Start();
		Tap("SelectLinesButton", "SelectLinesButton");
		Assert.Equal("3", Text("SelectLinesLabel"));
		Assert.Equal(new[] { 1, 1, 1, 0 }, Enumerable.Range(0, 4).Select(l => BettingSystem.GetInstance().GetCurrentBet(0, l)).ToArray());
		Assert.NotNull(GameObject.Find("Hand0/Line3"));
		Assert.Null(GameObject.Find("Hand0/Line4"));
		Assert.Equal(3, TotalBet);
		// Six more taps take three lines to nine; the next tap wraps back to one.
		for (int i = 0; i < 6; i++) Tap("SelectLinesButton");
		Assert.Equal(9, TotalBet);
		Tap("SelectLinesButton");
		Assert.Equal("1", Text("SelectLinesLabel"));
		Assert.Equal(1, TotalBet);
		Play.NoErrors();
	}

	[Fact]
	public void BetPerLineStakesEveryBetLineUpToFiveThenOneAndTheDealChargesEachLine()
	{
		Start();
		// One Select Lines tap gives two lines, and four Bet Per Line taps take the stake from 1
		// to 5.
		Tap("SelectLinesButton", "BetPerLineButton", "BetPerLineButton", "BetPerLineButton", "BetPerLineButton");
		Assert.Equal("5", Text("BetPerLineLabel"));
		// The stake wraps from 5 to 1, and two more taps make it 3: 2 lines × 3 = 6 bet.
		Tap("BetPerLineButton", "BetPerLineButton", "BetPerLineButton");
		Assert.Equal(new[] { "3", "3" }, new[] { Text("Hand0/BetLeft1"), Text("Hand0/BetRight2") });
		Assert.Equal(6, TotalBet);
		Deal();
		Assert.Equal(GS.Dealing, State);
		Assert.Equal(10000 - 6, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void BetMaxBetsNineLinesAtFiveAndDeals()
	{
		Start();
		Tap("BetMaxButton");
		Assert.Equal(GS.Dealing, State);
		Assert.Equal(new[] { "9", "5" }, new[] { Text("SelectLinesLabel"), Text("BetPerLineLabel") });
		// Bet Max bets 9 lines × 5 coins = 45 and deals straight away.
		Assert.Equal(10000 - 45, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void ThePhoneGameStartsAtTheMaximumBet()
	{
		Start("iPhoneSpin_Root");
		// The phone scene opens already at the 45-coin maximum, with no tap needed.
		Assert.Equal(45, TotalBet);
		Deal();
		Assert.Equal(10000 - 45, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void ThePocketGameIsReachedFromThePhoneMenuAndPlays()
	{
		Pocket.Start(game: "iPhoneSpin");
		Assert.Equal("PocketSpin_Root", Application.loadedLevelName);
		Assert.Equal(45, TotalBet);
		DealAndStop();
		Tap("DrawButton");
		// Nine seconds cover the free reels respinning and stopping by themselves.
		Shell.Wait(9f);
		Assert.Equal(GS.WaitingForDeal, State);
		Assert.All(Enumerable.Range(0, 3), h => Assert.All(Row(h).Cards, c => Assert.NotNull(c)));
		Play.NoErrors();
	}

	[Fact]
	public void DealSpinsTheReelsAndStopHaltsThemAtOnce()
	{
		Start();
		Deal();
		Shell.Wait(1f);
		Assert.True(Spinning);
		Assert.Equal(GS.Dealing, State);
		Tap("StopButton");
		Assert.False(Spinning);
		Assert.Equal(GS.WaitingForDraw, State);
		Assert.All(Row(0).Cards, c => Assert.NotNull(c));
		Play.NoErrors();
	}

	[Fact]
	public void TappingACardOfAnyRowHoldsOrFreesItsReelInAllThreeRows()
	{
		Start();
		DealAndStop();
		// Hand2/Card4 holds reel 4 and Hand1/Card4 frees it again, so only reels 0 and 2 end up
		// held.
		Tap("Hand0/Card0", "Hand1/Card2", "Hand2/Card4", "Hand1/Card4");
		for (int h = 0; h < 3; h++)
		{
			Assert.Equal(new[] { true, false, true, false, false }, Row(h).Cards.Select(c => c.IsHeld()).ToArray());
			Assert.Equal(Row(0).Cards[2].ToString(), Row(h).Cards[2].ToString());
		}
		Assert.True(Shown("Hand0/Held2"));
		Assert.False(Shown("Hand0/Held4"));
		Play.NoErrors();
	}

	[Fact]
	public void DrawRespinsTheFreeReelsWhichStopThemselvesAroundTheHeldCards()
	{
		Start();
		DealAndStop();
		string[] dealt = Row(0).Cards.Select(c => c.ToString()).ToArray();
		Hold(1, 3);
		Tap("DrawButton");
		Shell.Wait(1f);
		Assert.True(Spinning);
		Shell.Wait(8f);
		Assert.False(Spinning);
		Assert.Equal(GS.WaitingForDeal, State);
		string[] shown = Enumerable.Range(0, 3).SelectMany(h => Row(h).Cards).Select(c => c.ToString()).ToArray();
		// Held reels 1 and 3 keep their dealt cards in all three rows.
		Assert.All(Enumerable.Range(0, 3), h => Assert.Equal(new[] { dealt[1], dealt[3] }, new[] { Row(h).Cards[1].ToString(), Row(h).Cards[3].ToString() }));
		// 3 rows × 5 = 15 cards are shown; reels 1 and 3 repeat one card across three rows, 4
		// repeats in all, which leaves 11 distinct cards.
		Assert.Equal(11, shown.Distinct().Count());
		// Cards dealt on freed reels are not drawn again in any row.
		Assert.Empty(shown.Intersect(new[] { dealt[0], dealt[2], dealt[4] }));
		Play.NoErrors();
	}

	[Fact]
	public void EveryBetLineIsPaidAtItsBetAndShownAsItPays()
	{
		Bought();
		// Three lines at two coins a line make a six-coin bet.
		Tap("SelectLinesButton", "SelectLinesButton", "BetPerLineButton");
		Pick(Kings);
		DealAndStop();
		Hold(0, 1, 3, 4);
		Tap("DrawButton");
		// A line's message shows only while that line pays, so the text is sampled every half
		// second for 12 s.
		var messages = Enumerable.Range(0, 24).Select(i => { Shell.Wait(0.5f); return Text("Hand0/HandWinMessage"); }).ToList();
		// Each of the three bet lines pays 50 for four kings at two coins: 10000 − 6 + 150.
		Assert.Equal(new[] { 50, 50, 50, 0, 0, 0, 0, 0, 0 }, LineWins());
		Assert.Equal(RT.FourOfAKind, ((LineGame)Row(0)).GetResult(2));
		Assert.Contains("4 of a Kind PAYS 50", messages);
		Assert.Equal("50", Text("Hand0/PayBox3/PayBoxPays"));
		Assert.Equal(10000 - 6 + 150, Cash);
		Assert.Equal("Game Pays 150", Text("GamePaysLabel"));
		Play.NoErrors();
	}

	[Fact]
	public void ALosingRoundPaysNothingAndEndsReadyToDealAgain()
	{
		Bought();
		Pick(Nothing);
		DealAndStop();
		Hold(0, 1, 2, 3, 4);
		Tap("DrawButton");
		Shell.Wait(0.5f);
		Assert.Equal(GS.WaitingForDeal, State);
		Assert.All(LineWins(), w => Assert.Equal(0, w));
		// The default bet after buying is one coin, so the loss costs exactly 1.
		Assert.Equal(10000 - 1, Cash);
		Deal();
		Assert.Equal(GS.Dealing, State);
		Play.NoErrors();
	}

	[Fact]
	public void TurboDealsAndDrawsAtOnceWithoutSpinning()
	{
		Start();
		Tap("TurboButton");
		Deal();
		// With turbo on, the deal reaches WaitingForDraw at once, with no reels moving and no Stop
		// button.
		Assert.Equal(GS.WaitingForDraw, State);
		Assert.False(Spinning);
		Assert.False(Shown("StopButton"));
		Tap("DrawButton");
		// The draw ends in CollectWinnings or WaitingForDeal, depending on whether the hand won.
		Assert.Contains(State, new[] { GS.CollectWinnings, GS.WaitingForDeal });
		Assert.All(Enumerable.Range(0, 3), h => Assert.All(Row(h).Cards, c => Assert.NotNull(c)));
		Play.NoErrors();
	}

	[Fact]
	public void TripleSpinPlaysOneToThreeGamesAndChargesTheChosenOnes()
	{
		Start("TripleSpin_Root");
		// Games two and three are blacked out until chosen.
		Assert.True(Shown("GameTwoBlackout") && Shown("GameThreeBlackout"));
		Tap("SelectGamesButton");
		Assert.Equal("2", Text("SelectGamesLabel"));
		Assert.False(Shown("GameTwoBlackout"));
		Assert.True(Shown("GameThreeBlackout"));
		Tap("SelectGamesButton");
		Assert.False(Shown("GameThreeBlackout"));
		// A third tap wraps from three games back to one.
		Tap("SelectGamesButton");
		Assert.Equal("1", Text("SelectGamesLabel"));
		Assert.True(Shown("GameTwoBlackout") && Shown("GameThreeBlackout"));
		Tap("SelectGamesButton", "SelectLinesButton");
		// After the next taps, 2 games × 2 lines × 1 coin = 4 are bet.
		Assert.Equal(4, TotalBet);
		Deal();
		Assert.Equal(10000 - 4, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void TripleSpinStacksTheWinsOfEveryGameInPayBoxesWithTheirCounts()
	{
		Bought("TripleSpin_Root");
		Tap("SelectGamesButton", "SelectGamesButton", "SelectLinesButton");
		Pick(Kings);
		DealAndStop();
		Hold(0, 1, 3, 4);
		Tap("DrawButton");
		Shell.Wait(14f);
		TripleSpinPayBox box = Object.FindObjectsOfType<TripleSpinPayBox>().Single();
		// One pay box stacks all six wins (3 games × 2 lines) of 25 each, and 6 × 25 = 150 is
		// paid.
		Assert.Equal(new[] { "6", "25", "4 OF A KIND" }, new[] { box.HandCountLabel.Text, box.HandPaysLabel.Text, box.HandTypeLabel.Text });
		Assert.All(new[] { 0, 1, 2 }, g => Assert.Equal(new[] { 25, 25 }, LineWins(g).Take(2)));
		Assert.Equal(10000 - 6 + 150, Cash);
		Assert.Equal(GS.WaitingForDeal, State);
		Play.NoErrors();
	}

	[Fact]
	public void TripleSpinStartsTheNextRoundAfterAWinAndAfterALoss()
	{
		Bought("TripleSpin_Root");
		Tap("SelectGamesButton", "SelectGamesButton");
		foreach (string[] hand in new[] { Kings, Nothing })
		{
			Pick(hand);
			DealAndStop();
			Hold(0, 1, 2, 3, 4);
			Tap("DrawButton");
			Shell.Wait(5f);
			Assert.Equal(GS.WaitingForDeal, State);
		}
		// Each round bets 3 games × 1 line × 1 coin = 3, and the kings round pays 3 × 25 = 75.
		Assert.Equal(10000 - 3 + 75 - 3, Cash);
		Deal();
		Assert.Equal(GS.Dealing, State);
		Play.NoErrors();
	}

	[Fact]
	public void TripleSpinPaysARoyalDealtOnTheDealOnEveryLineAndReleasesTheRound()
	{
		Bought("TripleSpin_Root");
		Tap("SelectGamesButton", "SelectGamesButton");
		Pick("AceSpades", "KingSpades", "QueenSpades", "JackSpades", "TenSpades");
		DealAndStop();
		// No Draw tap follows: the round must settle and free itself by itself, paying 3 lines ×
		// 250.
		Shell.Wait(9f);
		Assert.Equal("3", Object.FindObjectsOfType<TripleSpinPayBox>().Single().HandCountLabel.Text);
		Assert.Equal(10000 - 3 + 3 * 250, Cash);
		Assert.Equal(GS.WaitingForDeal, State);
		Deal();
		Assert.Equal(GS.Dealing, State);
		Play.NoErrors();
	}
}
