// Keno side game (issue 22): "Keno_Root", Triple Play Jacks or Better (split bet, 5 coins a hand) with a keno side bet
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

public static class KenoScenes
{
	[Scene("Keno_Root")]
	static void Build()
	{
		StdGame g = new StdGame { CreditsKey = "Keno_Credits", Product = G.Keno, Controller = null, Audio = typeof(KenoAudioManager),
			Betting = typeof(KenoSplitBetBettingSystem), BettingUi = typeof(KenoSplitBettingSystemInterface), Dealing = typeof(KenoDealingSystem),
			Hand = typeof(KenoHand), HandUi = typeof(KenoSplitHandInterface), PlayScreen = typeof(KenoPlayInterfaceBehaviour), SeePays = null, Pick = null }.Build();
		g.Bets.bPermitPerHandMultipliers = true;
		KenoManager km = B.Add<KenoManager>("KenoManager");
		km.kenoConfig = km.gameObject.AddComponent<KenoConfig>();
		km.kenoConfig.xmlPayTable = (TextAsset)Resources.Load("Keno/KenoPayTable");
		B.Add<KenoGameStateController>("GameStateController").kenoManager = km;

		var ui = (KenoSplitBettingSystemInterface)g.BetsUi;
		Transform u = ui.transform;
		B.Set(ui, new { kenoBet5Button = Std.Toggle("KenoBet5Button", u, "Off", "On"), kenoBet10Button = Std.Toggle("KenoBet10Button", u, "Off", "On"),
			kenoLabel = B.Text("KenoLabel", u, "KENO"), orLabel = B.Text("OrLabel", u, "OR"), BetZeroLabel = B.Text("BetZeroLabel", u), BetZeroWithMaxBetLabel = B.Text("BetZeroWithMaxBetLabel", u) });
		var play = (KenoPlayInterfaceBehaviour)g.Play;
		play.EraseButton = B.Button("EraseButton", play.transform);
		play.QuickPickButton = B.Button("QuickPickButton", play.transform);
		play.MoreGamesButton = B.Button("MoreGamesButton", play.transform);

		KenoScreenInterface ks = B.Add<KenoScreenInterface>("KenoScreen");
		Transform s = ks.transform;
		KenoBoardBig big = B.Add<KenoBoardBig>("KenoBoard", s);
		B.Set(big, new { kenoScreenInterface = ks, markedObject = Std.Prefab("Marked", typeof(PackedSprite)), hitObject = Hit("Hit"),
			kenoButtonSpots = Enumerable.Range(1, 80).Select(i => B.Button("Spot" + i, big.transform, big, "SelectSpot" + i)).ToArray(),
			kenoDrawnSpots = Enumerable.Range(1, 80).Select(i => Std.Prefab("Drawn" + i, typeof(PackedSprite))).ToArray() });
		B.Set(ks, new { kenoManager = km, kenoBoardBig = big, boardPromptLabel = B.Text("KenoPrompt", s), kenoPayTable = PayTable("KenoScreenPays", s, km, KenoPayTable.PAYTABLESTYPE.KenoScreen),
			background = B.Add<PackedSprite>("KenoBackground", s), ShowPokerButton = B.Button("ShowPokerButton", s), MultiplyText = B.Obj("MultiplyText", s) });

		KenoPanelInterface kp = B.Add<KenoPanelInterface>("KenoPanel");
		Transform p = kp.transform;
		KenoBallController bc = B.Add<KenoBallController>("KenoBalls", p);
		B.Set(bc, new { kenoPokerInterface = kp, ballHit = Hit("BallHit"), ballDrawn = Std.Prefab("BallDrawn", typeof(PackedSprite)), ballBackground = B.Obj("BallBackground", p),
			kenoBalls = Enumerable.Range(0, 20).Select(i => B.Set(B.Add<KenoBall>("Ball" + i, bc.transform), new { kenoBallController = bc })).ToArray() });
		foreach (KenoBall b in bc.kenoBalls) { b.ballSprite = B.Add<PackedSprite>("BallSprite", b.transform); b.ballText = B.Text("BallText" + b.name.Substring(4), b.transform); }
		KenoBoardMini mini = B.Add<KenoBoardMini>("KenoMiniBoard", p);
		B.Set(mini, new { kenoPanelInterface = kp, markedObject = Std.Prefab("MiniMarked", typeof(PackedSprite)), hitObject = Hit("MiniHit"), kenoBoardClean = B.Obj("MiniBoardClean", mini.transform),
			kenoCleanSpots = Enumerable.Range(1, 80).Select(i => B.Add<PackedSprite>("MiniSpot" + i, mini.transform).gameObject).ToArray() });
		B.Button("OpenKenoButton", mini.kenoBoardClean.transform, mini, "SelectOpenKenoBoard");
		KenoMarkHit mh = B.Add<KenoMarkHit>("KenoMarkHit", p);
		B.Set(mh, new { kenoPokerInterface = kp, background = B.Obj("MarkHitBackground", mh.transform), markLabel = B.Text("KenoMarks", mh.transform), hitLabel = B.Text("KenoHits", mh.transform) });
		KenoWinIndicator wi = B.Add<KenoWinIndicator>("KenoWin", p);
		B.Set(wi, new { backgroundShort = B.Add<PackedSprite>("KenoWinShort", wi.transform), backgroundLong = B.Add<PackedSprite>("KenoWinLong", wi.transform),
			winTypeLabel = Enumerable.Range(0, 5).Select(i => B.Text("KenoWinType" + i, wi.transform)).ToArray(), winAmountLabel = Enumerable.Range(0, 5).Select(i => B.Text("KenoWinAmount" + i, wi.transform)).ToArray() });
		B.Set(kp, new { kenoBallController = bc, kenoBoardMini = mini, kenoMarkHit = mh, kenoWinIndicator = wi, kenoPayTable = PayTable("KenoPanelPays", p, km, KenoPayTable.PAYTABLESTYPE.PokerScreen),
			kenoPressToShow = B.Add<PackedSprite>("KenoPressToShow", p), initialDisplay = B.Obj("KenoInitial", p) });

		var pick = (KenoPickHandScreen)Std.Pick(typeof(KenoPickHandScreen));
		Transform k = pick.Panel.transform;
		B.Set(pick, new { PickedBallsLabel = B.Text("PickedBalls", k), kenoBallLabel = B.Text("PickBallNumber", k), leftArrowButton = B.Button("PickBallLeft", k),
			rightArrowButton = B.Button("PickBallRight", k), kenoBallButton = B.Button("PickBall", k) });
		SeePays(km.kenoConfig.xmlPayTable.text);
		GameMenu.Build<GameMenuBehaviour>(G.Keno, GameMenu.T("Hands3", GameMenu.V("Keno3", "Keno_Root", true, 3)));
		GameMenu.Preview(G.Keno, null, play.PayTableHelpButton);
	}

	static GameObject Hit(string name)
	{
		GameObject go = Std.Prefab(name, typeof(PackedSprite));
		go.tag = "Hit";
		return go;
	}

	/// <summary>A keno pay table of six lines "{name}Line{i}" (labels "{line}Hits", "{line}Pay", "{line}Multiplier").</summary>
	static KenoPayTable PayTable(string name, Transform parent, KenoManager km, KenoPayTable.PAYTABLESTYPE type)
	{
		KenoPayTable t = B.Add<KenoPayTable>(name, parent);
		Func<string, KenoPayTableLine> line = n => { var l = B.Add<KenoPayTableLine>(n, t.transform); Transform x = l.transform;
			return B.Set(l, new { hitsLabel = B.Text(n + "Hits", x), payLabel = B.Text(n + "Pay", x), multiplierLabel = B.Text(n + "Multiplier", x),
				hitHighlight = B.Add<PackedSprite>(n + "HitLight", x), payHighlight = B.Add<PackedSprite>(n + "PayLight", x), multiplierHighlight = B.Add<PackedSprite>(n + "MultiplierLight", x) }); };
		return B.Set(t, new { kenoManager = km, payTableType = type, background = B.Add<PackedSprite>(name + "Background", t.transform), highlight = B.Add<PackedSprite>(name + "Highlight", t.transform),
			betLabel = B.Text(name + "Bet", t.transform), payTableLine = Enumerable.Range(0, 6).Select(i => line(name + "Line" + i)).ToArray() });
	}

	/// <summary>"SeePayTable" (KenoSeePaysScreen): the poker page (row/value templates, columns, Bet up/down, Return, Help) and,
	/// on "SeePaysNext", the keno page: "KenoBet5"/"KenoBet10" printed from the pay tables, a line "Keno{bet}Mark{m}" per mark count.</summary>
	static void SeePays(string xml)
	{
		KenoSeePaysScreen sp = B.Add<KenoSeePaysScreen>("SeePayTable");
		Transform t = sp.transform, panel = B.Obj("SeePayTablePanel", t).transform, bets = B.Obj("KenoBets", t).transform;
		Func<string, string, UIButton> button = (n, m) => B.Set(Std.Drawn<UIButton>(n, panel), new { scriptWithMethodToInvoke = sp, methodToInvoke = m });
		Func<int, GameObject> sample = bet =>
		{
			GameObject go = B.Obj("KenoBet" + bet, bets);
			foreach (XElement m in XDocument.Parse(xml).Root.Elements("bet").First(e => (int)e.Attribute("value") == bet).Elements("mark"))
				B.Text("Keno" + bet + "Mark" + m.Attribute("value").Value, go.transform, m.Attribute("value").Value + " SPOTS: " + string.Join("  ",
					m.Elements("entry").Select(e => e.Attribute("hits").Value + " HITS " + e.Attribute("pay").Value + " " + e.Attribute("multiply").Value + "X")));
			return go;
		};
		B.Set(sp, new
		{
			Row = Std.Prefab("SeePaysRow", typeof(SpriteText)), Value = Std.Prefab("SeePaysValue", typeof(SpriteText)), RedColumn = Std.Prefab("SeePaysRed", typeof(PackedSprite)),
			BlueColumn = Std.Prefab("SeePaysBlue", typeof(PackedSprite)), NameColumn = B.Set(B.Add<PackedSprite>("NameColumn", panel), new { width = 300f }), SeePayTableInterface = panel.gameObject,
			BetLabel = B.Text("SeePaysBet", panel), BetUpButton = button("SeePaysBetUp", "BetUp"), BetDownButton = button("SeePaysBetDown", "BetDown"),
			NextPageButton = button("SeePaysNext", "NextPage"), PrevPageButton = button("SeePaysPrev", "PrevPage"), ExitButton = button("SeePaysReturn", "Return"),
			HelpButton = button("SeePaysHelp", "Help"), blueBG = Std.Drawn<PackedSprite>("SeePaysBackground", panel).gameObject, kenoTitle = B.Text("SeePaysTitle", t),
			kenoHeader = B.Obj("KenoHeader", t), kenoBets = bets.gameObject, kenoBet5 = sample(5), kenoBet10 = sample(10), pokerBetLabel = B.Text("KenoPokerBet", bets),
			kenoBetLabel = B.Text("KenoSideBet", bets), totalBetLabel = B.Text("KenoTotalBet", bets)
		});
		bets.gameObject.SetActive(false);
		sp.kenoHeader.SetActive(false);
	}
}
