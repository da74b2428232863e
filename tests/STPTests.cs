// Super Times Pay, STP 100, Super Triple Play and Combo 25, each opened from the tablet menu "Mother".
using System.Linq;
using UnityEngine;
using Xunit;
using RT = EvalManagerBehaviour.HandResultType;
using ST = GameStateBehaviour.GameStateType;
using static Play;

/// <summary>
/// Opens the tablet games from Mother. Open puts the product up for sale only when bought is set
/// and clears it right after the buy tap. Spinning and Pays are what the multiplier tests read.
/// </summary>
public static class Stp
{
	/// <summary>The game from the menu, the deal fixed from its load on; bought: first bought there (the tablet's Pick comes with it).</summary>
	public static void Open(string game, bool bought = false)
	{
		// The product is put up for sale before the start, so the Buy tap on the game's page can
		// sell it.
		if (bought) GoogleIAB.TestAddSellableSku("unlock." + game.ToLowerInvariant(), "$2.99");
		Play.Start("InitScene");
		// Three Jacks hands and an empty return-to-game are set before the menu loads, so every
		// game opens from the same settings.
		SceneSettingsBehaviour.SetHandCount(3);
		SceneSettingsBehaviour.SetGameType(PublicConstants.GameType.Jacks);
		GameMenuReturnToGameBehaviour.Instance.Clear();
		Shell.Wait(0.2f);
		Shell.Load("Mother");
		Shell.Wait(0.2f);
		Tap(game + "Button");
		if (bought) Tap("Buy");
		GoogleIAB.TestAddSellableSku(null, null);
		// Reseeding after the menu and the buy fixes the deals from the game's load on, whatever
		// randomness the menu used.
		Random.seed = 1;
		Tap("Play");
		Shell.Wait(0.5f);
	}
	/// <summary>
	/// A bonus card animation exists only while the multiplier card spins.
	/// </summary>
	public static bool Spinning { get { return Play.Find<STPBonusCardAnimationController>() != null; } }
	/// <summary>
	/// The plain table pay for a result at a bet, which the tests multiply by a hand's multiplier.
	/// </summary>
	public static int Pays(RT r, int bet) { return GameStateManagerBehaviour.GetPayTable().CalculateWinnings(r, bet); }
}

public class STPTests
{
	[Fact]
	public void BetPerHandRaisesTheBetThenTheMultiplyBetSelectHandsAddsHandsAndBetMaxDealsThemAll()
	{
		Stp.Open("STP3510");
		// Four taps give 5; the fifth gives 6 and sets the multiply bet, so with two hands the
		// total is 2 × 6 = 12.
		Times(4, "BetPerHandButton");
		Assert.Equal("5", Text("BetPerHandLabel"));
		Tap("BetPerHandButton", "SelectHandsButton");
		Assert.Equal(new[] { "6", "2" }, new[] { Text("BetPerHandLabel"), Text("SelectHandsLabel") });
		Assert.Equal(12, GameStateManagerBehaviour.GetTotalBet());
		Tap("BetPerHandButton");
		// One more tap past 6 takes the multiply bet back to 0.
		Assert.Equal(0, ((STPHandBettingSystem)BettingSystem.GetInstance()).GetMultiplyBet());
		Tap("BetMaxButton");
		Until(ST.WaitingForDraw);
		Assert.Equal(new[] { "6", "3" }, new[] { Text("BetPerHandLabel"), Text("SelectHandsLabel") });
		// BetMax raises the game to three hands at six coins: 3 × 6 = 18.
		Assert.Equal(10000 - 18, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void TheDealStopsOnTheMultipliersCardUntilItIsShownAndTheDrawnHandIsPaidTimesIt()
	{
		Stp.Open("STP3510");
		Times(5, "BetPerHandButton");
		// Reseeded just before the deal so the multiplier card comes out the same each run; with
		// seed 62 it is 3.
		Random.seed = 62;
		Tap("DealButton");
		Shell.Wait(1);
		Assert.True(Stp.Spinning);
		Assert.Equal(ST.Dealing, GameStateManagerBehaviour.GetState());
		// A card slot stays null while the deal waits on the spinning multiplier card.
		Assert.Contains(null, Hands[0].Cards);
		Until(ST.WaitingForDraw);
		Assert.Equal(3, Hands[0].GetMultiplier());
		// The multiplier times the five-coin pay of the dealt hand.
		Assert.Equal("3 x 5 = 15", Text("Hand0/Win"));
		Tap("Hand0/Card0", "Hand0/Card4", "DrawButton");
		Until(ST.WaitingForDeal);
		Assert.Equal("Jack of Clubs", Hands[0].Cards[4].ToString());
		Assert.Equal(3 * Stp.Pays(Hands[0].GetResult(), 5), Hands[0].GetWinnings());
		// One hand at six coins costs 6.
		Assert.Equal(10000 - 6 + Hands[0].GetWinnings(), Cash);
		Play.NoErrors();
	}

	[Fact]
	public void AMultiplierPickedOnThePickScreenIsShownOnTheLastCard()
	{
		Stp.Open("STP3510", true);
		Times(5, "BetPerHandButton");
		// Multiply5 is the pick screen's own toggle; the five cards after it are the deal.
		Pick("Multiply5", "KingSpades", "KingHearts", "KingClubs", "TwoDiamonds", "NineHearts");
		Tap("DealButton");
		Shell.Wait(0.5f);
		Assert.True(Stp.Spinning);
		// The last card, index 4, is held back until the multiplier is shown.
		Assert.Null(Hands[0].Cards[4]);
		Until(ST.WaitingForDraw);
		// Three kings pay 15 at five coins, so 5 × 15 = 75.
		Assert.Equal("5 x 15 = 75", Text("Hand0/Win"));
		Tap("Hand0/Card0", "Hand0/Card1", "Hand0/Card2", "DrawButton");
		Until(ST.WaitingForDeal);
		// Holding the three kings means the draw can only keep or raise the pay, so the win is at
		// least 75.
		Assert.True(Hands[0].GetWinnings() >= 75);
		Assert.Equal(5 * Stp.Pays(Hands[0].GetResult(), 5), Hands[0].GetWinnings());
		Assert.Equal(10000 - 6 + Hands[0].GetWinnings(), Cash);
		Play.NoErrors();
	}

	[Fact]
	public void SeePaysOpensFromHelpWithAColumnABet()
	{
		Stp.Open("STP3510");
		Tap("SeePaysButton", "HelpPays0");
		Assert.StartsWith("250\n50\n25\n9\n", Text("SeePaysPays1"));
		Assert.StartsWith("4000\n", Text("SeePaysPays5"));
		Tap("SeePaysBetUp");
		// This game's label has a space before the line break, unlike the other games' "Bet\n2".
		Assert.Equal("Bet \n2", Text("SeePaysBet"));
		Tap("SeePaysReturn");
		Assert.Null(GameObject.Find("SeePayTablePanel"));
		Play.NoErrors();
	}

	[Fact]
	public void OnThePhoneAMultiplierForcedFromThePickScreenAppliesOnTheSecondOpeningToo()
	{
		Pocket.Start(game: "iPhoneSTP3510");
		Times(5, "BetPerHandButton");
		foreach (int m in new[] { 5, 3 })
		{
			// "Multiply" opens the multiplier choice and "Multiply{m}" picks it; the second pass,
			// with 3, checks that a second pick replaces the first.
			Pick("Multiply", "Multiply" + m, "KingSpades", "KingHearts", "KingClubs", "TwoDiamonds", "NineHearts");
			Tap("DealButton");
			Until(ST.WaitingForDraw);
			Assert.Equal(m, Hands[0].GetMultiplier());
			Tap("DrawButton");
			Until(ST.WaitingForDeal);
		}
		Play.NoErrors();
	}

	[Fact]
	public void OnThePhoneALockedVariantOpensInItsOwnSceneInPreviewWhileJacksPlays()
	{
		Pocket.Start(game: "iPhoneSTP3510");
		Assert.Equal("PocketSTP3510_Root", Application.loadedLevelName);
		Assert.Null(GameObject.Find("UnlockPanel"));
		Tap("MoreGames");
		Shell.Wait(0.1f);
		// Choosing the five-hand bonus variant loads a scene of its own, opened locked with the
		// unlock panel and without the pick button.
		Tap("Hands5Tab", "Bonus5");
		Shell.Wait(1.5f);
		Assert.Equal("PocketSTP3510_Bonus_5", Application.loadedLevelName);
		Assert.Equal(5, Hands.Length);
		Assert.NotNull(GameObject.Find("UnlockPanel"));
		Assert.False(Shown("PickButton"));
		Play.NoErrors();
	}

	[Fact]
	public void Stp100CapsAPickedMultiplierOnADeadDealAndListsTheHundredHandsWins()
	{
		Stp.Open("STP100", true);
		// Three speed taps make the hundred-hand deal and draw quicker.
		Times(3, "SpeedButton");
		Pick("Multiply10", "TwoClubs", "FiveDiamonds", "NineHearts", "JackSpades", "KingClubs");
		Tap("BetMaxButton");
		Until(ST.WaitingForDraw);
		// A picked multiplier of 10 on a deal with no win comes out as 2 on every hand.
		Assert.All(Hands, h => Assert.Equal(2, h.GetMultiplier()));
		Tap("Hand0/Card3", "DrawButton");
		Until(ST.WaitingForDeal);
		int won = Hands.Count(h => h.GetResult() != RT.Nothing);
		// Adds up the counts of the non-empty win rows among the 16; the sum must equal the number
		// of winning hands.
		Assert.Equal(won, Enumerable.Range(0, 16).Select(i => Text("WinCount" + i)).Where(t => t != "").Sum(int.Parse));
		// 100 hands at six coins cost 600.
		Assert.Equal(10000 - 600 + Hands.Sum(h => h.GetWinnings()), Cash);
		Play.NoErrors();
	}

	[Fact]
	public void SuperTriplePlaysSixthCreditLightsADealtFourOfAKind()
	{
		Stp.Open("SuperTriplePlay", true);
		Pick("KingSpades", "KingHearts", "KingClubs", "KingDiamonds", "NineHearts");
		Tap("BetMaxButton");
		Until(ST.WaitingForDraw);
		// Dealt four kings light the sixth credit's gold bet label on the third hand.
		Assert.Equal("6", Text("Hand2/GoldBet/GoldBetLabel"));
		Assert.Equal(UIButton.CONTROL_STATE.OVER, GameObject.Find("Hand0/Indicator").GetComponent<UIButton>().controlState);
		// The dealt four of a kind already shows its win on the first hand.
		Assert.Equal("150", Text("Hand0/Win"));
		Play.NoErrors();
	}

	[Fact]
	public void SuperTriplePlaysSeePaysHighlightTheBetOnTheLabelUpToSixAndBackAndReopenAtOne()
	{
		Stp.Open("SuperTriplePlay", true);
		Tap("SeePaysButton");
		Times(5, "SeePaysBetUp");
		Assert.Equal("Bet\n6", Text("SeePaysBet"));
		// Lit reads the royal flush pay in the one red column, which must match the table pay at
		// the current bet.
		Assert.Equal(Stp.Pays(RT.RoyalFlush, 6).ToString(), Lit());
		Tap("SeePaysBetDown", "SeePaysBetDown");
		Assert.Equal("Bet\n4", Text("SeePaysBet"));
		Assert.Equal(Stp.Pays(RT.RoyalFlush, 4).ToString(), Lit());
		Times(2, "SeePaysBetUp");
		// After return and reopen, one BetUp gives 2, so the see pays screen reopens at bet 1.
		Tap("SeePaysReturn", "SeePaysButton", "SeePaysBetUp");
		Assert.Equal("Bet\n2", Text("SeePaysBet"));
		Assert.Equal(Stp.Pays(RT.RoyalFlush, 2).ToString(), Lit());
		Play.NoErrors();
	}

	/// <summary>The royal flush's pay in the see pays' one highlighted column.</summary>
	static string Lit() { return Text("SeePayTablePanel/RoyalFlush_" + Enumerable.Range(0, 5).Single(i => Shown("SeePayTablePanel/RedColumn" + i))); }

	[Fact]
	public void Combo25PagesItsWinsInTurboAndItsMenuSwitchesToTheStpMode()
	{
		Stp.Open("Combo25", true);
		Pick("JackSpades", "JackHearts", "TwoDiamonds", "FiveClubs", "NineHearts");
		Tap("TurboButton");
		Assert.True(GameStateManagerBehaviour.IsTurboSpeed());
		// Reseeded after the turbo tap and before BetMax so the drawn hands, and the rows of the
		// win list, are the same each run.
		Random.seed = 18;
		Tap("BetMaxButton");
		Until(ST.WaitingForDraw);
		Tap("Hand0/Card0", "Hand0/Card1", "DrawButton");
		Until(ST.WaitingForDeal);
		// In turbo the win list pages: after 2.1 seconds the next page shows rows not on the
		// first, five distinct rows in all.
		string[] page = Page();
		Shell.Wait(2.1f);
		Assert.Empty(page.Intersect(Page()));
		Assert.Equal(5, page.Union(Page()).Count());
		Tap("MoreGamesButton", "ComboSTP25");
		Shell.Wait(2);
		Assert.Equal("ComboSTP25_Root", Application.loadedLevelName);
		Assert.Equal("STP Jacks or Better", Text("GameTitle"));
		Play.NoErrors();
	}

	/// <summary>
	/// The texts of the visible rows among the 16 WinResult rows.
	/// </summary>
	static string[] Page() { return Enumerable.Range(0, 16).Where(i => !GameObject.Find("WinResult" + i).GetComponent<SpriteText>().IsHidden()).Select(i => Text("WinResult" + i)).ToArray(); }

	[Fact]
	public void BetMaxIsRefusedWhenTheCreditsCoverTheBetButNotTheMaximum()
	{
		Stp.Open("Combo25");
		// The credits are reset, then 100 is added, leaving 100. Combo25's maximum is 125, as in
		// the last test, so BetMax is refused, nothing deals and no credit is taken.
		Tap("CreditsResetButton", "Credits100Button", "BetMaxButton");
		Assert.Equal(ST.WaitingForDeal, GameStateManagerBehaviour.GetState());
		Assert.Equal(100, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void Combo25PaysEveryWinningHandAtNormalSpeed()
	{
		Stp.Open("Combo25", true);
		Pick("AceSpades", "AceHearts", "AceClubs", "AceDiamonds", "TwoHearts");
		Tap("BetMaxButton");
		Until(ST.WaitingForDraw);
		Tap("Hand0/Card0", "Hand0/Card1", "Hand0/Card2", "Hand0/Card3", "DrawButton");
		Until(ST.WaitingForDeal);
		// 25 hands at five coins cost 125, and each of the 25 hands is paid the four-of-a-kind
		// table pay at five coins.
		Assert.Equal(10000 - 125 + 25 * Stp.Pays(RT.FourOfAKind, 5), Cash);
		Play.NoErrors();
	}
}
