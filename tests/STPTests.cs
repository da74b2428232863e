// Super Times Pay, STP 100, Super Triple Play and Combo 25 (issue 17), each opened from the tablet menu "Mother".
using System.Linq;
using UnityEngine;
using Xunit;
using RT = EvalManagerBehaviour.HandResultType;
using ST = GameStateBehaviour.GameStateType;

public static class Stp
{
	/// <summary>The game from the menu, the deal fixed from its load on.</summary>
	public static void Open(string game)
	{
		Play.Start("InitScene");
		SceneSettingsBehaviour.SetHandCount(3);
		SceneSettingsBehaviour.SetGameType(PublicConstants.GameType.Jacks);
		GameMenuReturnToGameBehaviour.Instance.Clear();
		Shell.Wait(0.2f);
		Shell.Load("Mother");
		Shell.Wait(0.2f);
		Tap(game + "Button");
		Random.seed = 1;
		Tap("Play");
		Shell.Wait(0.5f);
	}
	public static void Tap(params string[] names) { foreach (string n in names) Assert.True(Shell.Tap(n), n); }
	public static void Times(int n, string name) { for (int i = 0; i < n; i++) Tap(name); }
	public static void Pick(params string[] names) { Tap("PickButton"); foreach (string c in names) Tap("Pick" + c); }
	public static Hand[] Hands { get { return Play.Find<DealingSystem>().Hands; } }
	public static int Cash { get { return GameStateManagerBehaviour.GetCash(); } }
	public static string Text(string name) { return GameObject.Find(name).GetComponent<SpriteText>().Text; }
	public static void Until(ST s) { for (int i = 0; i < 300 && GameStateManagerBehaviour.GetState() != s; i++) Shell.Wait(0.1f); Assert.Equal(s, GameStateManagerBehaviour.GetState()); }
	public static bool Spinning { get { return Play.Find<STPBonusCardAnimationController>() != null; } }
	public static int Pays(RT r, int bet) { return GameStateManagerBehaviour.GetPayTable().CalculateWinnings(r, bet); }
}

public class STPTests
{
	[Fact]
	public void BetPerHandRaisesTheBetThenTheMultiplyBetSelectHandsAddsHandsAndBetMaxDealsThemAll()
	{
		Stp.Open("STP3510");
		Stp.Times(4, "BetPerHandButton");
		Assert.Equal("5", Stp.Text("BetPerHandLabel"));
		Stp.Tap("BetPerHandButton", "SelectHandsButton");
		Assert.Equal(new[] { "6", "2" }, new[] { Stp.Text("BetPerHandLabel"), Stp.Text("SelectHandsLabel") });
		Assert.Equal(12, GameStateManagerBehaviour.GetTotalBet());
		Stp.Tap("BetPerHandButton");
		Assert.Equal(0, ((STPHandBettingSystem)BettingSystem.GetInstance()).GetMultiplyBet());
		Stp.Tap("BetMaxButton");
		Stp.Until(ST.WaitingForDraw);
		Assert.Equal(new[] { "6", "3" }, new[] { Stp.Text("BetPerHandLabel"), Stp.Text("SelectHandsLabel") });
		Assert.Equal(10000 - 18, Stp.Cash);
		Play.NoErrors();
	}

	[Fact]
	public void TheDealStopsOnTheMultipliersCardUntilItIsShownAndTheDrawnHandIsPaidTimesIt()
	{
		Stp.Open("STP3510");
		Stp.Times(5, "BetPerHandButton");
		Random.seed = 62;
		Stp.Tap("DealButton");
		Shell.Wait(1);
		Assert.True(Stp.Spinning);
		Assert.Equal(ST.Dealing, GameStateManagerBehaviour.GetState());
		Assert.Contains(null, Stp.Hands[0].Cards);
		Stp.Until(ST.WaitingForDraw);
		Assert.Equal(3, Stp.Hands[0].GetMultiplier());
		Assert.Equal("3 x 5 = 15", Stp.Text("Hand0/Win"));
		Stp.Tap("Hand0/Card0", "Hand0/Card4", "DrawButton");
		Stp.Until(ST.WaitingForDeal);
		Assert.Equal("Jack of Clubs", Stp.Hands[0].Cards[4].ToString());
		Assert.Equal(3 * Stp.Pays(Stp.Hands[0].GetResult(), 5), Stp.Hands[0].GetWinnings());
		Assert.Equal(10000 - 6 + Stp.Hands[0].GetWinnings(), Stp.Cash);
		Play.NoErrors();
	}

	[Fact]
	public void AMultiplierPickedOnThePickScreenIsShownOnTheLastCard()
	{
		Stp.Open("STP3510");
		Stp.Times(5, "BetPerHandButton");
		Stp.Pick("Multiply5", "KingSpades", "KingHearts", "KingClubs", "TwoDiamonds", "NineHearts");
		Stp.Tap("DealButton");
		Shell.Wait(0.5f);
		Assert.True(Stp.Spinning);
		Assert.Null(Stp.Hands[0].Cards[4]);
		Stp.Until(ST.WaitingForDraw);
		Assert.Equal("5 x 15 = 75", Stp.Text("Hand0/Win"));
		Stp.Tap("Hand0/Card0", "Hand0/Card1", "Hand0/Card2", "DrawButton");
		Stp.Until(ST.WaitingForDeal);
		Assert.True(Stp.Hands[0].GetWinnings() >= 75);
		Assert.Equal(5 * Stp.Pays(Stp.Hands[0].GetResult(), 5), Stp.Hands[0].GetWinnings());
		Assert.Equal(10000 - 6 + Stp.Hands[0].GetWinnings(), Stp.Cash);
		Play.NoErrors();
	}

	[Fact]
	public void SeePaysOpensFromHelpWithAColumnABet()
	{
		Stp.Open("STP3510");
		Stp.Tap("SeePaysButton", "HelpPays0");
		Assert.StartsWith("250\n50\n25\n9\n", Stp.Text("SeePaysPays1"));
		Assert.StartsWith("4000\n", Stp.Text("SeePaysPays5"));
		Stp.Tap("SeePaysBetUp");
		Assert.Equal("Bet \n2", Stp.Text("SeePaysBet"));
		Stp.Tap("SeePaysReturn");
		Assert.Null(GameObject.Find("SeePayTablePanel"));
		Play.NoErrors();
	}

	[Fact]
	public void Stp100CapsAPickedMultiplierOnADeadDealAndListsTheHundredHandsWins()
	{
		Stp.Open("STP100");
		Stp.Times(3, "SpeedButton");
		Stp.Pick("Multiply10", "TwoClubs", "FiveDiamonds", "NineHearts", "JackSpades", "KingClubs");
		Stp.Tap("BetMaxButton");
		Stp.Until(ST.WaitingForDraw);
		Assert.All(Stp.Hands, h => Assert.Equal(2, h.GetMultiplier()));
		Stp.Tap("Hand0/Card3", "DrawButton");
		Stp.Until(ST.WaitingForDeal);
		int won = Stp.Hands.Count(h => h.GetResult() != RT.Nothing);
		Assert.Equal(won, Enumerable.Range(0, 16).Select(i => Stp.Text("WinCount" + i)).Where(t => t != "").Sum(int.Parse));
		Assert.Equal(10000 - 600 + Stp.Hands.Sum(h => h.GetWinnings()), Stp.Cash);
		Play.NoErrors();
	}

	[Fact]
	public void SuperTriplePlaysSixthCreditLightsADealtFourOfAKind()
	{
		Stp.Open("SuperTriplePlay");
		Stp.Pick("KingSpades", "KingHearts", "KingClubs", "KingDiamonds", "NineHearts");
		Stp.Tap("BetMaxButton");
		Stp.Until(ST.WaitingForDraw);
		Assert.Equal("6", Stp.Text("Hand2/GoldBet/GoldBetLabel"));
		Assert.Equal(UIButton.CONTROL_STATE.OVER, GameObject.Find("Hand0/Indicator").GetComponent<UIButton>().controlState);
		Assert.Equal("150", Stp.Text("Hand0/Win"));
		Play.NoErrors();
	}

	[Fact]
	public void Combo25PagesItsWinsInTurboAndItsMenuSwitchesToTheStpMode()
	{
		Stp.Open("Combo25");
		Stp.Pick("JackSpades", "JackHearts", "TwoDiamonds", "FiveClubs", "NineHearts");
		Stp.Tap("TurboButton");
		Assert.True(GameStateManagerBehaviour.IsTurboSpeed());
		Random.seed = 18;
		Stp.Tap("BetMaxButton");
		Stp.Until(ST.WaitingForDraw);
		Stp.Tap("Hand0/Card0", "Hand0/Card1", "DrawButton");
		Stp.Until(ST.WaitingForDeal);
		string[] page = Page();
		Shell.Wait(2.1f);
		Assert.Empty(page.Intersect(Page()));
		Assert.Equal(5, page.Union(Page()).Count());
		Stp.Tap("MoreGamesButton", "ComboSTP25");
		Shell.Wait(2);
		Assert.Equal("ComboSTP25_Root", Application.loadedLevelName);
		Assert.Equal("STP Jacks or Better", Stp.Text("GameTitle"));
		Play.NoErrors();
	}

	static string[] Page() { return Enumerable.Range(0, 16).Where(i => !GameObject.Find("WinResult" + i).GetComponent<SpriteText>().IsHidden()).Select(i => Stp.Text("WinResult" + i)).ToArray(); }

	[Fact]
	public void BetMaxIsRefusedWhenTheCreditsCoverTheBetButNotTheMaximum()
	{
		Stp.Open("Combo25");
		Stp.Tap("CreditsResetButton", "Credits100Button", "BetMaxButton");
		Assert.Equal(ST.WaitingForDeal, GameStateManagerBehaviour.GetState());
		Assert.Equal(100, Stp.Cash);
		Play.NoErrors();
	}
}
