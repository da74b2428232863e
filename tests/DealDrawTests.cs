/*
 * Drives the Deal Draw scene, where every hand carries a deal bet beside its draw bet. The dealt
 * hand is paid from a deal table, and the drawn hand is paid again from the draw table. The tests
 * check how bets are placed and charged, how holds on hand 0 copy to the other hands, the hold
 * reminder, the pays panels and pay table screen, the phone version, and a royal dealt in line
 * mode in TripleSpin. Cash checks assume a 10000 starting balance.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using RT = EvalManagerBehaviour.HandResultType;
using static Play;

public class DealDrawTests
{
	static void Start() { Open("DealDraw_Root"); Buy(); }
	/// <summary>
	/// The short wait lets the pick screen open. The seven-second wait lets the deal and any deal
	/// pay finish.
	/// </summary>
	static void Deal(params string[] cards) { Tap("PickButton"); Shell.Wait(0.1f); foreach (string c in cards) Tap("Pick" + c); Tap("DealButton"); Shell.Wait(7); }
	/// <summary>
	/// GameObject.Find returns null for a missing or inactive object, so this throws rather than
	/// returning false.
	/// </summary>
	static bool Lit(string name) { return GameObject.Find(name).renderer.enabled; }
	/// <summary>
	/// Counts the active, visible cloned sprites, which here are the cards on screen.
	/// </summary>
	static int CardsShown { get { return Object.FindObjectsOfType<PackedSprite>().Count(s => s.name.EndsWith("(Clone)") && !s.IsHidden() && s.gameObject.activeInHierarchy); } }
	/// <summary>
	/// true reads the deal bets and false the draw bets, for hands 0 to 2.
	/// </summary>
	static int[] Bets(bool deal) { return Enumerable.Range(0, 3).Select(i => deal ? BettingSystem.GetInstance().GetCurrentDealBet(i) : BettingSystem.GetInstance().GetCurrentBet(i)).ToArray(); }

	[Fact]
	public void TheBetButtonsPlaceTheDealBetBesideTheDrawBetAndBothAreCharged()
	{
		Start();
		Tap("BetOneButton", "BetOneButton");
		// Two BetOne taps give hands 0 and 1 a deal bet of 1 each, and hand 2 none.
		Assert.Equal(new[] { 1, 1, 0 }, Bets(true));
		Tap("BetAllHandsButton");
		Assert.Equal(new[] { 2, 2, 1 }, Bets(false));
		Assert.Equal(new[] { 2, 2, 1 }, Bets(true));
		Assert.Equal("4", Hands[0].transform.Find("GoldBet").GetComponent<UIButton>().spriteText.Text);
		// After BetAllHands the bets are 2, 2, 1 each way, so the total is 5 + 5 = 10, and hand
		// 0's gold bet shows 2 + 2 = 4.
		Assert.Equal("Bet 10", Text("BetLabel"));
		Tap("BetMaxButton");
		Assert.Equal(new[] { 5, 5, 5 }, Bets(true));
		// Bet Max charges 3 hands x (5 + 5) = 30.
		Assert.Equal(10000 - 30, Cash);
		Shell.Wait(7);
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDraw, State);
		Play.NoErrors();
	}

	[Fact]
	public void APayingDealtHandShowsItsDealPayAndIsPaidFromTheDealTable()
	{
		Start();
		Tap("BetOneButton");
		Deal("KingSpades", "KingHearts", "KingClubs", "TwoDiamonds", "TwoHearts");
		Assert.Equal(RT.FullHouse, Hands[0].GetResult());
		Assert.Equal(8, Hands[0].GetDealWinnings());
		Assert.Equal("8", Text("Hand0/Win"));
		Tap("Hand0/Card0", "Hand0/Card1", "Hand0/Card2", "Hand0/Card3", "Hand0/Card4", "DrawButton");
		Shell.Wait(3);
		// At one credit, a dealt full house pays 8 from the deal table. Holding all five pays 10
		// more on the draw, so 10000 - 2 + 8 + 10.
		Assert.Equal(10000 - 2 + 8 + 10, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void AHoldOnTheFirstHandIsCopiedIntoTheOtherBetHands()
	{
		Start();
		Tap("BetAllHandsButton");
		Deal("JackSpades", "JackHearts", "TwoClubs", "FiveDiamonds", "NineHearts");
		Tap("Hand0/Card0", "Hand0/Card1");
		foreach (Hand h in Hands)
		{
			// Holding cards on hand 0 holds the same positions on every hand, and the cards there
			// are the same.
			Assert.Equal(new[] { true, true, false, false, false }, h.Cards.Select(c => c.IsHeld()).ToArray());
			Assert.Equal("Jack of Hearts", h.Cards[1].ToString());
		}
		Play.NoErrors();
	}

	[Fact]
	public void AFirstDrawWithNoHoldsIsHeldBackWithTheReminderThenTheNextDraws()
	{
		Start();
		Tap("BetOneButton");
		Deal("JackSpades", "JackHearts", "TwoClubs", "FiveDiamonds", "NineHearts");
		Assert.False(Lit("PlayScreen/HoldReminder"));
		// A first draw with no holds is not taken. The reminder lights, the state stays
		// WaitingForDraw and the cards are unchanged.
		Tap("DrawButton");
		Shell.Wait(1);
		Assert.True(Lit("PlayScreen/HoldReminder"));
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDraw, State);
		Assert.Equal("Jack of Spades", Hands[0].Cards[0].ToString());
		Tap("DrawButton");
		Shell.Wait(3);
		Assert.False(Lit("PlayScreen/HoldReminder"));
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDeal, State);
		Assert.NotEqual("Jack of Spades", Hands[0].Cards[0].ToString());
		Play.NoErrors();
	}

	[Fact]
	public void TheDrawnHandsArePaidFromTheDrawTableAndTheCopyHandsHideTheirUnheldCards()
	{
		Start();
		Tap("BetAllHandsButton");
		Deal("KingSpades", "KingHearts", "KingClubs", "TwoDiamonds", "FiveHearts");
		int dealt = Hands.Sum(h => h.GetDealWinnings());
		Assert.Equal(3 * 5, CardsShown);
		Tap("Hand0/Card0", "Hand0/Card1", "Hand0/Card2", "DrawButton");
		// Once Draw is tapped, only the three held cards show on each hand (3 x 3). After the
		// draw, all five show again.
		Assert.Equal(3 * 3, CardsShown);
		Shell.Wait(7);
		Assert.Equal(3 * 5, CardsShown);
		// Each draw bet is 1 here, so the draw pay is the table pay at bet 1.
		Assert.All(Hands, h => Assert.Equal(GameStateManagerBehaviour.GetPayTable().CalculateWinnings(h.GetResult(), 1), h.GetDrawWinnings()));
		// One BetAllHands tap charges 3 hands x (1 + 1) = 6.
		Assert.Equal(10000 - 6 + dealt + Hands.Sum(h => h.GetDrawWinnings()), Cash);
		Play.NoErrors();
	}

	[Fact]
	public void TheDealPaysAndDrawPaysPanelsListAndTotalTheWinsOfTheRound()
	{
		Start();
		Tap("BetAllHandsButton");
		Deal("KingSpades", "KingHearts", "KingClubs", "TwoDiamonds", "FiveHearts");
		Assert.True(Lit("PlayScreen/DealPays"));
		Assert.Equal("3 of a kind", Text("PlayScreen/DealPays/DealRow0/Name"));
		Assert.StartsWith("1 x 3", Text("PlayScreen/DealPays/DealRow0/Amount"));
		// The deal pays panel total equals the sum of the deal winnings. The draw pays panel stays
		// unlit until the draw.
		Assert.Equal(Hands.Sum(h => h.GetDealWinnings()).ToString(), Text("PlayScreen/DealPaysTotal"));
		Assert.False(Lit("PlayScreen/DrawPays"));
		Tap("Hand0/Card0", "Hand0/Card1", "Hand0/Card2", "DrawButton");
		Shell.Wait(7);
		Assert.True(Lit("PlayScreen/DrawPays"));
		Assert.True(Lit("PlayScreen/DrawPays/DrawRow0"));
		Assert.Equal(Hands.Sum(h => h.GetDrawWinnings()).ToString(), Text("PlayScreen/DrawPaysTotal"));
		// Placing a new bet clears the deal pays panel.
		Tap("BetOneButton");
		Assert.False(Lit("PlayScreen/DealPays"));
		Play.NoErrors();
	}

	[Fact]
	public void SeePaysShowsTheDealRowsBesideTheDrawRowsAtEachBet()
	{
		Start();
		Tap("SeePaysButton");
		// The deal table pays a full house 8 at one credit and 40 at five. The draw table pays 10
		// at one credit.
		Assert.Equal("8", Text("DealRowFullHouse/DealFullHousex1"));
		Assert.Equal("40", Text("DealRowFullHouse/DealFullHousex5"));
		Assert.Equal("10", Text("RowFullHouse/FullHousex1"));
		Assert.Equal("1", Text("DealRowPair5ThruT/DealPair5ThruTx1"));
		Tap("SeePaysBetUp");
		// Raising the bet to 2 shows the second overlay and hides the first.
		Assert.False(GameObject.Find("DealOverlay2").GetComponent<PackedSprite>().IsHidden());
		Assert.True(GameObject.Find("DealOverlay1").GetComponent<PackedSprite>().IsHidden());
		Play.NoErrors();
	}

	[Fact]
	public void ADealtStraightFlushIsTheTopAwardAndADealNeedsCreditsForBothBets()
	{
		Start();
		Tap("BetOneButton");
		Deal("NineHearts", "TenHearts", "JackHearts", "QueenHearts", "KingHearts");
		Assert.True(Hands[0].WasTopAwardAchieved());
		// A dealt straight flush is the top award, paying 50 at one credit.
		Assert.Equal(50, Hands[0].GetDealWinnings());
		// Restarting with 5 credits leaves a bet of 3 x (1 + 1) = 6 unaffordable, so the deal is
		// refused and cash stays at 5.
		PlayerPrefs.SetInt("DealDraw_Credits", 5);
		Play.Start("DealDraw_Root", true);
		Shell.Wait(0.2f);
		Tap("BetAllHandsButton", "DealButton");
		Shell.Wait(1);
		Assert.Equal("Bet 6", Text("BetLabel"));
		Assert.Equal(GameStateBehaviour.GameStateType.WaitingForDeal, State);
		Assert.Equal(5, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void ThePhoneGameBetsTheMaximumDealAndDrawBetOnEveryHandAndPaysBoth()
	{
		Pocket.Start(game: "iPhoneDealDraw");
		Assert.Equal("Pocket_DealDraw_Root", Application.loadedLevelName);
		// The phone game starts at 5 deal and 5 draw credits on every hand, a total of 30.
		Assert.Equal(new[] { 5, 5, 5 }, Bets(true));
		Assert.Equal("Bet 30", Text("BetLabel"));
		Deal("SixSpades", "SixHearts", "TwoClubs", "FiveDiamonds", "NineHearts");
		Assert.Equal(10000 - 30, Cash);
		// A dealt pair of sixes pays 1 at one credit, so 5 at five credits.
		Assert.Equal(5, Hands[0].GetDealWinnings());
		Tap("Hand0/Card0", "Hand0/Card1", "DrawButton");
		Shell.Wait(7);
		Assert.Equal(10000 - 30 + Hands.Sum(h => h.GetWinnings()), Cash);
		Play.NoErrors();
	}

	// The royal dealt in line mode (DealingSystem.RoyalFlushDealt): each game's line hand is every third hand.
	[Fact]
	public void ARoyalDealtInLineModePaysEachBetGamesLineHand()
	{
		Stp.Open("TripleSpin", true);
		Tap("SelectGamesButton", "PickButton");
		foreach (string c in new[] { "AceSpades", "KingSpades", "QueenSpades", "JackSpades", "TenSpades" }) Tap("Pick" + c);
		Tap("DealFlashButton");
		Shell.Wait(8);
		// Only the first six hands are checked. Hands 0 and 3 pay 250 each, and the rest pay
		// nothing.
		Assert.Equal(new[] { 250, 0, 0, 250, 0, 0 }, Hands.Take(6).Select(h => h.GetWinnings()).ToArray());
		Play.NoErrors();
	}
}
