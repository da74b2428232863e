/*
 * Drives the EA_Root scene through Play's helpers and checks stage buying, the cash each bet
 * takes, dealt aces in the mini hands, mini-hand draws from the bonus table and the see-pays
 * screen. Each test opens the scene, and most do so through Start, which also taps TurboButton.
 * Each then taps buttons by name, lets Shell wait out the animations and asserts on Cash, the game
 * state and objects found in the scene. Card names given to Start are passed to Open, and the
 * asserts then expect the hand those names spell.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using ST = GameStateBehaviour.GameStateType;
using static Play;

public class EATests
{
	/// <summary>
	/// TurboButton is tapped right after the scene opens, so every test that uses Start plays in
	/// turbo from before its first bet.
	/// </summary>
	static void Start(params string[] cards) { Open("EA_Root", 0.3f, false, cards); Tap("TurboButton"); }
	static EA_PlayScreen Screen { get { return Play.Find<EA_PlayScreen>(); } }
	/// <summary>
	/// -1 means no stage is bought: after 15 BetOne presses it is still -1, and the 16th press
	/// makes it 0.
	/// </summary>
	static int Stage { get { return Play.Find<EA_BettingSystem>().getBonusIndex(); } }
	/// <summary>
	/// An undealt slot prints as "--", so four dealt aces with an empty fifth slot read "Ace of
	/// Clubs Ace of Hearts Ace of Spades Ace of Diamonds --".
	/// </summary>
	static string Cards(Hand h) { return string.Join(" ", h.Cards.Select(c => c == null ? "--" : c.ToString())); }

	[Fact]
	public void BetPressesPastFiveCoinsBuyTheStagesAndTheLastDeals()
	{
		Start();
		Times(15, "BetOneButton");
		Assert.Equal(-1, Stage);
		Tap("BetOneButton");
		Assert.Equal(0, Stage);
		// Stage 0 turns on the card buttons of mini hand 7 but not those of mini hand 2.
		Assert.True(Screen.miniHands[7].Interface.CardButtons.All(b => b.controlIsEnabled));
		Assert.DoesNotContain(Screen.miniHands[2].Interface.CardButtons, b => b.controlIsEnabled);
		Tap("BetAllHandsButton");
		Assert.Equal(1, Stage);
		Tap("BetOneButton");
		Assert.Equal(2, Stage);
		// Buying the last stage also deals, so the game has left WaitingForDeal.
		Assert.NotEqual(ST.WaitingForDeal, GameStateManagerBehaviour.GetState());
		// The 15 coins are the main bet and the 60 is what stages 0 to 2 take together.
		Assert.Equal(10000 - 15 - 60, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void BetMaxAndTheStagesNeedCashForTheStagePrice()
	{
		Open("EA_Root");
		// The first Open lets PlayerPrefs be written, and the second Open, with true, starts with
		// those 30 credits.
		PlayerPrefs.SetInt("EA_Credits", 30);
		Open("EA_Root", 0.3f, true);
		Tap("BetMaxButton");
		// With only 30 credits, BetMax leaves the cash at 30.
		Assert.Equal(30, Cash);
		Times(16, "BetOneButton");
		Tap("BetAllHandsButton");
		// After 16 presses and BetAllHands, the cash left cannot buy stage 0, so no stage is
		// bought.
		Assert.Equal(-1, Stage);
		Tap("DealButton");
		Assert.Equal(30 - 15, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void FourTwosDealtPayOnTheDealWithoutADraw()
	{
		Start("TwoClubs", "TwoHearts", "TwoSpades", "TwoDiamonds", "KingHearts");
		Times(15, "BetOneButton");
		Tap("DealButton");
		Shell.Wait(3);
		Assert.Equal(ST.WaitingForDeal, GameStateManagerBehaviour.GetState());
		// The state is WaitingForDeal with no draw taken, so the 3 × 200 is paid on the deal
		// itself.
		Assert.Equal(10000 - 15 + 3 * 200, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void DealtAcesGoToTheMiniHandsAndTheDealPayWaitsForThem()
	{
		Start("AceClubs", "AceHearts", "AceSpades", "AceDiamonds", "KingHearts");
		Tap("BetMaxButton");
		Assert.True(Screen.getAcesActive());
		// Dealt aces set aces mode, and the game sits in Pause until they go to the mini hands.
		Assert.Equal(ST.Pause, GameStateManagerBehaviour.GetState());
		Assert.All(Screen.miniHands, h => Assert.Equal("Ace of Clubs Ace of Hearts Ace of Spades Ace of Diamonds --", Cards(h)));
		Shell.Wait(3);
		Assert.False(Screen.getAcesActive());
		Assert.All(Screen.miniHands, h => Assert.Equal(4, h.Cards.Count(c => c.GetValue() == Card.Value.Ace)));
		// 3 × 400 + 12 × 400 = 1200 + 4800 = 6000, the total WinLabel shows.
		Assert.Equal(10000 - 75 + 3 * 400 + 12 * 400, Cash);
		Assert.Equal("6000", GameObject.Find("WinLabel").GetComponent<SpriteText>().Text);
		Play.NoErrors();
	}

	[Fact]
	public void HeldCardsAreKeptInTheMiniHandsWhichDrawAfterTheMainHandsFromTheBonusTable()
	{
		Start("AceClubs", "KingClubs", "QueenClubs", "JackClubs", "TwoDiamonds");
		Times(16, "BetOneButton");
		Tap("DealButton");
		Shell.Wait(0.5f);
		Assert.True(Screen.getAcesActive());
		Tap("Hand0/Card0");
		// Tapping the first card in aces mode ends that mode.
		Assert.False(Screen.getAcesActive());
		Tap("Hand0/Card1", "Hand0/Card2", "Hand0/Card3", "DrawButton");
		Shell.Wait(6);
		// With stage 0 bought, mini hands 0, 1, 6 and 7 are drawn, and mini hand 2 keeps an empty
		// fifth slot.
		Hand[] open = new[] { 0, 1, 6, 7 }.Select(i => Screen.miniHands[i]).ToArray();
		Assert.All(open, h => Assert.StartsWith("Ace of Clubs King of Clubs Queen of Clubs Jack of Clubs ", Cards(h)));
		Assert.All(open, h => Assert.NotNull(h.Cards[4]));
		Assert.Null(Screen.miniHands[2].Cards[4]);
		PayTableBehaviour bonus = Play.Find<EA_DealingSystem>().bonusPayTable;
		// Each open mini hand is paid from bonusPayTable at 5 coins, not from the main table.
		Assert.All(open, h => Assert.Equal(bonus.CalculateWinnings(h.GetResult(), 5), h.GetWinnings()));
		int win = Play.Find<DealingSystem>().Hands.Sum(h => h.GetWinnings()) + open.Sum(h => h.GetWinnings());
		// The 20 goes with the 16th press, on top of the 15 coins of the main bet.
		Assert.Equal(10000 - 15 - 20 + win, Cash);
		Assert.Equal(PublicConstants.GameFamily.F1SF0, GameStateManagerBehaviour.GetPayTable().Family);
		Play.NoErrors();
	}

	[Fact]
	public void SeePaysShowsTheMainTable()
	{
		Start();
		Tap("SeePaysButton");
		// Four aces at 5 coins shows 400, the same 400 each hand is paid in the dealt-aces test.
		Assert.Equal("400", GameObject.Find("RowFourOfAKind_Aces/FourOfAKind_Acesx5").GetComponent<SpriteText>().Text);
		Play.NoErrors();
	}
}
