/*
 * Checks the stop light on Triple Play, which rates the held cards before the draw once it is
 * bought. It shows green for the best hold; for a poorer hold it shows red and holds back the
 * first draw. Start clears, then registers, a sellable product, boots through InitScene, and buys
 * by tapping the light's cover before clearing the product again. DealAcesHoldDraw deals a pair of
 * aces at positions 0 and 1 through the pick menu, so holding those two is the best hold. Stats
 * reads the hands-played, correct and percent labels.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using GS = GameStateBehaviour.GameStateType;
using static Play;

public class StopLightTests
{
	static string[] Stats { get { return new[] { Text("LightHandsPlayed"), Text("LightHandsCorrect"), Text("LightPercent") }; } }

	/// <summary>Triple Play (the tablet's, or the phone's) from the boot scene, the stop light bought through its cover when buy is set.</summary>
	static void Start(bool buy, bool keepPrefs = false, string scene = "3510_Root", string product = "unlock.vp3510")
	{
		// Clearing first means no product left by another test can be sold here.
		GoogleIAB.TestAddSellableSku(null, null);
		if (buy) GoogleIAB.TestAddSellableSku(product, "$2.99");
		Play.Start("InitScene", keepPrefs);
		Shell.Wait(0.2f);
		Shell.Load(scene);
		Shell.Wait(0.3f);
		// Tapping the cover buys the light while the product is still sellable.
		if (buy) Tap("LightCover");
		GoogleIAB.TestAddSellableSku(null, null);
	}

	/// <summary>Bet max on a pair of aces, hold these cards, draw.</summary>
	static void DealAcesHoldDraw(params int[] hold) { DealAcesHoldDraw("BetMaxButton", hold); }
	static void DealAcesHoldDraw(string deal, params int[] hold)
	{
		Tap("PickButton", "PickAceHearts", "PickAceDiamonds", "PickSevenClubs", "PickFourSpades", "PickNineHearts", deal);
		Shell.Wait(2.5f);
		foreach (int c in hold) Tap("Hand0/Card" + c);
		Tap("DrawButton");
		Shell.Wait(0.5f);
	}

	[Fact]
	public void TheLockedLightLetsAPoorHoldDraw()
	{
		Start(false);
		Assert.False(Shown("PickButton"));
		Tap("BetMaxButton");
		Shell.Wait(2.5f);
		Tap("DrawButton");
		Shell.Wait(0.5f);
		// A locked light never holds back the draw, even with nothing held.
		Assert.NotEqual(GS.WaitingForDraw, State);
		Assert.True(Shown("LightCover"));
		Assert.False(Shown("LightRed"));
		Play.NoErrors();
	}

	[Fact]
	public void BoughtTheBestHoldDrawsGreen()
	{
		Start(true);
		Assert.False(Shown("LightCover"));
		DealAcesHoldDraw(0, 1);
		Assert.True(Shown("LightGreen"));
		Assert.NotEqual(GS.WaitingForDraw, State);
		Play.NoErrors();
	}

	[Fact]
	public void APoorHoldShowsRedAndTheBestHoldOnTheMiniCardsThenRepeatingItDraws()
	{
		Start(true);
		DealAcesHoldDraw();
		Assert.True(Shown("LightRed"));
		Assert.Equal(GS.WaitingForDraw, State);
		string[] minis = { "MiniAceHearts", "MiniAceDiamonds", "MiniSevenClubs", "MiniFourSpades", "MiniNineHearts" };
		// The mini cards show the best hold: the two aces at full red channel 1, the others dimmed
		// to 0.5; a hidden card would read 0.
		Assert.Equal(new[] { 1f, 1f, .5f, .5f, .5f }, minis.Select(m => GameObject.Find(m + "(Clone)").GetComponent<PackedSprite>()).Select(s => s.IsHidden() ? 0 : s.Color.r));
		Tap("DrawButton");
		Shell.Wait(0.5f);
		Assert.NotEqual(GS.WaitingForDraw, State);
		Play.NoErrors();
	}

	[Fact]
	public void SwitchedOffTheLightLetsAPoorHoldDraw()
	{
		Start(true);
		Tap("LightOffButton");
		DealAcesHoldDraw();
		Assert.NotEqual(GS.WaitingForDraw, State);
		Assert.True(Shown("LightOff"));
		Play.NoErrors();
	}

	[Fact]
	public void TheStatisticsCountEachRatedHandPerPayTableAndAreKept()
	{
		Start(true);
		DealAcesHoldDraw(0, 1);
		Shell.Wait(6f);
		DealAcesHoldDraw(0);
		// The second hand holds one ace, so red stops the first draw and this second Draw goes
		// through; 2 played, 1 correct, 50%.
		Tap("DrawButton");
		Shell.Wait(6f);
		Assert.Equal(new[] { "2", "1", "50" }, Stats);
		// Statistics are kept per pay table, so another table reads zeros.
		Tap("PayTable1");
		Shell.Wait(0.2f);
		Assert.Equal(new[] { "0", "0", "0" }, Stats);
		// A restart that keeps prefs brings back the first table's counts.
		Start(false, true);
		Assert.Equal(new[] { "2", "1", "50" }, Stats);
		Play.NoErrors();
	}

	[Fact]
	public void OnThePhoneTheSideMenusResetStatsClearsTheStatistics()
	{
		Start(true, false, "Pocket3510_Root", "unlock.iphonevp3510");
		DealAcesHoldDraw("DealButton");
		Assert.True(Shown("LightRed"));
		Assert.Equal(new[] { "1", "0", "0" }, Stats);
		Assert.Equal(1, PlayerPrefs.GetInt("iPhoneVP3510_Jacks_HandsPlayed"));
		Tap("Stats", "ResetStatsYes");
		Assert.Equal(new[] { "0", "0", "0" }, Stats);
		Assert.Equal(0, PlayerPrefs.GetInt("iPhoneVP3510_Jacks_HandsPlayed"));
		Play.NoErrors();
	}
}
