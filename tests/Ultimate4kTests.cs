// Ultimate four of a kind multi-hand and its bonus pick game, opened from the phone menu (iMother).
using System;
using System.Linq;
using Object = UnityEngine.Object;
using UnityEngine;
using Xunit;
using GS = GameStateBehaviour.GameStateType;
using static Play;

public class Ultimate4kTests
{
	/// <summary>
	/// Boots through InitScene, opens the game from the phone menu tile and buys it.
	/// </summary>
	static void Start()
	{
		Play.Start("InitScene");
		Shell.Wait(0.2f);
		Tap("iPhoneUltimate4KTile", "Play");
		Shell.Wait(0.3f);
		Assert.Equal("Ultimate4kMH_Root", Application.loadedLevelName);
		Buy();
	}
	// Five cards picked for the deal, dealt at six coins a hand (the sixth the bonus coin); the first four held.
	static void Play4(params string[] cards)
	{
		Tap("PickButton");
		foreach (string c in cards) Tap("Pick" + c);
		Tap("BetMaxButton");
		// Until blocks until the deal has finished and holding is allowed.
		Until(GS.WaitingForDraw);
		Tap("Hand1/Card0", "Hand1/Card1", "Hand1/Card2", "Hand1/Card3", "DrawButton");
	}
	/// <summary>
	/// The sum, over all hands, of what each hand's result pays at six coins.
	/// </summary>
	static int Pays() { return Hands.Sum(h => GameStateManagerBehaviour.GetPayTable().CalculateWinnings(h.GetResult(), 6)); }

	[Fact]
	public void ABetMaxRoundDealsHoldsDrawsAndPaysEveryHandAtSixCoins()
	{
		Start();
		Play4("KingSpades", "KingHearts", "QueenClubs", "TwoDiamonds", "NineClubs");
		Until(GS.WaitingForDeal);
		// Subtracting the pays leaves 10000 − 18, the 3 × 6 stake.
		Assert.Equal(10000 - 18, Cash - Pays());
		Assert.All(Hands, h => Assert.Equal("King of Spades,King of Hearts,Queen of Clubs,Two of Diamonds", string.Join(",", h.Cards.Take(4))));
		Assert.All(Hands, h => Assert.Equal(6, BettingSystem.GetInstance().GetCurrentBet(h.HandIndex)));
		// No four of a kind was made, so no pick-game card backs exist.
		Assert.Null(Play.Find<CardBackCredits>());
		Play.NoErrors();
	}

	[Fact]
	public void AFourOfAKindBlinksItsPicksThenThePickGameAddsThePicksToTheCredits()
	{
		Start();
		Play4("AceSpades", "AceHearts", "AceClubs", "AceDiamonds", "NineClubs");
		// The picks sprite appears while the state is still Drawing.
		Until(() => GameObject.Find("Picks3(Clone)") != null);
		Assert.Equal(GS.Drawing, GameStateManagerBehaviour.GetState());
		Until(GS.CollectWinnings);
		PackedSprite[] picks = Object.FindObjectsOfType<PackedSprite>().Where(p => p.name == "Picks3(Clone)").ToArray();
		Assert.Equal(3, picks.Length);
		bool hidden = false, shown = false;
		// Sampling twelve times at 0.1 s catches the picks both hidden and shown, showing that
		// they blink.
		for (int i = 0; i < 12; i++, Shell.Wait(0.1f)) { hidden |= picks[0].IsHidden(); shown |= !picks[0].IsHidden(); }
		Assert.True(hidden && shown);
		Until(() => GameStateManagerBehaviour.GetState() == GS.Custom && Shown("ShuffleDeal"));
		int cash = Cash;
		Assert.Equal(10000 - 18 + Pays(), cash);
		Assert.Equal("9", Text("PicksLabel"));
		Tap("ShuffleDeal");
		Shell.Wait(1.3f);
		// Right after the shuffle every card back sits at (512, −384).
		Assert.All(Object.FindObjectsOfType<CardBackCredits>(), b => Assert.Equal(new Vector2(512, -384), (Vector2)b.transform.position));
		Until(() => Play.Find<CardBackCredits>() != null && Play.Find<CardBackCredits>().GetCard() != null);
		int won = 0;
		// Each card back's credits are added up before it is tapped, across all nine picks.
		for (int i = 0; i < 9; i++)
		{
			CardBackCredits back = Play.Find<CardBackCredits>();
			won += back.GetCredits();
			Shell.Tap(back.gameObject);
		}
		Assert.Equal(won.ToString(), Text("TotalBonusWinLabel"));
		Until(GS.WaitingForDeal);
		Assert.Equal(cash + won, Cash);
		Assert.All(picks, p => Assert.True(p == null || p.IsHidden()));
		Tap("DealButton");
		Until(GS.WaitingForDraw);
		Play.NoErrors();
	}

	[Fact]
	public void SeePaysShowsTheSixCoinColumnAndStepsTheBet()
	{
		Start();
		Tap("SeePaysButton");
		Assert.Equal("4800", Text("RoyalFlush_3"));
		Assert.Equal("1", Text("JacksOrBetter_0"));
		Tap("SeePaysBetUp", "SeePaysBetUp");
		// Two Bet Up taps show bet 3, so the table opens at bet 1.
		Assert.Equal("Bet\n3", Text("SeePaysBet"));
		Tap("SeePaysReturn");
		Assert.Null(GameObject.Find("RoyalFlush_3"));
		Play.NoErrors();
	}
}
