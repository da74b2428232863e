// Spin Fever ("SpinFever_Root"): the standard game (3 hands of Jacks) on
// the split bet with a bonus coin, plus the badge listener, the multiplier panel, the Spin button panel
// ("SpinButton"), the countdown, the wheel and its win panel. Credits and win are digit sprites, as the
// meters the wheel hides are.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds one scene builder and no state of its own; every part is wired to the others through
/// fields set on components.
/// </summary>
public static class SpinFeverScenes
{
	[Scene("SpinFever_Root")]
	static void Build()
	{
		// Hands, Family and Tables keep StdGame's defaults (three hands, Jacks, Std.Pays[Jacks]).
		// Controller = null stops Build from adding a controller, so the SpinFever one made below
		// is the only "GameStateController".
		StdGame g = new StdGame
		{
			CreditsKey = "SpinFever_Credits",
			BonusBet = 1, Product = InAppPurchasingBehaviour.GamePurchaseType.SpinFever, Controller = null,
			Betting = typeof(SpinFeverSplitBettingSystem), Dealing = typeof(SpinFeverDealingSystem), Hand = typeof(SpinFeverHand),
			HandUi = typeof(SpinFeverHandInterfaceBehaviour), PlayScreen = typeof(SpinFeverPlayScreenInterfaceBehaviour),
			PayTableHelp = typeof(SpinFeverPayTableHelpInterfaceBehaviour),
		}.Build();
		// Bets is never null here, because Betting is set above.
		g.Bets.IgnoreBonusInPayTables = true;
		// g.Product is the value Build already passed through Reached.Product, not always the
		// SpinFever product written above.
		GameMenu.Preview(g.Product, null, g.Play.PayTableHelpButton);
		var play = (SpinFeverPlayScreenInterfaceBehaviour)g.Play;
		// Overrides the false that BuildPlayScreen sets, so the meters draw from NumberSprites
		// instead of text.
		play.UseSpritesForNumbers = true;
		// Index i holds the prefab for digit i (0..9); the prefabs sit under the inactive holder,
		// so only their clones show.
		play.NumberSprites = Enumerable.Range(0, 10).Select(i => (UnityEngine.Object)Std.Prefab("Digit" + i, typeof(PackedSprite), typeof(MeshRenderer))).ToArray();

		// These clips are 4 seconds long, where the shared audio uses 1-second clips.
		Func<string, AudioClip> clip = n => new AudioClip { name = n, length = 4f };
		var listener = Builder.Add<SpinFeverListener>("SpinFeverListener");
		// The listener and the state controller point at each other, and the dealer points at the
		// listener. The cast below relies on Dealing being SpinFeverDealingSystem.
		var state = Builder.Add<SpinFeverGameStateController>("GameStateController");
		state.listener = listener;
		((SpinFeverDealingSystem)g.Dealer).listener = listener;
		listener.gameStateController = state;
		listener.multiplierSound = clip("multiplier");
		Func<string, GameObject> badge = n => { GameObject b = Std.Prefab(n, typeof(PackedSprite)); b.GetComponent<PackedSprite>().animating = true; return b; };
		listener.RedBadgePreFab = badge("RedBadge"); listener.YellowBadgePreFab = badge("YellowBadge"); listener.BlueBadgePreFab = badge("BlueBadge");
		Transform l = listener.transform;
		listener.small3BetMaxPanel = Builder.Add<PackedSprite>("BetMaxPrompt3", l);
		listener.small5BetMaxPanel = Builder.Add<PackedSprite>("BetMaxPrompt5", l);
		listener.small10BetMaxPanel = Builder.Add<PackedSprite>("BetMaxPrompt10", l);
		listener.largeBetMaxPanel = Builder.Add<PackedSprite>("BetMaxPromptLarge", l);
		// All four Bet Max prompts start hidden.
		foreach (PackedSprite p in new[] { listener.small3BetMaxPanel, listener.small5BetMaxPanel, listener.small10BetMaxPanel, listener.largeBetMaxPanel }) p.Hide(true);

		var multipliers = listener.multiplierPanel = Builder.Add<SpinFeverMultiplierPanel>("Multipliers");
		// Each name must be a public field of SpinFeverMultiplierPanel; otherwise GetField returns
		// null and SetValue throws.
		foreach (string n in new[] { "RedMultipliers", "YellowMultipliers", "BlueMultipliers", "RedMultiplierBg", "YellowMultiplierBg", "BlueMultiplierBg" })
			typeof(SpinFeverMultiplierPanel).GetField(n).SetValue(multipliers, Std.Drawn<PackedSprite>(n, multipliers.transform));

		// A null parent puts the max-multiplier panel at the scene root.
		var max = listener.maxMultiplierPanel = Std.Drawn<SpinFeverMaxMultiplierPanel>("MaxMultipliers", null);
		max.countDown = Builder.Text("MaxMultipliersCount", max.transform);
		max.waitingToSpinSound = clip("waiting");

		var panel = listener.buttonPanel = Builder.Add<SpinFeverButtonPanel>("SpinButtonPanel");
		Transform s = panel.transform;
		// Builder.Set assigns these by field name. g.Panel exists because Credits keeps its
		// default, and PickButton comes from BuildPlayScreen.
		Builder.Set(panel, new
		{
			countDownSound = clip("countdown"), waitingToSpinSound = clip("waitingtospin"), soundOnWheelStop = clip("wheelstop"), slidingDownSound = clip("slide"),
			spinButtonOn = Std.Drawn<UIButton>("SpinButton", s), spinButtonOff = Std.Drawn<UIButton>("SpinButtonOff", s),
			background = Std.Drawn<PackedSprite>("SpinPanelBackground", s), multiplierPanel = multipliers, paytables = g.Panel.gameObject,
			buttonPanel = play, countDownPanel = Std.Drawn<PackedSprite>("CountDownPanel", s), countDownBackground = Std.Drawn<UIButton>("CountDownBackground", s),
			countDownText = Std.Drawn<SpriteText>("CountDown", s), CountDownPanelText = Std.Drawn<SpriteText>("CountDownPanelText", s),
			PickButton = play.PickButton.gameObject,
		});
		// The hide comes after Set, so it acts on the CountDownBackground just assigned.
		panel.countDownBackground.Hide(true);
		Builder.Text("SpinPrompt", s, "SPIN YOUR WINS!").gameObject.AddComponent<TextBlink>();   // blinks once a second

		var win = panel.winPanel = Std.Drawn<SpinFeverWinPanel>("WheelWinPanel", null);
		// Ten text fields, each on an object named "Wheel" plus the field name, for example
		// "WheelTotalWinText".
		foreach (string n in new[] { "RedValueText", "RedMultiplierText", "RedTotalText", "YellowValueText", "YellowMultiplierText", "YellowTotalText",
			"BlueValueText", "BlueMultiplierText", "BlueTotalText", "TotalWinText" })
			typeof(SpinFeverWinPanel).GetField(n).SetValue(win, Std.Drawn<SpriteText>("Wheel" + n, win.transform));

		var wheel = panel.wheel = Builder.Add<SpinFeverWheel>("Wheel");
		// Only y changes (to 308); x is kept and z is set to 0.
		wheel.transform.position = new Vector3(wheel.transform.position.x, 308f, 0);
		Transform w = wheel.transform;
		// The disc is split into 20 segments.
		Builder.Set(wheel, new
		{
			wheel = Std.Drawn<PackedSprite>("WheelDisc", w).gameObject, numberOfSegments = 20, spinSound = clip("spin"),
			face = Std.Drawn<PackedSprite>("WheelFace", w).gameObject, background = Std.Drawn<PackedSprite>("WheelBackground", w).gameObject,
			redMultiplierNo = Std.Drawn<PackedSprite>("WheelRedMultiplier", w), yellowMultiplierNo = Std.Drawn<PackedSprite>("WheelYellowMultiplier", w),
			blueMultiplierNo = Std.Drawn<PackedSprite>("WheelBlueMultiplier", w), redArrow = Std.Drawn<PackedSprite>("WheelRedArrow", w),
			yellowArrow = Std.Drawn<PackedSprite>("WheelYellowArrow", w), blueArrow = Std.Drawn<PackedSprite>("WheelBlueArrow", w),
		});
	}
}
