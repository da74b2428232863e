/*
 * Plays the EDF_Root scene: betting with its extra coin, an ordinary round, a frenzy started by
 * dealt trips, a locked variant opened in preview, and the credits and pay table panels. Until
 * polls the EDF state in half-second waits, at most 40 times (20 seconds). If the state never
 * comes it returns without failing, and the next assert then reports the fault. Hands and Bet read
 * the dealing and betting systems directly, not the labels.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using ST = GameStateBehaviour.GameStateType;
using static Play;

public class EDFTests
{
	static void Start(params string[] cards) { Open("EDF_Root", 0.3f, false, cards); Tap("TurboButton"); }
	static Hand[] Hands { get { return Play.Find<EDF_DealingSystem>().Hands; } }
	/// <summary>
	/// Includes the extra coin. After BetOne, BetOne and BetAllHands, hands 0 to 2 read 2, 2 and 1.
	/// </summary>
	static int Bet(int hand) { return BettingSystem.GetInstance().GetCurrentBetIncludingBonus(hand); }
	/// <summary>
	/// The loop stops as soon as the state matches, so a state reached early costs no wait.
	/// </summary>
	static void Until(EDF_DealingSystem.edfState s) { for (int i = 0; i < 40 && Play.Find<EDF_DealingSystem>().getEDFState() != s; i++) Shell.Wait(0.5f); }

	[Fact]
	public void BetOneAllAndMaxPlaceFivePlusOneAndBetsAreRefusedInTheFrenzy()
	{
		Start("SevenClubs", "SevenHearts", "SevenSpades", "TwoClubs", "KingHearts");
		Tap("BetOneButton", "BetOneButton", "BetAllHandsButton");
		Assert.Equal(new[] { 2, 2, 1 }, Enumerable.Range(0, 3).Select(Bet));
		Tap("BetMaxButton");
		// 18 is three hands of 5 + 1. GetCurrentBet(2) is 5 without the extra coin.
		Assert.Equal("Bet 18", Text("BetLabel"));
		Assert.Equal(10000 - 18, Cash);
		Shell.Wait(4);
		// Dealt trips start the frenzy. Four seconds later it is showing how many hands it will
		// draw, and BetOneButton is no longer drawn.
		Assert.Equal(EDF_DealingSystem.edfState.showNumHands, Play.Find<EDF_DealingSystem>().getEDFState());
		Assert.False(GameObject.Find("BetOneButton").renderer.enabled);
		Tap("BetOneButton", "BetMaxButton");
		// Taps on BetOne and BetMax during the frenzy change neither the cash nor the bet.
		Assert.Equal(10000 - 18, Cash);
		Assert.Equal(5, BettingSystem.GetInstance().GetCurrentBet(2));
		Play.NoErrors();
	}

	[Fact]
	public void ADealWithoutTripsPlaysAnOrdinaryRound()
	{
		Start("SevenClubs", "SevenHearts", "KingSpades", "TwoClubs", "KingHearts");
		Tap("BetMaxButton");
		Shell.Wait(1);
		// Holding both sevens and both kings keeps two pair in every hand, so each pays at least
		// 10.
		Tap("Hand0/Card0", "Hand0/Card1", "Hand0/Card2", "Hand0/Card4", "DrawButton");
		Shell.Wait(8);
		Assert.Equal(EDF_DealingSystem.edfState.irrelevent, Play.Find<EDF_DealingSystem>().getEDFState());
		// Without trips no bonus hand object is made.
		Assert.Null(Play.Find<EDF_bonusHand>());
		Assert.Equal(ST.WaitingForDeal, GameStateManagerBehaviour.GetState());
		Assert.Equal(10000 - 18 + Hands.Sum(h => h.GetWinnings()), Cash);
		Assert.True(Hands.All(h => h.GetWinnings() >= 10));
		Play.NoErrors();
	}

	[Fact]
	public void DealtTripsStartTheFrenzyWhoseBonusHandsAreDrawnAtOnceAndPaid()
	{
		Start("SevenClubs", "SevenHearts", "SevenSpades", "TwoClubs", "KingHearts");
		Tap("BetMaxButton");
		Shell.Wait(7);
		EDF_DealingSystem d = Play.Find<EDF_DealingSystem>();
		Hand[] bonus = Play.Find<EDF_bonusHand>().hands;
		// The bonus hands are one fewer than the hands to draw to, and main hand 0 is the one
		// more, as the sum for win shows.
		Assert.Equal(d.GetEDFHandsToDrawTo() - 1, bonus.Length);
		Assert.Equal(d.GetEDFHandsToDrawTo().ToString(), Text("FrenzyHands"));
		// Each bonus hand holds the three sevens and has its last two slots open.
		Assert.All(bonus, h => Assert.Equal(new[] { true, true, true, false, false }, h.Cards.Select(c => c.IsHeld())));
		// The King of Hearts dealt in the main hand has been taken out of every bonus hand's pack.
		Assert.All(bonus, h => Assert.DoesNotContain(h.GetPack().Cards, c => c.GetValue() == Card.Value.King && c.GetSuit() == Card.Suit.Hearts));
		Tap("DrawButton");
		Until(EDF_DealingSystem.edfState.delayAfterDraw);
		// The draw fills every bonus hand at once. Each keeps at least three sevens and pays at
		// least 15.
		Assert.All(bonus, h => Assert.True(h.GetWinnings() >= 15 && h.Cards.Count(c => c.GetValue() == Card.Value.Seven) >= 3));
		int win = Hands[0].GetWinnings() + bonus.Sum(h => h.GetWinnings());
		Until(EDF_DealingSystem.edfState.showCongratsScreen);
		Assert.Equal(win.ToString(), Text("CongratsTotal"));
		// By the congrats screen the frenzy's whole win is already credited.
		Assert.Equal(10000 - 18 + win, Cash);
		Until(EDF_DealingSystem.edfState.irrelevent);
		Assert.Null(Play.Find<EDF_bonusHand>());
		Assert.Equal(ST.WaitingForDeal, GameStateManagerBehaviour.GetState());
		Tap("BetMaxButton");
		// The next BetMax takes another 18: 10000 - 36 + win.
		Assert.Equal(10000 - 36 + win, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void UnpaidPickIsHiddenAndALockedVariantFromTheMenuOpensInPreview()
	{
		Start();
		Assert.False(Shown("PickButton"));
		Tap("MoreGamesButton");
		Shell.Wait(0.6f);
		Tap("DoubleDoubleBonus3");
		Shell.Wait(1.5f);
		// Choosing DoubleDoubleBonus3 without buying it switches the family to F4SF1 and shows the
		// preview's BuyNow.
		Assert.Equal(PublicConstants.GameFamily.F4SF1, GameStateManagerBehaviour.GetPayTable().Family);
		Assert.NotNull(GameObject.Find("PreviewPanel/BuyNow"));
		Assert.False(Shown("PickButton"));
		Play.NoErrors();
	}

	[Fact]
	public void CreditsAreAddedAndAnotherPayTableChosenFromThePanel()
	{
		Start();
		Tap("CreditsButton", "Credits1000Button");
		Assert.Equal(11000, Cash);
		// The two BetOne presses set the bet the guide row reads.
		Tap("CloseButton", "OptionsButton", "PayTable1", "BetOneButton", "BetOneButton");
		Assert.Equal(PublicConstants.GameFamily.F0SF1, GameStateManagerBehaviour.GetPayTable().Family);
		// With PayTable1 chosen, a full house pays 8 at the bet placed, and 40 on the five-coin
		// see-pays row, which is 8 × 5.
		Assert.Equal("8", Text("GuideFullHouse/Equal/EqualPays"));
		Tap("SeePaysButton");
		Assert.Equal("40", Text("RowFullHouse/FullHousex5"));
		Play.NoErrors();
	}
}
