// Wheel Poker (WheelPoker_Root and a scene per family, "WheelPoker_{Family}", chosen in its in-game menu): the
// split bet of five credits and the wheel credit per hand, a SPIN button on each hand, the 11-segment wheel that
// comes in, spins and rolls its prize up, and the family's help text. Build-A-Wheel (BuildAWheel_Root): the same
// hands with the 5 bonus coins, the 8-segment wheel that a dealt three of a kind or better fills, its sign, its
// view button and spin button.
using System;
using System.Linq;
using UnityEngine;
using GT = PublicConstants.GameType;
using G = InAppPurchasingBehaviour.GamePurchaseType;

/// <summary>
/// Builds the scenes of the two wheel games, each from a plain StdGame, by filling in the objects
/// and settings that their game scripts read.
/// </summary>
public static class WheelPokerScenes
{
	/// <summary>
	/// Families and Helps are parallel: Wheel picks a family's help type with
	/// Array.IndexOf(Families, family), so the two arrays must keep the same order. Entry 0 must
	/// stay Bonus, because the menu sends entry 0 to WheelPoker_Root, which builds Bonus.
	/// </summary>
	static readonly GT[] Families = { GT.Bonus, GT.BonusDeluxe, GT.DoubleBonus, GT.DoubleDoubleBonus, GT.TripleDoubleBonus, GT.Deuces, GT.DeucesWildBonus };
	static readonly Type[] Helps = { typeof(WheelPoker_help_BP), typeof(WheelPoker_help_BD), typeof(WheelPoker_help_DB), typeof(WheelPoker_help_DDB),
		typeof(WheelPoker_help_TDB), typeof(WheelPoker_help_DW), typeof(WheelPoker_help_DWB) };

	static GameObject Drawn(string name, Transform parent) { GameObject go = Builder.Obj(name, parent); go.AddComponent<MeshRenderer>(); return go; }
	/// <summary>
	/// Clips are one second long unless a length is given; the wheel's spin sound asks for three.
	/// </summary>
	static AudioClip Clip(string name, float length = 1f) { return new AudioClip { name = name, length = length }; }

	[Scene("WheelPoker_Root")] static void Root() { Wheel(GT.Bonus); }
	[Scene("WheelPoker_BonusDeluxe")] static void BD() { Wheel(GT.BonusDeluxe); }
	[Scene("WheelPoker_DoubleBonus")] static void DB() { Wheel(GT.DoubleBonus); }
	[Scene("WheelPoker_DoubleDoubleBonus")] static void DDB() { Wheel(GT.DoubleDoubleBonus); }
	[Scene("WheelPoker_TripleDoubleBonus")] static void TDB() { Wheel(GT.TripleDoubleBonus); }
	[Scene("WheelPoker_Deuces")] static void DW() { Wheel(GT.Deuces); }
	[Scene("WheelPoker_DeucesWildBonus")] static void DWB() { Wheel(GT.DeucesWildBonus); }

	/// <summary>The hands of both wheel games: a bet of five plus the wheel credit, SPIN buttons on each hand.</summary>
	static StdGame Hands(StdGame g)
	{
		// These types are set before g.Build(). The casts further down, to WheelPoker_PlayScreen,
		// WheelPoker_hand and WheelPoker_HandInterface, only hold if Build made objects of these
		// types.
		g.Hands = 3;
		g.BonusBet = 1;
		g.Hand = typeof(WheelPoker_hand);
		g.HandUi = typeof(WheelPoker_HandInterface);
		g.Audio = typeof(WheelPoker_AudioManager);
		g.StopLight = typeof(NoStopLightBehaviour);
		g.Build();
		// This is set after Build, on the betting system that Build made and stored in g.Bets.
		g.Bets.IgnoreBonusInPayTables = true;
		var play = (WheelPoker_PlayScreen)g.Play;
		play.WheelWinLabel = Std.Drawn<PackedSprite>("WheelWin", play.transform);
		play.WinLabel = Std.Drawn<PackedSprite>("WinSign", play.transform);
		foreach (Hand h in g.Dealer.Hands)
		{
			var hand = (WheelPoker_hand)h;
			var ui = (WheelPoker_HandInterface)h.Interface;
			// These three existing controls get a MeshRenderer each, like the parts drawn through
			// Std.Drawn.
			foreach (Component c in new Component[] { ui.WinIndicatorLabel, ui.HandIndicatorLabel, ui.HandIndicatorButton }) c.gameObject.AddComponent<MeshRenderer>();
			ui.BonusHandIndicator = Std.Drawn<UIButton>("BonusIndicator", h.transform);
			ui.BonusHandIndicatorLabel = Std.Drawn<SpriteText>("BonusResult", h.transform);
			ui.BonusWinIndicatorLabel = Std.Drawn<SpriteText>("BonusWin", h.transform);
			hand.SpinButton = Std.Drawn<UIButton>("SpinButton", h.transform);
			hand.SpinActionButton = Std.Drawn<UIButton>("SpinAction", h.transform);
			hand.SpinFlasher = Builder.Add<WheelSpinFlashButton>("SpinFlasher", h.transform);
			hand.SpinFlasher.TheButton = hand.SpinButton;
			hand.SpinFlasher.blinkSound = Clip("blink");
			// For each hand, one new grey Material is shared by the hand and its flasher as the
			// blink look, and one spin Material as the resting look.
			hand.GreyButtonMaterial = hand.SpinFlasher.BlinkStateMaterial = new Material { name = "grey" };
			hand.OriginalSpinButtonMaterial = hand.SpinFlasher.OriginalMaterial = new Material { name = "spin" };
		}
		return g;
	}

	/// <summary>A wheel's drawn parts (wheel, background, pointer) and the point it moves to.</summary>
	static void Parts(SpinWheel w, int segments)
	{
		// The wheel has 11 segments in Wheel Poker and 8 in Build-A-Wheel.
		w.numberOfSegments = segments;
		w.wheel = Drawn("Wheel", w.transform);
		w.spinSound = Clip("spin", 3f);
		foreach (string f in new[] { "background", "pointer" })
			w.GetType().GetField(f).SetValue(w, Drawn(f, w.transform));
		// The move-to point is a new object with no parent, named after the wheel plus "Place",
		// e.g. "WheelPokerWheelPlace".
		w.GetType().GetField("MoveToPoint").SetValue(w, Builder.Obj(w.name + "Place"));
		w.GetType().GetField("stopSound").SetValue(w, Clip("stop"));
	}

	static void Wheel(GT family)
	{
		StdGame g = Hands(new StdGame { Family = family, CreditsKey = "WheelPoker_Credits", Product = G.WheelPoker, Betting = typeof(WheelPoker_SplitBetBettingSystem),
			Dealing = typeof(WheelPoker_DealingSystem), PlayScreen = typeof(WheelPoker_PlayScreen), PayTableHelp = Helps[Array.IndexOf(Families, family)],
			SeePays = typeof(WheelPoker_SeePayTable) });
		var dealer = (WheelPoker_DealingSystem)g.Dealer;
		dealer.WaitSound = Clip("wait");
		WheelPoker_Wheel w = Builder.Add<WheelPoker_Wheel>("WheelPokerWheel");
		Parts(w, 11);
		w.Lights = Std.Drawn<WheelPoker_lightBlinking>("Lights", w.transform);
		w.Lights.blinkTime = 0.25f;
		w.InDuration = w.OutDuration = 0.5f;
		w.WaitDuration = 1f;
		w.PlayScreen = (WheelPoker_PlayScreen)g.Play;
		dealer.Wheel = w;
		g.Play.MoreGamesButton = Builder.Button("MoreGamesButton", g.Play.transform);
		// There is one menu entry per family, in Families order. Only entry 0 passes true and
		// opens WheelPoker_Root; every other entry opens "WheelPoker_" plus the family name, which
		// matches the Scene names above.
		GameMenu.Build<GameMenuBehaviour>(G.WheelPoker, GameMenu.T("Families", Families.Select((f, i) =>
			GameMenu.V(f.ToString(), i == 0 ? "WheelPoker_Root" : "WheelPoker_" + f, i == 0, 3, f)).ToArray()));
		GameMenu.Preview(G.WheelPoker, null, g.Play.PayTableHelpButton);
	}

	[Scene("BuildAWheel_Root")]
	static void BuildAWheel()
	{
		// Build-A-Wheel plays the Jacks family and sets no pay-table help or see-pays type.
		StdGame g = Hands(new StdGame { Family = GT.Jacks, CreditsKey = "BuildAWheel_Credits", Product = G.BuildAWheel, Betting = typeof(BuildAWheel_BettingSystem),
			Dealing = typeof(BuildAWheel_DealingSystem), PlayScreen = typeof(BuildAWheel_PlayScreenBehaviour) });
		var dealer = (BuildAWheel_DealingSystem)g.Dealer;
		var bets = (BuildAWheel_BettingSystem)g.Bets;
		var play = (BuildAWheel_PlayScreenBehaviour)g.Play;
		// The dealer and the play screen are given the same betting-system instance that Build
		// made.
		dealer.betSystem = play.betSystem = bets;
		dealer.WaitSound = Clip("wait");
		// The bonus sign gets a null parent, unlike most parts here, which are placed under the
		// play screen or the wheel.
		dealer.sign = Std.Drawn<BuildAWheel_FlashingSign>("BonusSign", null);
		dealer.sign.sprite = dealer.sign.gameObject.AddComponent<PackedSprite>();
		Std.Drawn<BuildAWheel_FlashIfNotMaxBet>("NotMaxBet", play.transform);

		BuildAWheel_Wheel w = Builder.Add<BuildAWheel_Wheel>("BuildAWheelWheel");
		Transform t = w.transform;
		// Parts must run before the segments and animations below, because it creates w.wheel,
		// which they are parented to.
		Parts(w, 8);
		w.PlayScreen = play;
		w.InDuration = w.OutDuration = w.signUpTime = 0.5f;
		w.scaleNumberDuration = w.CongratsTime = w.wheelDisplayTime = 1f;
		w.dropSound = Clip("drop");
		w.openSegmentSound = Clip("open");
		w.coinSound = Clip("coin");
		w.segments = Enumerable.Range(0, 8).Select(i => Std.Drawn<BuildAWheel_segment>("Segment" + i, w.wheel.transform)).ToArray();
		foreach (BuildAWheel_segment s in w.segments) s.gameObject.AddComponent<PackedSprite>();
		// Each of the 8 segments gets its own reveal animation: four frames named reveal0 to
		// reveal3, looping every 0.4 seconds.
		w.animations = Enumerable.Range(0, 8).Select(i =>
		{
			BuildAWheel_animation a = Std.Drawn<BuildAWheel_animation>("Reveal" + i, w.wheel.transform);
			a.frames = Enumerable.Range(0, 4).Select(f => new Texture2D { name = "reveal" + f }).ToArray();
			a.loopTime = 0.4f;
			return a;
		}).ToArray();
		w.Wheel_Prompt = Std.Drawn<PackedSprite>("WheelPrompt", t);
		w.Wheel_Prompt_All = Std.Drawn<PackedSprite>("WheelPromptAll", t);
		w.spinButtonImage = Std.Drawn<PackedSprite>("WheelSpinImage", t);
		// While the SPIN image shows, it flashes between its two looks and beeps.
		Builder.Set(w.spinButtonImage.gameObject.AddComponent<BuildAWheel_spinButtonFlash>(), new
			{ sprite = w.spinButtonImage, BlinkStateMaterial = new Material { name = "spinflash" }, OriginalMaterial = new Material { name = "spin" }, beepSound = Clip("beep") });
		// The SPIN button calls spinButtonPressed on the wheel. The wheel button below sits on the
		// play screen and calls wheelButtonPressed on the dealer instead.
		w.spinButton = Builder.Button("WheelSpinButton", t, w, "spinButtonPressed");
		w.congratsBackground = Std.Drawn<PackedSprite>("Congrats", t);
		w.congratsCreditsImage = Std.Drawn<SpriteText>("CongratsCredits", t);
		w.congratsText = Std.Drawn<SpriteText>("CongratsAmount", t);
		w.alternateSign = Drawn("AlternateSign", t);
		w.wheelButton = Builder.Button("WheelButton", play.transform, dealer, "wheelButtonPressed");
		w.buildAWheelSign = Builder.Obj("BuildAWheelSign", t);
		w.previousImage = Drawn("PreviousPrize", t);
		w.previousText = Std.Drawn<SpriteText>("PreviousAmount", t);
		w.previousCreditsText = Std.Drawn<SpriteText>("PreviousCredits", t);
		// Each public field of BuildAWheel_Wheel whose name starts with "mat_" gets the prefab
		// named "Prize" plus the rest of the name. For example, a field mat_N would load PrizeN.
		foreach (var f in typeof(BuildAWheel_Wheel).GetFields().Where(f => f.Name.StartsWith("mat_")))
			f.SetValue(w, Std.Prefab("Prize" + f.Name.Substring(4), typeof(PackedSprite)));
		// The dealer gets the wheel only after all of its parts are set.
		dealer.Wheel = w;
		GameMenu.Preview(G.BuildAWheel, null, play.PayTableHelpButton);
	}
}
