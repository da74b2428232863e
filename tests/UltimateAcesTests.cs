// Ultimate Aces, from its app's start ("UltimateAcesInit", then "UltimateAces_Root").
using System.Linq;
using UnityEngine;
using Xunit;
using GS = GameStateBehaviour.GameStateType;
using static Play;

public class UltimateAcesTests
{
	static void Start()
	{
		// The state is set to None first, so a state left by an earlier test can't carry over.
		GameStateManagerBehaviour.SetState(GS.None);
		Play.Start("UltimateAcesInit");
		Shell.Wait(0.6f);
		Assert.Equal("UltimateAces_Root", Application.loadedLevelName);
		Buy();
	}
	/// <summary>
	/// Each hand's current bet, in hand order.
	/// </summary>
	static int[] Bets { get { return Hands.Select(h => BettingSystem.GetInstance().GetCurrentBet(h.HandIndex)).ToArray(); } }
	// Five cards picked for the top hand, dealt at the maximum with the bonus coin.
	static void Deal(params string[] cards)
	{
		Tap("PickButton");
		foreach (string c in cards) Tap("Pick" + c);
		// Bet Max stakes the maximum with the bonus coin and deals.
		Tap("BetMaxButton");
	}
	static void Draw(params int[] held)
	{
		// Holding is only possible once the deal settles into WaitingForDraw.
		Until(GS.WaitingForDraw);
		foreach (int c in held) Tap("Hand0/Card" + c);
		Tap("DrawButton");
		Until(GS.WaitingForDeal);
	}
	// What the hands' results pay at five coins, times m.
	static int Pays(int m) { return m * Hands.Sum(h => GameStateManagerBehaviour.GetPayTable().CalculateWinnings(h.GetResult(), 5)); }

	[Fact]
	public void TheInGameMenuLoadsAVariantThroughTheGamesLoadingScene()
	{
		Start();
		Tap("MoreGamesButton");
		Shell.Wait(0.6f);
		Tap("Hands5Tab", "DoubleDoubleBonus5");
		// The loading scene comes first, and the variant replaces it within 1.2 s.
		Assert.Equal("UltimateAces_Loading", Application.loadedLevelName);
		Shell.Wait(1.2f);
		Assert.Equal("UltimateAces_DoubleDoubleBonus_5", Application.loadedLevelName);
		Assert.Equal(5, Hands.Length);
		Deal("AceSpades", "AceHearts", "TwoClubs", "SixDiamonds", "NineClubs");
		Until(GS.WaitingForDraw);
		// Dealt aces draw a multiplier above 1 in this variant too.
		Assert.True(Hands[0].GetHandMultiplier() > 1);
		Play.NoErrors();
	}

	[Fact]
	public void BetOneFillsTheHandsInTurnBetAllRaisesThemThePlayButtonsLeaveThemAndBetMaxDeals()
	{
		Start();
		Tap("BetOneButton", "BetOneButton");
		Assert.Equal(new[] { 1, 1, 0 }, Bets);
		Tap("BetAllHandsButton");
		Assert.Equal(new[] { 2, 2, 1 }, Bets);
		Tap("BetOnePlayButton", "BetAllHandsPlayButton");
		// The play buttons leave the bets unchanged and don't turn the bonus on.
		Assert.Equal(new[] { 2, 2, 1 }, Bets);
		Assert.False(BettingSystem.GetInstance().IsBonusBetActive());
		Tap("BetMaxButton");
		// Bet Max charges 3 hands × 10 = 30 while each hand's bet reads 5.
		Assert.Equal(10000 - 3 * 10, Cash);
		Assert.True(BettingSystem.GetInstance().IsBonusBetActive());
		Until(GS.WaitingForDraw);
		Assert.Equal(new[] { 5, 5, 5 }, Bets);
		Play.NoErrors();
	}

	[Fact]
	public void DealtAcesDrawAMultiplierThatIsShownAndPaysEveryHand()
	{
		Start();
		Deal("AceSpades", "AceHearts", "TwoClubs", "SixDiamonds", "NineClubs");
		Shell.Wait(2.5f);
		// The game is in the Custom state while the multiplier is being drawn.
		Assert.Equal(GS.Custom, GameStateManagerBehaviour.GetState());
		Until(GS.WaitingForDraw);
		int m = Hands[0].GetHandMultiplier();
		Assert.Contains(m, new[] { 5, 6, 7, 10 });
		Assert.All(Hands, h => Assert.Equal(m, h.GetHandMultiplier()));
		Assert.True(Shown("Multiplier" + m) && Shown("AllHands"));
		Draw(0, 1);
		// 9970 is the 10000 start less the 30 staked.
		Assert.Equal(9970 + Pays(m), Cash);
		Assert.False(Shown("Multiplier" + m));
		Play.NoErrors();
	}

	[Fact]
	public void ADealWithoutAcesDrawsNoMultiplier()
	{
		Start();
		Deal("KingSpades", "KingHearts", "TwoClubs", "SixDiamonds", "NineClubs");
		Shell.Wait(2f);
		Assert.Equal(GS.WaitingForDraw, GameStateManagerBehaviour.GetState());
		Assert.All(Hands, h => Assert.Equal(1, h.GetHandMultiplier()));
		// None of the multiplier sprites 1 to 10 is on show.
		Assert.DoesNotContain(Enumerable.Range(1, 10), i => Shown("Multiplier" + i));
		Draw(0, 1);
		Assert.Equal(9970 + Pays(1), Cash);
		Play.NoErrors();
	}

	[Fact]
	public void TappingACardOfTheTopHandHoldsItInEveryHand()
	{
		Start();
		Deal("KingSpades", "KingHearts", "TwoClubs", "SixDiamonds", "NineClubs");
		Until(GS.WaitingForDraw);
		// Card 4 is tapped twice, so it toggles off again.
		Tap("Hand0/Card0", "Hand0/Card4", "Hand0/Card4");
		Assert.All(Hands, h => Assert.Equal(new[] { true, false, false, false, false }, h.Cards.Select(c => c.IsHeld()).ToArray()));
		Play.NoErrors();
	}

	[Fact]
	public void TheDrawKeepsTheHeldCardsAndFillsEachHandFromItsOwnDeck()
	{
		Start();
		Deal("KingSpades", "KingHearts", "TwoClubs", "SixDiamonds", "NineClubs");
		Draw(0, 1);
		Assert.All(Hands, h => Assert.Equal(new[] { "King of Spades", "King of Hearts" }, h.Cards.Take(2).Select(c => c.ToString()).ToArray()));
		// At least two hands drew different cards, because each hand draws from its own deck.
		Assert.True(Hands.Select(h => string.Join(",", h.Cards.Skip(2))).Distinct().Count() > 1);
		Play.NoErrors();
	}

	[Fact]
	public void ADealtRoyalWaitsForTheMultiplierBeforeTheWinningsAreCollected()
	{
		Start();
		Deal("AceSpades", "KingSpades", "QueenSpades", "JackSpades", "TenSpades");
		Shell.Wait(2.5f);
		Assert.Equal(GS.Custom, GameStateManagerBehaviour.GetState());
		Assert.Contains(Enumerable.Range(1, 10), i => Shown("Multiplier" + i));
		Until(GS.WaitingForDeal);
		int m = Hands[0].GetHandMultiplier();
		// Three hands each pay 4000 for the royal at five coins, times the multiplier.
		Assert.Equal(9970 + 3 * 4000 * m, Cash);
		Play.NoErrors();
	}
}
