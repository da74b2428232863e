// Double Super Times Pay: the deal multiplier, then the draw multiplier, paid by their total.
using UnityEngine;
using Xunit;
using ST = GameStateBehaviour.GameStateType;
using static Play;

public class DSTPTests
{
	/// <summary>
	/// Every check here reads the first hand.
	/// </summary>
	static Hand Hand0 { get { return Hands[0]; } }

	[Fact]
	public void SevenCreditsBuyADealAndADrawMultiplierAndTheHandIsPaidByTheirTotal()
	{
		Stp.Open("DoubleSTP");
		// Six taps take the bet from 1 to 7: 5 for the hand, plus one credit each for the deal and
		// draw multipliers.
		Times(6, "BetPerHandButton");
		Assert.Equal("7", Text("BetPerHandLabel"));
		// A fixed seed makes the rolled multiplier repeatable. Seed 123 gives DEAL 4X, and seed 56
		// later gives DRAW 5X.
		Random.seed = 123;
		Tap("DealButton");
		Until(ST.WaitingForDraw);
		Assert.Equal(new[] { "DEAL 4X", "DEAL: 4X" }, new[] { Text("DealLabel"), Text("CenterMessage") });
		Random.seed = 56;
		Tap("Hand0/Card0", "Hand0/Card2", "DrawButton");
		Shell.Wait(1);
		Assert.True(Stp.Spinning);
		Assert.Equal(ST.Drawing, GameStateManagerBehaviour.GetState());
		Until(ST.WaitingForDeal);
		Assert.Equal(new[] { "DRAW 5X", "DEAL: 4X DRAW:5X" }, new[] { Text("DrawLabel"), Text("CenterMessage") });
		Assert.NotEqual(0, Hand0.GetWinnings());
		// The multipliers are added, not multiplied: 4 + 5 = 9 times the five-credit pay.
		Assert.Equal(9 * Stp.Pays(Hand0.GetResult(), 5), Hand0.GetWinnings());
		Assert.Equal(10000 - 7 + Hand0.GetWinnings(), Cash);
		Play.NoErrors();
	}

	[Fact]
	public void ThePickScreenForcesTheDealAndTheDrawMultiplier()
	{
		Stp.Open("DoubleSTP", true);
		Times(6, "BetPerHandButton");
		// The pick forces a deal multiplier of 3 and a draw multiplier of 4, then the cards.
		// Holding the three kings keeps at least three of a kind, paid 3 + 4 = 7 times.
		Pick("Multiply3", "DealDraw", "Multiply4", "KingSpades", "KingHearts", "KingClubs", "TwoDiamonds", "NineHearts");
		Tap("DealButton");
		Until(ST.WaitingForDraw);
		Assert.Equal(3, Hand0.GetMultiplier());
		Tap("Hand0/Card0", "Hand0/Card1", "Hand0/Card2", "DrawButton");
		Until(ST.WaitingForDeal);
		Assert.Equal("DRAW 4X", Text("DrawLabel"));
		Assert.True(Hand0.GetWinnings() >= 7 * 15);
		Assert.Equal(7 * Stp.Pays(Hand0.GetResult(), 5), Hand0.GetWinnings());
		Play.NoErrors();
	}

	[Fact]
	public void ADealtRoyalIsPaidAtOnceWithoutARolledMultiplier()
	{
		Stp.Open("DoubleSTP", true);
		Times(6, "BetPerHandButton");
		// A dealt royal is paid straight away at 4000 with no spin, so cash is 10000 - 7 + 4000.
		Pick("AceSpades", "KingSpades", "QueenSpades", "JackSpades", "TenSpades");
		Random.seed = 123;
		Tap("DealButton");
		Shell.Wait(1);
		Assert.False(Stp.Spinning);
		Until(ST.WaitingForDeal);
		Assert.Equal(10000 - 7 + 4000, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void SeePaysStepsThroughTheBetThenTheMultiplyCredits()
	{
		Stp.Open("DoubleSTP");
		Tap("SeePaysButton", "HelpPays0");
		// Five BetUp taps reach bet 5 with one bonus credit, a total of 6. One more makes 7 and
		// hides the up button.
		Times(5, "SeePaysBetUp");
		Assert.Equal(new[] { "5", "1", "6" }, new[] { Text("SeePaysBet"), Text("SeePaysBonusBet"), Text("SeePaysTotalBet") });
		Tap("SeePaysBetUp");
		Assert.Equal("7", Text("SeePaysTotalBet"));
		Assert.True(GameObject.Find("SeePaysBetUp").GetComponent<UIButton>().IsHidden());
		Tap("SeePaysBetDown", "SeePaysReturn");
		Assert.Null(GameObject.Find("SeePayTablePanel"));
		Play.NoErrors();
	}

	[Fact]
	public void ThePhoneGameFromTheStartPaysTheDealAndDrawMultipliersToo()
	{
		// The phone version loads its own scene, and the same seeds give the same 4X deal and 9x
		// payout.
		Pocket.Start(game: "iPhoneDoubleSTP");
		Assert.Equal("PocketDSTP_Root", Application.loadedLevelName);
		Times(6, "BetPerHandButton");
		Random.seed = 123;
		Tap("DealButton");
		Until(ST.WaitingForDraw);
		Assert.Equal(4, Hand0.GetMultiplier());
		Random.seed = 56;
		Tap("Hand0/Card0", "Hand0/Card2", "DrawButton");
		Until(ST.WaitingForDeal);
		Assert.NotEqual(0, Hand0.GetWinnings());
		Assert.Equal(9 * Stp.Pays(Hand0.GetResult(), 5), Hand0.GetWinnings());
		Play.NoErrors();
	}
}
