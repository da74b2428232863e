/*
 * Drives the hundred-hand poker scenes through their buttons and checks the bets, cash, cards, win
 * list and saved credits. Each test opens a scene with Start. With keep set, Start reopens the
 * scene with the saved credits still in place, which the credit tests rely on. Deal counts taps up
 * from one hand at a bet of 1 and then deals at turbo speed. Hands lists every hand in order.
 * Hands[0] is the top hand: the player taps its cards, and a held card there is held in every bet
 * hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using RT = EvalManagerBehaviour.HandResultType;
using ST = GameStateBehaviour.GameStateType;
using static Play;

public class VP100Tests
{
	static void Start(string scene = "VP100_Root", bool keep = false) { Open(scene, 0.2f, keep); }
	static bool Hidden(SpriteText t) { return t.IsHidden(); }
	/// <summary>Bets hands at bet per hand (from 1 hand at 1), deals the picked cards and waits for the draw.</summary>
	static void Deal(int hands, int bet, params string[] cards)
	{
		// Both counters start at 1, so Deal(3, 2) taps Select Hands twice and Bet Per Hand once,
		// for a charge of 3 × 2 = 6.
		Times(hands - 1, "SelectHandsButton");
		Times(bet - 1, "BetPerHandButton");
		// With no cards given, the deal is left random.
		if (cards.Length > 0) Pick(cards);
		// Turbo is switched on before the deal so the half-second wait is enough for the cards to
		// land.
		Tap("TurboButton", "DealButton");
		Shell.Wait(0.5f);
	}

	[Fact]
	public void SelectHandsCountsUpToAHundredAndWrapsToOne()
	{
		Start();
		// 99 taps from 1 reach 100 hands. One more tap wraps to 1, after which the second hand
		// carries no bet.
		Times(99, "SelectHandsButton");
		Assert.Equal("100", Text("SelectHandsLabel"));
		Assert.Equal(100, BettingSystem.GetInstance().GetHandsBet());
		Assert.Equal("Bet 100", Text("BetLabel"));
		Tap("SelectHandsButton");
		Assert.Equal("1", Text("SelectHandsLabel"));
		Assert.Equal(0, BettingSystem.GetInstance().GetCurrentBet(1));
		Play.NoErrors();
	}

	[Fact]
	public void BetPerHandRisesToFiveThenToTheBonusWithItsSoundThenWraps()
	{
		Start();
		// Four taps take the bet from 1 to 5. The fifth jumps to the bonus bet of 10 and plays the
		// bet10 clip, and the sixth wraps back to 1.
		Times(4, "BetPerHandButton");
		Assert.Equal("5", Text("BetPerHandLabel"));
		Assert.False(BettingSystem.GetInstance().IsBonusBetActive());
		Tap("BetPerHandButton");
		Assert.Equal("10", Text("BetPerHandLabel"));
		Assert.True(BettingSystem.GetInstance().IsBonusBetActive(0));
		Assert.Equal("bet10", Play.Find<VP100_AudioManagerBehaviour>().Source.Played.Last().name);
		Tap("BetPerHandButton");
		Assert.Equal("1", Text("BetPerHandLabel"));
		Play.NoErrors();
	}

	[Fact]
	public void BetMaxBetsEveryHandWithTheBonusAndDealsAtOnce()
	{
		Start();
		Tap("TurboButton", "BetMaxButton");
		// Bet Max charges 100 hands × 10 = 1000 and deals at once.
		Assert.Equal(10000 - 1000, Cash);
		Assert.Equal(ST.WaitingForDraw, State);
		Assert.Equal("100", Text("SelectHandsLabel"));
		Assert.Equal("10", Text("BetPerHandLabel"));
		Assert.All(Enumerable.Range(0, 100), i => Assert.Equal(10, BettingSystem.GetInstance().GetCurrentBet(i)));
		Assert.True(Hidden(Play.Find<VP100_PlayScreenBehaviour>().Play500CreditsLabel));
		Play.NoErrors();
	}

	[Fact]
	public void DealFillsTheFirstHandAndGivesItsCardsToTheOtherBetHands()
	{
		Start();
		Deal(3, 2);
		Assert.Equal(10000 - 6, Cash);
		Assert.Equal(ST.WaitingForDraw, State);
		Assert.All(Hands.Take(3), h => Assert.Equal(Hands[0].Cards.Select(c => c.ToString()), h.Cards.Select(c => c.ToString())));
		// Hands beyond the three that were bet get no cards.
		Assert.All(Hands.Skip(3), h => Assert.All(h.Cards, c => Assert.Null(c)));
		Play.NoErrors();
	}

	[Fact]
	public void AHeldCardShowsInAllHundredHands()
	{
		Start();
		Deal(100, 1);
		Tap("Hand0/Card2");
		Assert.All(Hands, h => Assert.True(h.Cards[2].IsHeld() && h.Cards[2].ToString() == Hands[0].Cards[2].ToString()));
		Assert.All(Hands, h => Assert.False(h.Cards[0].IsHeld()));
		Play.NoErrors();
	}

	[Fact]
	public void DrawFillsAndEvaluatesEveryBetHandFromItsOwnDeck()
	{
		Start();
		Buy();
		// Every hand keeps the held pair of jacks, so none evaluates to Nothing. More than ten
		// different fifth cards show that each hand drew from its own deck.
		Deal(50, 1, "JackSpades", "JackHearts", "TwoClubs", "FiveDiamonds", "NineHearts");
		Tap("Hand0/Card0", "Hand0/Card1", "DrawButton");
		Shell.Wait(0.5f);
		Assert.All(Hands.Take(50), h => Assert.Equal("Jack of Hearts", h.Cards[1].ToString()));
		Assert.All(Hands.Take(50), h => Assert.NotEqual(RT.Nothing, h.GetResult()));
		Assert.True(Hands.Take(50).Select(h => h.Cards[4].ToString()).Distinct().Count() > 10);
		Assert.All(Hands.Skip(50), h => Assert.Null(h.Cards[0]));
		var colour = (VP100HandInterface)Hands[1].Interface;
		Assert.Equal(colour.GetResultColor(Hands[1].GetResult()), colour.ResultSprite.Color);
		Play.NoErrors();
	}

	[Fact]
	public void TheWinListGroupsTheResultsWithTheirCountsAndPagesThem()
	{
		Start("VP100_Deuces");
		Buy();
		Times(99, "SelectHandsButton");
		Tap("TurboButton");
		// This first grouping is taken before any deal and only seeds the loop test.
		var groups = Hands.GroupBy(h => h.GetResult()).ToList();
		// Repeats deals that hold two deuces until more than six kinds of win appear, giving up
		// after twenty rounds. Between rounds, Jam ends the roll-up so the next deal can start.
		for (int round = 0; round < 20 && groups.Count <= 6; round++)
		{
			Pick("TwoSpades", "TwoHearts", "SevenClubs", "FiveDiamonds", "NineHearts");
			Tap("DealButton", "Hand0/Card0", "Hand0/Card1", "DrawButton");
			// Losing hands are left out, so only the kinds of win are counted.
			groups = Hands.Where(h => h.GetResult() != RT.Nothing).GroupBy(h => h.GetResult()).ToList();
			if (groups.Count <= 6) Tap("JamButton");
		}
		Assert.True(groups.Count > 6);
		foreach (var g in groups)
		{
			// Each result has its own slot, and the slot's count and name must match the group.
			int slot = VP100_WinIndicatorBehaviour.GetIndicatorIndex(g.Key);
			Assert.Equal(g.Count().ToString(), Text("WinCount" + slot));
			Assert.Equal(EvalManagerBehaviour.GetHandName(g.Key), Text("WinResult" + slot));
		}
		var list = Play.Find<VP100_WinIndicatorBehaviour>().DoubleWinIndicators;
		string[] page = list.Where(w => Shown(w.name)).Select(w => w.name).ToArray();
		// After 2.2 seconds the win list must show a different page of indicators.
		Shell.Wait(2.2f);
		Assert.NotEqual(page, list.Where(w => Shown(w.name)).Select(w => w.name).ToArray());
		Play.NoErrors();
	}

	[Fact]
	public void WinningsArePaidRolledUpAndSaved()
	{
		Start();
		Buy();
		Deal(10, 1, "KingSpades", "KingHearts", "KingClubs", "TwoDiamonds", "TwoHearts");
		// Holding three kings and a pair of twos makes a full house in every hand. It pays 9 per
		// hand at 1 coin.
		Tap("Hand0/Card0", "Hand0/Card1", "Hand0/Card2", "Hand0/Card3", "Hand0/Card4", "DrawButton");
		Shell.Wait(1f);
		// One second in, the 10 coins are gone but the win is still rolling up.
		Assert.Equal(9990, Cash);
		Shell.Wait(3f);
		// Once the roll-up ends: 10000 − 10 + 10 × 9 = 10080. That total is also saved under
		// VP100_Credits and shown again when the scene reopens.
		Assert.Equal(10000 - 10 + 10 * 9, Cash);
		Assert.Equal("90", Text("WinLabel"));
		Assert.Equal(Cash, PlayerPrefs.GetInt("VP100_Credits"));
		Start(keep: true);
		Assert.Equal("10080", Text("CreditsLabel"));
		Play.NoErrors();
	}

	[Fact]
	public void TurboDrawsAHundredHandsAtOnceAndNormalSpeedCardByCard()
	{
		Start();
		Times(99, "SelectHandsButton");
		Tap("DealButton");
		// At normal speed the deal of 100 hands takes up to 2 seconds, and the draw is still in
		// the Drawing state one second in.
		Shell.Wait(2f);
		Assert.Equal(ST.WaitingForDraw, State);
		Tap("DrawButton");
		Shell.Wait(1f);
		Assert.Equal(ST.Drawing, State);
		Shell.Wait(20f);
		Assert.Equal(ST.WaitingForDeal, State);
		Tap("TurboButton");
		Assert.True(GameStateManagerBehaviour.IsTurboSpeed());
		// With turbo on, the deal and draw finish within the taps: the state never stays in
		// Drawing, and every hand already has its fifth card.
		Tap("DealButton", "DrawButton");
		Assert.NotEqual(ST.Drawing, State);
		Assert.All(Hands, h => Assert.NotNull(h.Cards[4]));
		Play.NoErrors();
	}

	[Fact]
	public void TheInGameMenuFlashesItsTouchLabelAndLoadsAHundredHandFamily()
	{
		Start("InitScene");
		Shell.Load("Mother");
		Shell.Key(KeyCode.F1);
		Assert.Equal("VP100_Root", Application.loadedLevelName);
		Shell.Wait(0.6f);
		Tap("MoreGamesButton");
		SpriteText touch = Play.Find<MenuBehaviourVP100>().TouchLabel;
		Assert.False(touch.IsHidden());
		// The touch label shows when the menu opens and is hidden again within 1.1 seconds.
		Shell.Wait(1.1f);
		Assert.True(touch.IsHidden());
		Tap("DoubleBonus100");
		Shell.Wait(2f);
		Assert.Equal("VP100_DoubleBonus", Application.loadedLevelName);
		Assert.Equal(PublicConstants.GameType.DoubleBonus, GameStateManagerBehaviour.GetPayTable().GetGameType());
		Assert.Equal(100, Hands.Length);
		Shell.Wait(0.5f);
		// A single tap giving 2 shows the new family starts at a bet of 1 per hand.
		Tap("BetPerHandButton");
		Assert.Equal("2", Text("BetPerHandLabel"));
		Play.NoErrors();
	}

	[Fact]
	public void BetRulesFollowTheCashAndTheBonusPaysTenCoins()
	{
		Start();
		Buy();
		PlayerPrefs.SetInt("VP100_Credits", 999);
		Start(keep: true);
		// With 999 credits, Bet Max would need 100 × 10 = 1000, so the button stays disabled.
		Assert.False(GameObject.Find("BetMaxButton").GetComponent<UIButton>().controlIsEnabled);
		Times(5, "BetPerHandButton");
		// Five taps set the bonus bet of 10. The hand count then stops at 99, since 100 hands
		// would cost 1000 of the 999.
		Times(99, "SelectHandsButton");
		Assert.Equal("99", Text("SelectHandsLabel"));
		Assert.True(BettingSystem.GetInstance().IsBonusBetActive(98));
		Pick("AceSpades", "AceHearts", "AceClubs", "TwoDiamonds", "TwoHearts");
		Tap("TurboButton", "DealButton", "Hand0/Card0", "Hand0/Card1", "Hand0/Card2", "Hand0/Card3", "Hand0/Card4", "DrawButton", "JamButton");
		// Four aces pay 90 per hand at the bonus bet: 999 − 990 + 99 × 90 = 8919.
		Assert.Equal(999 - 990 + 99 * 90, Cash);
		Play.NoErrors();
	}
}
