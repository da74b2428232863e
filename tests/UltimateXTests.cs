// Ultimate X, from the start: "UltimateX_Root" (Mother's Ultimate X) and "PocketUltimateX_Root" (iMother's).
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class UltimateXTests
{
	/// <summary>
	/// Resets the game state to None before booting from InitScene, then loads Mother and taps the
	/// Ultimate X button and Play. The short waits give each load and the menu time to finish
	/// before a test taps anything.
	/// </summary>
	static void Start()
	{
		GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.None);
		Play.Start("InitScene");
		Shell.Wait(0.2f);
		Shell.Load("Mother");
		Tap("UltimateXButton", "Play");
		Shell.Wait(0.6f);
	}
	/// <summary>From the start to the phone's Ultimate X (iMother), the store selling it at $1.99 when sold.</summary>
	static void Phone(bool sold = false)
	{
		// Only a sold game passes the unlock product id; otherwise null goes in its place.
		Pocket.Start(false, sold ? "unlock.iphoneultimatex" : null, "iPhoneUltimateX");
	}
	static void Menu(string open, string variant)
	{
		// Waits until the game is between hands before opening the menu. The first pause lets the
		// menu appear before the variant is tapped, and the longer one lets the chosen game load.
		Until(GameStateBehaviour.GameStateType.WaitingForDeal);
		Tap(open);
		Shell.Wait(0.6f);
		Tap(variant);
		Shell.Wait(1.5f);
	}
	/// <summary>
	/// Gives the multiplier each hand currently carries, in the order of Hands. It reads { 1, 1, 1
	/// } before any win has moved onto the hands.
	/// </summary>
	static int[] Mults { get { return Hands.Select(h => h.GetHandMultiplier()).ToArray(); } }
	/// <summary>
	/// Collects every SpriteText with the given name, because one name can be shared. For example,
	/// the see-pays screen has two Flush_0 texts: the pay "6" and the multiplier "11X".
	/// </summary>
	static string[] Texts(string name) { return Object.FindObjectsOfType<SpriteText>().Where(t => t.name == name).Select(t => t.Text).ToArray(); }
	// The next deal's multiplier sprites: the value's frame of each hand (frame 9 is the "next hand" label).
	static int[] Next { get { return Object.FindObjectsOfType<PackedSprite>().Where(s => s.name.StartsWith("MultiplierPackedSprite") && s.curFrame != 9).Select(s => s.curFrame).ToArray(); } }

	/// <summary>A hand dealt with these cards (BetMax first, Deal after), all five held and drawn.</summary>
	static void Round(string deal, params string[] cards)
	{
		// The cards are picked before the tap so that this deal uses them.
		Pick(cards);
		Tap(deal);
		Shell.Wait(3f);
		// Tapping all five cards of the top hand holds them in every hand. The draw then replaces
		// nothing, and each hand keeps the picked cards as its result.
		for (int c = 0; c < 5; c++) Tap("Hand0/Card" + c);
		Tap("DrawButton");
		// Waits until the draw and the pay have finished, so the next step starts between hands.
		Until(GameStateBehaviour.GameStateType.WaitingForDeal);
	}
	/// <summary>
	/// Five hearts that do not run in sequence, so each hand is a plain flush. At a bet of 10, a
	/// flush pays 30 per hand.
	/// </summary>
	static readonly string[] Flush = { "TwoHearts", "FiveHearts", "NineHearts", "JackHearts", "KingHearts" };

	[Fact]
	public void SelectHandsAndBetPerHandRaiseTheBetToTheBonusAndBetMaxDeals()
	{
		Start();
		// One tap of Select Hands reads 2. The five Bet Per Hand taps then also bring the hand
		// count to 3. The fifth tap stops the bet at 5 without the bonus, and the sixth tap moves
		// it to 10 and turns the bonus on.
		Tap("SelectHandsButton");
		Assert.Equal("2", Text("SelectHandsLabel"));
		Tap("BetPerHandButton", "BetPerHandButton", "BetPerHandButton", "BetPerHandButton", "BetPerHandButton");
		Assert.Equal(new[] { "3", "5" }, new[] { Text("SelectHandsLabel"), Text("BetPerHandLabel") });
		Assert.False(BettingSystem.GetInstance().IsBonusBetActive());
		Tap("BetPerHandButton");
		Assert.Equal("10", Text("BetPerHandLabel"));
		Assert.True(BettingSystem.GetInstance().IsBonusBetActive());
		Assert.False(GameObject.Find("BonusOn").GetComponent<PackedSprite>().IsHidden());
		Tap("BetMaxButton");
		Shell.Wait(3f);
		// Bet Max charges 3 hands × 10 = 30 from the starting 10000 and deals straight away.
		Assert.Equal(10000 - 30, Cash);
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDraw, GameStateManagerBehaviour.GetState());
		Play.NoErrors();
	}

	[Fact]
	public void TheNextDealMovesThePendingMultipliersOntoTheHandsBeforeTheCards()
	{
		Start();
		Round("BetMaxButton", Flush);
		Assert.Equal(new[] { 1, 1, 1 }, Mults);
		// Right after the Deal tap the hands still show 1. A tenth of a second later they show 11
		// while card 0 is still empty, so the multipliers arrive before any card is dealt.
		Tap("DealButton");
		Assert.Equal(new[] { 1, 1, 1 }, Mults);
		Shell.Wait(0.1f);
		Assert.Equal(new[] { 11, 11, 11 }, Mults);
		Assert.Null(Hands[0].Cards[0]);
		Shell.Wait(3f);
		Assert.NotNull(Hands[0].Cards[4]);
		Play.NoErrors();
	}

	[Fact]
	public void TappingACardOfTheTopHandHoldsItInEveryHandAndTappingAgainLetsItGo()
	{
		Start();
		Tap("BetMaxButton");
		Shell.Wait(3f);
		// Card 3 is tapped twice, so it ends up released. Only card 1 stays held, and it is the
		// same card in every hand.
		Tap("Hand0/Card1", "Hand0/Card3", "Hand0/Card3");
		Assert.All(Hands, h => Assert.Equal(new[] { false, true, false, false, false }, h.Cards.Select(c => c.IsHeld()).ToArray()));
		Assert.All(Hands, h => Assert.Equal(Hands[0].Cards[1].ToString(), h.Cards[1].ToString()));
		Play.NoErrors();
	}

	[Fact]
	public void TheDrawKeepsTheHeldCardsAndFillsEachHandFromItsOwnDeck()
	{
		Start();
		Pick("AceSpades", "AceHearts", "TwoClubs", "SixDiamonds", "NineClubs");
		Tap("BetMaxButton");
		Shell.Wait(3f);
		// Holding the two aces keeps at least a pair of aces in every hand, so no hand can
		// evaluate to Nothing. The other three cards come from each hand's own deck, so the hands
		// differ there.
		Tap("Hand0/Card0", "Hand0/Card1", "DrawButton");
		Shell.Wait(6f);
		Assert.All(Hands, h => Assert.Equal(new[] { "Ace of Spades", "Ace of Hearts" }, h.Cards.Take(2).Select(c => c.ToString()).ToArray()));
		Assert.True(Hands.Select(h => string.Join(",", h.Cards.Skip(2))).Distinct().Count() > 1);
		Assert.All(Hands, h => Assert.NotEqual(EvalManagerBehaviour.HandResultType.Nothing, h.GetResult()));
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDeal, GameStateManagerBehaviour.GetState());
		Play.NoErrors();
	}

	[Fact]
	public void AWinIsPaidTimesItsHandsMultiplierAndEarnsTheNextOne()
	{
		Start();
		Round("BetMaxButton", Flush);
		// First round at multiplier 1: 10000 − 30 + 3 × 30 = 10060. Each hand then shows pending
		// frame 7.
		Assert.Equal(10000 - 30 + 3 * 30, Cash);
		Assert.Equal(new[] { 7, 7, 7 }, Next);
		Round("DealButton", Flush);
		// Second round: 10060 − 30 + 3 × 11 × 30 = 11020. The win label shows the multiplier
		// applied to the flush's 30.
		Assert.Equal(10060 - 30 + 3 * 11 * 30, Cash);
		Assert.Equal("11 x 30 = 330", Text("Hand2/Win"));
		Play.NoErrors();
	}

	[Fact]
	public void PendingMultipliersAreKeptWhenTheInGameMenuReloadsTheGame()
	{
		Start();
		Round("BetMaxButton", Flush);
		// The menu reloads the game. The pending frames must still be there afterwards, and the
		// next Bet Max deal must put 11 on each hand.
		Menu("MoreGamesButton", "Jacks3");
		Assert.Equal(new[] { 7, 7, 7 }, Next);
		Tap("BetMaxButton");
		Shell.Wait(0.2f);
		Assert.Equal(new[] { 11, 11, 11 }, Mults);
		Play.NoErrors();
	}

	[Fact]
	public void SeePaysShowsEachHandsPaysAndMultiplierAndStepsTheBetUpToTheBonus()
	{
		Start();
		Tap("SeePaysButton");
		// The two Flush_0 texts are sorted so the comparison does not depend on the order the
		// objects are found in. Ordinal order puts "11X" before "6".
		Assert.Equal(new[] { "11X", "6" }, Texts("Flush_0").OrderBy(t => t));
		Assert.Equal(new[] { "30" }, Texts("Flush_4"));
		// Five Bet Up taps step the see-pays bet to the bonus bet of 10, matching the play
		// screen's Bet Per Hand steps.
		Tap("SeePaysBetUp", "SeePaysBetUp", "SeePaysBetUp", "SeePaysBetUp", "SeePaysBetUp");
		Assert.Equal("Bet 10", Text("SeePaysBet"));
		Tap("SeePaysReturn");
		Assert.False(GameObject.Find("Flush_4").renderer.enabled);
		Play.NoErrors();
	}

	[Fact]
	public void AFamilyWithoutMultipliersPlaysInPreviewAndPaysWithoutThem()
	{
		Start();
		Menu("MoreGamesButton", "TripleDoubleBonus3");
		Assert.NotNull(GameObject.Find("PreviewPanel/BuyNow"));
		Round("BetMaxButton", Flush);
		// In this family a flush pays 35 per hand at a bet of 10: 10000 − 30 + 105. No multiplier
		// sprites show.
		Assert.Equal(10000 - 30 + 3 * 35, Cash);
		Assert.Empty(Next);
		Play.NoErrors();
	}

	[Fact]
	public void ThePhoneGameBetsTheMaximumEarnsMultipliersAndSellsItsOwnProduct()
	{
		Phone(true);
		// The phone game already bets the maximum, so Deal alone charges 30 and the same flush
		// round gives 10060.
		Round("DealButton", Flush);
		Assert.Equal(10000 - 30 + 3 * 30, Cash);
		Assert.Equal(new[] { 7, 7, 7 }, Next);
		Menu("MoreGames", "TripleDoubleBonus3");
		Assert.Equal("$1.99", Text("UnlockPrice"));
		Tap("UnlockBuy");
		Assert.True(InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(InAppPurchasingBehaviour.GamePurchaseType.iPhoneUltimateX));
		// Passes nulls to clear the product this test put on sale. The VP3510 Start does the same
		// after its scene opens.
		GoogleIAB.TestAddSellableSku(null, null);
		Play.NoErrors();
	}
}
