// Locked games, buying and restoring against the billing stand-in (unpaid unless a test makes it sell),
// prices, and the preview of a locked variant.
using UnityEngine;
using Xunit;
using static Play;

public class StoreTests
{
	/// <summary>
	/// Boots through InitScene, then loads the given menu and waits 0.7 s for it to settle.
	/// </summary>
	static void Boot(string menu, bool keepPrefs = false)
	{
		Play.Start("InitScene", keepPrefs);
		Shell.Wait(0.2f);
		Shell.Load(menu);
		Shell.Wait(0.7f);
	}

	static bool Unlocked() { return InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(InAppPurchasingBehaviour.GamePurchaseType.VP3510); }

	// In the all-in-one scene: the in-game menu, then a variant of five hands.
	static void PickFiveHands(string variant)
	{
		// Waits up to 60 × 0.5 = 30 s for WaitingForDeal before opening the in-game menu.
		for (int i = 0; i < 60 && GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal; i++) Shell.Wait(0.5f);
		Shell.Tap("MoreGamesButton");
		Shell.Wait(0.1f);
		Shell.Tap("Hands5Tab");
		Shell.Tap(variant);
		Shell.Wait(0.7f);
	}

	[Fact]
	public void ALockedGameShowsAsLockedWithItsBuyButtonInEachMenu()
	{
		Boot("iMother");
		Assert.True(Shown("Buy"));
		// With no sellable product, each menu shows its own unavailable price text.
		Assert.Equal("Unlock Unavailable", Text("BuyPrice"));
		Boot("Mother");
		Assert.True(Shown("Buy"));
		Assert.Equal("Unlock Unavailable", Text("Price"));
		Boot("3510_All");
		Shell.Tap("MoreGamesButton");
		Shell.Wait(0.1f);
		Assert.True(Shown("BuyGame"));
		Assert.Equal("N/A", Text("BuyGamePrice"));
		// The locked Bonus3 tile's toggle is expected in state 2.
		Assert.Equal(2, GameObject.Find("Bonus3").GetComponent<UIStateToggleBtn>().StateNum);
	}

	[Fact]
	public void BuyingEndsUnpaidAndTheGameStaysLocked()
	{
		Boot("Mother");
		Shell.Tap("Buy");
		Assert.False(Unlocked());
		Assert.True(Shown("Buy"));
		Boot("3510_All");
		Shell.Tap("MoreGamesButton");
		Shell.Tap("BuyGame");
		Assert.False(Unlocked());
		// A failed purchase saves nothing under "products".
		Assert.Equal("", PlayerPrefs.GetString("products"));
		Assert.Equal("N/A", Text("BuyGamePrice"));
	}

	[Fact]
	public void RestoringPurchasesFindsNothing()
	{
		Boot("iMother");
		Shell.Tap("RetrievePurchases");
		Assert.Equal("", PlayerPrefs.GetString("products"));
		Assert.True(Shown("Buy"));
		Assert.Equal("Unlock Unavailable", Text("BuyPrice"));
	}

	[Fact]
	public void ALockedVariantOpensInPreviewWhileAFreeOnePlays()
	{
		Boot("3510_All");
		PickFiveHands("Bonus5");
		Assert.NotNull(GameObject.Find("PreviewPanel"));
		Assert.False(Shown("PickButton"));
		PickFiveHands("Jacks5");
		Assert.Null(GameObject.Find("PreviewPanel"));
		Shell.Tap("BetMaxButton");
		// The free variant plays: Bet Max on five hands takes 25 from 10000.
		Assert.Equal(9975, GameStateManagerBehaviour.GetCash());
	}

	[Fact]
	public void WhenTheStoreSellsBuyingUnlocksTheGameForGood()
	{
		// Registering the product with a price lets the purchase succeed; finally clears it so
		// later tests see nothing sellable.
		GoogleIAB.TestAddSellableSku("unlock.vp3510", "$4.99");
		try
		{
			Boot("3510_All");
			PickFiveHands("Bonus5");
			Assert.Equal("$4.99", Text("PreviewPrice"));
			Shell.Tap("BuyNow");
			Assert.True(Unlocked());
			Assert.Null(GameObject.Find("PreviewPanel"));
			Assert.False(Shown("LightCover"));
		}
		finally { GoogleIAB.TestAddSellableSku(null, null); }
		// A restart that keeps prefs shows the purchase saved in "products" and the buy button
		// gone.
		Boot("Mother", true);
		Assert.Contains("unlock.vp3510", PlayerPrefs.GetString("products"));
		Assert.False(Shown("Buy"));
	}

	[Fact]
	public void OnThePhoneALockedVariantOpensInPreviewUntilBought()
	{
		try
		{
			Pocket.Start(false, "unlock.iphonevp3510");
			Shell.Tap("MoreGames");
			Shell.Wait(0.1f);
			Shell.Tap("Hands5Tab");
			Shell.Tap("Bonus5");
			Shell.Wait(1.5f);
			Assert.Equal("Pocket3510_Bonus_5", Application.loadedLevelName);
			Assert.Equal("$1.99", Text("UnlockPrice"));
			Assert.False(Shown("PickButton"));
			Shell.Tap("UnlockBuy");
			Shell.Wait(0.5f);
			Assert.Null(GameObject.Find("UnlockPanel"));
			Assert.True(Shown("PickButton"));
			Play.NoErrors();
		}
		finally { GoogleIAB.TestAddSellableSku(null, null); }
	}

	[Fact]
	public void OnThePhoneAFailedPurchaseFromTheLockedVariantKeepsItsPreview()
	{
		// No product is registered here, so the purchase tapped below fails.
		Play.Start("iPhone3510_Root");
		Shell.Wait(1f);
		Tap("MoreGamesButton", "Hands5Tab", "Bonus5");
		Shell.Wait(1.5f);
		Tap("BuyNow");
		Shell.Wait(1.5f);
		Assert.Equal("iPhone3510_Bonus_5", Application.loadedLevelName);
		Assert.True(Shown("BuyNow"));
		Play.NoErrors();
	}

	[Fact]
	public void APhonePurchaseUnlocksTheSceneThatThePhoneMenuSharesWithTheTabletMenu()
	{
		// Buying the phone Keno tile must unlock Keno_Root, the scene the tablet menu also opens.
		GoogleIAB.TestAddSellableSku("unlock.iphonekeno", "$1.99");
		try
		{
			Boot("iMother");
			Tap("iPhoneKenoTile", "Buy");
		}
		finally { GoogleIAB.TestAddSellableSku(null, null); }
		Tap("Play");
		Shell.Wait(0.5f);
		Assert.Equal("Keno_Root", Application.loadedLevelName);
		Assert.True(Shown("PickButton"));
		Assert.False(Shown("LightCover"));
		Play.NoErrors();
	}
}
