// Super Times Pay (tablet STP_Root, phone iPhoneSTP3510_Root/AndroidSTP3510_Root, PocketSTP3510_Root), Double
// Super Times Pay (DSTP_Root, PocketDSTP_Root) and STP 100 (STP100_Root): the standard game with the multiply bet
// (bet per hand, select hands, bet max), the STP dealing system, the multiplier listener with its bonus card (the
// reel that shows the multiplier on a card), the pick screen's multiplier buttons, the hand guides scaled by the
// multiplier and the see-pays screen. Hand count and game type are those the in-game menu chose.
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
		d.DealDrawBox = B.Add<PackedSprite>("DealDrawBox", d.transform);
		d.DealLabel = B.Text("DealLabel", d.DealDrawBox.transform);
		d.DrawLabel = B.Text("DrawLabel", d.DealDrawBox.transform);
		((DSTPPickHandScreen)PickScreen).dealDrawMultiplyButton = Std.Toggle("PickDealDraw", PickScreen.Panel.transform, "Deal", "Draw");
		var pays = (DSTPSeePaysScreen)SeePays;
		pays.TotalBetLabel = B.Text("SeePaysTotalBet", pays.SeePayTableInterface.transform);
		pays.BonusBetLabel = B.Text("SeePaysBonusBet", pays.SeePayTableInterface.transform);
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
		var listener = B.Add<iPhoneSTP3510Listener>("Listener");
		listener.gameType = G.iPhoneSTP3510;
		var pays = (iPhoneSTP3510PaytableInterface)g.Panel;
		pays.listener = listener;
		Transform p = pays.transform;
		pays.CreditsButton = B.Button("CreditsButton", p);
		pays.OptionsButton = B.Button("OptionsButton", p);
		pays.CloseButton = B.Button("CloseButton", p);
		pays.CloseButton.Hide(true);
		pays.CreditsButtonAds = B.Button("CreditsButtonAds", p);
		pays.OptionsButtonAds = B.Button("OptionsButtonAds", p);
		pays.SeePaysHelpButton = B.Button("SeePaysHelpButton", p);
		pays.invisibleButton = B.Button("InvisibleButton", p);
		pays.background = B.Add<PackedSprite>("MenuBackground", p);
		((iPhoneSTP3510PickHandInterface)PickScreen).toggleMultiply = B.Button("PickMultiply", PickScreen.Panel.transform);
		var blink = B.Add<iPhoneSTP3510MultiplyBlink>("MultiplyBox");
		blink.background = B.Add<PackedSprite>("MultiplyBoxBackground", blink.transform);
		blink.title = B.Text("MultiplyBoxTitle", blink.transform, "SUPER TIMES PAY");
		blink.multiplyLabel = B.Text("MultiplyBoxLabel", blink.transform, "MULTIPLY");
	}

	static readonly GT[] Families = { GT.Jacks, GT.Bonus, GT.BonusDeluxe, GT.DoubleBonus, GT.DoubleDoubleBonus, GT.Deuces };

	static GameMenu.Tab[] Tabs(string scene, int[] hands)
	{
		return hands.Select(h => GameMenu.T("Hands" + h, Families.Select(f => GameMenu.V(f.ToString() + h, scene, f == GT.Jacks, h, f)).ToArray())).ToArray();
	}

	/// <summary>The tablet game and its in-game menu (More Games): tabs Hands3.., a button a family ("Bonus5"),
	/// each loading the scene again with that hand count and family.</summary>
	public static Action<StdGame> Menu<M>(string scene, params int[] hands) where M : GameMenuBehaviour
	{
		return g =>
		{
			g.Build();
			g.Play.MoreGamesButton = B.Button("MoreGamesButton", g.Play.transform);
			M m = GameMenu.Build<M>(g.Product, Tabs(scene, hands));
			m.bLoadSeparateScenes = false;
			m.AllLevelsSceneName = scene;
		};
	}

	/// <summary>The game in the phone shell (iMother's STP, Double STP, Super Triple Play), its menu as above.</summary>
	public static Action<StdGame> Pocket(string scene, params int[] hands)
	{
		return g =>
		{
			PocketShell s = PocketShell.Build(g, false, Tabs(scene, hands));
			s.Menu.bLoadSeparateScenes = false;
			s.Menu.AllLevelsSceneName = scene;
		};
	}

	[Scene("PocketSTP3510_Root")]
	static void PocketStp()
	{
		StdGame g = New(G.iPhoneSTP3510, "PocketSTP3510_Credits");
		g.PlayScreen = typeof(iPhoneSTPPlayInterface);
		Game(g, 1, null, typeof(iPhoneSTP3510PickHandInterface), typeof(iPhoneSTP3510SeePays), Pocket("PocketSTP3510_Root", 3, 5, 10));
		((iPhoneSTP3510PickHandInterface)PickScreen).toggleMultiply = B.Button("PickMultiply", PickScreen.Panel.transform);
	}

	[Scene("PocketDSTP_Root")]
	static void PocketDouble()
	{
		StdGame g = New(G.iPhoneDoubleSTP, "PocketDSTP_Credits");
		g.PlayScreen = typeof(iPhoneSTPPlayInterface);
		Double(g, typeof(iPhoneDSTPEventListener), typeof(iPhoneDSTPPickHandScreen), typeof(iPhoneDSTPSeePays), Pocket("PocketDSTP_Root", 3, 5, 10));
		var pick = (iPhoneDSTPPickHandScreen)PickScreen;
		pick.toggleMultiply = B.Button("PickMultiply", pick.Panel.transform);
		pick.drawMultiplyButtons = new[] { 1, 2, 3, 4, 5, 8, 10 }.Select(m => B.Button("PickDrawMultiply" + m, pick.Panel.transform)).ToArray();
		pick.dealMultiplyLabel = B.Text("PickDealLabel", pick.Panel.transform);
		pick.drawMultiplyLabel = B.Text("PickDrawLabel", pick.Panel.transform);
	}

	public static STPEventListener Listener;
	public static STPPickHandScreen PickScreen;
	public static STPSeePaysScreen SeePays;
	public static STPAudioManager Audio;

	/// <summary>The STP parts of StdGame; the hand count and family are those the menu chose.</summary>
	public static StdGame New(G product, string credits)
	{
		return new StdGame
		{
			Hands = SceneSettingsBehaviour.GetHandCount(), Family = SceneSettingsBehaviour.GetGameType(), CreditsKey = credits, Product = product,
			Audio = typeof(STPAudioManager), Betting = typeof(STPHandBettingSystem), BettingUi = typeof(STPBettingSystemInterface),
			Dealing = typeof(STPDealingSystem), Deck = typeof(STPDealingSystemInterface), Hand = typeof(STPHand),
			HandUi = typeof(STPNoSplitHandInterface), PlayScreen = typeof(STPPlayInterfaceBehaviour),
			SeePays = null, HandGuides = null, Pick = null, StopLight = typeof(NoStopLightBehaviour),
		};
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
		MakeAudio(audio);
		Listener = MakeListener(listener ?? typeof(STPEventListener), g.Dealer.Hands[0].Interface);
		PickScreen = (STPPickHandScreen)Std.Pick(pick ?? typeof(STPPickHandScreen));
		PickScreen.multiplyButtons = new[] { 1, 2, 3, 4, 5, 8, 10 }.Select(m => B.Button("PickMultiply" + m, PickScreen.Panel.transform)).ToArray();
		PickScreen.multiplyLabel = B.Text("PickMultiplyLabel", PickScreen.Panel.transform);
		SeePays = MakeSeePays(seePays ?? typeof(STPSeePaysScreen), bets.MaximumBetPerHand);
		Guides(Std.HandsOf(g.Tables[0]));
		return g;
	}

	/// <summary>An STP hand's win indicators "Indicator1".."Indicator16" (a pay-table row each).</summary>
	static HandInterfaceBehaviour Indicators(Hand h)
	{
		var hi = h.Interface as STPNoSplitHandInterface;
		if (hi != null) hi.HandIndicatorButtons = Enumerable.Range(1, 16).Select(i => B.Button("Indicator" + i, h.transform)).ToArray();
		return h.Interface;
	}

	/// <summary>"AudioManager" with the STP sounds.</summary>
	public static STPAudioManager MakeAudio(Type type)
	{
		Audio = (STPAudioManager)Std.Audio(type);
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
		GameObject go = B.Obj("STPListener");
		var l = (STPEventListener)go.AddComponent(type);
		l.mainHandInterface = main;
		l.backgroundAnimation = B.Add<PackedSprite>("MultiplyBackground", go.transform);
		l.backgroundAnimation.transform.position = main.CardButtons[0].transform.position;
		l.multiplyStatic = B.Add<PackedSprite>("Multiply1", go.transform);
		l.multiplyAnimated = Std.Prefab("MultiplyX", typeof(PackedSprite)).GetComponent<PackedSprite>();
		foreach (int n in new[] { 2, 3, 4, 5, 8, 10 })
			typeof(STPEventListener).GetField("Multiply" + n).SetValue(l, Std.Prefab("Multiply" + n, typeof(PackedSprite)).GetComponent<PackedSprite>());
		l.centerMessage = B.Text("CenterMessage", go.transform);
		l.BetMaxMessage = "Bet Max";
		l.xHitOffset = -50;
		l.xDestroyOffset = -60;
		GameObject card = Std.Prefab("BonusCard", typeof(STPBonusCardAnimationController));
		var c = card.GetComponent<STPBonusCardAnimationController>();
		GameObject digit = new GameObject("BonusDigit");
		digit.transform.parent = card.transform;
		B.Set(c, new { digitAnimation = digit.AddComponent<PackedSprite>(), initialTime = 0.05f, secondsBeforeMoving = 0.3f, moveRate = 400f });
		l.bonusCardAnimation = c;
		return l;
	}

	/// <summary>"SeePayTable": a highlighted column a bet, the hand names and a pay column a bet.</summary>
	public static STPSeePaysScreen MakeSeePays(Type type, int columns)
	{
		GameObject go = B.Obj("SeePayTable");
		var s = (STPSeePaysScreen)go.AddComponent(type);
		Transform p = (s.SeePayTableInterface = B.Obj("SeePayTablePanel", go.transform)).transform;
		s.RedColumns = Enumerable.Range(1, columns).Select(i => B.Add<PackedSprite>("SeePaysColumn" + i, p)).ToArray();
		s.PayColumns = Enumerable.Range(1, columns).Select(i => B.Text("SeePaysPays" + i, p)).ToArray();
		s.NameColumn = B.Text("SeePaysNames", p);
		s.BetLabel = B.Text("SeePaysBet", p);
		s.betUpButton = B.Button("SeePaysBetUp", p, s, "BetUp");
		s.betDownButton = B.Button("SeePaysBetDown", p, s, "BetDown");
		B.Button("SeePaysReturn", p, s, "Return");
		return s;
	}

	/// <summary>"HandGuides": a row a paying hand whose pay follows the bet and the multiplier.</summary>
	public static void Guides(EvalManagerBehaviour.HandResultType[] hands)
	{
		var g = B.Add<HandGuidesInterfaceBehaviour>("HandGuides");
		g.HandGuides = hands.Select(h =>
		{
			var r = B.Add<STPHandGuideBehaviour>("Guide" + h, g.transform);
			r.Hand = h;
			r.HandByName = h.ToString();
			r.Winnings = B.Text("GuidePays" + h, r.transform);
			return (HandGuideBehaviour)r;
		}).ToArray();
	}
}

// Super Triple Play (SuperTriplePlay_Root): three split-bet hands bet up to 6 credits, the 6th lighting a four of a
// kind's indicator, with their own hand guides (a bonus panel at 6) and see pays (a "Super" mark on bet 6).
public static class SuperTriplePlayScenes
{
	[Scene("SuperTriplePlay_Root")]
	static void Tablet() { Game(G.SuperTriplePlay, "SuperTriplePlay_Credits", typeof(SplitBetBettingSystem), typeof(SuperTriplePlaySeePayTableInterfaceBehaviour), null); }

	/// <summary>iMother's Super Triple Play: every hand at the maximum, in the phone shell.</summary>
	[Scene("PocketSuperTriplePlay_Root")]
	static void Pocket()
	{
		Game(G.iPhoneSuperTriplePlay, "PocketSuperTriplePlay_Credits", typeof(iPhoneSplitBetBettingSystem), typeof(iPhoneSuperTriplePlaySeePays), STPScenes.Pocket("PocketSuperTriplePlay_Root", 3));
	}

	public static StdGame Game(G product, string credits, Type betting, Type seePays, Action<StdGame> build)
	{
		StdGame g = new StdGame
		{
			Family = SceneSettingsBehaviour.GetGameType(), CreditsKey = credits, MaxBet = 6, Product = product,
			Betting = betting, HandUi = typeof(SuperTriplePlaySplitHandInterfaceBehaviour), SeePays = null, HandGuides = null,
			StopLight = typeof(NoStopLightBehaviour),
		};
		(build ?? (x => x.Build()))(g);
		foreach (PayTableBehaviour t in g.PayTables) VP100Scenes.Widen(t, 6, false);
		B.Add<BonusManager>("BonusManager");
		var rows = Std.HandsOf(g.Tables[0]);
		var guides = B.Add<HandGuidesInterfaceBehaviour>("HandGuides");
		guides.HandGuides = rows.Select(h =>
		{
			var r = B.Add<SuperTriplePlaySplitBetHandGuideBehaviour>("Guide" + h, guides.transform);
			r.Hand = h;
			r.HandByName = h.ToString();
			r.EqualBG = B.Add<PackedSprite>("Equal", r.transform);
			r.EqualLabel = B.Text("EqualPays", r.EqualBG.transform);
			r.EqualBGBonus = B.Add<PackedSprite>("EqualBonus", r.transform);
			r.EqualLabelBonus = B.Text("EqualBonusPays", r.EqualBGBonus.transform);
			r.SplitBG = B.Add<PackedSprite>("Split", r.transform);
			r.HighBetLabel = B.Text("HighPays", r.SplitBG.transform);
			r.LowBetLabel = B.Text("LowPays", r.SplitBG.transform);
			r.SplitBGBonus = B.Add<PackedSprite>("SplitBonus", r.transform);
			r.HighBetLabelBonus = B.Text("HighBonusPays", r.SplitBGBonus.transform);
			r.LowBetLabelBonus = B.Text("LowBonusPays", r.SplitBGBonus.transform);
			return (HandGuideBehaviour)r;
		}).ToArray();
		GameObject go = B.Obj("SeePayTable");
		var s = (SuperTriplePlaySeePayTableInterfaceBehaviour)go.AddComponent(seePays);
		Transform p = (s.SeePayTableInterface = B.Obj("SeePayTablePanel", go.transform)).transform;
		s.Row = B.Text("SeePaysRow", go.transform).gameObject;
		s.Value = B.Text("SeePaysValue", go.transform).gameObject;
		s.Super = B.Text("SeePaysSuper", go.transform, "SUPER").gameObject;
		s.RedColumn = B.Add<PackedSprite>("SeePaysRed", go.transform).gameObject;
		s.BlueColumn = B.Add<PackedSprite>("SeePaysBlue", go.transform).gameObject;
		s.NameColumn = B.Add<PackedSprite>("SeePaysNames", p);
		s.NameColumn.width = 300;
		s.BetLabel = B.Text("SeePaysBet", p);
		s.BetUpButton = B.Button("SeePaysBetUp", p, s, "BetUp");
		s.BetDownButton = B.Button("SeePaysBetDown", p, s, "BetDown");
		B.Button("SeePaysReturn", p, s, "Return");
		B.Button("SeePaysHelp", p, s, "Help");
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
			Hands = 25, Family = SceneSettingsBehaviour.GetGameType(), CreditsKey = "Combo25_Credits", Product = G.Combo25,
			Betting = typeof(BasicBetHandBettingSystem), BettingUi = typeof(BasicBetHandBettingSystemInterfaceBehaviour), Audio = null,
			Hand = typeof(Combo25Hand), HandUi = typeof(Combo25HandInterface), PlayScreen = typeof(ComboSTP25PlayScreen),
			SeePays = null, HandGuides = null, StopLight = typeof(NoStopLightBehaviour),
		}.Build();
		VP100Scenes.BetPanel((BasicBetHandBettingSystemInterfaceBehaviour)g.BetsUi);
		STPScenes.MakeAudio(typeof(STPAudioManager));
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
		g.Play.MoreGamesButton = B.Button("MoreGamesButton", g.Play.transform);
		B.Set(B.Text("GameTitle", null).gameObject.AddComponent<Combo25GameMode>(), new { ShowSTP = stp });
		VP100Scenes.WinList(typeof(ComboSTP25WinIndicator));
		GameMenu.Build<GameMenuBehaviour>(G.Combo25, GameMenu.T("Play25", GameMenu.V("Combo25", "Combo25_Root", true, 25), GameMenu.V("ComboSTP25", "ComboSTP25_Root", true, 25)));
	}
}
