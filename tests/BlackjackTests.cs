/*
 * Drives the Blackjack scene by tapping named scene objects, then checks game state, cash, hand
 * results, pay labels and bonus indicators. Start opens the scene and calls Buy before anything
 * else, and Deal forces hand 0's five cards from the pick screen. Every cash check assumes a 10000
 * balance, and Bet Max stakes 15: five credits on each of three hands.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using GS = GameStateBehaviour.GameStateType;
using RT = EvalManagerBehaviour.HandResultType;
using static Play;

public class BlackjackTests
{
	/// <summary>
	/// GameObject.Find returns only active objects, so this also tells whether an indicator is
	/// currently switched on.
	/// </summary>
	static bool On(string name) { return GameObject.Find(name) != null; }
	/// <summary>
	/// Card indices run 0 to 4 and refer to hand 0 only.
	/// </summary>
	static void Hold(params int[] cards) { foreach (int c in cards) Tap("Hand0/Card" + c); }

	/// <summary>These five cards for hand 0 on the pick screen, then Bet Max, which deals.</summary>
	static void Deal(params string[] cards)
	{
		Tap(new[] { "PickButton" }.Concat(cards.Select(c => "Pick" + c)).Concat(new[] { "BetMaxButton" }).ToArray());
		// The wait lets the deal finish before callers read state or cash.
		Shell.Wait(2);
	}

	static void Start() { Open("Blackjack_Root", 0.3f); Buy(); }

	[Fact]
	public void BetAllHandsRaisesEveryHandToTheMaximum()
	{
		Start();
		// Five BetAllHands taps bring each hand to 5 (5 x 3 = 15). The extra BetOne tap must leave
		// the total at 15, so it checks the cap as well.
		for (int i = 0; i < 5; i++) Tap("BetAllHandsButton");
		Tap("BetOneButton");
		Assert.Equal("Bet 15", Text("BetLabel"));
		Assert.All(Enumerable.Range(0, 3), h => Assert.Equal(5, BettingSystem.GetInstance().GetCurrentBet(h)));
		Play.NoErrors();
	}

	[Fact]
	public void DealHoldAndDrawPayEveryHand()
	{
		Start();
		// Two aces and two kings are dealt, so holding four cards keeps at least two pair, and the
		// draw can fill a full house.
		Deal("AceClubs", "AceDiamonds", "KingClubs", "KingDiamonds", "TwoHearts");
		Assert.Equal(GS.WaitingForDraw, State);
		Assert.Equal(10000 - 15, Cash);
		Hold(0, 1, 2, 3);
		Tap("DrawButton");
		Shell.Wait(6);
		Assert.Equal(GS.WaitingForDeal, State);
		Assert.All(Hands, h => Assert.Contains(h.GetResult(), new[] { RT.TwoPair, RT.FullHouse }));
		// Two pair pays 10 and a full house 40 at five credits. If one hand fills, 10000 - 15 + 10
		// + 10 + 40 = 10045.
		Assert.Equal(10000 - 15 + Hands.Sum(h => h.GetResult() == RT.TwoPair ? 10 : 40), Cash);
		Play.NoErrors();
	}

	[Fact]
	public void ADealtTopBonusIsHeldAndDrawnByItselfUnderItsIndicator()
	{
		Start();
		Deal("AceClubs", "AceDiamonds", "AceHearts", "AceSpades", "JackSpades");
		Assert.Equal(GS.WaitingForDraw, State);
		Assert.True(On("BJBonus/BJBigIndicator"));
		// Four aces with a jack are held in full straight away, and Draw stays disabled, so no tap
		// is needed.
		Assert.True(Hands[0].GetCards().All(c => c.IsHeld()));
		Assert.False(GameObject.Find("DrawButton").GetComponent<UIButton>().controlIsEnabled);
		Shell.Wait(3.5f);
		Assert.All(Hands, h => Assert.Equal(RT.FourOfAKind_Aces_BJ, h.GetResult()));
		// The top bonus shows only the big indicator, never the per-hand ones.
		Assert.False(On("Hand1/BJHandIndicator"));
		Shell.Wait(8);
		Assert.Equal(GS.WaitingForDeal, State);
		// Each hand pays 2000, so 10000 - 15 + 6000 = 15985.
		Assert.Equal(10000 - 15 + 3 * 2000, Cash);
		Assert.False(On("BJBonus/BJBigIndicator"));
		Play.NoErrors();
	}

	[Fact]
	public void ASmallerBonusShowsAnIndicatorOnEachBonusHand()
	{
		Start();
		// The loop deals four kings and redraws until 1 or 2 hands hold a blackjack result, not 0
		// or all 3. It stops after 60 rounds.
		for (int round = 0; round < 60 && Hands.Count(h => BonusManager.IsBlackJack(h.GetResult())) % 3 == 0; round++)
		{
			Deal("KingClubs", "KingDiamonds", "KingHearts", "KingSpades", "TwoHearts");
			Hold(0, 1, 2, 3);
			Tap("DrawButton");
			Shell.Wait(10);
		}
		bool[] bonus = Hands.Select(h => h.GetResult() == RT.FourOfAKind_BJ).ToArray();
		Assert.Contains(true, bonus);
		Assert.Contains(false, bonus);
		Assert.Equal(bonus, Enumerable.Range(0, 3).Select(i => On("Hand" + i + "/BJHandIndicator")));
		// A blackjack four of a kind pays 500 and a plain one 125, which matches the x5 column
		// read further down.
		Assert.Equal(bonus.Select(b => b ? "500" : "125"), Enumerable.Range(0, 3).Select(i => Text("Hand" + i + "/Win")));
		Assert.False(On("BJBonus/BJAllHandsIndicator"));
		Transform pulse = GameObject.Find("Hand" + System.Array.IndexOf(bonus, true) + "/BJHandIndicator").transform;
		Vector3 scale = pulse.localScale;
		Shell.Wait(0.4f);
		// The indicator pulses, so its scale must change within 0.4 seconds.
		Assert.NotEqual(scale, pulse.localScale);
		Tap("BetMaxButton");
		Shell.Wait(2);
		Assert.False(On("Hand0/BJHandIndicator") || On("Hand1/BJHandIndicator") || On("Hand2/BJHandIndicator"));
		Play.NoErrors();
	}

	[Fact]
	public void EveryHandWithTheBonusShowsTheAllHandsIndicator()
	{
		Start();
		Deal("TwoClubs", "TwoDiamonds", "TwoHearts", "TwoSpades", "JackClubs");
		// All five cards are held, so the draw keeps the four twos on every hand.
		Hold(0, 1, 2, 3, 4);
		Tap("DrawButton");
		Shell.Wait(10);
		Assert.All(Hands, h => Assert.Equal(RT.FourOfAKind_234_BJ, h.GetResult()));
		Assert.True(On("BJBonus/BJAllHandsIndicator"));
		Assert.False(On("Hand0/BJHandIndicator") || On("Hand1/BJHandIndicator") || On("Hand2/BJHandIndicator"));
		Assert.Equal(10000 - 15 + 3 * 800, Cash);
		// Changing the bet clears the all-hands indicator.
		Tap("BetOneButton");
		Assert.False(On("BJBonus/BJAllHandsIndicator"));
		Play.NoErrors();
	}

	[Fact]
	public void TheTablePaysTheBlackjackFoursAboveThePlainOnes()
	{
		Start();
		Tap("SeePaysButton");
		// Each label name is a result name followed by x and the bet column.
		string[] pays = { "FourOfAKind_Aces_BJx1", "FourOfAKind_Aces_BJx5", "FourOfAKind_234_BJx5", "FourOfAKind_BJx5", "FourOfAKind_Acesx5", "FourOfAKind_5ThruKx5" };
		Assert.Equal(new[] { "400", "2000", "800", "500", "400", "125" }, pays.Select(Text));
		// After leaving the pays screen, choosing PayTable1 and reopening it, the full house drops
		// to 35 while the aces bonus stays at 2000.
		Tap("SeePaysReturn", "PayTable1", "SeePaysButton");
		Assert.Equal("35", Text("FullHousex5"));
		Assert.Equal("2000", Text("FourOfAKind_Aces_BJx5"));
		Play.NoErrors();
	}
}
