// Ultimate four of a kind multi-hand, "Ultimate4kMH_Root", opened by the menus' Ultimate4K game:
// Triple Play of Jacks at five coins plus a sixth, the bonus coin. A four of a kind on a hand bet six gives
// picks (U4kMHSplitHandInterfaceBehaviour); after the collection the controller starts BonusMode, the pick game
// on its own screens (prefabs here), whose card moves are iTween's. The hands are named "Hand1".."Hand3", as
// BonusManager finds a hand by its index plus one; Hand and interface share an object, so the controller's
// SetBlinkIndicators reaches the interface.
using System;
using System.Linq;
using UnityEngine;
using GT = PublicConstants.GameType;

public static class Ultimate4kScenes
{
	static readonly int[] Amounts = { 200, 205, 235, 245, 260, 280, 290, 300, 360, 400, 500, 4000 };

	[Scene("Ultimate4kMH_Root")]
	static void Game()
	{
		StdGame g = new StdGame
		{
			CreditsKey = "Ultimate4kMH_Credits", BonusBet = 1, Product = InAppPurchasingBehaviour.GamePurchaseType.Ultimate4K,
			Controller = null, Dealing = typeof(U4kMHDealingSystem), Hand = typeof(U4kMHHand), HandUi = typeof(U4kMHSplitHandInterfaceBehaviour),
			PlayScreen = typeof(PlayScreenInterfaceBehaviour), SeePays = null, StopLight = typeof(NoStopLightBehaviour)
		}.Build();
		// Six-coin pay tables: the sixth coin pays six times, the royal 4800.
		for (int i = 0; i < g.PayTables.Length; i++)
		{
			Std.PayTable(g.PayTables[i], g.Tables[i], i == 0, 6).RoyalFlush[5] = 4800;
		}
		g.Play.CreditsLabel.name = "PlayCreditsLabel";   // BonusMode finds its own screen's "CreditsLabel"
		Func<string, GameObject> prefab = n => Std.Prefab(n, typeof(PackedSprite));
		foreach (Hand h in g.Dealer.Hands)
		{
			h.name = "Hand" + (h.HandIndex + 1);
			Builder.Set((U4kMHSplitHandInterfaceBehaviour)h.Interface, new
			{
				picks = Enumerable.Range(1, 3).Select(n => prefab("Picks" + n).GetComponent<PackedSprite>()).ToArray(),
				BonusIndicatorPosition = new Vector3(900, -100 - 150 * h.HandIndex, 0)
			});
		}
		Builder.Add<BonusManager>("BonusManager");

		Func<string, AudioClip> clip = n => new AudioClip { name = n, length = 1f };
		GameObject main = Std.Prefab("BonusMain");
		Std.Drawn<PackedSprite>("PickCardSprite", main.transform);
		Builder.Button("ShuffleDeal", main.transform);
		foreach (string l in new[] { "CreditsLabel", "WinsLabel", "TotalBetLabel", "BonusWinLabel", "TotalBonusWinLabel", "PicksLabel" }) Builder.Text(l, main.transform);
		GameObject deck = Std.Prefab("BonusDeck", typeof(BonusDeck));
		deck.GetComponent<BonusDeck>().Deck = Std.Suits.SelectMany(s => Std.Ranks.Select(r => r + s)).Concat(new[] { "Joker" }).Select(prefab).ToArray();
		BonusMode mode = Builder.Set(Builder.Add<BonusMode>("BonusMode"), new
		{
			bonusInitiatedBanner = Std.Prefab("BonusBanner"), bonusWelcomeScreen = Std.Prefab("BonusWelcome"), bonusWonScreen = Std.Prefab("BonusWon"),
			bonusMainScreen = main, gameMode = GT.Jacks, bonusDeck = deck,
			BonusSprites = Amounts.Select(a => prefab("Amount" + a)).ToArray(),
			bonusCardBack = Std.Prefab("CardBack", typeof(PackedSprite), typeof(UIButton), typeof(CardBackCredits)),
			OrangeNumberSprites = Enumerable.Range(0, 10).Select(n => (UnityEngine.Object)prefab("Digit" + n)).ToArray(),
			cardPickWin = Enumerable.Range(0, 4).Select(n => clip("pick" + n)).ToArray(), shuffleAndDealAudio = Enumerable.Range(0, 3).Select(n => clip("shuffle" + n)).ToArray(),
			rollUpAudio = new[] { clip("rollup"), clip("rollupend") }, bonusIndicatorSound = clip("indicator"), bonusInitAudio = clip("init"),
			bonusLoopAudio = clip("loop"), bonusEndAudio = clip("end")
		});
		mode.controller = Builder.Add<UkMHGameStateController>("GameStateController");
		mode.controller.bonusMode = mode;

		GameObject sp = Builder.Obj("SeePayTable");
		Transform panel = Builder.Obj("SeePayTablePanel", sp.transform).transform;
		Builder.Set(sp.AddComponent<U4kMHSeePayTableInterfaceBehaviour>(), new
		{
			Row = Std.Prefab("Row", typeof(SpriteText)), Value = Std.Prefab("Value", typeof(SpriteText)), Super = Std.Prefab("Super", typeof(SpriteText)),
			RedColumn = prefab("RedColumn"), BlueColumn = prefab("BlueColumn"), SeePayTableInterface = panel.gameObject,
			NameColumn = Builder.Set(Builder.Add<PackedSprite>("NameColumn", panel), new { width = 300f }), BetLabel = Builder.Text("SeePaysBet", panel),
			BetUpButton = Builder.Button("SeePaysBetUp", panel, sp.GetComponent<U4kMHSeePayTableInterfaceBehaviour>(), "BetUp"),
			BetDownButton = Builder.Button("SeePaysBetDown", panel, sp.GetComponent<U4kMHSeePayTableInterfaceBehaviour>(), "BetDown")
		});
		Builder.Button("SeePaysReturn", panel, sp.GetComponent<U4kMHSeePayTableInterfaceBehaviour>(), "Return");
		GameMenu.Preview(g.Product, null, g.Play.PayTableHelpButton);
	}
}
