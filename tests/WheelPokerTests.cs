/*
 * Drives the Wheel Poker and Build a Wheel scenes through their buttons, and checks bets with
 * their bonus coins, holds, draws, wheel spins and prize payouts. Lit counts an object as lit only
 * when it exists and its renderer is on, which is how the tests wait for spin buttons and wheels.
 * Bets reads the first three hands' bets including the bonus part. The BuildAWheel helper opens,
 * buys, picks cards and Bet-Maxes a Build a Wheel round. SpinAFullWheel builds on it to measure
 * one wheel payout.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class WheelPokerTests
{
	/// <summary>
	/// A missing object reads as not lit instead of failing.
	/// </summary>
	static bool Lit(string name) { GameObject go = GameObject.Find(name); return go != null && go.renderer.enabled; }
	static int[] Bets() { return Enumerable.Range(0, 3).Select(i => BettingSystem.GetInstance().GetCurrentBetIncludingBonus(i)).ToArray(); }
	static void Hold(params int[] cards) { foreach (int c in cards) Tap("Hand0/Card" + c); }

	[Fact]
	public void WheelPokerBetsOneAllHandsAndMaxWithTheWheelCredit()
	{
		Open("WheelPoker_Root");
		Tap("BetOneButton", "BetOneButton");
		// Bet One fills hands in turn, giving 1, 1, 0, and Bet All Hands adds one to each, giving
		// 2, 2, 1.
		Assert.Equal(new[] { 1, 1, 0 }, Bets());
		Tap("BetAllHandsButton");
		Assert.Equal(new[] { 2, 2, 1 }, Bets());
		Tap("BetMaxButton");
		// Bet Max counts 6 per hand including the wheel coin, while the plain bet is 5. It charges
		// 3 × 6 = 18.
		Assert.Equal(new[] { 6, 6, 6 }, Bets());
		Assert.Equal(5, BettingSystem.GetInstance().GetCurrentBet(0));
		Assert.Equal(10000 - 18, Cash);
		Shell.Wait(2.5f);
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDraw, State);
		Play.NoErrors();
	}

	[Fact]
	public void WheelPokerDealsTheFirstHandAndShowsItsResult()
	{
		Open("WheelPoker_Root"); Buy();
		Tap("BetAllHandsButton");
		Pick("QueenSpades", "QueenHearts", "TwoClubs", "FiveDiamonds", "NineHearts");
		Tap("DealButton");
		Shell.Wait(2.5f);
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDraw, State);
		Assert.Equal("Queen of Spades", Hands[0].Cards[0].ToString());
		// The pair of queens is named as soon as it is dealt, before any draw.
		Assert.Equal("Jacks or Better", Text("Hand0/Result"));
		Assert.Equal(10000 - 3, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void WheelPokerHoldsTheFirstHandsCardsInEveryBetHand()
	{
		Open("WheelPoker_Root"); Buy();
		Tap("BetAllHandsButton");
		Pick("QueenSpades", "QueenHearts", "TwoClubs", "FiveDiamonds", "NineHearts");
		Tap("DealButton");
		Shell.Wait(2.5f);
		// Card 2 is tapped twice and released, leaving the two queens held in every hand.
		Hold(0, 1, 2, 2);
		Assert.All(Hands, h => Assert.Equal(new[] { true, true, false, false, false }, h.Cards.Select(c => c.IsHeld()).ToArray()));
		Assert.All(Hands, h => Assert.Equal("Queen of Hearts", h.Cards[1].ToString()));
		Play.NoErrors();
	}

	[Fact]
	public void WheelPokerDrawsEveryHandAndPaysItsWins()
	{
		Open("WheelPoker_Root"); Buy();
		Tap("BetAllHandsButton");
		Pick("QueenSpades", "QueenHearts", "QueenClubs", "FiveDiamonds", "NineHearts");
		Tap("DealButton");
		Shell.Wait(2.5f);
		Hold(0, 1, 2);
		Tap("DrawButton");
		Until(() => State == GameStateBehaviour.GameStateType.WaitingForDeal);
		Assert.All(Hands, h => Assert.Equal("Queen of Clubs", h.Cards[2].ToString()));
		// The held three queens make each hand at least three of a kind. The total win is checked
		// against the cash change and must reach at least 9.
		Assert.Equal(10000 - 3 + Hands.Sum(h => h.GetWinnings()), Cash);
		Assert.True(Hands.Sum(h => h.GetWinnings()) >= 9);
		Play.NoErrors();
	}

	[Fact]
	public void FourOfAKindAtABetOfSixStopsTheDrawUntilTheWheelIsSpunAndPaid()
	{
		Open("WheelPoker_Root"); Buy();
		Pick("KingSpades", "KingHearts", "KingClubs", "KingDiamonds", "TwoHearts");
		Tap("BetMaxButton");
		Shell.Wait(2.5f);
		Hold(0, 1, 2, 3);
		Tap("DrawButton");
		// Four kings at a bet of 6 stop the draw at the top hand's spin button. Hand 1 still shows
		// its undrawn two of hearts and the wheel is not yet up.
		Until(() => Lit("Hand0/SpinButton"));
		Shell.Wait(1);
		Assert.Equal(GameStateBehaviour.GameStateType.Drawing, State);
		Assert.Equal("Two of Hearts", Hands[1].Cards[4].ToString());
		Assert.False(Lit("WheelPokerWheel/Wheel"));
		Tap("Hand0/SpinButton");
		Shell.Wait(1);
		Assert.True(Lit("WheelPokerWheel/Wheel"));
		Until(() => Lit("Hand1/SpinButton"));
		int prize = GameStateManagerBehaviour.GetGameSpecificWinnings();
		Assert.Contains(prize, new[] { 100, 150, 200, 250, 300, 400, 500, 600, 800, 1000, 2000 });
		Assert.EndsWith(" + " + prize, Text("Hand0/BonusWin"));
		// After the first spin, the prize is shown on the top hand and hand 1 has drawn. Each
		// further hand waits for its own spin.
		Assert.NotEqual("Two of Hearts", Hands[1].Cards[4].ToString());
		Tap("Hand1/SpinButton");
		Until(() => Lit("Hand2/SpinButton"));
		Tap("Hand2/SpinButton");
		Until(() => State == GameStateBehaviour.GameStateType.WaitingForDeal, 30);
		Shell.Wait(1);
		// Four kings pay 125 per hand at 5 coins, plus what GetGameSpecificWinnings reports once
		// all three spins are done, all against the 18 charged.
		Assert.Equal(10000 - 18 + 3 * 125 + GameStateManagerBehaviour.GetGameSpecificWinnings(), Cash);
		Play.NoErrors();
	}

	[Fact]
	public void EachWheelPokerGameHasItsOwnHelpText()
	{
		// Opens the seven families in turn and reads each one's help text. They must share their
		// opening but all seven must differ.
		string[] texts = new[] { "Root", "BonusDeluxe", "DoubleBonus", "DoubleDoubleBonus", "TripleDoubleBonus", "Deuces", "DeucesWildBonus" }.Select(f =>
		{
			Open("WheelPoker_" + f);
			Tap("PayTableHelpButton");
			return Text("PayTableHelpText");
		}).ToArray();
		Assert.All(texts, t => Assert.StartsWith("Now you can play Triple Play and Five Play", t));
		Assert.Equal(7, texts.Distinct().Count());
		Play.NoErrors();
	}

	static void BuildAWheel(params string[] cards)
	{
		Open("BuildAWheel_Root");
		Buy();
		Pick(cards);
		Tap("BetMaxButton");
		// Waits six seconds for the deal to land.
		Shell.Wait(6);
	}

	[Fact]
	public void BuildAWheelChargesTheBonusCoinsOnceThroughBetAllHandsAndBetMax()
	{
		Open("BuildAWheel_Root");
		// Five Bet All Hands taps bet 5 on each of the 3 hands, shown as Bet 15.
		for (int i = 0; i < 5; i++) Tap("BetAllHandsButton");
		Assert.Equal("Bet 15", Text("BetLabel"));
		Tap("BetAllHandsButton");
		// The sixth tap adds the 5 bonus coins once, not per hand, and deals: 15 + 5 = 20 charged.
		Assert.Equal(10000 - 15 - 5, Cash);
		Assert.Equal("Bet 15 + 5", Text("BetLabel"));
		Shell.Wait(6);
		Hold(0, 1, 2, 3, 4);
		Tap("DrawButton");
		Until(() => State == GameStateBehaviour.GameStateType.WaitingForDeal && Play.Find<BuildAWheel_PlayScreenBehaviour>().DealButton.controlIsEnabled);
		int cash = Cash;
		Tap("BetMaxButton");
		Assert.Equal(cash - 15 - 5, Cash);
		// Bet Max after the round charges the same 20, yet each hand's bet, bonus included, reads
		// 5, because the bonus is not part of the per-hand bets.
		Assert.Equal(new[] { 5, 5, 5 }, Bets());
		Play.NoErrors();
	}

	[Fact]
	public void BuildAWheelBetMaxNeedsCashForTheBonusCoinsToo()
	{
		Open("BuildAWheel_Root");
		PlayerPrefs.SetInt("BuildAWheel_Credits", 18);
		Open("BuildAWheel_Root", 0.2f, true);
		Tap("BetMaxButton");
		// Bet Max needs 15 + 5 = 20, so 18 credits are refused and the cash is untouched.
		Assert.Equal(18, Cash);
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDeal, State);
		Play.NoErrors();
	}

	[Fact]
	public void ADealtThreeOfAKindWithTheBonusCoinsAddsItsPrizeSegment()
	{
		BuildAWheel("KingSpades", "KingHearts", "KingClubs", "TwoDiamonds", "FiveHearts");
		Assert.True(Lit("BonusSign"));
		// The dealt three kings with the bonus coins add a prize to the first segment only.
		Assert.NotNull(GameObject.Find("Segment0/Prize775(Clone)"));
		Assert.Null(GameObject.Find("Segment1/Prize775(Clone)"));
		Play.NoErrors();
	}

	[Fact]
	public void TheWheelButtonBringsTheWheelDownAndBackUp()
	{
		Open("BuildAWheel_Root");
		Vector3 up = GameObject.Find("BuildAWheelWheel").transform.position;
		Tap("WheelButton");
		Shell.Wait(1);
		Assert.Equal(GameObject.Find("BuildAWheelWheelPlace").transform.position, GameObject.Find("BuildAWheelWheel").transform.position);
		Assert.True(Lit("BuildAWheelWheel/Wheel"));
		// While the wheel is down, Deal is disabled. Three seconds later the wheel is back at its
		// first position and Deal works again.
		Assert.False(Play.Find<BuildAWheel_PlayScreenBehaviour>().DealButton.controlIsEnabled);
		Shell.Wait(3);
		Assert.Equal(up, GameObject.Find("BuildAWheelWheel").transform.position);
		Assert.True(Play.Find<BuildAWheel_PlayScreenBehaviour>().DealButton.controlIsEnabled);
		Play.NoErrors();
	}

	/// <summary>A dealt full house fills every open segment; after the draw the wheel waits for SPIN.</summary>
	static int SpinAFullWheel()
	{
		BuildAWheel("KingSpades", "KingHearts", "KingClubs", "TwoDiamonds", "TwoHearts");
		Hold(0, 1, 2, 3, 4);
		Tap("DrawButton");
		Until(() => Lit("BuildAWheelWheel/WheelSpinImage"));
		// The cash is taken just before the spin, so the return is the amount the spin added.
		int cash = Cash;
		Tap("BuildAWheelWheel/WheelSpinButton");
		// Waits up to 30 for the spin and its pay to finish, which re-enables Deal.
		Until(() => Play.Find<BuildAWheel_PlayScreenBehaviour>().DealButton.controlIsEnabled, 30);
		return Cash - cash;
	}

	[Fact]
	public void TheFullWheelSpinsPaysTheSegmentItLandsOnAndResets()
	{
		int paid = SpinAFullWheel();
		Assert.Contains(paid, new[] { 1400, 4000, 10000 });
		Assert.Equal(paid.ToString(), Text("BuildAWheelWheel/PreviousAmount"));
		Assert.True(Lit("BuildAWheelWheel/PreviousPrize"));
		// After the payout the wheel resets: the first reveal animation is off and the third is
		// on.
		Assert.False(GameObject.Find("Reveal0").GetComponent<BuildAWheel_animation>().enabled);
		Assert.True(GameObject.Find("Reveal2").GetComponent<BuildAWheel_animation>().enabled);
		Play.NoErrors();
	}

	[Fact]
	public void ThePrizeTextShowsThePrizePaid()
	{
		int paid = SpinAFullWheel();
		// The top hand's bonus text ends with the same amount the spin added to the cash.
		Assert.EndsWith(" + " + paid, Text("Hand0/BonusWin"));
		Assert.Equal(paid.ToString(), Text("BuildAWheelWheel/CongratsAmount"));
		Play.NoErrors();
	}
}
