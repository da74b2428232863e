// 100 Play (VP100_Root and a scene per family, "VP100_{Family}"), Quick Quads (QQ_Root) and QQ 100 (QQ100_Root), on
// the standard builders. The 100-hand pieces (hand 0 with its bet indicator, the colour-coded small hands, the
// 100-hand bet panel and the grouped win list) are public for the other 100-hand games.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using GT = PublicConstants.GameType;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class VP100Scenes
{
	public static readonly GT[] Families = { GT.Jacks, GT.Bonus, GT.DoubleBonus, GT.DoubleDoubleBonus, GT.Deuces };

	[Scene("VP100_Root")]
	static void Root()
	{
		string[] w = Application.loadedLevelName.Split('_');
		GT family = w[1] == "Root" ? GT.Jacks : (GT)Enum.Parse(typeof(GT), w[1]);
		StdGame g = Hundred(new StdGame { Family = family, CreditsKey = "VP100_Credits", BonusBet = 5, Product = G.VP100Draw });
		foreach (PayTableBehaviour t in g.PayTables) Widen(t, 10, false);
		g.Play.MoreGamesButton = Builder.Button("MoreGamesButton", g.Play.transform);
		GameMenu.Build<MenuBehaviourVP100>(G.VP100Draw, GameMenu.T("Games100", Families.Select(f =>
			GameMenu.V(f + "100", f == GT.Jacks ? "VP100_Root" : "VP100_" + f, f == GT.Jacks, 100, f)).ToArray()));
		GameMenu.Preview(G.VP100Draw, null, g.Play.PayTableHelpButton);
	}

	[Scene("VP100_Bonus")] static void Bonus() { Root(); }
	[Scene("VP100_DoubleBonus")] static void DoubleBonus() { Root(); }
	[Scene("VP100_DoubleDoubleBonus")] static void DoubleDoubleBonus() { Root(); }
	[Scene("VP100_Deuces")] static void Deuces() { Root(); }

	/// <summary>Builds g as a 100 Play game: 100 VP100_Hands (the classes of g left unset are the VP100 ones),
	/// the bet panel, hand 0 re-dressed and the grouped win list of type winList.</summary>
	public static StdGame Hundred(StdGame g, Type winList = null)
	{
		g.Hands = 100;
		g.GameState = typeof(VP100_GameStateManagerBehaviour);
		Type audio = Keep(g.Audio, typeof(AudioManagerBehaviour), typeof(VP100_AudioManagerBehaviour));
		g.Audio = null;
		g.Betting = Keep(g.Betting, typeof(SplitBetBettingSystem), typeof(VP100_HandBettingSystem));
		g.BettingUi = Keep(g.BettingUi, typeof(SplitBettingSystemInterfaceBehaviour), typeof(VP100_BettingSystemInterface));
		g.Dealing = Keep(g.Dealing, typeof(DealingSystem), typeof(VP100_DealingSystem));
		g.Hand = Keep(g.Hand, typeof(Hand), typeof(VP100_Hand));
		g.HandUi = Keep(g.HandUi, typeof(StandardSplitHandInterfaceBehaviour), typeof(VP100HandInterface));
		g.PlayScreen = Keep(g.PlayScreen, typeof(VP3510PlayScreenInterfaceBehaviour), typeof(VP100_PlayScreenBehaviour));
		g.HandGuides = null;
		g.Build();
		BetPanel((BasicBetHandBettingSystemInterfaceBehaviour)g.BetsUi);
		HandZero(g.Dealer);
		var play = g.Play as VP100_PlayScreenBehaviour;
		if (play != null) play.Play500CreditsLabel = Builder.Text("Play500Credits", play.transform, "Play 500 credits");
		var a = audio == null ? null : Std.Audio(audio) as VP100_AudioManagerBehaviour;
		if (a != null) Clips(a);
		WinList(winList ?? typeof(VP100_WinIndicatorBehaviour));
		return g;
	}

	static Type Keep(Type t, Type standard, Type mine) { return t == standard ? mine : t; }

	/// <summary>The VP100 sounds: a clip per bet per hand (1..10), hands 1 / more, the loss, the fast deal, the 14 wins.</summary>
	public static void Clips(VP100_AudioManagerBehaviour a)
	{
		Func<string, AudioClip> clip = n => new AudioClip { name = n, length = 1f };
		a.BetPerHandClips = Enumerable.Range(1, 10).Select(i => clip("bet" + i)).ToArray();
		a.HandsOneClip = clip("hands1");
		a.HandsOtherClip = clip("hands");
		a.looseClip = clip("loose");
		a.fastDealClip = clip("fastdeal");
		for (int i = 1; i <= 14; i++) typeof(VP100_AudioManagerBehaviour).GetField("clip" + i).SetValue(a, clip("result" + i));
	}

	/// <summary>The 100-hand bet panel: SelectHandsButton/Label, BetPerHandButton/Label, BetMaxButton.</summary>
	public static void BetPanel(BasicBetHandBettingSystemInterfaceBehaviour ui)
	{
		ui.SelectHandsButton = Builder.Button("SelectHandsButton", ui.transform);
		ui.SelectHandsLabel = Builder.Text("SelectHandsLabel", ui.transform);
		ui.BetPerHandButton = Builder.Button("BetPerHandButton", ui.transform);
		ui.BetPerHandLabel = Builder.Text("BetPerHandLabel", ui.transform);
		ui.BetMaxButton = Builder.Button("BetMaxButton", ui.transform);
	}

	/// <summary>Hand 0 gets a zeroUi interface (default StandardNoSplitHandInterfaceBehaviour, with its
	/// "BetIndicator") in place of the small hands' one; every other hand a "ResultColour" sprite when its
	/// interface colours the result. Call after Build, while the objects are still inactive.</summary>
	public static void HandZero(DealingSystem d, Type zeroUi = null)
	{
		Hand h = d.Hands[0];
		HandInterfaceBehaviour old = h.Interface;
		var i = (HandInterfaceBehaviour)h.gameObject.AddComponent(zeroUi ?? typeof(StandardNoSplitHandInterfaceBehaviour));
		Builder.Set(i, new { old.HandIndex, old.CardButtons, old.HeldIndicators, old.WinIndicatorLabel, old.HandIndicatorButton, old.HandIndicatorLabel });
		UnityEngine.Object.DestroyImmediate(old);
		h.Interface = d.Interface.HandInterfaces[0] = i;
		var single = i as StandardNoSplitHandInterfaceBehaviour;
		if (single != null) single.BetIndicator = Std.Labelled("BetIndicator", h.transform);
		foreach (Hand small in d.Hands.Skip(1))
		{
			var c = small.Interface as ColoredBGNoBetHandInterfaceBehaviour;
			if (c == null) continue;
			c.ResultSprite = Builder.Add<PackedSprite>("ResultColour", small.transform);
			// A small hand shows only its cards and colour: no win, result or indicator labels.
			foreach (Component l in new Component[] { c.WinIndicatorLabel, c.HandIndicatorButton, c.HandIndicatorLabel }) UnityEngine.Object.DestroyImmediate(l.gameObject);
			c.WinIndicatorLabel = null; c.HandIndicatorButton = null; c.HandIndicatorLabel = null;
		}
	}

	/// <summary>"WinList": the 100-hand win list of that type (VP100_WinIndicatorBehaviour or a subclass), a
	/// single indicator ("SingleWin{i}": SingleWinResult{i}, SingleWinPays{i}) and a grouped one ("Win{i}":
	/// WinResult{i}, WinCount{i}, WinPays{i}) for each of its 16 slots.</summary>
	public static VP100_WinIndicatorBehaviour WinList(Type type)
	{
		var w = (VP100_WinIndicatorBehaviour)Builder.Obj("WinList").AddComponent(type);
		w.SingleWinIndicators = Enumerable.Range(0, 16).Select(i =>
		{
			var s = Builder.Add<VP100_SingleWinIndicator>("SingleWin" + i, w.transform);
			s.gameObject.AddComponent<PackedSprite>();
			s.ResultLabel = Builder.Text("SingleWinResult" + i, s.transform);
			s.WinLabel = Builder.Text("SingleWinPays" + i, s.transform);
			return s;
		}).ToArray();
		w.DoubleWinIndicators = Enumerable.Range(0, 16).Select(i =>
		{
			var d = Builder.Add<VP100_DoubleWinIndicator>("Win" + i, w.transform);
			d.gameObject.AddComponent<PackedSprite>();
			d.ResultLabel = Builder.Text("WinResult" + i, d.transform);
			d.NumInstancesLabel = Builder.Text("WinCount" + i, d.transform);
			d.WinLabel = Builder.Text("WinPays" + i, d.transform);
			return d;
		}).ToArray();
		return w;
	}

	/// <summary>Widens a 5-coin table to more coins: each coin past the fifth pays one coin's worth more (a
	/// royal 800), or, with same, what five coins pay (the sixth coin of Quick Quads buys the feature).</summary>
	public static void Widen(PayTableBehaviour t, int coins, bool same)
	{
		foreach (FieldInfo f in typeof(PayTableBehaviour).GetFields().Where(f => f.FieldType == typeof(int[])))
		{
			var a = (int[])f.GetValue(t);
			if (a != null && a.Length == 5)
				f.SetValue(t, Enumerable.Range(0, coins).Select(k => k < 5 ? a[k] : same ? a[4] : a[4] / 5 * (k + 1)).ToArray());
		}
	}

	// ---- Quick Quads -------------------------------------------------------------------------------------------

	static readonly string[] QQSpecs =
	{
		Std.Pays[GT.Bonus][0] + " FourOfAKind_234QQ 40 FourOfAKind_5ThruKQQ 25",
		Std.Pays[GT.Bonus][1] + " FourOfAKind_234QQ 40 FourOfAKind_5ThruKQQ 25",
	};

	static readonly string[] QQ100Tables = { Std.Pays[GT.Jacks][0], Std.Pays[GT.TripleBonus][0] };
	static readonly string[] QQ100Specs = { QQ100Tables[0] + " FourOfAKind_QQ 25", QQ100Tables[1] + " FourOfAKind_234QQ 120 FourOfAKind_5ThruKQQ 50" };

	/// <summary>Quick Quads: three hands on the split bet, the sixth coin of a hand (its bonus coin) turns its
	/// Quick Quads mode on; each table pays a QQ table (its bonus table) at six coins.</summary>
	[Scene("QQ_Root")]
	static void QQ()
	{
		StdGame g = new StdGame { Family = GT.Bonus, CreditsKey = "QQ_Credits", BonusBet = 1, Product = G.QuickQuads,
			Betting = typeof(QQSplitBettingSystem), SeePays = null }.Build();
		((SplitBetBettingSystem)g.Bets).BonusBetCanBeAppliedSeparately = true;
		foreach (PayTableBehaviour t in g.PayTables) Widen(t, 6, true);
		foreach (Hand h in g.Dealer.Hands) CardBacks(h);
		var post = Post<QQListeningPost>(g, QQSpecs);
		post.QQCardBackPrefab = Std.Prefab("QQCardBack", typeof(PackedSprite));
		post.QQWinIndicatorPrefab = Std.Prefab("QQWinIndicator", typeof(QQWinIndicators));
		SeePays(typeof(QQSeePaysScreen), post.gameObject);
		GameMenu.Preview(G.QuickQuads, null, g.Play.PayTableHelpButton);
	}

	/// <summary>QQ 100: 100 Play with a sixth coin per hand that turns Quick Quads on for every hand.</summary>
	[Scene("QQ100_Root")]
	static void QQ100()
	{
		StdGame g = new StdGame { Family = GT.TripleBonus, CreditsKey = "QQ100_Credits", BonusBet = 1, Product = G.QuickQuads100,
			Controller = null, Eval = typeof(QQ100EvalManagerBehaviour), Betting = typeof(QQ100_HandBettingSystem),
			Dealing = typeof(QQ100DealingSystem), PayTableHelp = typeof(QQ100TripleBonusPayTableHelpInterfaceBehaviour),
			Tables = QQ100Tables, SeePays = null };
		Hundred(g, typeof(QQ100_WinIndicatorBehaviour1));
		CardBacks(g.Dealer.Hands[0]);
		var post = Post<QQ100ListeningPost>(g, QQ100Specs);
		// The Quick Quads win indicator covers hand 0's own (QQ100WinIndicators hides that one's renderer when it wakes).
		post.QQWinIndicator = Builder.Obj("QQWinIndicator", post.transform);
		post.QQWinIndicator.AddComponent<QQ100WinIndicators>().NormalWinIndicator = g.Dealer.Hands[0].Interface.HandIndicatorButton.gameObject;
		post.QQMaxBetclip = new AudioClip { name = "quickquadsmax" };
		var ctrl = Builder.Add<QQ100GameStateController>("GameStateController");
		ctrl.Hand0 = g.Dealer.Hands[0].gameObject;
		ctrl.QQGameManager = post.gameObject;
		SeePays(typeof(QQ100SeePaysScreen), post.gameObject);
		GameMenu.Preview(G.QuickQuads100, null, g.Play.PayTableHelpButton);
	}

	/// <summary>The QQ tables ("QQPayTable{i}", six coins) that the panel's tables pay at the sixth coin.</summary>
	/// <summary>"QQManager", a Quick Quads post (QQListeningPost or QQ100ListeningPost, whose shared fields have the same
	/// names): the dealing system and pay-table panel, the badge prefab, the sounds on "QQAudio", the normal pay tables
	/// and the Quick Quads ones of specs.</summary>
	static T Post<T>(StdGame g, string[] specs) where T : MonoBehaviour
	{
		T post = Builder.Add<T>("QQManager");
		GameObject audio = Builder.Obj("QQAudio", post.transform);
		audio.AddComponent<AudioSource>();
		return Builder.Set(post, new
		{
			dealingSystemObject = g.Dealer.gameObject, PaytableInterface = g.Panel.gameObject, QQCardBadgePrefab = Std.Prefab("QQCardBadge", typeof(PackedSprite)),
			QQclip = new AudioClip { name = "quickquads" }, QQAllheldClip = new AudioClip { name = "quickquadsheld" }, QQAudioSource = audio,
			NormalPayTables = g.PayTables.Cast<DrawPayTableBehaviour>().ToArray(), QQPayTables = QQTables(g, specs, post.transform)
		});
	}

	static DrawPayTableBehaviour[] QQTables(StdGame g, string[] specs, Transform parent)
	{
		return g.PayTables.Select((t, i) =>
		{
			var q = Std.PayTable(Builder.Add<DrawPayTableBehaviour>("QQPayTable" + i, parent), specs[i]);
			Widen(q, 6, true);
			t.BonusPaytable = q;
			t.bUseBonusPaytable = true;
			return q;
		}).ToArray();
	}

	/// <summary>The names the Quick Quads code looks the card buttons up by (CardBack, CardBack2..5) and the
	/// drawn hand indicator ("HandIndicator").</summary>
	public static void CardBacks(Hand h)
	{
		for (int c = 0; c < 5; c++) h.Interface.CardButtons[c].name = c == 0 ? "CardBack" : "CardBack" + (c + 1);
		h.Interface.HandIndicatorButton.name = "HandIndicator";
		h.Interface.HandIndicatorButton.gameObject.AddComponent<MeshRenderer>();
		foreach (UIButton b in h.Interface.CardButtons) { b.width = 100; b.height = 140; }
	}

	/// <summary>"SeePayTable" of a Quick Quads see-pays type (Std.TemplateSeePays) with its QQ manager.</summary>
	static void SeePays(Type type, GameObject qqManager)
	{
		Builder.Set(Std.TemplateSeePays(type), new { QQManager = qqManager });
	}
}
