// Ultimate X (issue 15): "UltimateX_Root" (the tablet's: Select Hands / Bet Per Hand / Bet Max; the bonus bet, a
// second five coins a hand, earns each winning hand a multiplier for its next deal) and "PocketUltimateX_Root" (the
// phone's, in the phone shell: always the maximum on every hand). Both play the hand count and family that
// SceneSettingsBehaviour holds; the in-game menu (tabs Hands3/5/10, buttons "{Family}{hands}") sets them and reloads.
using System;
using System.Linq;
using UnityEngine;
using GT = PublicConstants.GameType;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class UltimateXScenes
{
	// The families of the listener's multiplier table, then two it has none for (they pay without multipliers).
	static readonly GT[] Families = { GT.Jacks, GT.Bonus, GT.BonusDeluxe, GT.DoubleBonus, GT.DoubleDoubleBonus, GT.Deuces, GT.TripleDoubleBonus, GT.DeucesWildBonus };

	static GameMenu.Tab[] Tabs(string scene)
	{
		return new[] { 3, 5, 10 }.Select(h => GameMenu.T("Hands" + h, Families.Select(f => GameMenu.V(f.ToString() + h, scene, f == GT.Jacks, h, f)).ToArray())).ToArray();
	}

	static StdGame New(string key, G product)
	{
		return new StdGame { Hands = SceneSettingsBehaviour.GetHandCount(), Family = SceneSettingsBehaviour.GetGameType(), CreditsKey = key, Product = product,
			BonusBet = 5, Controller = null, Audio = null, Betting = typeof(ComplexBetHandBettingSystem), BettingUi = typeof(BasicBetHandBettingSystemInterfaceBehaviour),
			Dealing = typeof(UltimateXDealingSystem), Hand = typeof(UltimateXHand), HandUi = typeof(UltimateNoSplitHandInterface),
			PlayScreen = typeof(PlayScreenInterfaceBehaviour), SeePays = null, HandGuides = null, StopLight = typeof(NoStopLightBehaviour) };
	}

	[Scene("UltimateX_Root")]
	static void Tablet()
	{
		StdGame g = New("UltimateX_Credits", G.UltimateX).Build();
		VP100Scenes.BetPanel((BasicBetHandBettingSystemInterfaceBehaviour)g.BetsUi);
		Parts(g, typeof(UltmateXSeePaysScreen));
		g.Play.MoreGamesButton = B.Button("MoreGamesButton", g.Play.transform);
		Menu(GameMenu.Build<GameMenuBehaviour>(G.UltimateX, Tabs("UltimateX_Root")), "UltimateX_Root");
		Preview(G.UltimateX, g.Play);
	}

	[Scene("PocketUltimateX_Root")]
	static void Pocket()
	{
		StdGame g = New("PocketUltimateX_Credits", G.iPhoneUltimateX);
		g.Betting = typeof(iPhoneComplexBettingSystem);
		g.BettingUi = typeof(Iphone3510BettingSystemInterfaceBehaviour);
		g.PlayScreen = typeof(PocketPokerPlayScreenInterface);
		g.Pick = typeof(iPhone3510PickScreenBehaviour);
		PocketShell s = PocketShell.Build(g, true, Tabs("PocketUltimateX_Root"));
		Parts(g, typeof(iPhoneUltimateXSeePays));
		Menu(s.Menu, "PocketUltimateX_Root");
		Preview(G.iPhoneUltimateX, g.Play);
	}

	static void Menu(GameMenuBehaviour m, string scene)
	{
		m.bLoadSeparateScenes = false;
		m.AllLevelsSceneName = scene;
	}

	/// <summary>The Ultimate X parts of a built game: hand win indicators, the controller, the sounds, the listener
	/// ("UltimateX", with the bonus logos "BonusOn"/"BonusOff"), the see-pays screen and the variant's name ("GameMode").</summary>
	static void Parts(StdGame g, Type seePays)
	{
		g.Bets.bPermitPerHandMultipliers = true;
		foreach (Hand h in g.Dealer.Hands)
			((UltimateNoSplitHandInterface)h.Interface).HandIndicatorButtons = Enumerable.Range(1, 16).Select(i => B.Button("Indicator" + i, h.transform)).ToArray();
		var audio = (UltimateXAudioManagerBehaviour)Std.Audio(typeof(UltimateXAudioManagerBehaviour));
		foreach (var f in typeof(UltimateXAudioManagerBehaviour).GetFields().Where(f => f.FieldType == typeof(AudioClip) && f.DeclaringType == typeof(UltimateXAudioManagerBehaviour)))
			f.SetValue(audio, new AudioClip { name = f.Name, length = 1f });
		UltimateXEventListener x = B.Add<UltimateXEventListener>("UltimateX");
		B.Set(x, new
		{
			GSController = B.Add<UltimateXGameStateController>("GameStateController"), Source = audio.Source,
			multiplierClip1 = new AudioClip { name = "mult1" }, multiplierClip2 = new AudioClip { name = "mult2" }, multiplierClip3 = new AudioClip { name = "mult3" },
			activeLogo = B.Add<PackedSprite>("BonusOn", x.transform).gameObject, inactiveLogo = B.Add<PackedSprite>("BonusOff", x.transform).gameObject,
			Hands = g.Dealer.Hands.Select(h => h.Interface).ToArray(),
			HandLabelOffsets = g.Dealer.Hands.Select(h => new Vector2(-60, 40)).ToArray(),
			HandMultiplierOffsets = g.Dealer.Hands.Select(h => new Vector2(-60, 20)).ToArray(),
			HandMultiplierDropDistance = g.Dealer.Hands.Select(h => 30f).ToArray()
		});
		x.GSController.Listener = x;
		SeePays(seePays);
		B.Text("GameMode", g.Play.transform).gameObject.AddComponent<UltimateXGameModeScript>();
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
		var s = (NewSeePayTableInterfaceBehaviour)B.Obj("SeePayTable").AddComponent(type);
		Transform p = s.transform;
		Func<string, GameObject> text = n => Std.Drawn<SpriteText>(n, p).gameObject;
		Func<string, PackedSprite> sprite = n => Std.Drawn<PackedSprite>(n, p);
		Func<string, string, UIButton> button = (n, m) => B.Set(Std.Drawn<UIButton>(n, p), new { scriptWithMethodToInvoke = s, methodToInvoke = m });
		B.Set(s, new
		{
			Row = text("RowName"), Value = text("RowValue"), BonusRow = text("BonusRowName"), BonusValue = text("BonusValue"),
			RedColumn = sprite("RedColumn").gameObject, BlueColumn = sprite("BlueColumn").gameObject, BonusRedColumn = sprite("BonusRedColumn"),
			BonusBlueColumn = sprite("BonusBlueColumn"), NameColumn = B.Set(sprite("NameColumn"), new { width = 300f }), BetLabel = Std.Drawn<SpriteText>("SeePaysBet", p),
			SeePayTableInterface = s.gameObject, BetUpButton = button("SeePaysBetUp", "BetUp"), BetDownButton = button("SeePaysBetDown", "BetDown")
		});
		button("SeePaysReturn", "Return");
		button("SeePaysHelp", "Help");
	}

	/// <summary>"Preview": the buy panel of a locked variant ("PreviewPanel": BuyNow, PreviewPrice, PreviewMoreGames,
	/// PreviewPoweredByVP), selling product.</summary>
	static void Preview(G product, PlayScreenInterfaceBehaviour play)
	{
		UltimateXPreviewScript s = B.Add<UltimateXPreviewScript>("Preview");
		Transform p = B.Add<UIPanel>("PreviewPanel", s.transform).transform;
		B.Set(s, new
		{
			GameType = product, PreviewPanel = p.GetComponent<UIPanel>(), BuyButton = B.Button("BuyNow", p), PriceLabel = B.Text("PreviewPrice", p),
			MoreGamesButton = B.Button("PreviewMoreGames", p), PoweredByVPButton = B.Button("PreviewPoweredByVP", p), PayTableHelpButton = play.PayTableHelpButton
		});
	}
}
