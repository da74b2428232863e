/*
 * Drives the Quick Quads games, QQ_Root with three hands and the hundred-hand QQ100_Root, through
 * Play's shell helpers. Betting a hand's sixth coin puts it in quick-quads mode. A deal gives
 * every bet hand the first hand's cards, a hold on the first hand holds that card in every hand,
 * and each hand draws from its own deck. Picked deals always come after Buy, either inside Open or
 * called directly. Cash is checked against the starting 10000 credits.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using RT = EvalManagerBehaviour.HandResultType;
using ST = GameStateBehaviour.GameStateType;
using static Play;

public class QQTests
{
	/// <summary>
	/// Holds all five cards of the first hand; as AHeldCardIsHeldInEveryHand checks, a hold there
	/// holds the same card in every hand.
	/// </summary>
	static void HoldAll() { Tap("Hand0/CardBack", "Hand0/CardBack2", "Hand0/CardBack3", "Hand0/CardBack4", "Hand0/CardBack5"); }
	/// <summary>
	/// Unity names an instantiated prefab with a "(Clone)" suffix, so this counts the active copies
	/// of one prefab. For example, 15 QQCardBack means five backs on each of three hands.
	/// </summary>
	static int Count(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name + "(Clone)" && t.gameObject.activeInHierarchy); }
	/// <summary>
	/// Three fives with a two and a three. At five coins they are paid as three of a kind; with the
	/// sixth coin they are paid as four of a kind.
	/// </summary>
	static readonly string[] QuickQuad = { "FiveSpades", "FiveHearts", "FiveClubs", "TwoDiamonds", "ThreeHearts" };

	[Fact]
	public void TheSixthCoinOfAHandShowsItsQuickQuadsModeAndKeepsItWhenEveryHandGetsIt()
	{
		Open("QQ_Root");
		Times(16, "BetOneButton");
		// Only the first hand has the sixth coin so far, and only its five cards show quick-quads
		// backs.
		Assert.Equal(new[] { true, false, false }, Play.Find<QQListeningPost>().QQHandStatus);
		Assert.Equal(5, Count("QQCardBack"));
		Tap("BetAllHandsButton");
		Assert.Equal(new[] { true, true, true }, Play.Find<QQListeningPost>().QQHandStatus);
		Assert.Equal(15, Count("QQCardBack"));
		// BetAllHands gives all three hands the sixth coin and deals by itself, so no deal tap is
		// needed: 3 × 6 = 18 coins are taken.
		Shell.Wait(2.5f);
		Assert.Equal(ST.WaitingForDraw, State);
		Assert.Equal(10000 - 18, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void DealGivesTheFirstHandsCardsToEveryBetHand()
	{
		Open("QQ_Root");
		Tap("BetMaxButton");
		Shell.Wait(2.5f);
		Assert.Equal(ST.WaitingForDraw, State);
		// Compares card names, since every hand gets its own Card objects with the same faces.
		Assert.All(Hands, h => Assert.Equal(Hands[0].Cards.Select(c => c.ToString()), h.Cards.Select(c => c.ToString())));
		Assert.Equal(15, Count("QQCardBack"));
		Play.NoErrors();
	}

	[Fact]
	public void AHeldCardIsHeldInEveryHand()
	{
		Open("QQ_Root");
		Tap("BetMaxButton");
		Shell.Wait(2.5f);
		// CardBack3 is the third card, index 2, because the first back carries no number.
		Tap("Hand0/CardBack3");
		Assert.All(Hands, h => Assert.True(h.Cards[2].IsHeld()));
		Assert.All(Hands, h => Assert.False(h.Cards[3].IsHeld()));
		Play.NoErrors();
	}

	[Fact]
	public void DrawFillsEachHandFromItsOwnDeckAndEvaluatesIt()
	{
		Open("QQ_Root", 0.2f, false, "AceSpades", "AceHearts", "TwoClubs", "FiveDiamonds", "NineHearts");
		Tap("BetMaxButton");
		Shell.Wait(2.5f);
		// Holds the aces of Hand0 and draws. Every hand keeps Ace of Hearts at index 1, and the
		// three hands' last three cards differ.
		Tap("Hand0/CardBack", "Hand0/CardBack2", "DrawButton");
		Shell.Wait(6f);
		Assert.All(Hands, h => Assert.Equal("Ace of Hearts", h.Cards[1].ToString()));
		Assert.All(Hands, h => Assert.NotEqual(RT.Nothing, h.GetResult()));
		// Three distinct strings of drawn cards show that each hand drew from its own deck.
		Assert.Equal(3, Hands.Select(h => string.Join(",", h.Cards.Skip(2))).Distinct().Count());
		Play.NoErrors();
	}

	[Fact]
	public void AQuickQuadIsPaidAsFourOfAKindWithItsBadgesAndVoice()
	{
		Open("QQ_Root", 0.2f, false, QuickQuad);
		Tap("BetMaxButton");
		Shell.Wait(2.5f);
		HoldAll();
		Tap("DrawButton");
		Shell.Wait(6f);
		Assert.All(Hands, h => Assert.Equal(RT.FourOfAKind_5ThruKQQ, h.GetResult()));
		Assert.All(Hands, h => Assert.Equal(125, h.GetWinnings()));
		// 10000 − 18 coins bet + 3 hands × 125 = 10357.
		Assert.Equal(10000 - 18 + 375, Cash);
		Assert.Equal(6, Count("QQCardBadge"));
		Assert.Equal(3, Count("QQWinIndicator"));
		Assert.Contains("quickquads", GameObject.Find("QQAudio").GetComponent<AudioSource>().Played.Select(c => c.name));
		Play.NoErrors();
	}

	[Fact]
	public void WithoutTheSixthCoinTheSameCardsArePaidByTheTableAsThreeOfAKind()
	{
		Open("QQ_Root", 0.2f, false, QuickQuad);
		Tap("LightOffButton");
		// Five coins on each of three hands: 15 coins, with no sixth coin, so there are no
		// quick-quads backs or badges.
		Times(5, "BetAllHandsButton");
		Tap("DealButton");
		Shell.Wait(2.5f);
		HoldAll();
		Tap("DrawButton");
		Shell.Wait(4f);
		Assert.All(Hands, h => Assert.Equal(RT.ThreeOfAKind, h.GetResult()));
		// Three of a kind pays 15 per hand at five coins: 10000 − 15 + 3 × 15 = 10030.
		Assert.Equal(10000 - 15 + 45, Cash);
		Assert.Equal(0, Count("QQCardBadge") + Count("QQCardBack"));
		Play.NoErrors();
	}

	[Fact]
	public void SeePaysShowsTheQuickQuadsColumnAtTheSixthCoin()
	{
		Open("QQ_Root");
		Tap("SeePaysButton");
		// Column 1 pays 50 and column 4 pays 125, the same 125 a quick quad won above at six
		// coins; column 4 is the one lit once the bet reaches 6.
		Assert.Equal("50", Text("FourOfAKind_5ThruK_1"));
		Assert.Equal("125", Text("FourOfAKind_5ThruK_4"));
		Times(5, "SeePaysBetUp");
		Assert.Equal("Bet\n6", Text("SeePaysBet"));
		Assert.False(GameObject.Find("RedColumn4").GetComponent<PackedSprite>().IsHidden());
		Tap("SeePaysReturn");
		Assert.Null(GameObject.Find("SeePayTablePanel"));
		Play.NoErrors();
	}

	// ---- QQ 100 ----

	[Fact]
	public void QQ100SelectsHandsAndTheSixthCoinPerHandDealsInQuickQuadsMode()
	{
		Open("QQ100_Root");
		// Two taps leave three hands in play, which is why later checks take the first three
		// hands.
		Times(2, "SelectHandsButton");
		Times(4, "BetPerHandButton");
		// Four taps give five coins per hand, which is not quick-quads mode; the fifth tap gives
		// the sixth coin.
		Assert.False(Play.Find<QQ100ListeningPost>().QQHandStatus);
		Tap("BetPerHandButton");
		Assert.Equal("6", Text("BetPerHandLabel"));
		Assert.True(Play.Find<QQ100ListeningPost>().QQHandStatus);
		var played = Play.Find<VP100_AudioManagerBehaviour>().Source.Played.Select(c => c.name).ToList();
		// Tapping at six plays the bet6 sound and does not go past it to a seventh coin.
		Assert.True(played.Contains("bet6") && !played.Contains("bet7"));
		// Reaching six coins per hand deals by itself, taking 3 × 6 = 18 coins.
		Shell.Wait(1f);
		Assert.Equal(ST.WaitingForDraw, State);
		Assert.Equal(10000 - 18, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void QQ100DealMarksADealtQuickQuadOnTheFirstHand()
	{
		Open("QQ100_Root");
		// The pick screen is used only after Buy, so the game is bought before the hands and the
		// deal are picked.
		Buy();
		Times(2, "SelectHandsButton");
		Pick(QuickQuad);
		Times(5, "BetPerHandButton");
		Shell.Wait(1f);
		// The picked cards are already read as a quick quad at the deal, before any draw.
		Assert.Equal(RT.FourOfAKind_QQ, Hands[0].GetResult());
		Assert.All(Hands.Take(3), h => Assert.Equal("Five of Spades", h.Cards[0].ToString()));
		Assert.Equal(2, Count("QQCardBadge"));
		Play.NoErrors();
	}

	[Fact]
	public void QQ100HoldingADealtQuickQuadHoldsTheDrawForItsVoice()
	{
		Open("QQ100_Root");
		Buy();
		Times(2, "SelectHandsButton");
		Pick(QuickQuad);
		Times(5, "BetPerHandButton");
		Shell.Wait(1f);
		HoldAll();
		Tap("DrawButton");
		Shell.Wait(2f);
		// While the held quick quad's voice plays the game stays in Custom, and it leaves that
		// state a second later.
		Assert.Equal(ST.Custom, State);
		Assert.Contains("quickquadsheld", GameObject.Find("QQAudio").GetComponent<AudioSource>().Played.Select(c => c.name));
		Shell.Wait(1f);
		Assert.NotEqual(ST.Custom, State);
		Assert.All(Hands.Take(3), h => Assert.Equal(RT.FourOfAKind_QQ, h.GetResult()));
		Play.NoErrors();
	}

	[Fact]
	public void QQ100DrawPausesAfterEachQuickQuad()
	{
		Open("QQ100_Root");
		Buy();
		Tap("LightOffButton");
		// 99 taps select many hands, so the draw is long enough to pause on each quick quad.
		Times(99, "SelectHandsButton");
		Pick(QuickQuad);
		Times(5, "BetPerHandButton");
		Shell.Wait(1f);
		Tap("Hand0/CardBack", "Hand0/CardBack2", "Hand0/CardBack3", "Hand0/CardBack4", "DrawButton");
		var dealer = Play.Find<QQ100DealingSystem>();
		// Steps time in tenths of a second for at most 30 seconds until the dealer pauses.
		for (int i = 0; i < 300 && !dealer.DealingPaused; i++) Shell.Wait(0.1f);
		Assert.True(dealer.DealingPaused);
		string[] drawn = Hands.Select(h => h.Cards[4].ToString()).ToArray();
		Shell.Wait(0.8f);
		// During the 0.8 seconds of the pause no hand's fifth card changes.
		Assert.Equal(drawn, Hands.Select(h => h.Cards[4].ToString()).ToArray());
		// Leaves enough time for the remaining hands to be drawn and the round to end in
		// WaitingForDeal.
		Shell.Wait(60f);
		Assert.Equal(ST.WaitingForDeal, State);
		Assert.Contains(Hands, h => h.GetResult() == RT.FourOfAKind_QQ);
		Play.NoErrors();
	}

	[Fact]
	public void QQ100WinListGroupsQuickQuadsAndTurboHoldsTheCollectForItsVoice()
	{
		Open("QQ100_Root");
		Buy();
		Tap("LightOffButton");
		Times(99, "SelectHandsButton");
		Pick(QuickQuad);
		// With turbo on, the draw tap leaves the game in Custom right away, without any wait.
		Tap("TurboButton");
		Times(5, "BetPerHandButton");
		Tap("Hand0/CardBack", "Hand0/CardBack2", "Hand0/CardBack3", "Hand0/CardBack4", "DrawButton");
		Assert.Equal(ST.Custom, State);
		int quads = Hands.Count(h => h.GetResult() == RT.FourOfAKind_QQ);
		// The first row of the win list groups the quick quads under one name, with their count
		// beside it.
		Assert.Equal("Quick Quads", Text("WinResult0"));
		Assert.Equal(quads.ToString(), Text("WinCount0"));
		Shell.Wait(2.5f);
		Assert.NotEqual(ST.Custom, State);
		Play.NoErrors();
	}

	[Fact]
	public void QQ100SeePaysShowsTheQuickQuadsColumn()
	{
		Open("QQ100_Root");
		Tap("SeePaysButton");
		// QQ100's row names have no _5ThruK part, unlike QQ_Root's.
		Assert.Equal("50", Text("FourOfAKind_1"));
		Assert.Equal("125", Text("FourOfAKind_4"));
		Times(5, "SeePaysBetUp");
		Assert.Equal("Bet\n6", Text("SeePaysBet"));
		Tap("SeePaysReturn");
		Assert.Null(GameObject.Find("SeePayTablePanel"));
		Play.NoErrors();
	}
}
