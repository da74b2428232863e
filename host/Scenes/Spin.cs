// Spin Poker ("Spin_Root", tablet; "iPhoneSpin_Root", phone; "PocketSpin_Root" and "androidspin_root" in the phone
// shell) and Triple Spin ("TripleSpin_Root"): the standard game's parts with, per game, three rows of five reels: a
// LineGame (the centre row, Hand{3g}) and two DummyHands (the rows above and below, Hand{3g+1}, Hand{3g+2}), the reel
// spindle ("Reels{g}"), the nine pay lines' highlights and pay boxes. Bet buttons: SelectLinesButton, BetPerLineButton,
// BetMaxButton (SelectGamesButton in Triple Spin); play: DealButton, DrawButton, StopButton, DealFlashButton, TurboButton.
using System;
using System.Linq;
using UnityEngine;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class SpinScenes
{
	[Scene("Spin_Root")]
	static void Spin()
	{
		StdGame g = Finish(Game(1, G.VPSpin, "Spin_Credits").Build());
		GameMenu.Preview(G.VPSpin, null, g.Play.PayTableHelpButton);
		// The developers' aids of the reels' game: the peek counter (the deal and draw peeks that feed the reels) and the
		// hand analyser's check (HandAnalyzer marks a line's winning cards).
		Builder.Add<TestPeekListener>("PeekTest");
		Builder.Add<HandAnalyzerTester>("HandAnalyzerTest");
	}

	[Scene("TripleSpin_Root")]
	static void TripleSpin()
	{
		StdGame g = Finish(Game(3, G.TripleSpin, "TripleSpin_Credits", typeof(TripleSpinPlayInterface)).Build());
		GameMenu.Preview(G.TripleSpin, null, g.Play.PayTableHelpButton);
	}

	[Scene("iPhoneSpin_Root")]
	static void Phone()
	{
		StdGame g = Finish(Game(1, G.iPhoneSpin, "iPhoneSpin_Credits", typeof(iPhoneSpinPlayInterface), typeof(iPhoneLineBetSystem), typeof(iPhoneSpinPaytable)).Build());
		var pays = (iPhoneSpinPaytable)g.Panel;
		Transform p = pays.transform;
		var listener = Builder.Add<Iphone3510Listener>("Listener");
		listener.gameType = G.iPhoneSpin;
		((iPhoneLineBetSystem)g.Bets).listener = pays.Listener = listener;
		pays.creditButton = Builder.Button("CreditsButton", p);
		pays.paytableButton = Builder.Button("PaytableButton", p);
		pays.creditAdButton = Builder.Button("CreditsAdButton", p);
		pays.paytableAdButton = Builder.Button("PaytableAdButton", p);
		pays.SeePaysButton = Builder.Button("SpinSeePaysButton", p);
		pays.invisibleButton = Builder.Button("InvisibleButton", p);
		pays.background = Builder.Add<PackedSprite>("MenuBackground", p);
		GameMenu.Preview<iPhonePreviewScript>(G.iPhoneSpin, null, g.Play.PayTableHelpButton);
	}

	/// <summary>Spin Poker on the phone (iMother's Spin) in the phone shell: always the maximum bet.</summary>
	[Scene("PocketSpin_Root")]
	static void Pocket() { InShell("PocketSpin_Root", true); }

	/// <summary>The Android phone's Spin Poker: the shell without the stop light (its Android side menu).</summary>
	[Scene("androidspin_root")]
	static void Android() { InShell("androidspin_root", false); }

	static void InShell(string scene, bool stoplight)
	{
		PocketShell s = PocketShell.Build(Game(1, G.iPhoneSpin, "PocketSpin_Credits", typeof(iPhoneSpinPlayInterface), typeof(iPhoneLineBetSystem)), stoplight,
			GameMenu.T("Spin", GameMenu.V("JacksSpin", scene, true)));
		Finish(s.Game);
		var listener = Builder.Add<Iphone3510Listener>("Listener");
		listener.gameType = G.iPhoneSpin;
		((iPhoneLineBetSystem)s.Game.Bets).listener = listener;
	}

	static readonly Color[] LineColors = { Color.yellow, Color.red, Color.blue, Color.green, new Color(1, 0, 1), new Color(0, 1, 1), Color.white, Color.gray, Color.black };

	/// <summary>A spin game of 1 or 3 games, not yet built: its dealer and reels are made here (Dealer set), the
	/// standard parts by Build (or a shell's), the spin parts of those by Finish.</summary>
	public static StdGame Game(int games, G product, string creditsKey, Type play = null, Type betting = null, Type credits = null)
	{
		return new StdGame
		{
			Product = product, CreditsKey = creditsKey, Dealer = Reels(games), Dealing = null, Audio = null, HandGuides = null, PayTableHelp = null,
			Controller = games > 1 ? null : typeof(GameStateController),
			Betting = betting ?? typeof(BasicBetLineHandBettingSystem), BettingUi = typeof(BasicBetLineHandBettingSystemInterfaceBehaviour),
			PlayScreen = play ?? typeof(SpinPlayScreenInterface), Credits = credits ?? typeof(StandardCreditsAndPaytablesInterfaceBehaviour),
		};
	}

	/// <summary>The spin parts of a built game: line audio, pay-table help, the bet buttons, the play screen's spin
	/// buttons and labels, Triple Spin's game blackouts and stacked pay boxes.</summary>
	public static StdGame Finish(StdGame g)
	{
		int games = g.Dealer.Hands.Length / 3;
		var help = (SpinPayTableHelpInterfaceBehaviour)Std.PayTableHelp(g.Family, typeof(SpinPayTableHelpInterfaceBehaviour));
		help.PaytableDescription = new TextAsset { text = "Spin Poker: hold cards, the other reels spin again, and each of the nine lines you bet is paid by the pay table." };

		LineAudioManager audio = (LineAudioManager)Std.Audio(typeof(LineAudioManager));
		audio.LoopSource = audio.gameObject.AddComponent<AudioSource>();
		Func<string, AudioClip> clip = n => new AudioClip { name = n, length = 1f };
		audio.SelectLineSound = Enumerable.Range(1, 9).Select(i => clip("line" + i)).ToArray();
		audio.BetPerLineSound = Enumerable.Range(1, 5).Select(i => clip("bet" + i)).ToArray();
		audio.CategorySound = Enumerable.Range(0, 14).Select(i => clip("category" + i)).ToArray();
		audio.DealSpinReelSound = clip("dealspin"); audio.DrawSpinReelSound = clip("drawspin"); audio.ReelStopSound = clip("reelstop");

		var ui = (BasicBetLineHandBettingSystemInterfaceBehaviour)g.BetsUi;
		Transform u = ui.transform;
		ui.SelectLinesButton = Builder.Button("SelectLinesButton", u);
		ui.SelectLinesLabel = Builder.Text("SelectLinesLabel", u);
		ui.BetPerLineButton = Builder.Button("BetPerLineButton", u);
		ui.BetPerLineLabel = Builder.Text("BetPerLineLabel", u);
		ui.BetMaxButton = Builder.Button("BetMaxButton", u);
		if (games > 1)
		{
			ui.SelectHandsButton = Builder.Button("SelectGamesButton", u);
			ui.SelectHandsLabel = Builder.Text("SelectGamesLabel", u);
		}

		var screen = (SpinPlayScreenInterface)g.Play;
		Transform s = screen.transform;
		UnityEngine.Object.Destroy(screen.SpeedButton.gameObject);
		screen.SpeedButton = null;
		screen.StopButton = Builder.Button("StopButton", s);
		screen.DealFlashButton = Builder.Button("DealFlashButton", s);
		screen.CenterMessage = Builder.Text("CenterMessage", s, "Hold cards, then Draw");
		screen.GamePaysLabel = Builder.Text("GamePaysLabel", s);
		screen.GameOverLabel = Builder.Text("GameOverLabel", s, "GAME OVER");
		var triple = screen as TripleSpinPlayInterface;
		if (triple != null)
		{
			triple.GameTwoBlackout = Builder.Add<PackedSprite>("GameTwoBlackout", s);
			triple.GameThreeBlackout = Builder.Add<PackedSprite>("GameThreeBlackout", s);
		}


		if (games > 1)
		{
			var centre = (SpinHandInterfaceBehaviour)g.Dealer.Hands[0].Interface;
			// Triple Spin's inspector test hooks on the first game's highlight, first line and the pay boxes (reset when it wakes).
			Builder.Set(Builder.Add<SpinTestBehaviour>("SpinTest"), new { payBoxController = PayBoxColumn(Builder.Add<TripleSpinGameStateController>("GameStateController")),
				cardHighlight = centre.cardHighlight, bet = centre.BetLines[0] });
		}
		return g;
	}

	/// <summary>"DealingSystem" (SpinDealingSystem, line betting) and "DealingSystemInterface" with, per game g, the
	/// hands Hand{3g} (LineGame), Hand{3g+1} and Hand{3g+2} (DummyHands), all with SpinHandInterfaceBehaviour, the
	/// reel spindle "Reels{g}" (five reels of five cards) and the line highlights "LineHighlights{g}".</summary>
	static DealingSystem Reels(int games)
	{
		var dealer = Builder.Obj("DealingSystem").AddComponent<SpinDealingSystem>();
		var deck = Builder.Obj("DealingSystemInterface").AddComponent<DealingSystemInterfaceBehaviour>();
		Std.Cards(deck);
		dealer.Interface = deck;
		dealer.LineBetting = true;
		dealer.Hands = new Hand[3 * games];
		GameObject back = Std.Prefab("CardBack", typeof(PackedSprite), typeof(SpinCardInfo));
		back.tag = "Back";
		SpinHighlight hit = Std.Prefab("LineHit", typeof(PackedSprite), typeof(SpinHighlight)).GetComponent<SpinHighlight>();
		SpinHighlight miss = Std.Prefab("LineMiss", typeof(PackedSprite), typeof(SpinHighlight)).GetComponent<SpinHighlight>();
		hit.lines = miss.lines = new LineRenderer[0];
		for (int game = 0; game < games; game++)
		{
			int h = 3 * game;
			// The rows above and below first: their Hand.Start clears their card buttons' targets, which the
			// centre row's interface then points at its LineGame.
			Hand above = Std.Hand(h + 1, typeof(DummyHand), typeof(SpinHandInterfaceBehaviour));
			Hand below = Std.Hand(h + 2, typeof(DummyHand), typeof(SpinHandInterfaceBehaviour));
			Hand centre = Std.Hand(h, typeof(LineGame), typeof(SpinHandInterfaceBehaviour));
			dealer.Hands[h] = centre; dealer.Hands[h + 1] = above; dealer.Hands[h + 2] = below;
			var spindle = Builder.Add<SpinReelSpindleController>("Reels" + game);
			Builder.Set(spindle, new { HandCenter = (LineGame)centre, CardBack = back, gameIndex = game, stopCard = 0 });
			spindle.reelControllers = Enumerable.Range(0, 5).Select(r =>
			{
				SpinReelController reel = Builder.Add<SpinReelController>("Reel" + r, spindle.transform);
				reel.cards = Enumerable.Range(0, 5).Select(c => { var cs = Builder.Add<PackedSprite>("ReelCard" + c, reel.transform); cs.height = 100; return cs.gameObject; }).ToArray();
				return reel;
			}).ToArray();
			foreach (Hand row in new[] { above, below })
				Builder.Set(row.Interface, new { spindleController = spindle, HeldIndicators = new PackedSprite[0], BetLabels = new SpriteText[0], BetLabelsRight = new SpriteText[0],
					DiamondLeft = new PackedSprite[0], DiamondRight = new PackedSprite[0], BetLines = new GameObject[0], PayBoxes = new SpinPayBox[0],
					DummyHands = new HandInterfaceBehaviour[0], LineColors = LineColors, tripleSpin = games > 1 });
			var centreUi = (SpinHandInterfaceBehaviour)centre.Interface;
			Transform c0 = centre.transform;
			Func<string, SpriteText[]> labels = n => Enumerable.Range(1, 9).Select(l => Builder.Text(n + l, c0)).ToArray();
			Func<string, PackedSprite[]> sprites = n => Enumerable.Range(1, 9).Select(l => Builder.Add<PackedSprite>(n + l, c0)).ToArray();
			var highlight = Builder.Add<SpinCardHighlightBehaviour>("LineHighlights" + game);
			Builder.Set(highlight, new { CenterHand = centreUi, reelSpindleController = spindle });
			highlight.LineData = Enumerable.Range(1, 9).Select(l =>
			{
				SpinLineHighlightData d = Builder.Add<SpinLineHighlightData>("LineHighlight" + l, highlight.transform);
				d.Cards = Enumerable.Range(0, 5).Select(c => { var x = Builder.Add<SpinHighlight>("Spot" + c, d.transform); x.highlight = x.gameObject.AddComponent<PackedSprite>(); x.lines = new LineRenderer[0]; return x; }).ToArray();
				d.hitCards = Enumerable.Repeat(hit, 5).ToArray();
				d.emptyCards = Enumerable.Repeat(miss, 5).ToArray();
				return d;
			}).ToArray();
			Builder.Set(centreUi, new
			{
				spindleController = spindle, cardHighlight = highlight, LineColors = LineColors, tripleSpin = games > 1,
				DummyHands = new[] { above.Interface, below.Interface },
				BetLabels = labels("BetLeft"), BetLabelsRight = labels("BetRight"), DiamondLeft = sprites("DiamondLeft"), DiamondRight = sprites("DiamondRight"),
				BetLines = Enumerable.Range(1, 9).Select(l => Builder.Obj("Line" + l, c0)).ToArray(),
				DealWinLabelBackground = Builder.Add<PackedSprite>("DealWinBackground", c0), DealHandIndicatorLabel = Builder.Text("DealWin", c0),
				HandWinMessage = Builder.Text("HandWinMessage", c0),
				PayBoxes = Enumerable.Range(1, 9).Select(l =>
				{
					SpinPayBox b = Builder.Add<SpinPayBox>("PayBox" + l, c0);
					b.gameObject.AddComponent<PackedSprite>();
					b.HandLabel = Builder.Text("PayBoxHand", b.transform);
					b.PayLabel = Builder.Text("PayBoxPays", b.transform);
					return b;
				}).ToArray(),
			});
			spindle.spinHands = new[] { centreUi, (SpinHandInterfaceBehaviour)above.Interface, (SpinHandInterfaceBehaviour)below.Interface };
		}
		deck.HandInterfaces = dealer.Hands.Select(x => x.Interface).ToArray();
		return dealer;
	}

	/// <summary>Triple Spin's stacked pay boxes ("PayBoxes"): a box kind per result, cloned under the top marker.</summary>
	static TripleSpinPayBoxController PayBoxColumn(TripleSpinGameStateController state)
	{
		var c = Builder.Add<TripleSpinPayBoxController>("PayBoxes");
		c.gameStateController = state;
		state.payBoxController = c;
		c.PayBoxTopMarker = Builder.Add<PackedSprite>("PayBoxTop", c.transform);
		c.PayBoxTopMarker.height = 30;
		c.payBoxTypes = Enumerable.Range(0, 16).Select(i =>
		{
			var box = Std.Prefab("PayBoxKind" + i, typeof(PackedSprite), typeof(TripleSpinPayBox)).GetComponent<TripleSpinPayBox>();
			foreach (string n in new[] { "HandCount", "HandPays", "HandType" })
				typeof(TripleSpinPayBox).GetField(n + "Label").SetValue(box, Builder.Text(n, box.transform));
			return box;
		}).ToArray();
		return c;
	}
}
