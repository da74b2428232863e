// Ultimate Aces: split-bet Triple/Five/Ten Play with a bonus coin on each hand; aces dealt to the top hand
// draw a multiplier (2 to 10) for every hand. "UltimateAcesInit" is the game's own app: the kept objects with its
// UltimateAcesLoadingScreen, then "UltimateAces_Root" (3 hands of Jacks). The in-game menu (tabs Hands3/5/10,
// buttons "{Family}{hands}") loads "UltimateAces_{Family}_{hands}" through "UltimateAces_Loading" (menus'
// loading scene). Opened by the compilation selector ("SuperStar"), the game holds the selector's blank menu.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GT = PublicConstants.GameType;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class UltimateAcesScenes
{
	// The published pay values (Std.Pays) under the families the multiplier manager has a table for.
	static readonly Dictionary<GT, string[]> Families = new Dictionary<GT, string[]>
	{
		{ GT.Jacks, new[] { "F0SF2", "F0SF3" } }, { GT.Bonus, new[] { "F1SF1", "F1SF2" } }, { GT.DoubleBonus, new[] { "F3SF2", "F3SF3" } },
		{ GT.DoubleDoubleBonus, new[] { "F4SF2", "F4SF3" } }, { GT.Deuces, new[] { "F9SF3", "F9SF5" } },
	};

	[Scene("UltimateAcesInit")]
	static void Init() { InitSceneBuilder.Build("UltimateAces_Root", typeof(UltimateAcesLoadingScreen)); }

	/// <summary>The game of the scene's name ("UltimateAces_Bonus_5"; the root is 3 hands of Jacks).</summary>
	[Scene("UltimateAces_Root")]
	static void Game()
	{
		string[] w = Application.loadedLevelName.Split('_');
		GT family = w.Length == 3 ? (GT)Enum.Parse(typeof(GT), w[1]) : GT.Jacks;
		StdGame g = new StdGame
		{
			Hands = w.Length == 3 ? int.Parse(w[2]) : 3, Family = family, CreditsKey = Reached.Credits("UltimateAces_Credits"), BonusBet = 5, Product = G.UltimateAces,
			Tables = Std.Renamed(family, Families[family]),
			Controller = null, Audio = null, Betting = typeof(UltimateAcesBettingSystem), Dealing = typeof(UltimateAcesDealingSystem),
			Hand = typeof(UltimateAcesHand), HandUi = typeof(UltimateAcesHandInterfaceBehaviour), PlayScreen = typeof(PlayScreenInterfaceBehaviour),
			StopLight = typeof(NoStopLightBehaviour), Credits = Reached.Panel()   // the compilation's panel when the selector opened it
		}.Build();
		g.Bets.IgnoreBonusInPayTables = true;
		g.Bets.bPermitPerHandMultipliers = true;
		Transform p = g.Play.transform;
		Builder.Button("BetOnePlayButton", p, g.Bets, "BetOne_PlayButtonClick");
		Builder.Button("BetAllHandsPlayButton", p, g.Bets, "BetAllHands_PlayButtonClick");
		g.Play.MoreGamesButton = Builder.Button("MoreGamesButton", p);
		// "BET MAX" asks for the maximum until every hand has it; "MAX BET" shows at the maximum (hidden while a multiplier flies).
		GameObject ask = Std.Drawn<PackedSprite>("BetMaxPrompt", p).gameObject, max = Std.Drawn<PackedSprite>("MaxBetSign", p).gameObject;
		ask.AddComponent<SpriteText>().Text = "BET MAX";
		ask.AddComponent<BetMaxToHideMe>();
		max.AddComponent<SpriteText>().Text = "MAX BET";
		max.AddComponent<BetMaxToShowMe>();

		var audio = (UltimateAcesAudioManagerBehaviour)Std.Audio(typeof(UltimateAcesAudioManagerBehaviour));
		Func<string, AudioClip> clip = n => new AudioClip { name = n, length = 1f };
		foreach (var f in typeof(UltimateAcesAudioManagerBehaviour).GetFields().Where(f => f.DeclaringType == typeof(UltimateAcesAudioManagerBehaviour)))
			f.SetValue(audio, f.FieldType == typeof(AudioClip) ? (object)clip(f.Name) : Enumerable.Range(0, 10).Select(i => clip(f.Name + i)).ToArray());

		// The manager and the controller share an object (each finds the other there).
		GameObject c = Builder.Obj("GameStateController");
		c.AddComponent<UltimateAcesGameStateController>();
		Builder.Set(c.AddComponent<UltimateAcesMultiplierManager>(), new
		{
			StartPositions = g.Dealer.Hands[0].Interface.CardButtons.Select(b => b.transform).ToArray(), TargetPos = Builder.Obj("MultiplierTarget", c.transform).transform,
			MultiplierSprites = Enumerable.Range(1, 10).Select(i => Builder.Add<PackedSprite>("Multiplier" + i, c.transform)).ToArray(), AllHands = Builder.Add<PackedSprite>("AllHands", c.transform)
		});

		if (!GameMenu.FromSelector(G.UltimateAces)) GameMenu.Vp3510<GameMenuBehaviour>(G.UltimateAces, "UltimateAces_Root", Families.Keys.ToArray());
		GameMenu.Preview(G.UltimateAces, null, g.Play.PayTableHelpButton);
	}

	[Scene("UltimateAces_Jacks_5")] static void J5() { Game(); }
	[Scene("UltimateAces_Jacks_10")] static void J10() { Game(); }
	[Scene("UltimateAces_Bonus_3")] static void B3() { Game(); }
	[Scene("UltimateAces_Bonus_5")] static void B5() { Game(); }
	[Scene("UltimateAces_Bonus_10")] static void B10() { Game(); }
	[Scene("UltimateAces_DoubleBonus_3")] static void DB3() { Game(); }
	[Scene("UltimateAces_DoubleBonus_5")] static void DB5() { Game(); }
	[Scene("UltimateAces_DoubleBonus_10")] static void DB10() { Game(); }
	[Scene("UltimateAces_DoubleDoubleBonus_3")] static void DDB3() { Game(); }
	[Scene("UltimateAces_DoubleDoubleBonus_5")] static void DDB5() { Game(); }
	[Scene("UltimateAces_DoubleDoubleBonus_10")] static void DDB10() { Game(); }
	[Scene("UltimateAces_Deuces_3")] static void D3() { Game(); }
	[Scene("UltimateAces_Deuces_5")] static void D5() { Game(); }
	[Scene("UltimateAces_Deuces_10")] static void D10() { Game(); }
}
