// Hyper Bonus: Triple Play with a bonus coin on each hand; a winning deal with the bonus draws a
// multiplier for each hand (HyperBonusListener). "HyperBonusInit" is the game's own app: the kept objects with
// its HyperBonusLoadingScreen, then "HyperBonus_Root" (Jacks). The in-game menu (tab Hands3, buttons
// "{Family}") loads "HyperBonus_{Family}" through "HyperBonus_Loading" (menus' loading scene). Opened by the
// compilation selector ("SuperStar"), the game holds the selector's blank menu.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GT = PublicConstants.GameType;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class HyperBonusScenes
{
	// The published pay values (Std.Pays) under families the listener has multiplier tables for.
	static readonly Dictionary<GT, string[]> Families = new Dictionary<GT, string[]>
	{
		{ GT.Jacks, new[] { "F0SF3", "F0SF1" } }, { GT.Bonus, new[] { "F1SF2", "F1SF1" } }, { GT.BonusDeluxe, new[] { "F2SF2", "F2SF1" } },
		{ GT.DoubleBonus, new[] { "F3SF2", "F3SF3" } }, { GT.DoubleDoubleBonus, new[] { "F4SF2", "F4SF3" } }, { GT.TripleDoubleBonus, new[] { "F7SF2", "F7SF1" } },
		{ GT.Deuces, new[] { "F9SF3", "F9SF5" } }, { GT.DeucesWildBonus, new[] { "F10SF2", "F10SF3" } },
	};
	static readonly int[] Multipliers = { 1, 2, 3, 4, 5, 7, 8, 10, 12 };

	[Scene("HyperBonusInit")]
	static void Init() { InitSceneBuilder.Build("HyperBonus_Root", typeof(HyperBonusLoadingScreen)); }

	/// <summary>The game of the scene's name ("HyperBonus_Bonus"; the root is Jacks).</summary>
	[Scene("HyperBonus_Root")]
	static void Game()
	{
		string[] w = Application.loadedLevelName.Split('_');
		GT family = w[1] == "Root" ? GT.Jacks : (GT)Enum.Parse(typeof(GT), w[1]);
		StdGame g = new StdGame
		{
			Family = family, CreditsKey = Reached.Credits("HyperBonus_Credits"), BonusBet = 5, Product = G.HyperBonus,
			Tables = Std.Renamed(family, Families[family]),
			Controller = null, HandUi = typeof(HyperBonusHandInterface),
			PlayScreen = typeof(HyperBonusPlayScreenBehaviour), StopLight = typeof(NoStopLightBehaviour),
			Credits = Reached.Panel()   // the compilation's panel when the selector opened the game
		}.Build();
		g.Bets.IgnoreBonusInPayTables = true;
		g.Bets.bPermitPerHandMultipliers = true;
		g.Play.MoreGamesButton = Builder.Button("MoreGamesButton", g.Play.transform);
		foreach (Hand h in g.Dealer.Hands)
			((HyperBonusHandInterface)h.Interface).RedHandIndicatorButton = Builder.Button("RedIndicator", h.transform);

		Func<string, PackedSprite> sprite = n => Std.Prefab(n, typeof(PackedSprite)).GetComponent<PackedSprite>();
		Func<string, AudioClip> clip = n => new AudioClip { name = n, length = 1f };
		GameObject go = Builder.Obj("HyperBonusListener");
		HyperBonusListener l = Builder.Set(go.AddComponent<HyperBonusListener>(), new
		{
			gameStateController = Builder.Add<HyperBonusGameStateController>("GameStateController"),
			audioSource = go.AddComponent<AudioSource>(), HBLogo = Builder.Add<PackedSprite>("HyperBonusLogo", go.transform),
			openArrows = Multipliers.Select(m => sprite("OpenX" + m)).ToArray(), closeArrows = Multipliers.Select(m => sprite("CloseX" + m)).ToArray(),
			colorOpen = Enumerable.Range(0, 3).Select(i => sprite("ColorOpen" + i)).ToArray(), colorClose = sprite("ColorClose"),
			mutliplierClose = clip("close"), multiplierOpenSounds = Enumerable.Range(0, 3).Select(i => clip("open" + i)).ToArray(),
			multiplierCloseSounds = new[] { clip("close") }, multiplierXCoords = new[] { 0f, 40f }, multiplierYCoords = new[] { 0f, -20f, -100f, -120f, -200f, -220f }
		});
		l.gameStateController.listener = l;
		((HyperBonusPlayScreenBehaviour)g.Play).listener = l;

		if (!GameMenu.FromSelector(G.HyperBonus)) GameMenu.Build<GameMenuBehaviour>(G.HyperBonus, GameMenu.T("Hands3", Families.Keys.Select(f =>
			GameMenu.V(f.ToString(), f == GT.Jacks ? "HyperBonus_Root" : "HyperBonus_" + f, f == GT.Jacks, 3, f)).ToArray()));
		GameMenu.Preview(G.HyperBonus, null, g.Play.PayTableHelpButton);
	}

	[Scene("HyperBonus_Bonus")] static void B1() { Game(); }
	[Scene("HyperBonus_BonusDeluxe")] static void BD() { Game(); }
	[Scene("HyperBonus_DoubleBonus")] static void DB() { Game(); }
	[Scene("HyperBonus_DoubleDoubleBonus")] static void DDB() { Game(); }
	[Scene("HyperBonus_TripleDoubleBonus")] static void TDB() { Game(); }
	[Scene("HyperBonus_Deuces")] static void D() { Game(); }
	[Scene("HyperBonus_DeucesWildBonus")] static void DWB() { Game(); }
}
