// Hyper Bonus, from its app's start ("HyperBonusInit", then "HyperBonus_Root").
using System.Linq;
using UnityEngine;
using Xunit;
using GS = GameStateBehaviour.GameStateType;
using static Play;

public class HyperBonusTests
{
	/// <summary>
	/// The init scene must have moved on to HyperBonus_Root within 0.6 s. Buy then runs there.
	/// </summary>
	static void Start()
	{
		Play.Start("HyperBonusInit");
		Shell.Wait(0.6f);
		Assert.Equal("HyperBonus_Root", Application.loadedLevelName);
		Buy();
	}
	/// <summary>
	/// Read from the hands in order, so index i is hand i's multiplier.
	/// </summary>
	static int[] Mults { get { return Hands.Select(h => h.GetHandMultiplier()).ToArray(); } }
	static int Shown(string prefix) { return Object.FindObjectsOfType<PackedSprite>().Count(s => s.name.StartsWith(prefix) && !s.IsHidden()); }
	/// <summary>
	/// Null while the label is hidden, so a test can tell a win not yet shown from one shown as
	/// text.
	/// </summary>
	static string Win(int hand) { SpriteText t = GameObject.Find("Hand" + hand + "/Win").GetComponent<SpriteText>(); return t.IsHidden() ? null : t.Text; }
	/// <summary>
	/// The bet button tapped last deals the picked cards: BetMaxButton for the first round,
	/// DealButton once a bet stands.
	/// </summary>
	static void Deal(string bet, params string[] cards)
	{
		Tap("PickButton");
		foreach (string c in cards) Tap("Pick" + c);
		Tap(bet);
	}
	/// <summary>
	/// Pair is a pair of kings. Nothing swaps one king for a queen, so no hand pays.
	/// </summary>
	static readonly string[] Pair = { "KingSpades", "KingHearts", "TwoClubs", "SixDiamonds", "NineClubs" };
	static readonly string[] Nothing = { "KingSpades", "QueenHearts", "TwoClubs", "SixDiamonds", "NineClubs" };

	[Fact]
	public void TheInGameMenuLoadsAVariantThroughTheGamesLoadingScene()
	{
		Start();
		Tap("MoreGamesButton");
		Shell.Wait(0.6f);
		Tap("DoubleDoubleBonus");
		// Going through HyperBonus_Loading, the variant comes 1.2 s later.
		Assert.Equal("HyperBonus_Loading", Application.loadedLevelName);
		Shell.Wait(1.2f);
		Assert.Equal("HyperBonus_DoubleDoubleBonus", Application.loadedLevelName);
		Deal("BetMaxButton", Pair);
		Until(GS.WaitingForDraw);
		Assert.True(Mults[1] >= 2);
		Play.NoErrors();
	}

	[Fact]
	public void BetMaxPlacesTheBonusCoinOnEveryHand()
	{
		Start();
		Tap("BetMaxButton");
		// 30 is three hands of 10 each, the bonus coin included.
		Assert.Equal(10000 - 30, Cash);
		Assert.True(BettingSystem.GetInstance().IsBonusBetActive());
		Assert.Equal(new[] { 10, 10, 10 }, Hands.Select(h => BettingSystem.GetInstance().GetCurrentBetIncludingBonus(h.HandIndex)).ToArray());
		Play.NoErrors();
	}

	[Fact]
	public void AWinningDealDrawsAMultiplierPerHandAndTheWinShowsWhenTheyHaveOpened()
	{
		Start();
		Deal("BetMaxButton", Pair);
		Until(GS.WaitingForDraw);
		Assert.True(Mults[0] >= 1 && Mults[1] >= 2 && Mults[2] >= 2);
		// Each multiplier m has its OpenX{m} clone in the scene.
		Assert.All(Mults, m => Assert.NotNull(GameObject.Find("OpenX" + m + "(Clone)")));
		Assert.Equal(3, Shown("ColorOpen"));
		Assert.Null(Win(0));
		Shell.Wait(1.1f);
		// Shown only after 1.1 s. A multiplier of 3 reads "5 x 3 = 15", and a multiplier of 1
		// reads only "5".
		Assert.Equal(Mults[0] > 1 ? "5 x " + Mults[0] + " = " + 5 * Mults[0] : "5", Win(0));
		Play.NoErrors();
	}

	[Fact]
	public void TheDrawKeepsTheHeldCardsAndPaysEachHandTimesItsMultiplier()
	{
		Start();
		Deal("BetMaxButton", Pair);
		Until(GS.WaitingForDraw);
		// Taken before the draw, since the next deal sets every multiplier back to 1.
		int[] m = Mults;
		Tap("Hand0/Card0", "Hand0/Card1", "DrawButton");
		Until(GS.WaitingForDeal);
		Assert.All(Hands, h => Assert.Equal("King of Spades,King of Hearts", string.Join(",", h.Cards.Take(2))));
		// 9970 is 10000 less the 30 bet. Each hand adds its table win at 5 coins times its own
		// multiplier.
		Assert.Equal(9970 + Hands.Sum(h => m[h.HandIndex] * GameStateManagerBehaviour.GetPayTable().CalculateWinnings(h.GetResult(), 5)), Cash);
		Play.NoErrors();
	}

	[Fact]
	public void TheNextDealClosesTheLastMultipliersAndClearsThem()
	{
		Start();
		Deal("BetMaxButton", Pair);
		Until(GS.WaitingForDraw);
		int[] m = Mults;
		Tap("DrawButton");
		Until(GS.WaitingForDeal);
		Deal("DealButton", Nothing);
		Shell.Wait(0.1f);
		// While the old multipliers close, the game is in the Custom state.
		Assert.Equal(GS.Custom, GameStateManagerBehaviour.GetState());
		Assert.All(m, x => Assert.NotNull(GameObject.Find("CloseX" + x + "(Clone)")));
		Assert.Equal(0, Shown("OpenX") + Shown("ColorOpen"));
		// The losing next deal has already set every multiplier back to 1.
		Assert.Equal(new[] { 1, 1, 1 }, Mults);
		Until(GS.WaitingForDraw);
		Play.NoErrors();
	}

	[Fact]
	public void ALosingDealDrawsNoMultiplier()
	{
		Start();
		Deal("BetMaxButton", Nothing);
		Until(GS.WaitingForDraw);
		Shell.Wait(1.1f);
		// Even after 1.1 s a losing deal keeps every multiplier at 1.
		Assert.Equal(new[] { 1, 1, 1 }, Mults);
		Assert.Equal(0, Shown("OpenX"));
		Play.NoErrors();
	}

	// Without every hand at the maximum there is no bonus coin: no multiplier, the win shows at once.
	[Fact]
	public void WithOneOrTwoHandsBetTheWinShowsWithoutWaitingForMultipliers()
	{
		Start();
		foreach (int hands in new[] { 1, 2 })
		{
			Tap("PickButton");
			foreach (string c in Pair) Tap("Pick" + c);
			for (int i = 0; i < hands; i++) Tap("BetOneButton");
			Tap("DealButton");
			Until(GS.WaitingForDraw);
			// One press of BetOne bets one hand and two presses bet two.
			Assert.Equal(hands, GameStateManagerBehaviour.GetHandsBet());
			// The kings pay 1 at one coin, shown at once with no multiplier wait.
			Assert.Equal("1", Win(0));
			Assert.Equal(0, Shown("OpenX"));
			Tap("DrawButton");
			Until(GS.WaitingForDeal);
		}
		Play.NoErrors();
	}
}
