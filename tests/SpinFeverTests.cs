/*
 * Drives the three-hand Jacks Spin Fever game through its scene with taps and timed waits. It
 * checks bets, holds, the badges a winning hand adds to one of three colour multipliers, and the
 * wheel that pays those multipliers out. Start sets the hand count and game type before the scene
 * loads. Saved writes multipliers into PlayerPrefs between a first start and a restart that keeps
 * prefs, so the restarted scene reads them. Multipliers reads the panel's flush, full house and
 * four-of-a-kind-or-better fields in that order, which line up with the red, yellow and blue keys
 * Saved writes.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using GS = GameStateBehaviour.GameStateType;
using static Play;

public class SpinFeverTests
{
	/// <summary>
	/// Prefix of the PlayerPrefs keys that hold each colour's multiplier; Saved appends "red",
	/// "yellow" or "blue".
	/// </summary>
	const string Key = "spin_fever_gamemultiplier_badge_";
	// Player.Reset first: the last scene saves its multipliers and shuffles its packs as it goes.
	static void Start(bool keepPrefs = false)
	{
		// Both settings are applied before Play.Start, so the scene opens with three hands of
		// Jacks.
		SceneSettingsBehaviour.SetHandCount(3);
		SceneSettingsBehaviour.SetGameType(PublicConstants.GameType.Jacks);
		Player.Reset();
		// With keepPrefs true, PlayerPrefs from the earlier start survive, which is how saved
		// multipliers and the purchase carry into a restart.
		Play.Start("SpinFever_Root", keepPrefs);
		Shell.Wait(0.2f);
		if (!keepPrefs) Buy();   // a restart keeps the purchase
	}
	/// <summary>A restart with these multipliers saved by the last session.</summary>
	static void Saved(int red, int yellow, int blue)
	{
		Start();
		// Resetting here lets the first scene save its own multipliers before the three keys are
		// written, so the values below are the ones the restart reads.
		Player.Reset();
		PlayerPrefs.SetInt(Key + "red", red); PlayerPrefs.SetInt(Key + "yellow", yellow); PlayerPrefs.SetInt(Key + "blue", blue);
		Start(true);
	}
	static void Hold(params int[] cards) { foreach (int c in cards) Tap("Hand0/Card" + c); }
	/// <summary>A round at the maximum with the bonus coin: these cards dealt, the given ones held, drawn.</summary>
	static void Round(string[] cards, params int[] held) { Pick(cards); Tap("BetMaxButton"); Shell.Wait(3f); Hold(held); Tap("DrawButton"); }
	/// <summary>
	/// With bonus true each hand's bet includes the bonus coin; after Bet Max that is 6 per hand,
	/// and 3 × 6 = 18 is what the deal charges.
	/// </summary>
	static int[] Stakes(bool bonus = false) { return Enumerable.Range(0, 3).Select(i => bonus ? BettingSystem.GetInstance().GetCurrentBetIncludingBonus(i) : BettingSystem.GetInstance().GetCurrentBet(i)).ToArray(); }
	static SpinFeverMultiplierPanel Panel { get { return Play.Find<SpinFeverMultiplierPanel>(); } }
	static int[] Multipliers { get { return new[] { Panel.flushMultiplier, Panel.fullHouseMultiplier, Panel.fourOfKindOrBetterMultiplier }; } }
	static bool Shown(string name)
	{
		GameObject g = GameObject.Find(name);
		// An object counts as shown only if it exists, its SpriteRoot (if any) is not hidden and
		// its renderer (if any) is enabled; an object with neither component passes.
		return g != null && (g.GetComponent<SpriteRoot>() == null || !g.GetComponent<SpriteRoot>().IsHidden()) && (g.renderer == null || g.renderer.enabled);
	}
	static readonly string[] Flush = { "KingHearts", "TwoHearts", "FiveHearts", "NineHearts", "JackHearts" };
	static readonly string[] Kings = { "KingSpades", "KingHearts", "KingClubs", "KingDiamonds", "TwoClubs" };

	[Fact]
	public void BetOneAndBetAllHandsRaiseTheHandsAndBetMaxAddsTheBonusCoinAndDeals()
	{
		Start();
		Tap("BetOneButton", "BetOneButton");
		// Bet One raises the hands in turn, so two taps give hands 0 and 1 one coin each and leave
		// hand 2 at zero.
		Assert.Equal(new[] { 1, 1, 0 }, Stakes());
		Tap("BetAllHandsButton");
		// Bet All Hands adds one coin to every hand: {1, 1, 0} becomes {2, 2, 1}.
		Assert.Equal(new[] { 2, 2, 1 }, Stakes());
		Assert.False(Play.Find<SpinFeverListener>().bonus);
		Tap("BetMaxButton");
		Assert.True(Play.Find<SpinFeverListener>().bonus);
		Assert.Equal(new[] { 6, 6, 6 }, Stakes(true));
		Assert.Equal(GS.Dealing, State);
		// The 18 coins charged are the three 6-coin stakes, taken from the 10000 starting cash.
		Assert.Equal(10000 - 18, Cash);
		Shell.Wait(3f);
		Play.NoErrors();
	}

	[Fact]
	public void DealShowsTheDealtHandAndItsValue()
	{
		Start();
		Pick(Flush);
		Tap("BetMaxButton");
		Shell.Wait(3f);
		Assert.Equal(GS.WaitingForDraw, State);
		Assert.Equal("King of Hearts", Hands[0].Cards[0].ToString());
		Assert.Equal("Flush", Text("Hand0/Result"));
		Play.NoErrors();
	}

	[Fact]
	public void AHeldCardIsHeldInEveryHand()
	{
		Start();
		Pick(Kings);
		Tap("BetMaxButton");
		Shell.Wait(3f);
		// Card 3 is tapped twice, so it toggles back to free, and only positions 0 and 2 stay held
		// in every hand.
		Hold(0, 3, 3, 2);
		Assert.All(Hands, h => Assert.Equal(new[] { true, false, true, false, false }, h.Cards.Select(c => c.IsHeld()).ToArray()));
		// Position 2 of Kings is KingClubs; a held card is the same card in each hand.
		Assert.All(Hands, h => Assert.Equal("King of Clubs", h.Cards[2].ToString()));
		Play.NoErrors();
	}

	[Fact]
	public void TheDrawWaitsForEachWinningHandsBadgeToLand()
	{
		Start();
		Round(Kings, 0, 1, 2, 3);
		Shell.Wait(2f);
		// Two seconds after the draw the game is still Drawing, because it waits until every
		// winning hand's badge has landed.
		Assert.Equal(GS.Drawing, State);
		Shell.Wait(3f);
		Assert.NotEqual(GS.Drawing, State);
		Assert.All(Hands, h => Assert.Equal(EvalManagerBehaviour.HandResultType.FourOfAKind, h.GetResult()));
		Shell.Wait(3f);
		// Each four-of-a-kind hand adds one badge to the third multiplier, so three hands give 3.
		Assert.Equal(new[] { 0, 0, 3 }, Multipliers);
		// Each of the three hands pays 125, against the 18 staked.
		Assert.Equal(10000 - 18 + 3 * 125, Cash);
		Play.NoErrors();
	}

	[Fact]
	public void BadgesGoIntoTheMultipliersAndAreKeptAcrossARestart()
	{
		Start();
		Round(Flush, 0, 1, 2, 3, 4);
		// One red badge flies per flush hand; after 3 s all three have merged into the multiplier
		// and are gone.
		Assert.Equal(3, GameObject.FindObjectsOfType<PackedSprite>().Count(s => s.name == "multiplier_badge_red"));
		Shell.Wait(3f);
		Assert.Equal(new[] { 3, 0, 0 }, Multipliers);
		Assert.Equal(0, GameObject.FindObjectsOfType<PackedSprite>().Count(s => s.name == "multiplier_badge_red"));
		// The restart keeps prefs and skips Buy, so the saved multipliers and the purchase both
		// come back.
		Start(true);
		Assert.Equal(new[] { 3, 0, 0 }, Multipliers);
		Assert.True(Shown("SpinButton"));
		Play.NoErrors();
	}

	[Fact]
	public void TheSpinButtonCountsDownThenTheWheelComesDownAndTurns()
	{
		Saved(2, 1, 3);
		Assert.True(Shown("SpinButton"));
		Tap("SpinButton");
		// The countdown starts at 5 and drops one a second: 2 s later it reads 3.
		Assert.Equal("5", Text("CountDown"));
		Shell.Wait(2f);
		Assert.Equal("3", Text("CountDown"));
		Shell.Wait(3.5f);
		Assert.True(Shown("WheelDisc"));
		Assert.False(Shown("CountDown"));
		Shell.Wait(3f);
		// Once the wheel has turned, its z rotation has moved away from zero.
		Assert.NotEqual(0f, GameObject.Find("WheelDisc").transform.localEulerAngles.z);
		Play.NoErrors();
	}

	[Fact]
	public void TheWheelPaysLeftTimesRedCentreTimesYellowRightTimesBlueThenClearsTheMultipliers()
	{
		Saved(2, 1, 3);
		Tap("SpinButton");
		Shell.Wait(18f);
		// Each colour's pay is its wheel value times its multiplier; with values 10, 20 and 30 and
		// multipliers 2, 1, 3 the total is 20 + 20 + 90 = 130.
		int[] value = new[] { "Red", "Yellow", "Blue" }.Select(c => int.Parse(Text("Wheel" + c + "ValueText"))).ToArray();
		Assert.Equal(new[] { "2X", "1X", "3X" }, new[] { "Red", "Yellow", "Blue" }.Select(c => Text("Wheel" + c + "MultiplierText")));
		Assert.Equal((value[0] * 2).ToString(), Text("WheelRedTotalText"));
		int total = value[0] * 2 + value[1] + value[2] * 3;
		Assert.Equal(total.ToString(), Text("WheelTotalWinText"));
		// No round was bet in this session, so the cash is the 10000 start plus the wheel total
		// alone.
		Assert.Equal(10000 + total, Cash);
		Assert.Equal(new[] { 0, 0, 0 }, Multipliers);
		Assert.False(Shown("SpinButton"));
		Play.NoErrors();
	}

	[Fact]
	public void AColourAtFortySpinsTheWheelByItselfAfterTheCountdown()
	{
		// 38 saved plus three flush badges makes 41, which passes forty and starts the wheel
		// without a tap.
		Saved(38, 0, 0);
		Round(Flush, 0, 1, 2, 3, 4);
		Until(GS.WaitingForDeal);
		Assert.Equal(41, Panel.flushMultiplier);
		Assert.True(Shown("MaxMultipliers"));
		Assert.Equal("4", Text("MaxMultipliersCount"));
		Shell.Wait(2f);
		Assert.Equal("2", Text("MaxMultipliersCount"));
		Assert.False(Shown("WheelDisc"));
		Shell.Wait(3.5f);
		Assert.False(Shown("MaxMultipliers"));
		Assert.True(Shown("WheelDisc"));
		// Cash is read once the wheel shows, so the assertion below isolates the wheel's pay from
		// the round's.
		int cash = Cash;
		Shell.Wait(14f);
		Assert.Equal(cash + int.Parse(Text("WheelTotalWinText")), Cash);
		Assert.Equal(new[] { 0, 0, 0 }, Multipliers);
		Play.NoErrors();
	}

	[Fact]
	public void WithoutTheBonusTheBetMaxPromptShowsWhileWaitingToDeal()
	{
		Start();
		Tap("BetOneButton");
		// With only one coin bet and no bonus coin, the large bet-max prompt is on show.
		Assert.True(Shown("BetMaxPromptLarge"));
		Pick(Kings);
		Tap(Shown("DealButton") ? "DealButton" : "DealFlashButton");
		Assert.False(Shown("BetMaxPromptLarge"));
		Shell.Wait(3f);
		Tap("DrawButton");
		Shell.Wait(3f);
		Assert.Equal(GS.WaitingForDeal, State);
		Assert.True(Shown("BetMaxPrompt3"));
		// After the round ends, the small prompt plays its "bet" animation; a new Bet One swaps it
		// back for the large prompt.
		Assert.Equal("bet", GameObject.Find("BetMaxPrompt3").GetComponent<PackedSprite>().curAnimName);
		Tap("BetOneButton");
		Assert.False(Shown("BetMaxPrompt3"));
		Assert.True(Shown("BetMaxPromptLarge"));
		Play.NoErrors();
	}
}
