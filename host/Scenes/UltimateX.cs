// Ultimate X: "UltimateX_Root" (the tablet's: Select Hands / Bet Per Hand / Bet Max; the bonus bet, a
// second five coins a hand, earns each winning hand a multiplier for its next deal) and "PocketUltimateX_Root" (the
// phone's, in the phone shell: always the maximum on every hand). The in-game menu has tabs Hands3/5/10, buttons
// "{Family}{hands}": the tablet's sets SceneSettingsBehaviour's hand count and family and reloads its scene; the phone's
// loads a scene a variant ("PocketUltimateX_Bonus_5"; 3 hands of Jacks is the root), a locked one in the shell's preview.
// The Android menu opens "UltimateX_Root" too: from it the scene is the Android phone's (Reached.FromPhoneMenu).
using System;
using System.Linq;
using UnityEngine;
using GT = PublicConstants.GameType;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class UltimateXScenes
{
	// The families of the listener's multiplier table, then two it has none for (they pay without multipliers).
	static readonly GT[] Families = { GT.Jacks, GT.Bonus, GT.BonusDeluxe, GT.DoubleBonus, GT.DoubleDoubleBonus, GT.Deuces, GT.TripleDoubleBonus, GT.DeucesWildBonus };

	static StdGame New(string key, G product, bool allInOne = false)
	{
		return VP3510Scenes.Settings(new StdGame { CreditsKey = key, Product = product,
			BonusBet = 5, Controller = null, Audio = null, Betting = typeof(ComplexBetHandBettingSystem), BettingUi = typeof(BasicBetHandBettingSystemInterfaceBehaviour),
			Dealing = typeof(UltimateXDealingSystem), Hand = typeof(UltimateXHand), HandUi = typeof(UltimateNoSplitHandInterface),
			PlayScreen = typeof(PlayScreenInterfaceBehaviour), SeePays = null, HandGuides = null, StopLight = typeof(NoStopLightBehaviour) }, allInOne);
	}

	[Scene("UltimateX_Root")]
	static void Tablet()
	{
		if (Reached.FromPhoneMenu()) { Android(); return; }
		StdGame g = New("UltimateX_Credits", G.UltimateX, true).Build();
		VP100Scenes.BetPanel((BasicBetHandBettingSystemInterfaceBehaviour)g.BetsUi);
		Parts(g, typeof(UltmateXSeePaysScreen));
		g.Play.MoreGamesButton = Builder.Button("MoreGamesButton", g.Play.transform);
		GameMenu.Vp3510<GameMenuBehaviour>(G.UltimateX, "UltimateX_Root", Families, null, false);
		Preview(g.Play);
	}

	/// <summary>"UltimateX_Root" as the Android menu opens it: the phone's play screen (iPhoneUltimateXPlayScreen) and betting (the
	/// maximum on every hand), its pay-table bar and see pays, the listener whose Purchase Now ("PurchaseNow") buys the game
	/// and reloads, and the Android in-game menu (All Games: iMotherAndroid).</summary>
	static void Android()
	{
		StdGame g = VP3510Scenes.PhoneBets(New("iPhoneUltimateX_Credits", G.iPhoneUltimateX, true));
		g.PlayScreen = typeof(iPhoneUltimateXPlayScreen);
		g.Credits = typeof(iPhone3510PaytableInterface);
		g.Build();
		Parts(g, typeof(iPhoneUltimateXSeePays));
		var listener = Builder.Add<iPhoneUltimateXListener>("Listener");
		listener.gameType = G.iPhoneUltimateX;
		listener.purchaseNow = Builder.Button("PurchaseNow", listener.transform);
		VP3510Scenes.PhonePanel((iPhone3510PaytableInterface)g.Panel, listener);
		((iPhoneUltimateXPlayScreen)g.Play).listener = listener;
		g.Play.MoreGamesButton = Builder.Button("MoreGamesButton", g.Play.transform);
		GameMenu.Vp3510<AndroidGameMenuBehaviour>(G.iPhoneUltimateX, "UltimateX_Root", Families, null, false);
	}

	[Scene("PocketUltimateX_Root")]
	static void Pocket()
	{
		StdGame g = VP3510Scenes.PhoneBets(New("PocketUltimateX_Credits", G.iPhoneUltimateX));
		g.PlayScreen = typeof(PocketPokerPlayScreenInterface);
		PocketShell.Build(g, true, GameMenu.Tabs3510("PocketUltimateX_Root", Families));
		Parts(g, typeof(iPhoneUltimateXSeePays));
	}

	[Scene("PocketUltimateX_Jacks_5")] static void J5() { Pocket(); } [Scene("PocketUltimateX_Jacks_10")] static void J10() { Pocket(); }
	[Scene("PocketUltimateX_Bonus_3")] static void B3() { Pocket(); } [Scene("PocketUltimateX_Bonus_5")] static void B5() { Pocket(); } [Scene("PocketUltimateX_Bonus_10")] static void B10() { Pocket(); }
	[Scene("PocketUltimateX_BonusDeluxe_3")] static void BD3() { Pocket(); } [Scene("PocketUltimateX_BonusDeluxe_5")] static void BD5() { Pocket(); } [Scene("PocketUltimateX_BonusDeluxe_10")] static void BD10() { Pocket(); }
	[Scene("PocketUltimateX_DoubleBonus_3")] static void DB3() { Pocket(); } [Scene("PocketUltimateX_DoubleBonus_5")] static void DB5() { Pocket(); } [Scene("PocketUltimateX_DoubleBonus_10")] static void DB10() { Pocket(); }
	[Scene("PocketUltimateX_DoubleDoubleBonus_3")] static void DDB3() { Pocket(); } [Scene("PocketUltimateX_DoubleDoubleBonus_5")] static void DDB5() { Pocket(); } [Scene("PocketUltimateX_DoubleDoubleBonus_10")] static void DDB10() { Pocket(); }
	[Scene("PocketUltimateX_Deuces_3")] static void D3() { Pocket(); } [Scene("PocketUltimateX_Deuces_5")] static void D5() { Pocket(); } [Scene("PocketUltimateX_Deuces_10")] static void D10() { Pocket(); }
	[Scene("PocketUltimateX_TripleDoubleBonus_3")] static void TDB3() { Pocket(); } [Scene("PocketUltimateX_TripleDoubleBonus_5")] static void TDB5() { Pocket(); } [Scene("PocketUltimateX_TripleDoubleBonus_10")] static void TDB10() { Pocket(); }
	[Scene("PocketUltimateX_DeucesWildBonus_3")] static void DWB3() { Pocket(); } [Scene("PocketUltimateX_DeucesWildBonus_5")] static void DWB5() { Pocket(); } [Scene("PocketUltimateX_DeucesWildBonus_10")] static void DWB10() { Pocket(); }

	/// <summary>The Ultimate X parts of a built game: hand win indicators, the controller, the sounds, the listener
	/// ("UltimateX", with the bonus logos "BonusOn"/"BonusOff"), the see-pays screen and the variant's name ("GameMode").</summary>
	static void Parts(StdGame g, Type seePays)
	{
		g.Bets.bPermitPerHandMultipliers = true;
		foreach (Hand h in g.Dealer.Hands)
			((UltimateNoSplitHandInterface)h.Interface).HandIndicatorButtons = Enumerable.Range(1, 16).Select(i => Builder.Button("Indicator" + i, h.transform)).ToArray();
		var audio = (UltimateXAudioManagerBehaviour)Std.Audio(typeof(UltimateXAudioManagerBehaviour));
		foreach (var f in typeof(UltimateXAudioManagerBehaviour).GetFields().Where(f => f.FieldType == typeof(AudioClip) && f.DeclaringType == typeof(UltimateXAudioManagerBehaviour)))
			f.SetValue(audio, new AudioClip { name = f.Name, length = 1f });
		UltimateXEventListener x = Builder.Add<UltimateXEventListener>("UltimateX");
		Builder.Set(x, new
		{
			GSController = Builder.Add<UltimateXGameStateController>("GameStateController"), Source = audio.Source,
			multiplierClip1 = new AudioClip { name = "mult1" }, multiplierClip2 = new AudioClip { name = "mult2" }, multiplierClip3 = new AudioClip { name = "mult3" },
			activeLogo = Builder.Add<PackedSprite>("BonusOn", x.transform).gameObject, inactiveLogo = Builder.Add<PackedSprite>("BonusOff", x.transform).gameObject,
			Hands = g.Dealer.Hands.Select(h => h.Interface).ToArray(),
			HandLabelOffsets = g.Dealer.Hands.Select(h => new Vector2(-60, 40)).ToArray(),
			HandMultiplierOffsets = g.Dealer.Hands.Select(h => new Vector2(-60, 20)).ToArray(),
			HandMultiplierDropDistance = g.Dealer.Hands.Select(h => 30f).ToArray()
		});
		x.GSController.Listener = x;
		SeePays(seePays);
		Builder.Text("GameMode", g.Play.transform).gameObject.AddComponent<UltimateXGameModeScript>();
	}

	static GameObject multiplier;

	/// <summary>The multiplier sprite the listener clones for each earned multiplier and its "next hand" label.</summary>
	[Prefab("Prefabs/UltimateX/")]
	static UnityEngine.Object Multiplier(string path)
	{
		if (multiplier == null) multiplier = Std.Prefab("MultiplierPackedSprite", typeof(PackedSprite));
		return multiplier;
	}

	/// <summary>"SeePayTable": the row and value templates the screen clones per hand and bet, its columns, the bonus
	/// column of multipliers, Bet up/down ("SeePaysBetUp"/"SeePaysBetDown"), "SeePaysReturn" and "SeePaysHelp".</summary>
	static void SeePays(Type type)
	{
		var s = (NewSeePayTableInterfaceBehaviour)Builder.Obj("SeePayTable").AddComponent(type);
		Transform p = s.transform;
		Func<string, GameObject> text = n => Std.Drawn<SpriteText>(n, p).gameObject;
		Func<string, PackedSprite> sprite = n => Std.Drawn<PackedSprite>(n, p);
		Func<string, string, UIButton> button = (n, m) => Builder.Set(Std.Drawn<UIButton>(n, p), new { scriptWithMethodToInvoke = s, methodToInvoke = m });
		Builder.Set(s, new
		{
			Row = text("RowName"), Value = text("RowValue"), BonusRow = text("BonusRowName"), BonusValue = text("BonusValue"),
			RedColumn = sprite("RedColumn").gameObject, BlueColumn = sprite("BlueColumn").gameObject, BonusRedColumn = sprite("BonusRedColumn"),
			BonusBlueColumn = sprite("BonusBlueColumn"), NameColumn = Builder.Set(sprite("NameColumn"), new { width = 300f }), BetLabel = Std.Drawn<SpriteText>("SeePaysBet", p),
			SeePayTableInterface = s.gameObject, BetUpButton = button("SeePaysBetUp", "BetUp"), BetDownButton = button("SeePaysBetDown", "BetDown")
		});
		button("SeePaysReturn", "Return");
		button("SeePaysHelp", "Help");
	}

	/// <summary>"Preview": the tablet's buy panel of a locked variant ("PreviewPanel": BuyNow, PreviewPrice, PreviewMoreGames,
	/// PreviewPoweredByVP). The phone's is the shell's (PocketPokerPreviewMode).</summary>
	static void Preview(PlayScreenInterfaceBehaviour play)
	{
		UltimateXPreviewScript s = Builder.Add<UltimateXPreviewScript>("Preview");
		Transform p = Builder.Add<UIPanel>("PreviewPanel", s.transform).transform;
		Builder.Set(s, new
		{
			GameType = G.UltimateX, PreviewPanel = p.GetComponent<UIPanel>(), BuyButton = Builder.Button("BuyNow", p), PriceLabel = Builder.Text("PreviewPrice", p),
			MoreGamesButton = Builder.Button("PreviewMoreGames", p), PoweredByVPButton = Builder.Button("PreviewPoweredByVP", p), PayTableHelpButton = play.PayTableHelpButton
		});
	}
}
