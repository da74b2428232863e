/*
 * Plays single-hand video poker on SH_Root and its phone scene. Bet one adds coins up to five and
 * then a bonus sixth, and the little pay table's red column follows the bet. Bet max takes six
 * coins and deals. A picked deal is paid per the pay table while its row blinks. A losing hand
 * leaves no win of the round before on screen.
 */
using UnityEngine;
using Xunit;
using GS = GameStateBehaviour.GameStateType;
using RT = EvalManagerBehaviour.HandResultType;
using static Play;

public class SingleHandTests
{
	static void Start() { Open("SH_Root", 0.3f); }
	/// <summary>
	/// Red columns are numbered from 0, so column i lights for a bet of i + 1.
	/// </summary>
	static bool RedColumn(int i) { return Shown("LittlePayTable/RedColumn" + i); }

	[Fact]
	public void BetOneAddsACoinAtATimeThenTheBonusCoinAndTheLittlePayTablesRedColumnFollows()
	{
		Start();
		Tap("BetOneButton", "BetOneButton", "BetOneButton");
		// Three coins light column 2, as bet 3 is the third column.
		Assert.Equal("Bet 3", Text("BetLabel"));
		Assert.True(RedColumn(2) && !RedColumn(0));
		Tap("BetOneButton", "BetOneButton", "BetOneButton", "BetOneButton");
		// Seven taps in all give five coins and the bonus sixth, so the bet including the bonus is
		// 6.
		Assert.Equal("Bet 5+1", Text("BetLabel"));
		Assert.Equal(6, BettingSystem.GetInstance().GetCurrentBetIncludingBonus(0));
		Assert.True(RedColumn(4) && !RedColumn(2));
		Play.NoErrors();
	}

	[Fact]
	public void BetMaxBetsFiveAndTheBonusCoinAndDeals()
	{
		Start();
		Tap("BetMaxButton");
		Shell.Wait(2.5f);
		Assert.Equal(GS.WaitingForDraw, State);
		Assert.Equal(10000 - 6, Cash);
		Assert.Equal("Bet 5+1", Text("BetLabel"));
		Play.NoErrors();
	}

	[Fact]
	public void DealHoldDrawIsPaidPerThePayTableAndTheWinningRowBlinks()
	{
		Start();
		// Bought first, since the pick screen is used only after Buy.
		Buy();
		Tap("BetOneButton", "BetOneButton", "BetOneButton");
		Tap("PickButton", "PickJackSpades", "PickJackHearts", "PickJackClubs", "PickFiveDiamonds", "PickNineHearts", "DealButton");
		Shell.Wait(2.5f);
		Tap("Hand0/Card0", "Hand0/Card1", "Hand0/Card2", "DrawButton");
		Shell.Wait(5f);
		Hand hand = Play.Find<DealingSystem>().Hands[0];
		Assert.True(hand.Cards[2].IsHeld());
		RT result = hand.GetResult();
		Assert.True(result <= RT.ThreeOfAKind);
		// Paid per the pay table at bet 3: 10000 − 3 + the pay for the result.
		Assert.Equal(10000 - 3 + GameStateManagerBehaviour.GetPayTable().CalculateWinnings(result, 3), Cash);
		SpriteText row = GameObject.Find("LittlePayTable/Little" + result).GetComponent<SpriteText>();
		Color before = row.Color;
		// The winning row's color changes within 0.7 seconds, which shows it blinks.
		Shell.Wait(0.7f);
		Assert.NotEqual(before, row.Color);
		Play.NoErrors();
	}

	[Fact]
	public void SeePaysShowsEachBetsPaysAndReturns()
	{
		Start();
		Tap("SeePaysButton");
		// Column 4, bet 5, pays 4000 for a royal flush.
		Assert.Equal("4000", Text("SeePayTablePanel/RoyalFlush_4"));
		Assert.Equal("Bet\n1", Text("SeePaysBet"));
		Tap("SeePaysBetUp");
		Assert.Equal("Bet\n2", Text("SeePaysBet"));
		Assert.True(Shown("SeePayTablePanel/RedColumn1") && !Shown("SeePayTablePanel/RedColumn0"));
		Tap("SeePaysReturn");
		Assert.Null(GameObject.Find("SeePayTablePanel"));
		Play.NoErrors();
	}

	[Fact]
	public void OnThePhoneFromTheStartItDealsAtTheMaximumAndOpensTheSideMenu()
	{
		Pocket.Start(game: "iPhoneSingleHand");
		Assert.Equal("Pocket_SH_Root", Application.loadedLevelName);
		Tap("DealButton");
		Shell.Wait(2.5f);
		Assert.Equal(GS.WaitingForDraw, State);
		Assert.Equal(10000 - 6, Cash);
		Tap("Options");
		Assert.True(Shown("PayTable1") && Shown("CloseMenu"));
		Tap("CloseMenu");
		Assert.False(Shown("PayTable1"));
		Play.NoErrors();
	}

	[Fact]
	public void ALosingHandLeavesNoWinOfTheLastOnScreen()
	{
		Start();
		Buy();
		// Both deals below go through the pick screen; the first holds three jacks and the second
		// is a loser.
		Tap("LightOffButton");
		foreach (string[] cards in new[] { new[] { "JackSpades", "JackHearts", "TwoClubs", "FiveDiamonds", "NineHearts" }, new[] { "TwoClubs", "SevenHearts", "NineDiamonds", "JackSpades", "FourClubs" } })
		{
			Pick(cards);
			Tap("BetMaxButton");
			Until(GS.WaitingForDraw);
			Tap("Hand0/Card0", "Hand0/Card1", "Hand0/Card2", "Hand0/Card3", "Hand0/Card4", "DrawButton");
			Until(GS.WaitingForDeal);
			// The result line appears only in the round that held jacks.
			Assert.Equal(cards[0] == "JackSpades", Shell.Show().Contains("Result: Jacks or Better"));
		}
		// After the losing round no "Win: " text from the jacks round is left on screen.
		Assert.DoesNotContain("Win: ", Shell.Show());
		Play.NoErrors();
	}
}
