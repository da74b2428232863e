// Keno side game: "Keno_Root", Triple Play Jacks or Better (split bet, 5 coins a hand) with a keno side bet
// of 5 or 10 on the standard builders. The keno screen ("KenoScreen": big board Spot1..Spot80, QuickPickButton,
// EraseButton, ShowPokerButton, prompt "KenoPrompt", pay lines "KenoScreenPaysLine{i}") opens from the mini board
// ("OpenKenoButton" in "KenoPanel", once the poker bet is at its maximum), from Bet Max or from Deal with too few marks.
// The poker screen's panel shows the mini board, the ball tray (BallText0..19), marks/hits ("KenoMarks"/"KenoHits"), its
// pay lines and the win ("KenoWinType{i}"/"KenoWinAmount{i}"). Pay tables: src/Resources/Keno/KenoPayTable.xml.
using System;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using G = InAppPurchasingBehaviour.GamePurchaseType;

/// <summary>
/// Builds the "Keno_Root" scene: a standard three-hand game given the keno betting, dealing and
/// hand types, then a KenoManager whose KenoConfig holds the XML pay table loaded from Resources.
/// The big keno screen and the poker screen's keno panel are wired to each other and to that
/// manager. Both on-screen pay tables come from PayTable, and the see-pays screen prints its keno
/// page from the same XML text. The manager and its config must exist before the pay tables, the
/// game state controller and SeePays, which read them. The game menu is built last, with one
/// "Hands3" tab.
/// </summary>
public static class KenoScenes
{
	[Scene("Keno_Root")]
	static void Build()
	{
		// Controller, SeePays and Pick are left null on the StdGame; this method builds its own
		// pick screen and see-pays screen further down.
		StdGame g = new StdGame { CreditsKey = "Keno_Credits", Product = G.Keno, Controller = null, Audio = typeof(KenoAudioManager),
			Betting = typeof(KenoSplitBetBettingSystem), BettingUi = typeof(KenoSplitBettingSystemInterface), Dealing = typeof(KenoDealingSystem),
			Hand = typeof(KenoHand), HandUi = typeof(KenoSplitHandInterface), PlayScreen = typeof(KenoPlayInterfaceBehaviour), SeePays = null, Pick = null }.Build();
		// Set after Build, since g.Bets is only read once the game has been built.
		g.Bets.bPermitPerHandMultipliers = true;
		KenoManager km = Builder.Add<KenoManager>("KenoManager");
		km.kenoConfig = km.gameObject.AddComponent<KenoConfig>();
		// The path has no extension; SeePays at the end reads this asset's text, so a missing
		// resource makes that step throw.
		km.kenoConfig.xmlPayTable = (TextAsset)Resources.Load("Keno/KenoPayTable");
		Builder.Add<KenoGameStateController>("GameStateController").kenoManager = km;

		// These casts rely on BetsUi and Play being built from the BettingUi and PlayScreen types
		// set above; any other type there throws InvalidCastException.
		var ui = (KenoSplitBettingSystemInterface)g.BetsUi;
		Transform u = ui.transform;
		Builder.Set(ui, new { kenoBet5Button = Std.Toggle("KenoBet5Button", u, "Off", "On"), kenoBet10Button = Std.Toggle("KenoBet10Button", u, "Off", "On"),
			kenoLabel = Builder.Text("KenoLabel", u, "KENO"), orLabel = Builder.Text("OrLabel", u, "OR"), BetZeroLabel = Builder.Text("BetZeroLabel", u), BetZeroWithMaxBetLabel = Builder.Text("BetZeroWithMaxBetLabel", u) });
		var play = (KenoPlayInterfaceBehaviour)g.Play;
		play.EraseButton = Builder.Button("EraseButton", play.transform);
		play.QuickPickButton = Builder.Button("QuickPickButton", play.transform);
		play.MoreGamesButton = Builder.Button("MoreGamesButton", play.transform);

		KenoScreenInterface ks = Builder.Add<KenoScreenInterface>("KenoScreen");
		Transform s = ks.transform;
		KenoBoardBig big = Builder.Add<KenoBoardBig>("KenoBoard", s);
		// Spot buttons are numbered from 1, and each invokes its own method on the board, e.g.
		// Spot17 calls SelectSpot17. The drawn sprites follow the same order, so index 0 is spot
		// 1.
		Builder.Set(big, new { kenoScreenInterface = ks, markedObject = Std.Prefab("Marked", typeof(PackedSprite)), hitObject = Hit("Hit"),
			kenoButtonSpots = Enumerable.Range(1, 80).Select(i => Builder.Button("Spot" + i, big.transform, big, "SelectSpot" + i)).ToArray(),
			kenoDrawnSpots = Enumerable.Range(1, 80).Select(i => Std.Prefab("Drawn" + i, typeof(PackedSprite))).ToArray() });
		Builder.Set(ks, new { kenoManager = km, kenoBoardBig = big, boardPromptLabel = Builder.Text("KenoPrompt", s), kenoPayTable = PayTable("KenoScreenPays", s, km, KenoPayTable.PAYTABLESTYPE.KenoScreen),
			background = Builder.Add<PackedSprite>("KenoBackground", s), ShowPokerButton = Builder.Button("ShowPokerButton", s), MultiplyText = Builder.Obj("MultiplyText", s) });

		KenoPanelInterface kp = Builder.Add<KenoPanelInterface>("KenoPanel");
		Transform p = kp.transform;
		KenoBallController bc = Builder.Add<KenoBallController>("KenoBalls", p);
		// Twenty balls, Ball0 to Ball19, each pointing back at the controller.
		Builder.Set(bc, new { kenoPokerInterface = kp, ballHit = Hit("BallHit"), ballDrawn = Std.Prefab("BallDrawn", typeof(PackedSprite)), ballBackground = Builder.Obj("BallBackground", p),
			kenoBalls = Enumerable.Range(0, 20).Select(i => Builder.Set(Builder.Add<KenoBall>("Ball" + i, bc.transform), new { kenoBallController = bc })).ToArray() });
		// Substring(4) drops the "Ball" prefix set above, so Ball7 gets BallText7; renaming the
		// balls would change these label names.
		foreach (KenoBall b in bc.kenoBalls) { b.ballSprite = Builder.Add<PackedSprite>("BallSprite", b.transform); b.ballText = Builder.Text("BallText" + b.name.Substring(4), b.transform); }
		KenoBoardMini mini = Builder.Add<KenoBoardMini>("KenoMiniBoard", p);
		// The 80 clean spots are numbered from 1, so index 0 holds MiniSpot1.
		Builder.Set(mini, new { kenoPanelInterface = kp, markedObject = Std.Prefab("MiniMarked", typeof(PackedSprite)), hitObject = Hit("MiniHit"), kenoBoardClean = Builder.Obj("MiniBoardClean", mini.transform),
			kenoCleanSpots = Enumerable.Range(1, 80).Select(i => Builder.Add<PackedSprite>("MiniSpot" + i, mini.transform).gameObject).ToArray() });
		// Parented under the clean board, so this button shows and hides with it; it calls
		// SelectOpenKenoBoard on the mini board.
		Builder.Button("OpenKenoButton", mini.kenoBoardClean.transform, mini, "SelectOpenKenoBoard");
		KenoMarkHit mh = Builder.Add<KenoMarkHit>("KenoMarkHit", p);
		Builder.Set(mh, new { kenoPokerInterface = kp, background = Builder.Obj("MarkHitBackground", mh.transform), markLabel = Builder.Text("KenoMarks", mh.transform), hitLabel = Builder.Text("KenoHits", mh.transform) });
		KenoWinIndicator wi = Builder.Add<KenoWinIndicator>("KenoWin", p);
		// Five type/amount label pairs, KenoWinType0..4 and KenoWinAmount0..4, shown on a short or
		// a long background.
		Builder.Set(wi, new { backgroundShort = Builder.Add<PackedSprite>("KenoWinShort", wi.transform), backgroundLong = Builder.Add<PackedSprite>("KenoWinLong", wi.transform),
			winTypeLabel = Enumerable.Range(0, 5).Select(i => Builder.Text("KenoWinType" + i, wi.transform)).ToArray(), winAmountLabel = Enumerable.Range(0, 5).Select(i => Builder.Text("KenoWinAmount" + i, wi.transform)).ToArray() });
		Builder.Set(kp, new { kenoBallController = bc, kenoBoardMini = mini, kenoMarkHit = mh, kenoWinIndicator = wi, kenoPayTable = PayTable("KenoPanelPays", p, km, KenoPayTable.PAYTABLESTYPE.PokerScreen),
			kenoPressToShow = Builder.Add<PackedSprite>("KenoPressToShow", p), initialDisplay = Builder.Obj("KenoInitial", p) });

		var pick = (KenoPickHandScreen)Std.Pick(typeof(KenoPickHandScreen));
		Transform k = pick.Panel.transform;
		Builder.Set(pick, new { PickedBallsLabel = Builder.Text("PickedBalls", k), kenoBallLabel = Builder.Text("PickBallNumber", k), leftArrowButton = Builder.Button("PickBallLeft", k),
			rightArrowButton = Builder.Button("PickBallRight", k), kenoBallButton = Builder.Button("PickBall", k) });
		SeePays(km.kenoConfig.xmlPayTable.text);
		// A single tab whose "Keno3" entry loads this same scene.
		GameMenu.Build<GameMenuBehaviour>(G.Keno, GameMenu.T("Hands3", GameMenu.V("Keno3", "Keno_Root", true, 3)));
		GameMenu.Preview(G.Keno, null, play.PayTableHelpButton);
	}

	/// <summary>
	/// Shared by the big board, the ball tray and the mini board. Unity throws when assigning a tag
	/// that is not defined in the project, so "Hit" must exist there.
	/// </summary>
	static GameObject Hit(string name)
	{
		GameObject go = Std.Prefab(name, typeof(PackedSprite));
		go.tag = "Hit";
		return go;
	}

	/// <summary>A keno pay table of six lines "{name}Line{i}" (labels "{line}Hits", "{line}Pay", "{line}Multiplier").</summary>
	static KenoPayTable PayTable(string name, Transform parent, KenoManager km, KenoPayTable.PAYTABLESTYPE type)
	{
		KenoPayTable t = Builder.Add<KenoPayTable>(name, parent);
		Func<string, KenoPayTableLine> line = n => { var l = Builder.Add<KenoPayTableLine>(n, t.transform); Transform x = l.transform;
			return Builder.Set(l, new { hitsLabel = Builder.Text(n + "Hits", x), payLabel = Builder.Text(n + "Pay", x), multiplierLabel = Builder.Text(n + "Multiplier", x),
				hitHighlight = Builder.Add<PackedSprite>(n + "HitLight", x), payHighlight = Builder.Add<PackedSprite>(n + "PayLight", x), multiplierHighlight = Builder.Add<PackedSprite>(n + "MultiplierLight", x) }); };
		return Builder.Set(t, new { kenoManager = km, payTableType = type, background = Builder.Add<PackedSprite>(name + "Background", t.transform), highlight = Builder.Add<PackedSprite>(name + "Highlight", t.transform),
			betLabel = Builder.Text(name + "Bet", t.transform), payTableLine = Enumerable.Range(0, 6).Select(i => line(name + "Line" + i)).ToArray() });
	}

	/// <summary>"SeePayTable" (KenoSeePaysScreen): the poker page (row/value templates, columns, Bet up/down, Return, Help) and,
	/// on "SeePaysNext", the keno page: "KenoBet5"/"KenoBet10" printed from the pay tables, a line "Keno{bet}Mark{m}" per mark count.</summary>
	static void SeePays(string xml)
	{
		// The keno bet samples live under "KenoBets", a sibling of the panel, so they can be
		// hidden separately from the poker page.
		KenoSeePaysScreen sp = Builder.Add<KenoSeePaysScreen>("SeePayTable");
		Transform t = sp.transform, panel = Builder.Obj("SeePayTablePanel", t).transform, bets = Builder.Obj("KenoBets", t).transform;
		// Each page button invokes method m by name on the screen, e.g. "SeePaysNext" calls
		// NextPage.
		Func<string, string, UIButton> button = (n, m) => Builder.Set(Std.Drawn<UIButton>(n, panel), new { scriptWithMethodToInvoke = sp, methodToInvoke = m });
		Func<int, GameObject> sample = bet =>
		{
			GameObject go = Builder.Obj("KenoBet" + bet, bets);
			// Parses the XML on every call and requires a <bet> element whose value attribute
			// equals bet; if none matches, First throws, so the file must hold bets 5 and 10. Each
			// <mark> becomes one label. For example, mark 4 with one entry of hits 2, pay 1,
			// multiply 1 prints "4 SPOTS: 2 HITS 1 1X".
			foreach (XElement m in XDocument.Parse(xml).Root.Elements("bet").First(e => (int)e.Attribute("value") == bet).Elements("mark"))
				Builder.Text("Keno" + bet + "Mark" + m.Attribute("value").Value, go.transform, m.Attribute("value").Value + " SPOTS: " + string.Join("  ",
					m.Elements("entry").Select(e => e.Attribute("hits").Value + " HITS " + e.Attribute("pay").Value + " " + e.Attribute("multiply").Value + "X")));
			return go;
		};
		Builder.Set(sp, new
		{
			Row = Std.Prefab("SeePaysRow", typeof(SpriteText)), Value = Std.Prefab("SeePaysValue", typeof(SpriteText)), RedColumn = Std.Prefab("SeePaysRed", typeof(PackedSprite)),
			BlueColumn = Std.Prefab("SeePaysBlue", typeof(PackedSprite)), NameColumn = Builder.Set(Builder.Add<PackedSprite>("NameColumn", panel), new { width = 300f }), SeePayTableInterface = panel.gameObject,
			BetLabel = Builder.Text("SeePaysBet", panel), BetUpButton = button("SeePaysBetUp", "BetUp"), BetDownButton = button("SeePaysBetDown", "BetDown"),
			NextPageButton = button("SeePaysNext", "NextPage"), PrevPageButton = button("SeePaysPrev", "PrevPage"), ExitButton = button("SeePaysReturn", "Return"),
			HelpButton = button("SeePaysHelp", "Help"), blueBG = Std.Drawn<PackedSprite>("SeePaysBackground", panel).gameObject, kenoTitle = Builder.Text("SeePaysTitle", t),
			kenoHeader = Builder.Obj("KenoHeader", t), kenoBets = bets.gameObject, kenoBet5 = sample(5), kenoBet10 = sample(10), pokerBetLabel = Builder.Text("KenoPokerBet", bets),
			kenoBetLabel = Builder.Text("KenoSideBet", bets), totalBetLabel = Builder.Text("KenoTotalBet", bets)
		});
		// The keno bets and header start hidden, so the screen opens on the poker page.
		bets.gameObject.SetActive(false);
		sp.kenoHeader.SetActive(false);
	}
}
