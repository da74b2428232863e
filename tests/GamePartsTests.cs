// Parts of several games that do a job of their own: Wheel Poker's see pays, the compilation's
// Extra Draw Frenzy, Deal Draw's and Ultimate Aces' bet prompts, the Android phone's Ultimate X and Triple/Five/Ten
// Play (its stop light panel and banner).
using UnityEngine;
using Xunit;

public class GamePartsTests
{
	/// <summary>
	/// Unlike Play's Tap, each tap must succeed, and a failing one reports the name tapped.
	/// </summary>
	static void Tap(params string[] names) { foreach (string n in names) Assert.True(Shell.Tap(n), n); }
	static string Text(string name) { return GameObject.Find(name).GetComponent<SpriteText>().Text; }
	/// <summary>
	/// Lit is true while the object's renderer is on, which is how the prompts here blink.
	/// </summary>
	static bool Lit(string name) { return GameObject.Find(name).renderer.enabled; }

	[Fact]
	public void WheelPokerSeePaysShowBetsOneToThreeAndTheWheelColumnForFourToSix()
	{
		Play.Start("WheelPoker_Root");
		Shell.Wait(0.2f);
		Tap("SeePaysButton");
		// Columns 0 to 2 scale 8 by bets one to three. Column 3 holds 40, and for four aces it
		// holds the wheel text.
		Assert.Equal(new[] { "8", "16", "24", "40" }, new[] { Text("FullHouse_0"), Text("FullHouse_1"), Text("FullHouse_2"), Text("FullHouse_3") });
		Assert.Equal("Wheel Win+400", Text("FourOfAKind_Aces_3"));
		// Three BetUp taps bring the see-pays bet to 4.
		Tap("SeePaysBetUp", "SeePaysBetUp", "SeePaysBetUp");
		Assert.Equal("Bet\n4", Text("SeePaysBet"));
		Tap("SeePaysReturn");
		// Return removes the whole see-pays panel, not only hides it.
		Assert.Null(GameObject.Find("SeePayTablePanel"));
		Play.NoErrors();
	}

	[Fact]
	public void TheSelectorsFrenzyDrawsOnTheTableChosenInTheCompilationPanel()
	{
		Play.Open("EDF_Root");
		Play.Buy();   // bought in its own menu: the selector's game keeps its purchase (Pick)
		Play.Start("SuperStarInit", true);
		Shell.Wait(0.6f);
		Tap("FrenzyTab", "ExtraDrawFrenzy");
		Shell.Wait(0.3f);
		// The selector's frenzy runs its own dealing system.
		Assert.NotNull(Play.Find<AS2_EDFDealingSystem>());
		Tap("PaytablesButton", "PayTable1");
		Shell.Wait(0.2f);
		Assert.Equal(PublicConstants.GameFamily.F0SF1, GameStateManagerBehaviour.GetPayTable().Family);
		// After a table is picked in the compilation panel, its CloseButton is hidden.
		Assert.True(GameObject.Find("CloseButton").GetComponent<UIButton>().IsHidden());
		// Picking three sevens deals trips, so BetMax starts the frenzy on the chosen table.
		Tap("PickButton", "PickSevenClubs", "PickSevenHearts", "PickSevenSpades", "PickTwoClubs", "PickKingHearts", "TurboButton", "BetMaxButton");
		Shell.Wait(7);
		Assert.NotNull(Play.Find<EDF_bonusHand>());
		Tap("DrawButton");
		// Polls like EDFTests' Until, up to 40 half-second waits, until the frenzy is over.
		for (int i = 0; i < 40 && Play.Find<EDF_DealingSystem>().getEDFState() != EDF_DealingSystem.edfState.irrelevent; i++) Shell.Wait(0.5f);
		Assert.Null(Play.Find<EDF_bonusHand>());
		Play.NoErrors();
	}

	[Fact]
	public void DealDrawsBetMaxPromptBlinksBetweenHandsUntilEveryBetIsAtTheMaximum()
	{
		Play.Start("DealDraw_Root");
		Shell.Wait(0.2f);
		Assert.True(Lit("BetMaxPrompt"));
		Shell.Wait(1);
		// The prompt is lit at 0.2 s and dark at 1.2 s, so it is blinking while bets are below the
		// maximum.
		Assert.False(Lit("BetMaxPrompt"));
		Tap("BetAllHandsButton", "BetAllHandsButton", "BetAllHandsButton", "BetAllHandsButton", "BetAllHandsButton");
		// Five BetAllHands presses give 30.
		Assert.Equal(30, GameStateManagerBehaviour.GetTotalBet());
		Shell.Wait(1);
		Assert.False(Lit("BetMaxPrompt"));
		Shell.Wait(1);
		// Once every bet is at the maximum, the prompt stays dark at two checks a second apart.
		Assert.False(Lit("BetMaxPrompt"));
		Play.NoErrors();
	}

	[Fact]
	public void UltimateAcesAsksForTheMaximumBetUntilEveryHandHasIt()
	{
		Play.Start("UltimateAces_Root");
		Shell.Wait(0.2f);
		Assert.True(Lit("BetMaxPrompt"));
		Assert.False(Lit("MaxBetSign"));
		Tap("BetMaxButton");
		Assert.False(Lit("BetMaxPrompt"));
		// BetMax swaps the prompt for MaxBetSign at once, with no wait.
		Assert.True(Lit("MaxBetSign"));
		Play.NoErrors();
	}

	[Fact]
	public void TheAndroidMenusUltimateXIsThePhonesWhosePurchaseNowBuysItAndReloads()
	{
		// Makes the SKU sellable at a price so PurchaseNow can go through. The null, null call
		// near the end clears it for later tests.
		GoogleIAB.TestAddSellableSku("unlock.iphoneultimatex", "$1.99");
		Play.Start("InitScene");
		Shell.Wait(0.2f);
		Shell.Load("iMotherAndroid");
		Tap("iPhoneUltimateXButton", "Play");
		Shell.Wait(0.6f);
		// The phone's Ultimate X opens the UltimateX_Root scene.
		Assert.Equal("UltimateX_Root", Application.loadedLevelName);
		Assert.NotNull(Play.Find<iPhoneUltimateXPlayScreen>());
		Tap("PurchaseNow");
		Shell.Wait(0.6f);
		Assert.True(InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(InAppPurchasingBehaviour.GamePurchaseType.iPhoneUltimateX));
		// After the purchase unlocks the game, the play screen is there again.
		Assert.NotNull(Play.Find<iPhoneUltimateXPlayScreen>());
		GoogleIAB.TestAddSellableSku(null, null);
		Play.NoErrors();
	}

	[Fact]
	public void ThePhonesStopLightIsOnAndItsBannerMovesTheDealtCardsAsTheMenuOpensAndCloses()
	{
		Play.Start("iPhone3510_Root");
		Shell.Wait(0.2f);
		Assert.Equal("Tap Stoplight to Disable", Text("LightPrompt"));
		Tap("DealButton");
		Shell.Wait(3);
		Tap("DrawButton");
		// Waits, at most 40 half-second polls, for the round to end so the menu opens over dealt
		// cards.
		for (int i = 0; i < 40 && GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal; i++) Shell.Wait(0.5f);
		Transform card = Play.Find<PadGameScreenBehaviour>().transform;
		float y = card.position.y;
		Tap("MoreGamesButton");
		Assert.True(card.position.y > y);
		Tap("ReturnToGame");
		// Returning puts the screen back at exactly its old height.
		Assert.Equal(y, card.position.y);
		Play.NoErrors();
	}
}
