// Double Super Times Pay (issue 18): the deal multiplier, then the draw multiplier, paid by their total.
using UnityEngine;
using Xunit;
using ST = GameStateBehaviour.GameStateType;

public class DSTPTests
{
	static Hand Hand0 { get { return Stp.Hands[0]; } }

	[Fact]
	public void SevenCreditsBuyADealAndADrawMultiplierAndTheHandIsPaidByTheirTotal()
	{
		Stp.Open("DoubleSTP");
		Stp.Times(6, "BetPerHandButton");
		Assert.Equal("7", Stp.Text("BetPerHandLabel"));
		Random.seed = 123;
		Stp.Tap("DealButton");
		Stp.Until(ST.WaitingForDraw);
		Assert.Equal(new[] { "DEAL 4X", "DEAL: 4X" }, new[] { Stp.Text("DealLabel"), Stp.Text("CenterMessage") });
		Random.seed = 56;
		Stp.Tap("Hand0/Card0", "Hand0/Card2", "DrawButton");
		Shell.Wait(1);
		Assert.True(Stp.Spinning);
		Assert.Equal(ST.Drawing, GameStateManagerBehaviour.GetState());
		Stp.Until(ST.WaitingForDeal);
		Assert.Equal(new[] { "DRAW 5X", "DEAL: 4X DRAW:5X" }, new[] { Stp.Text("DrawLabel"), Stp.Text("CenterMessage") });
		Assert.NotEqual(0, Hand0.GetWinnings());
		Assert.Equal(9 * Stp.Pays(Hand0.GetResult(), 5), Hand0.GetWinnings());
		Assert.Equal(10000 - 7 + Hand0.GetWinnings(), Stp.Cash);
		Play.NoErrors();
	}

	[Fact]
	public void ThePickScreenForcesTheDealAndTheDrawMultiplier()
	{
		Stp.Open("DoubleSTP");
		Stp.Times(6, "BetPerHandButton");
		Stp.Pick("Multiply3", "DealDraw", "Multiply4", "KingSpades", "KingHearts", "KingClubs", "TwoDiamonds", "NineHearts");
		Stp.Tap("DealButton");
		Stp.Until(ST.WaitingForDraw);
		Assert.Equal(3, Hand0.GetMultiplier());
		Stp.Tap("Hand0/Card0", "Hand0/Card1", "Hand0/Card2", "DrawButton");
		Stp.Until(ST.WaitingForDeal);
		Assert.Equal("DRAW 4X", Stp.Text("DrawLabel"));
		Assert.True(Hand0.GetWinnings() >= 7 * 15);
		Assert.Equal(7 * Stp.Pays(Hand0.GetResult(), 5), Hand0.GetWinnings());
		Play.NoErrors();
	}

	[Fact]
	public void ADealtRoyalIsPaidAtOnceWithoutARolledMultiplier()
	{
		Stp.Open("DoubleSTP");
		Stp.Times(6, "BetPerHandButton");
		Stp.Pick("AceSpades", "KingSpades", "QueenSpades", "JackSpades", "TenSpades");
		Random.seed = 123;
		Stp.Tap("DealButton");
		Shell.Wait(1);
		Assert.False(Stp.Spinning);
		Stp.Until(ST.WaitingForDeal);
		Assert.Equal(10000 - 7 + 4000, Stp.Cash);
		Play.NoErrors();
	}

	[Fact]
	public void SeePaysStepsThroughTheBetThenTheMultiplyCredits()
	{
		Stp.Open("DoubleSTP");
		Stp.Tap("SeePaysButton", "HelpPays0");
		Stp.Times(5, "SeePaysBetUp");
		Assert.Equal(new[] { "5", "1", "6" }, new[] { Stp.Text("SeePaysBet"), Stp.Text("SeePaysBonusBet"), Stp.Text("SeePaysTotalBet") });
		Stp.Tap("SeePaysBetUp");
		Assert.Equal("7", Stp.Text("SeePaysTotalBet"));
		Assert.True(GameObject.Find("SeePaysBetUp").GetComponent<UIButton>().IsHidden());
		Stp.Tap("SeePaysBetDown", "SeePaysReturn");
		Assert.Null(GameObject.Find("SeePayTablePanel"));
		Play.NoErrors();
	}

	[Fact]
	public void ThePhoneGameFromTheStartPaysTheDealAndDrawMultipliersToo()
	{
		Play.Start("InitScene");
		SceneSettingsBehaviour.SetHandCount(3);
		SceneSettingsBehaviour.SetGameType(PublicConstants.GameType.Jacks);
		Shell.Wait(0.5f);
		Stp.Tap("iPhoneDoubleSTPTile");
		Random.seed = 1;
		Stp.Tap("Play");
		Shell.Wait(1);
		Assert.Equal("PocketDSTP_Root", Application.loadedLevelName);
		Stp.Times(6, "BetPerHandButton");
		Random.seed = 123;
		Stp.Tap("DealButton");
		Stp.Until(ST.WaitingForDraw);
		Assert.Equal(4, Hand0.GetMultiplier());
		Random.seed = 56;
		Stp.Tap("Hand0/Card0", "Hand0/Card2", "DrawButton");
		Stp.Until(ST.WaitingForDeal);
		Assert.NotEqual(0, Hand0.GetWinnings());
		Assert.Equal(9 * Stp.Pays(Hand0.GetResult(), 5), Hand0.GetWinnings());
		Play.NoErrors();
	}
}
