// Extra Draw Frenzy: "EDF_Root", split-bet poker at 5+1 on the standard builders. Dealt three of a kind
// on hand 0 with the sixth coin bet starts the frenzy: the bonus-hand set "EDF/BonusPrefabs/edf_bonus_N" (built
// here: N-1 blank hands, the main hand being the Nth) comes in and one Draw draws them all. The hand count and
// family are SceneSettingsBehaviour's; the in-game menu (tabs Hands3/5/10, variants "{Family}{hands}") sets them.
// Opened by the compilation selector ("SuperStar", tab Frenzy), the game is the compilation's: AS2_EDFDealingSystem
// pays from the compilation panel's chosen table and closes its open tab at the congratulations; the blank menu.
using System.Linq;
using UnityEngine;
using GT = PublicConstants.GameType;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class EDFScenes
{
	// The families the frenzy has hand counts for (EDF_DealingSystem.determineNumberOfHands).
	static readonly GT[] Families = { GT.Jacks, GT.Bonus, GT.BonusDeluxe, GT.DoubleBonus, GT.DoubleDoubleBonus, GT.TripleDoubleBonus };

	[Scene("EDF_Root")]
	static void Build()
	{
		GT family = SceneSettingsBehaviour.GetGameType();
		bool compilation = Reached.FromSelector();   // the selector's game: AS2's dealer paying from the compilation panel
		StdGame g = new StdGame { Hands = SceneSettingsBehaviour.GetHandCount(), Family = family, CreditsKey = Reached.Credits("EDF_Credits"), Product = G.ExtraDrawFrenzy,
			BonusBet = 1, GameState = typeof(EDF_GameStateManagerBehaviour), Controller = null, Audio = null,
			Betting = typeof(EDF_BettingSystem), BettingUi = typeof(EDF_BettingSystemInterface), Dealing = compilation ? typeof(AS2_EDFDealingSystem) : typeof(EDF_DealingSystem),
			Hand = typeof(EDF_hand), HandUi = typeof(EDF_HandInterface), Credits = Reached.Panel(typeof(EDF_paytableInterface)), StopLight = typeof(NoStopLightBehaviour),
			Tables = Std.Pays[family].Where(s => !s.StartsWith("F3SF0") && !s.StartsWith("F4SF0")).ToArray() }.Build();
		g.Bets.IgnoreBonusInPayTables = true;
		var audio = (EDF_AudioManager)Std.Audio(typeof(EDF_AudioManager));
		VP100Scenes.Clips(audio);
		audio.EDFSound = new AudioClip { name = "frenzy", length = 2f };
		Builder.Add<EDF_BonusManager>("BonusManager");
		var ui = (SplitBettingSystemInterfaceBehaviour)g.BetsUi;
		var hand0 = (StandardSplitHandInterfaceBehaviour)g.Dealer.Hands[0].Interface;
		g.Play.MoreGamesButton = Builder.Button("MoreGamesButton", g.Play.transform);
		foreach (Component c in new Component[] { ui.BetOneButton, ui.BetAllHandsButton, ui.BetMaxButton, g.Play.SeePaysButton, g.Play.MoreGamesButton,
			g.Play.PickButton, hand0.HandIndicatorButton, hand0.GoldBetIndicator, hand0.GoldBetIndicator.spriteText })
			c.gameObject.AddComponent<MeshRenderer>();
		var pays = g.Panel as EDF_paytableInterface;
		var d = (EDF_DealingSystem)g.Dealer;
		if (compilation) ((AS2_EDFDealingSystem)d).AS2PaytableInterface = (CompilationCreditsAndPaytablesInterfaceBehaviour)g.Panel;
		else
		{
			pays.CreditsButton = Builder.Button("CreditsButton", pays.transform);
			pays.OptionsButton = Builder.Button("OptionsButton", pays.transform);
			pays.CloseButton = Builder.Button("CloseButton", pays.transform);
		}
		Transform p = g.Play.transform;
		EDF_BlinkyInfoScreen blinky = Std.Drawn<EDF_BlinkyInfoScreen>("FrenzyInfo", p);
		Builder.Set(blinky, new { background = Std.Drawn<PackedSprite>("FrenzyInfoBackground", blinky.transform),
			numHands = Std.Drawn<SpriteText>("FrenzyInfoHands", blinky.transform), numCredits = Std.Drawn<SpriteText>("FrenzyInfoCredits", blinky.transform) });
		Builder.Set(d, new
		{
			edfInitiatedSign = Std.Drawn<PackedSprite>("FrenzySign", p).gameObject, playScreen = g.Play,
			numHandsScreenBG = Std.Drawn<PackedSprite>("FrenzyHandsScreen", p), numHandsScreen_number = Std.Drawn<SpriteText>("FrenzyHands", p),
			congratsScreenBG = Std.Drawn<PackedSprite>("CongratsScreen", p), congratsScreen_number = Std.Drawn<SpriteText>("CongratsTotal", p),
			paytableInterface = pays, handGuideCover = Std.Drawn<Sprite>("HandGuideCover", p),
			handGuideCover2 = Std.Drawn<Sprite>("HandGuideCover2", p), handGuideCover3 = Std.Drawn<Sprite>("HandGuideCover3", p),
			gsController = Builder.Add<EDF_GameState_preWaitingForDeal>("GameStateController"), blinkyInfoScreen = blinky
		});
		if (compilation) GameMenu.Blank(G.ExtraDrawFrenzy);
		else GameMenu.Vp3510<GameMenuBehaviour>(G.ExtraDrawFrenzy, "EDF_Root", Families, null, false);
		GameMenu.Preview(G.ExtraDrawFrenzy, null, g.Play.PayTableHelpButton);   // the selector's game too: it keeps its own purchase (Pick)
	}

	/// <summary>The bonus-hand set of a frenzy of N hands in all: "edf_bonus_N" holding the N-1 bonus hands
	/// ("BonusHand1".., numbered from 1 as the dealing system numbers them), each with its five cards and HELD markers.</summary>
	[Prefab("EDF/BonusPrefabs/edf_bonus_")]
	static Object Make(string path)
	{
		int n = int.Parse(path.Substring(path.LastIndexOf('_') + 1));
		GameObject go = Std.Prefab(path.Substring(path.LastIndexOf('/') + 1), typeof(EDF_bonusHand));
		EDF_bonusHand set = go.GetComponent<EDF_bonusHand>();
		set.hands = Enumerable.Range(1, n - 1).Select(i =>
		{
			Hand h = Std.Hand(i, null, null, go.transform);
			h.name = "BonusHand" + i;
			return h;
		}).ToArray();
		return set;
	}
}
