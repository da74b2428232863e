// Super Times Pay (tablet STP_Root, phone iPhoneSTP3510_Root/AndroidSTP3510_Root, PocketSTP3510_Root), Double
// Super Times Pay (DSTP_Root, PocketDSTP_Root) and STP 100 (STP100_Root): the standard game with the multiply bet
// (bet per hand, select hands, bet max), the STP dealing system, the multiplier listener with its bonus card (the
// reel that shows the multiplier on a card), the pick screen's multiplier buttons, the hand guides scaled by the
// multiplier and the see-pays screen. Hand count and game type are those the in-game menu chose (a scene a variant:
// "STP_Bonus_5", "PocketSTP3510_Bonus_5"), a locked variant in preview.
using System;
using System.Linq;
using UnityEngine;
using GT = PublicConstants.GameType;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class STPScenes
{
	[Scene("STP_Root")]
	static void Tablet() { Game(New(G.STP3510, "STP3510_Credits"), 1, null, null, null, Menu<GameMenuBehaviour>("STP_Root", 3, 5, 10)); }

	[Scene("DSTP_Root")]
	static void Double() { Double(New(G.DoubleSTP, "DSTP_Credits"), typeof(DSTPEventListener), typeof(DSTPPickHandScreen), typeof(DSTPSeePaysScreen), Menu<GameMenuBehaviour>("DSTP_Root", 3, 5, 10)); }

	/// <summary>Double Super Times Pay: two multiply credits, the draw multiplier, the DEAL/DRAW box and the
	/// pick screen's Deal/Draw toggle.</summary>
	static void Double(StdGame g, Type listener, Type pick, Type seePays, Action<StdGame> build)
	{
		g.Dealing = typeof(DSTPDealingSystem);
		g.Hand = typeof(DSTPHand);
		Game(g, 2, listener, pick, seePays, build);
		var d = (DSTPEventListener)Listener;
		foreach (int n in new[] { 6, 7, 9, 11, 12, 13, 14, 15, 16, 18, 19, 20 })
			typeof(DSTPEventListener).GetField("Multiply" + n).SetValue(d, Std.Prefab("Multiply" + n, typeof(PackedSprite)).GetComponent<PackedSprite>());
		d.DealDrawBox = Builder.Add<PackedSprite>("DealDrawBox", d.transform);
		d.DealLabel = Builder.Text("DealLabel", d.DealDrawBox.transform);
		d.DrawLabel = Builder.Text("DrawLabel", d.DealDrawBox.transform);
		((DSTPPickHandScreen)PickScreen).dealDrawMultiplyButton = Std.Toggle("PickDealDraw", PickScreen.Panel.transform, "Deal", "Draw");
		var pays = (DSTPSeePaysScreen)SeePays;
		pays.TotalBetLabel = Builder.Text("SeePaysTotalBet", pays.SeePayTableInterface.transform);
		pays.BonusBetLabel = Builder.Text("SeePaysBonusBet", pays.SeePayTableInterface.transform);
	}

	/// <summary>STP 100: a hundred hands, the deal evaluated before it is dealt (STP100Hand, STP100EvalManager)
	/// to cap the multiplier, hand 0 with the STP labels and the small hands coloured, and the win list.</summary>
	[Scene("STP100_Root")]
	static void Hundred()
	{
		StdGame g = New(G.STP100, "STP100_Credits");
		g.Hands = 100;
		g.Family = GT.Jacks;
		g.GameState = typeof(VP100_GameStateManagerBehaviour);
		g.Eval = typeof(STP100EvalManager);
		g.Dealing = typeof(STP100DealingSystem);
		g.Hand = typeof(STP100Hand);
		g.HandUi = typeof(VP100HandInterface);
		g.Audio = typeof(STP100AudioManager);
		Game(g);
		VP100Scenes.HandZero(g.Dealer, typeof(STPNoSplitHandInterface));
		Listener.mainHandInterface = Indicators(g.Dealer.Hands[0]);
		((STP100AudioManager)Audio).looseClip = new AudioClip { name = "loose" };
		VP100Scenes.WinList(typeof(VP100_WinIndicatorBehaviour));
		GameMenu.Preview(G.STP100, null, g.Play.PayTableHelpButton);
	}

	[Scene("iPhoneSTP3510_Root")]
	static void IPhone() { Phone("iPhoneSTP3510_Credits"); }

	[Scene("AndroidSTP3510_Root")]
	static void Android() { Phone("AndroidSTP3510_Credits"); }

	/// <summary>The phone STP (iMother's and the Android menu's): the iPhone play screen, the pay-table bar with
	/// its listener, the pick screen's Multiply toggle, the blinking multiply box and the phone see pays.</summary>
	static void Phone(string credits)
	{
		StdGame g = New(G.iPhoneSTP3510, credits);
		g.PlayScreen = typeof(iPhoneSTPPlayInterface);
		g.Credits = typeof(iPhoneSTP3510PaytableInterface);
		Game(g, 1, null, typeof(iPhoneSTP3510PickHandInterface), typeof(iPhoneSTP3510SeePays));
		var listener = Builder.Add<iPhoneSTP3510Listener>("Listener");
		listener.gameType = G.iPhoneSTP3510;
		VP3510Scenes.PhonePanel((iPhoneSTP3510PaytableInterface)g.Panel, listener);
		((iPhoneSTP3510PickHandInterface)PickScreen).toggleMultiply = PhoneToggle();
		var blink = Builder.Add<iPhoneSTP3510MultiplyBlink>("MultiplyBox");
		blink.background = Builder.Add<PackedSprite>("MultiplyBoxBackground", blink.transform);
		blink.title = Builder.Text("MultiplyBoxTitle", blink.transform, "SUPER TIMES PAY");
		blink.multiplyLabel = Builder.Text("MultiplyBoxLabel", blink.transform, "MULTIPLY");
		GameMenu.Preview<iPhonePreviewScript>(G.iPhoneSTP3510, null, g.Play.PayTableHelpButton);
	}

	/// <summary>The phone pick screen's Multiply toggle "PickMultiply": the code switches it off when the screen closes and
	/// leaves it to the panel, which deactivates all its children on dismiss, to switch it on again on bring in.</summary>
	static UIButton PhoneToggle()
	{
		PickScreen.Panel.deactivateAllOnDismiss = true;
		return Builder.Button("PickMultiply", PickScreen.Panel.transform);
	}

	static readonly GT[] Families = { GT.Jacks, GT.Bonus, GT.BonusDeluxe, GT.DoubleBonus, GT.DoubleDoubleBonus, GT.Deuces };

	/// <summary>The tablet game and its in-game menu (More Games): tabs Hands3.., a button a family ("Bonus5"),
	/// each loading its own scene ("STP_Bonus_5", 3 hands of Jacks the root); Jacks is free, a locked variant opens
	/// in the preview overlay until bought.</summary>
	public static Action<StdGame> Menu<M>(string scene, params int[] hands) where M : GameMenuBehaviour
	{
		return g =>
		{
			g.Build();
			g.Play.MoreGamesButton = Builder.Button("MoreGamesButton", g.Play.transform);
			GameMenu.Vp3510<M>(g.Product, scene, Families, hands);
			GameMenu.Preview(g.Product, null, g.Play.PayTableHelpButton);
		};
	}

	/// <summary>The game in the phone shell (iMother's STP, Double STP, Super Triple Play), its menu's tabs as above, a
	/// scene each variant ("{root less _Root}_{Family}_{hands}", 3 hands of Jacks the root): Jacks is free, a locked
	/// variant opens in the shell's preview until bought.</summary>
	public static Action<StdGame> Pocket(string root, params int[] hands)
	{
		return g => PocketShell.Build(g, false, GameMenu.Tabs3510(root, Families, hands));
	}

	[Scene("PocketSTP3510_Root")]
	static void PocketStp()
	{
		StdGame g = New(G.iPhoneSTP3510, "PocketSTP3510_Credits");
		g.PlayScreen = typeof(iPhoneSTPPlayInterface);
		Game(g, 1, null, typeof(iPhoneSTP3510PickHandInterface), typeof(iPhoneSTP3510SeePays), Pocket("PocketSTP3510_Root", 3, 5, 10));
		((iPhoneSTP3510PickHandInterface)PickScreen).toggleMultiply = PhoneToggle();
	}

	[Scene("PocketDSTP_Root")]
	static void PocketDouble()
	{
		StdGame g = New(G.iPhoneDoubleSTP, "PocketDSTP_Credits");
		g.PlayScreen = typeof(iPhoneSTPPlayInterface);
		Double(g, typeof(iPhoneDSTPEventListener), typeof(iPhoneDSTPPickHandScreen), typeof(iPhoneDSTPSeePays), Pocket("PocketDSTP_Root", 3, 5, 10));
		var pick = (iPhoneDSTPPickHandScreen)PickScreen;
		pick.toggleMultiply = PhoneToggle();
		pick.drawMultiplyButtons = new[] { 1, 2, 3, 4, 5, 8, 10 }.Select(m => Builder.Button("PickDrawMultiply" + m, pick.Panel.transform)).ToArray();
		pick.dealMultiplyLabel = Builder.Text("PickDealLabel", pick.Panel.transform);
		pick.drawMultiplyLabel = Builder.Text("PickDrawLabel", pick.Panel.transform);
	}

	// The tablet menus' variant scenes.
	[Scene("STP_Jacks_5")] static void TJ5() { Tablet(); } [Scene("STP_Jacks_10")] static void TJ10() { Tablet(); }
	[Scene("STP_Bonus_3")] static void TB3() { Tablet(); } [Scene("STP_Bonus_5")] static void TB5() { Tablet(); } [Scene("STP_Bonus_10")] static void TB10() { Tablet(); }
	[Scene("STP_BonusDeluxe_3")] static void TBD3() { Tablet(); } [Scene("STP_BonusDeluxe_5")] static void TBD5() { Tablet(); } [Scene("STP_BonusDeluxe_10")] static void TBD10() { Tablet(); }
	[Scene("STP_DoubleBonus_3")] static void TDB3() { Tablet(); } [Scene("STP_DoubleBonus_5")] static void TDB5() { Tablet(); } [Scene("STP_DoubleBonus_10")] static void TDB10() { Tablet(); }
	[Scene("STP_DoubleDoubleBonus_3")] static void TDDB3() { Tablet(); } [Scene("STP_DoubleDoubleBonus_5")] static void TDDB5() { Tablet(); } [Scene("STP_DoubleDoubleBonus_10")] static void TDDB10() { Tablet(); }
	[Scene("STP_Deuces_3")] static void TD3() { Tablet(); } [Scene("STP_Deuces_5")] static void TD5() { Tablet(); } [Scene("STP_Deuces_10")] static void TD10() { Tablet(); }
	[Scene("DSTP_Jacks_5")] static void WJ5() { Double(); } [Scene("DSTP_Jacks_10")] static void WJ10() { Double(); }
	[Scene("DSTP_Bonus_3")] static void WB3() { Double(); } [Scene("DSTP_Bonus_5")] static void WB5() { Double(); } [Scene("DSTP_Bonus_10")] static void WB10() { Double(); }
	[Scene("DSTP_BonusDeluxe_3")] static void WBD3() { Double(); } [Scene("DSTP_BonusDeluxe_5")] static void WBD5() { Double(); } [Scene("DSTP_BonusDeluxe_10")] static void WBD10() { Double(); }
	[Scene("DSTP_DoubleBonus_3")] static void WDB3() { Double(); } [Scene("DSTP_DoubleBonus_5")] static void WDB5() { Double(); } [Scene("DSTP_DoubleBonus_10")] static void WDB10() { Double(); }
	[Scene("DSTP_DoubleDoubleBonus_3")] static void WDDB3() { Double(); } [Scene("DSTP_DoubleDoubleBonus_5")] static void WDDB5() { Double(); } [Scene("DSTP_DoubleDoubleBonus_10")] static void WDDB10() { Double(); }
	[Scene("DSTP_Deuces_3")] static void WD3() { Double(); } [Scene("DSTP_Deuces_5")] static void WD5() { Double(); } [Scene("DSTP_Deuces_10")] static void WD10() { Double(); }

	// The Pocket menus' variant scenes.
	[Scene("PocketSTP3510_Jacks_5")] static void SJ5() { PocketStp(); } [Scene("PocketSTP3510_Jacks_10")] static void SJ10() { PocketStp(); }
	[Scene("PocketSTP3510_Bonus_3")] static void SB3() { PocketStp(); } [Scene("PocketSTP3510_Bonus_5")] static void SB5() { PocketStp(); } [Scene("PocketSTP3510_Bonus_10")] static void SB10() { PocketStp(); }
	[Scene("PocketSTP3510_BonusDeluxe_3")] static void SBD3() { PocketStp(); } [Scene("PocketSTP3510_BonusDeluxe_5")] static void SBD5() { PocketStp(); } [Scene("PocketSTP3510_BonusDeluxe_10")] static void SBD10() { PocketStp(); }
	[Scene("PocketSTP3510_DoubleBonus_3")] static void SDB3() { PocketStp(); } [Scene("PocketSTP3510_DoubleBonus_5")] static void SDB5() { PocketStp(); } [Scene("PocketSTP3510_DoubleBonus_10")] static void SDB10() { PocketStp(); }
	[Scene("PocketSTP3510_DoubleDoubleBonus_3")] static void SDDB3() { PocketStp(); } [Scene("PocketSTP3510_DoubleDoubleBonus_5")] static void SDDB5() { PocketStp(); } [Scene("PocketSTP3510_DoubleDoubleBonus_10")] static void SDDB10() { PocketStp(); }
	[Scene("PocketSTP3510_Deuces_3")] static void SD3() { PocketStp(); } [Scene("PocketSTP3510_Deuces_5")] static void SD5() { PocketStp(); } [Scene("PocketSTP3510_Deuces_10")] static void SD10() { PocketStp(); }
	[Scene("PocketDSTP_Jacks_5")] static void DJ5() { PocketDouble(); } [Scene("PocketDSTP_Jacks_10")] static void DJ10() { PocketDouble(); }
	[Scene("PocketDSTP_Bonus_3")] static void DB3() { PocketDouble(); } [Scene("PocketDSTP_Bonus_5")] static void DB5() { PocketDouble(); } [Scene("PocketDSTP_Bonus_10")] static void DB10() { PocketDouble(); }
	[Scene("PocketDSTP_BonusDeluxe_3")] static void DBD3() { PocketDouble(); } [Scene("PocketDSTP_BonusDeluxe_5")] static void DBD5() { PocketDouble(); } [Scene("PocketDSTP_BonusDeluxe_10")] static void DBD10() { PocketDouble(); }
	[Scene("PocketDSTP_DoubleBonus_3")] static void DDB3() { PocketDouble(); } [Scene("PocketDSTP_DoubleBonus_5")] static void DDB5() { PocketDouble(); } [Scene("PocketDSTP_DoubleBonus_10")] static void DDB10() { PocketDouble(); }
	[Scene("PocketDSTP_DoubleDoubleBonus_3")] static void DDDB3() { PocketDouble(); } [Scene("PocketDSTP_DoubleDoubleBonus_5")] static void DDDB5() { PocketDouble(); } [Scene("PocketDSTP_DoubleDoubleBonus_10")] static void DDDB10() { PocketDouble(); }
	[Scene("PocketDSTP_Deuces_3")] static void DD3() { PocketDouble(); } [Scene("PocketDSTP_Deuces_5")] static void DD5() { PocketDouble(); } [Scene("PocketDSTP_Deuces_10")] static void DD10() { PocketDouble(); }

	public static STPEventListener Listener;
	public static STPPickHandScreen PickScreen;
	public static STPSeePaysScreen SeePays;
	public static STPAudioManager Audio;

	/// <summary>The STP parts of StdGame; the hand count and family are those the menu chose.</summary>
	public static StdGame New(G product, string credits)
	{
		return VP3510Scenes.Settings(new StdGame
		{
			CreditsKey = credits, Product = product, Audio = typeof(STPAudioManager), Betting = typeof(STPHandBettingSystem), BettingUi = typeof(STPBettingSystemInterface),
			Dealing = typeof(STPDealingSystem), Deck = typeof(STPDealingSystemInterface), Hand = typeof(STPHand),
			HandUi = typeof(STPNoSplitHandInterface), PlayScreen = typeof(STPPlayInterfaceBehaviour),
			SeePays = null, HandGuides = null, Pick = null, StopLight = typeof(NoStopLightBehaviour),
		});
	}

	/// <summary>Builds the game with the multiply bet (up to multiplyMax a hand), per-hand multipliers, the
	/// listener, pick screen and see pays of the given types, the four game speeds and the hand guides.</summary>
	public static StdGame Game(StdGame g, int multiplyMax = 1, Type listener = null, Type pick = null, Type seePays = null, Action<StdGame> build = null)
	{
		Type audio = g.Audio;
		g.Audio = null;
		(build ?? (x => x.Build()))(g);
		var bets = (STPHandBettingSystem)g.Bets;
		bets.MultiplyMax = multiplyMax;
		bets.bPermitPerHandMultipliers = true;
		g.Dealer.CustomBetPreview = true;
		VP100Scenes.BetPanel((STPBettingSystemInterface)g.BetsUi);
		g.Play.SpeedButton.states = new[] { "Slow", "Medium", "Fast", "Turbo" };
		foreach (Hand h in g.Dealer.Hands) Indicators(h);
		MakeAudio(audio, g.Hands);
		Listener = MakeListener(listener ?? typeof(STPEventListener), g.Dealer.Hands[0].Interface);
		PickScreen = (STPPickHandScreen)Std.Pick(pick ?? typeof(STPPickHandScreen));
		PickScreen.multiplyButtons = new[] { 1, 2, 3, 4, 5, 8, 10 }.Select(m => Builder.Button("PickMultiply" + m, PickScreen.Panel.transform)).ToArray();
		PickScreen.multiplyLabel = Builder.Text("PickMultiplyLabel", PickScreen.Panel.transform);
		SeePays = MakeSeePays(seePays ?? typeof(STPSeePaysScreen), bets.MaximumBetPerHand);
		Guides(Std.HandsOf(g.Tables[0]));
		return g;
	}

	/// <summary>An STP hand's win indicators "Indicator1".."Indicator16" (a pay-table row each).</summary>
	static HandInterfaceBehaviour Indicators(Hand h)
	{
		var hi = h.Interface as STPNoSplitHandInterface;
		if (hi != null) hi.HandIndicatorButtons = Enumerable.Range(1, 16).Select(i => Builder.Button("Indicator" + i, h.transform)).ToArray();
		return h.Interface;
	}

	/// <summary>"AudioManager" with the STP sounds.</summary>
	public static STPAudioManager MakeAudio(Type type, int hands)
	{
		Audio = (STPAudioManager)Std.Audio(type, hands);
		Func<string, AudioClip> clip = n => new AudioClip { name = n, length = 1f };
		Audio.BetPerHandClips = Enumerable.Range(1, 10).Select(i => clip("bet" + i)).ToArray();
		Audio.CategorySound = Enumerable.Range(0, 16).Select(i => clip("category" + i)).ToArray();
		Audio.HandsOneClip = clip("hands1");
		Audio.HandsOtherClip = clip("hands");
		return Audio;
	}

	/// <summary>"STPListener": the multiplier badge and its 2..10 prefabs, the background animation, the centre
	/// message and "BonusCard", the reel that spins to the multiplier over a card and flies left to set it.</summary>
	public static STPEventListener MakeListener(Type type, HandInterfaceBehaviour main)
	{
		GameObject go = Builder.Obj("STPListener");
		var l = (STPEventListener)go.AddComponent(type);
		l.mainHandInterface = main;
		l.backgroundAnimation = Builder.Add<PackedSprite>("MultiplyBackground", go.transform);
		l.backgroundAnimation.transform.position = main.CardButtons[0].transform.position;
		l.multiplyStatic = Builder.Add<PackedSprite>("Multiply1", go.transform);
		l.multiplyAnimated = Std.Prefab("MultiplyX", typeof(PackedSprite)).GetComponent<PackedSprite>();
		foreach (int n in new[] { 2, 3, 4, 5, 8, 10 })
			typeof(STPEventListener).GetField("Multiply" + n).SetValue(l, Std.Prefab("Multiply" + n, typeof(PackedSprite)).GetComponent<PackedSprite>());
		l.centerMessage = Builder.Text("CenterMessage", go.transform);
		l.BetMaxMessage = "Bet Max";
		l.xHitOffset = -50;
		l.xDestroyOffset = -60;
		GameObject card = Std.Prefab("BonusCard", typeof(STPBonusCardAnimationController));
		var c = card.GetComponent<STPBonusCardAnimationController>();
		GameObject digit = new GameObject("BonusDigit");
		digit.transform.parent = card.transform;
		Builder.Set(c, new { digitAnimation = digit.AddComponent<PackedSprite>(), initialTime = 0.05f, secondsBeforeMoving = 0.3f, moveRate = 400f });
		l.bonusCardAnimation = c;
		return l;
	}

	/// <summary>"SeePayTable": a highlighted column a bet, the hand names and a pay column a bet.</summary>
	public static STPSeePaysScreen MakeSeePays(Type type, int columns)
	{
		GameObject go = Builder.Obj("SeePayTable");
		var s = (STPSeePaysScreen)go.AddComponent(type);
		Transform p = (s.SeePayTableInterface = Builder.Obj("SeePayTablePanel", go.transform)).transform;
		s.RedColumns = Enumerable.Range(1, columns).Select(i => Builder.Add<PackedSprite>("SeePaysColumn" + i, p)).ToArray();
		s.PayColumns = Enumerable.Range(1, columns).Select(i => Builder.Text("SeePaysPays" + i, p)).ToArray();
		s.NameColumn = Builder.Text("SeePaysNames", p);
		s.BetLabel = Builder.Text("SeePaysBet", p);
		s.betUpButton = Builder.Button("SeePaysBetUp", p, s, "BetUp");
		s.betDownButton = Builder.Button("SeePaysBetDown", p, s, "BetDown");
		Builder.Button("SeePaysReturn", p, s, "Return");
		return s;
	}

	/// <summary>"HandGuides": a row a paying hand whose pay follows the bet and the multiplier.</summary>
	public static void Guides(EvalManagerBehaviour.HandResultType[] hands)
	{
		var g = Builder.Add<HandGuidesInterfaceBehaviour>("HandGuides");
		g.HandGuides = hands.Select(h =>
		{
			var r = Builder.Add<STPHandGuideBehaviour>("Guide" + h, g.transform);
			r.Hand = h;
			r.HandByName = h.ToString();
			r.Winnings = Builder.Text("GuidePays" + h, r.transform);
			return (HandGuideBehaviour)r;
		}).ToArray();
	}
}

// Super Triple Play (SuperTriplePlay_Root): three split-bet hands bet up to 6 credits, the 6th lighting a four of a
// kind's indicator, with their own hand guides (a bonus panel at 6) and see pays (a "Super" mark on bet 6).
public static class SuperTriplePlayScenes
{
	[Scene("SuperTriplePlay_Root")]
	static void Tablet()
	{
		StdGame g = Game(G.SuperTriplePlay, "SuperTriplePlay_Credits", typeof(SplitBetBettingSystem), typeof(SuperTriplePlaySeePayTableInterfaceBehaviour), null);
		GameMenu.Preview(G.SuperTriplePlay, null, g.Play.PayTableHelpButton);
	}

	/// <summary>iMother's Super Triple Play: every hand at the maximum, in the phone shell.</summary>
	[Scene("PocketSuperTriplePlay_Root")]
	static void Pocket()
	{
		Game(G.iPhoneSuperTriplePlay, "PocketSuperTriplePlay_Credits", typeof(iPhoneSplitBetBettingSystem), typeof(iPhoneSuperTriplePlaySeePays), STPScenes.Pocket("PocketSuperTriplePlay_Root", 3));
	}

	// The Pocket menu's variant scenes.
	[Scene("PocketSuperTriplePlay_Bonus_3")] static void PB3() { Pocket(); }
	[Scene("PocketSuperTriplePlay_BonusDeluxe_3")] static void PBD3() { Pocket(); }
	[Scene("PocketSuperTriplePlay_DoubleBonus_3")] static void PDB3() { Pocket(); }
	[Scene("PocketSuperTriplePlay_DoubleDoubleBonus_3")] static void PDDB3() { Pocket(); }
	[Scene("PocketSuperTriplePlay_Deuces_3")] static void PD3() { Pocket(); }

	public static StdGame Game(G product, string credits, Type betting, Type seePays, Action<StdGame> build)
	{
		StdGame g = new StdGame
		{
			Family = VP3510Scenes.Settings().Family, CreditsKey = credits, MaxBet = 6, Product = product,
			Betting = betting, HandUi = typeof(SuperTriplePlaySplitHandInterfaceBehaviour), SeePays = null, HandGuides = null,
			StopLight = typeof(NoStopLightBehaviour),
		};
		(build ?? (x => x.Build()))(g);
		foreach (PayTableBehaviour t in g.PayTables) VP100Scenes.Widen(t, 6, false);
		Builder.Add<BonusManager>("BonusManager");
		// The split-bet rows with a bonus panel each (shown at the sixth coin).
		foreach (SuperTriplePlaySplitBetHandGuideBehaviour r in Std.HandGuides(Std.HandsOf(g.Tables[0]), null, typeof(SuperTriplePlaySplitBetHandGuideBehaviour)).HandGuides)
		{
			r.EqualBGBonus = Builder.Add<PackedSprite>("EqualBonus", r.transform);
			r.EqualLabelBonus = Builder.Text("EqualBonusPays", r.EqualBGBonus.transform);
			r.SplitBGBonus = Builder.Add<PackedSprite>("SplitBonus", r.transform);
			r.HighBetLabelBonus = Builder.Text("HighBonusPays", r.SplitBGBonus.transform);
			r.LowBetLabelBonus = Builder.Text("LowBonusPays", r.SplitBGBonus.transform);
		}
		Std.CloningSeePays<SuperTriplePlaySeePayTableInterfaceBehaviour>(seePays);
		return g;
	}
}

// Combo 25: 25 hands with the paged win list, in its plain mode (Combo25_Root: bet per hand and select hands) and
// its STP mode (ComboSTP25_Root: the STP multiply bet and multiplier), each switching to the other from its menu.
public static class Combo25Scenes
{
	[Scene("Combo25_Root")]
	static void Plain()
	{
		StdGame g = new StdGame
		{
			Hands = 25, CreditsKey = "Combo25_Credits", Product = G.Combo25,
			Betting = typeof(BasicBetHandBettingSystem), BettingUi = typeof(BasicBetHandBettingSystemInterfaceBehaviour), Audio = null,
			Hand = typeof(Combo25Hand), HandUi = typeof(Combo25HandInterface), PlayScreen = typeof(ComboSTP25PlayScreen),
			SeePays = null, HandGuides = null, StopLight = typeof(NoStopLightBehaviour),
		}.Build();
		VP100Scenes.BetPanel((BasicBetHandBettingSystemInterfaceBehaviour)g.BetsUi);
		STPScenes.MakeAudio(typeof(STPAudioManager), g.Hands);
		Parts(g, false);
	}

	[Scene("ComboSTP25_Root")]
	static void Stp()
	{
		StdGame g = STPScenes.New(G.Combo25, "Combo25_Credits");
		g.Hands = 25;
		g.Hand = typeof(Combo25Hand);
		g.HandUi = typeof(ComboSTP25HandInterface);
		g.PlayScreen = typeof(ComboSTP25PlayScreen);
		STPScenes.Game(g, 1, typeof(Combo25STPEventListener));
		Parts(g, true);
	}

	static void Parts(StdGame g, bool stp)
	{
		foreach (Hand h in g.Dealer.Hands) ((Combo25Hand)h).isSTP = stp;
		g.Play.MoreGamesButton = Builder.Button("MoreGamesButton", g.Play.transform);
		Builder.Set(Builder.Text("GameTitle", null).gameObject.AddComponent<Combo25GameMode>(), new { ShowSTP = stp });
		VP100Scenes.WinList(typeof(ComboSTP25WinIndicator));
		GameMenu.Build<GameMenuBehaviour>(G.Combo25, GameMenu.T("Play25", GameMenu.V("Combo25", "Combo25_Root", true, 25), GameMenu.V("ComboSTP25", "ComboSTP25_Root", true, 25)));
		GameMenu.Preview(G.Combo25, null, g.Play.PayTableHelpButton);
	}
}
