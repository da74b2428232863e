/*
 * Drives the three-hand Jacks scenes of the 3510 games and their variants through buttons, and
 * checks bets, holds, draws, pay tables, credits and the help and menu panels. Start fixes the
 * hand count and game type before the scene loads. It puts the unlock on sale for the purchase
 * made through the light cover, turns the light off, and then clears the product again. Bet reads
 * one hand's current bet. Hold taps cards of the top hand, and tapping a card twice releases it. A
 * few tests start their scene directly to see it unbought or reached from another scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using RT = EvalManagerBehaviour.HandResultType;
using static Play;

public class VP3510Tests
{
	/// <summary>The scene from the start; the tablet's game bought through the stop light's cover (Pick comes with it), the light off.</summary>
	static void Start(string scene = "3510_Root")
	{
		// The scene settings are set before the scene starts, so it opens with three hands of
		// Jacks or Better.
		SceneSettingsBehaviour.SetHandCount(3);
		SceneSettingsBehaviour.SetGameType(PublicConstants.GameType.Jacks);
		GoogleIAB.TestAddSellableSku("unlock.vp3510", "$2.99");
		Play.Start(scene);
		Shell.Wait(0.2f);
		// Only scenes whose names begin with 3510 get the cover and light taps; the phone scene is
		// started without them.
		if (scene.StartsWith("3510")) Tap("LightCover", "LightOffButton");
		GoogleIAB.TestAddSellableSku(null, null);
	}
	static int Bet(int hand) { return BettingSystem.GetInstance().GetCurrentBet(hand); }
	static void Hold(params int[] cards) { foreach (int c in cards) Tap("Hand0/Card" + c); }

	[Fact]
	public void BetOneFillsTheHandsInTurnBetAllRaisesEveryHandAndBetMaxDeals()
	{
		Start();
		// Bet One fills the hands in turn, and the fourth tap comes back to hand 0, giving 2, 1,
		// 1. Bet All Hands then adds one to each hand, giving 3, 2, 2.
		Tap("BetOneButton", "BetOneButton", "BetOneButton", "BetOneButton");
		Assert.Equal(new[] { 2, 1, 1 }, new[] { Bet(0), Bet(1), Bet(2) });
		Tap("BetAllHandsButton");
		Assert.Equal(new[] { 3, 2, 2 }, new[] { Bet(0), Bet(1), Bet(2) });
		Tap("BetMaxButton");
		Shell.Wait(2.5f);
		// Bet Max sets 5 on each of the 3 hands, charges 15 and deals.
		Assert.Equal(new[] { 5, 5, 5 }, new[] { Bet(0), Bet(1), Bet(2) });
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDraw, State);
		Assert.Equal(10000 - 15, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void DealtCardsAreHeldAndUnheldByTappingInEveryBetHandThenDrawKeepsThem()
	{
		Start();
		Tap("BetAllHandsButton");
		Pick("JackSpades", "JackHearts", "TwoClubs", "FiveDiamonds", "NineHearts");
		Tap("DealButton");
		Shell.Wait(2.5f);
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDraw, State);
		Assert.Equal("Jack of Spades", Hands[0].Cards[0].ToString());
		// Card 2 is tapped twice and ends up released, so only the two jacks stay held.
		Hold(0, 1, 2, 2);
		foreach (Hand h in Hands)
		{
			Assert.Equal(new[] { true, true, false, false, false }, h.Cards.Select(c => c.IsHeld()).ToArray());
			Assert.Equal(Hands[0].Cards[1].ToString(), h.Cards[1].ToString());
		}
		Tap("DrawButton");
		Shell.Wait(6f);
		foreach (Hand h in Hands)
		{
			Assert.Equal("Jack of Hearts", h.Cards[1].ToString());
			// The released two of clubs is replaced, and the held jacks keep every hand at least a
			// winning pair.
			Assert.NotEqual("Two of Clubs", h.Cards[2].ToString());
			Assert.NotEqual(RT.Nothing, h.GetResult());
		}
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDeal, State);
		Play.NoErrors();
	}

	[Fact]
	public void EachHandIsPaidByThePayTableChosenWhileWaitingAndTheCreditsAreSaved()
	{
		Start();
		Tap("PayTable1", "BetAllHandsButton");
		Pick("KingSpades", "KingHearts", "KingClubs", "TwoDiamonds", "TwoHearts");
		Tap("DealButton");
		Shell.Wait(2.5f);
		// A pay table tapped while waiting for the draw is ignored, so the 8/5 table chosen before
		// the deal stays in force.
		Tap("PayTable0");
		Assert.Equal("8/5", GameObject.Find("PayTable1").GetComponent<UIStateToggleBtn>().Text);
		Assert.Same(GameObject.Find("PayTable1").GetComponent<PayTableBehaviour>(), GameStateManagerBehaviour.GetPayTable());
		Hold(0, 1, 2, 3, 4);
		Tap("DrawButton");
		Shell.Wait(0.3f);
		// The full house pays 8 per hand at 1 coin, 24 for three hands. At 0.3 seconds the cash is
		// still below 10000 − 3 + 24 because the roll-up is running.
		Assert.True(Cash < 10000 - 3 + 24);
		Shell.Wait(2f);
		Assert.All(Hands, h => Assert.Equal(8, h.GetWinnings()));
		Assert.Equal(10000 - 3 + 24, Cash);
		Assert.Equal("24", Text("WinLabel"));
		Assert.Equal(Cash, PlayerPrefs.GetInt("VP3510_Credits"));
		Play.NoErrors();
	}

	[Theory, InlineData(false), InlineData(true)]
	public void ADealtRoyalIsPaidAtOnceInEveryBetHand(bool turbo)
	{
		Start();
		if (turbo) Tap("TurboButton");
		Tap("BetAllHandsButton");
		Pick("AceSpades", "KingSpades", "QueenSpades", "JackSpades", "TenSpades");
		Tap("DealButton");
		Shell.Wait(3.5f);
		// A dealt royal flush is paid without a draw, at 250 per coin on each hand: 10000 − 3 +
		// 750. The other hands show the same cards.
		Assert.Equal(10000 - 3 + 3 * 250, Cash);
		Assert.All(Hands.Skip(1), h => Assert.Equal("Ace of Spades", h.Cards[0].ToString()));
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDeal, State);
		Play.NoErrors();
	}

	[Fact]
	public void JamEndsTheRollUpAtOnce()
	{
		Start();
		Pick("KingSpades", "KingHearts", "KingClubs", "KingDiamonds", "TwoHearts");
		Tap("BetMaxButton");
		Shell.Wait(2.5f);
		Hold(0, 1, 2, 3, 4);
		Tap("DrawButton");
		Shell.Wait(0.2f);
		// Four kings at 5 coins pay 25 per coin, so 125 per hand and 375 in all. Early in the
		// roll-up the cash has not reached 10000 − 15 + 375; Jam finishes it at once.
		Assert.True(Cash < 10000 - 15 + 375);
		Tap("JamButton");
		Assert.Equal(10000 - 15 + 375, Cash);
		Assert.Equal("375", Text("WinLabel"));
		Play.NoErrors();
	}

	[Fact]
	public void CreditsAreAddedAndResetAndADealShortOfCashIsRefused()
	{
		Start();
		Tap("Credits1000Button", "Credits100Button");
		Assert.Equal(11100, Cash);
		// The bets from Bet All Hands survive the reset of credits to 0. With no credits, Bet Max
		// and Deal are refused, so the state stays between hands.
		Tap("BetAllHandsButton", "CreditsResetButton");
		Assert.Equal("0", Text("CreditsLabel"));
		Tap("BetMaxButton", "DealButton");
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDeal, State);
		Assert.Equal(0, Cash);
		Tap("Credits100Button", "DealButton");
		// After 100 credits are added, Deal charges the kept bet of 1 on three hands: 100 − 3 =
		// 97.
		Assert.Equal(97, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void SeePaysShowsTheTableForEachBetAndReturnsToTheGame()
	{
		Start();
		Tap("SeePaysButton");
		Assert.Equal("4000", Text("RoyalFlushx5"));
		Assert.Equal("18", Text("FullHousex2"));
		// While the pay table is shown, its own Bet Up changes the bet and the Deal button is
		// disabled. Returning enables Deal again.
		Tap("SeePaysBetUp");
		Assert.Equal("Bet\n2", Text("SeePaysBet"));
		Assert.False(Play.Find<VP3510PlayScreenInterfaceBehaviour>().DealButton.controlIsEnabled);
		Tap("SeePaysReturn");
		Assert.Null(GameObject.Find("SeePayTablePanel"));
		Assert.True(Play.Find<VP3510PlayScreenInterfaceBehaviour>().DealButton.controlIsEnabled);
		Play.NoErrors();
	}

	[Fact]
	public void PayTableHelpDescribesTheGameUntilExit()
	{
		Start();
		Tap("PayTableHelpButton");
		Assert.StartsWith("Jacks or Better is", Text("PayTableHelpText"));
		Tap("PayTableHelpExit");
		Assert.Null(GameObject.Find("PayTableHelpPanel"));
		Play.NoErrors();
	}

	[Fact]
	public void AboutAndHelpPagesOpenAndClose()
	{
		Start();
		Tap("AboutButton");
		Assert.StartsWith("Jacks or Better", Text("AboutText"));
		Tap("AboutReturn", "HelpButton", "HelpNext0");
		Assert.Null(GameObject.Find("HelpPage0"));
		Assert.NotNull(GameObject.Find("HelpPage1"));
		Tap("HelpExit1");
		Assert.Null(GameObject.Find("HelpPage1"));
		Assert.Null(GameObject.Find("AboutPanel"));
		Play.NoErrors();
	}

	[Fact]
	public void HandGuidesShowBothPaysWhenTheBetsSplit()
	{
		Start();
		Tap("BetAllHandsButton");
		// With equal bets, the full house guide shows one pay. Bet One then raises hand 0 alone to
		// 2, which splits the guide into 18 for the higher bet and 9 for the lower.
		Assert.Equal("9", Text("GuideFullHouse/Equal/EqualPays"));
		Tap("BetOneButton");
		Assert.Null(GameObject.Find("GuideFullHouse/Equal"));
		Assert.Equal("18", Text("GuideFullHouse/Split/HighPays"));
		Assert.Equal("9", Text("GuideFullHouse/Split/LowPays"));
		Play.NoErrors();
	}

	[Fact]
	public void PickedCardsStartTheNextDeal()
	{
		Start();
		Pick("AceHearts", "TwoSpades");
		Tap("PickReturn", "DealButton");
		Shell.Wait(2.5f);
		Assert.Equal("Ace of Hearts", Hands[0].Cards[0].ToString());
		Assert.Equal("Two of Spades", Hands[0].Cards[1].ToString());
		Play.NoErrors();
	}

	[Fact]
	public void SpeedAndTurboShortenTheDeal()
	{
		Start();
		// After two Speed taps the deal is done within 0.6 seconds. After Turbo, the state reaches
		// WaitingForDraw with no wait at all.
		Tap("SpeedButton", "SpeedButton", "DealButton");
		Shell.Wait(0.6f);
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDraw, State);
		Tap("DrawButton");
		Shell.Wait(3f);
		Tap("TurboButton", "DealButton");
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDraw, State);
		Play.NoErrors();
	}

	[Fact]
	public void VolumeStepsAndIsSaved()
	{
		Start();
		Tap("VolumeButton");
		// Each tap steps the volume down by half: 1 to 0.5 to 0. The last value is saved as the
		// integer 0.
		Assert.Equal(0.5f, Play.Find<AudioManagerBehaviour>().Source.volume);
		Tap("VolumeButton");
		Assert.Equal(0f, Play.Find<AudioManagerBehaviour>().Source.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("AudioVolume"));
		Play.NoErrors();
	}

	[Fact]
	public void DeucesAreWildAndAStakePastTheTableEndPaysNothing()
	{
		Start("3510_Deuces_3");
		Pick("TwoClubs", "TwoDiamonds", "SevenSpades", "SevenHearts", "NineClubs");
		Tap("DealButton");
		Shell.Wait(2.5f);
		// The two deuces are wild, so with the pair of sevens the hand is four of a kind.
		Assert.Equal(RT.FourOfAKind, Hands[0].GetResult());
		PayTableBehaviour table = GameStateManagerBehaviour.GetPayTable();
		Assert.Equal(25, table.CalculateWinnings(RT.FourOfAKind, 5));
		// Four of a kind pays 25 at 5 coins, but a stake of 6 lies past the table's end and
		// returns 0.
		Assert.Equal(0, table.CalculateWinnings(RT.FourOfAKind, 6));
		Play.NoErrors();
	}

	[Fact]
	public void ALockedVariantFromTheMenuOpensInPreview()
	{
		// Started without the purchase, the Pick button stays hidden. The locked Bonus5 variant
		// then opens in preview with its pay table help disabled.
		Play.Start("3510_Root");
		Shell.Wait(1f);
		Assert.False(Shown("PickButton"));
		Tap("MoreGamesButton", "Hands5Tab", "Bonus5");
		Shell.Wait(1.5f);
		Assert.Equal("3510_Bonus_5", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("PreviewPanel/BuyNow"));
		Assert.False(Play.Find<VP3510PlayScreenInterfaceBehaviour>().PayTableHelpButton.controlIsEnabled);
		Play.NoErrors();
	}

	[Fact]
	public void PhoneBetsTheMaximumOnEveryHandAndItsMenuShowsTablesAndCredits()
	{
		Start("iPhone3510_Root");
		// The phone scene starts with 5 on each hand. After 100 credits are added, Deal charges
		// 15: 10100 − 15.
		Assert.Equal(new[] { 5, 5, 5 }, new[] { Bet(0), Bet(1), Bet(2) });
		Tap("OptionsButtonAds");
		Assert.True(Shown("SeePaysHelpButton") && Shown("PayTable1"));
		Tap("PayTable1", "CloseButton", "CreditsButtonAds");
		Assert.True(Shown("Credits100Button"));
		Tap("SeePaysButton");
		// While the pay table is open from the phone menu, the credit buttons are disabled.
		Assert.False(GameObject.Find("Credits100Button").GetComponent<UIButton>().controlIsEnabled);
		Tap("SeePaysReturn", "Credits100Button", "DealButton");
		Shell.Wait(2.5f);
		Assert.Equal(10100 - 15, Cash);
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDraw, State);
		Play.NoErrors();
	}

	[Fact]
	public void TheRootReachedAfterAVariantOfTheAllInOneScenePlaysThreeHandsOfJacks()
	{
		Play.Start("Mother");
		Shell.Wait(1f);
		// F2 from Mother opens the 3510 games. The test then visits Bonus5 and goes back through
		// All Games, which must land on the root with three hands of Jacks.
		Shell.Key(KeyCode.F2);
		Shell.Wait(2f);
		Tap("MoreGamesButton", "Hands5Tab", "Bonus5");
		Shell.Wait(1f);
		Tap("MoreGamesButton", "AllGames");
		Shell.Wait(1f);
		Tap("Play");
		Shell.Wait(1f);
		Assert.Equal("3510_Root", Application.loadedLevelName);
		Assert.Equal(3, Hands.Length);
		Assert.Equal("Jacks or Better", Text("GameMode"));
	}

	[Fact]
	public void TheAllInOneSceneDealsEachFamilyOfItsMenu()
	{
		Open("3510_All", 1f);
		Buy();
		Tap("MoreGamesButton");
		Shell.Wait(0.6f);
		Tap("Hands5Tab", "Bonus5");
		Shell.Wait(1f);
		Tap("BetMaxButton");
		Until(GameStateBehaviour.GameStateType.WaitingForDraw);
		// Bonus5 in the all-in-one scene has five hands, so Bet Max charges 5 × 5 = 25.
		Assert.Equal(10000 - 25, Cash);
		Assert.Equal("Bonus Poker", Text("LightGameType"));
	}
}
