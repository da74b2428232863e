// "3510_All": the all-in-one Triple/Five/Ten Play (Mother's F2 key). SceneManagerBehaviour
// puts the game together from prefabs for the hand count and family that the in-game menu chose
// (SceneSettingsBehaviour; the menu has bLoadSeparateScenes false): the hand sets of 3, 5 and 10 hands,
// and per family the deck, hand guides, credits and pay-table panel, pay-table help, about screen and
// stop light; EverythingElse (dealing, betting and play screen) is cloned each time. Built on the shared
// standard parts (Std/StdGame).
using System;
using System.Linq;
using UnityEngine;
using GT = PublicConstants.GameType;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class All3510Scene
{
	[Scene("3510_All")]
	static void Build()
	{
		GT[] types = (GT[])Enum.GetValues(typeof(GT));
		GameObject everything = Std.Prefab("EverythingElse");
		Transform prefabs = everything.transform.parent;
		StdGame g = new StdGame { Dealing = null, Credits = null, HandGuides = null, PayTableHelp = null, About = null, StopLight = null }.Build();
		Builder.Obj("StopLightStats").AddComponent<StopLightStatsBehaviour>();
		Transform play = g.Play.transform;
		foreach (string b in new[] { "CreditsResetButton", "Credits100Button", "Credits1000Button", "Credits5000Button", "Credits10000Button" }) Std.Drawn<UIButton>(b, play);
		foreach (string b in new[] { "CloseButton", "OptionsButton", "CreditsButton" }) Builder.Button(b, play);
		g.Play.MoreGamesButton = Builder.Button("MoreGamesButton", play);
		DealingSystem dealer = Builder.Obj("DealingSystem", everything.transform).AddComponent<DealingSystem>();
		foreach (Component c in new Component[] { g.Bets, g.BetsUi, g.Play }) c.transform.parent = everything.transform;

		SceneManagerBehaviour m = Builder.Add<SceneManagerBehaviour>("SceneManager");
		m.HandSizes = new[] { 3, 5, 10 };
		m.GameTypes = types;
		m.EverythingElse = everything;
		m.TheDealingSystem = dealer;
		m.TheBettingSystem = g.Bets;
		m.TheBettingSystemInterface = g.BetsUi;
		m.ThePlayScreen = g.Play;
		m.HandSets = m.HandSizes.Select(n =>
		{
			GameObject set = Std.Prefab("Hands" + n);
			for (int i = 0; i < n; i++) Std.Hand(i, null, null, set.transform);
			return set;
		}).ToArray();
		m.DealingSystemInterfaces = types.Select(t =>
		{
			GameObject deck = Std.Prefab("Deck" + t, typeof(DealingSystemInterfaceBehaviour));
			Std.Cards(deck.GetComponent<DealingSystemInterfaceBehaviour>());
			return deck;
		}).ToArray();
		Func<Component, GameObject> prefab = c => { c.transform.parent = prefabs; return c.gameObject; };
		m.HandGuides = types.Select(t => prefab(Std.HandGuides(Std.HandsOf(Std.Pays[t][0]), (SplitBetBettingSystem)g.Bets))).ToArray();
		m.PayTableHelps = types.Select(t => prefab(Std.PayTableHelp(t))).ToArray();
		m.AboutScreens = types.Select(t => prefab(Std.About())).ToArray();
		StdGame[] parts = types.Select(t => new StdGame
		{
			Family = t, GameState = null, Controller = null, Eval = null, Audio = null, Betting = null, Dealing = null, PlayScreen = null,
			Credits = typeof(NewCreditsAndPaytablesInterfaceBehaviour), SeePays = null, HandGuides = null, PayTableHelp = null, About = null,
			Help = null, Pick = null, StopLightStats = null
		}.Build()).ToArray();
		m.CreditsAndPaytables = parts.Select(p =>
		{
			var c = (NewCreditsAndPaytablesInterfaceBehaviour)p.Panel;
			c.CloseButton = Builder.Button("CloseButton", c.transform);
			c.OptionsButton = Builder.Button("OptionsButton", c.transform);
			c.CreditsButton = Builder.Button("CreditsButton", c.transform);
			return prefab(c);
		}).ToArray();
		m.StopLights = parts.Select(p => prefab(p.Light)).ToArray();
		m.StopLightPanels = parts.Select(p => prefab(p.Light.Interface)).ToArray();

		GameMenu.Vp3510<GameMenuBehaviour>(G.VP3510, "3510_All", null, null, false);
		GameMenu.Preview(G.VP3510);
	}
}
