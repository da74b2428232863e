// Shared pieces of the standard video-poker scenes: blank prefabs (the 52 cards), hands with their five card
// buttons (the swipe zones) and HELD markers, the play screen's buttons, the betting system and its panel,
// the game state, the evaluator, the pay tables of each family with their published values, the credits
// and pay-table panel, see-pays, hand guides, pay-table help, about, help and pick screens, audio and the
// stop light. StdGame puts a whole game together; each part is also a public method.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using GT = PublicConstants.GameType;

public static class Std
{
	static GameObject holder;

	/// <summary>A blank prefab: an object with these components under an inactive holder, so only its clones live.</summary>
	public static GameObject Prefab(string name, params Type[] components)
	{
		if (holder == null) { holder = new GameObject("Prefabs"); holder.SetActive(false); }
		var go = new GameObject(name);
		go.transform.parent = holder.transform;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>The 52 card prefabs (blank PackedSprites named after the card) set into AceClubs..ThreeSpades,
	/// and into the Alt_ fields too when bUseDifferentCardsForNonZeroHands is set.</summary>
	public static void Cards(DealingSystemInterfaceBehaviour d)
	{
		foreach (FieldInfo f in typeof(DealingSystemInterfaceBehaviour).GetFields().Where(f => f.FieldType == typeof(GameObject)))
			if (!f.Name.StartsWith("Alt_") || d.bUseDifferentCardsForNonZeroHands)
				f.SetValue(d, Prefab(f.Name, typeof(PackedSprite)));
	}

	public static string[] Ranks = { "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Jack", "Queen", "King", "Ace" };
	public static string[] Suits = { "Clubs", "Diamonds", "Hearts", "Spades" };

	/// <summary>A sprite or control with a renderer (the code reads renderer.material or renderer.enabled on it).</summary>
	public static T Drawn<T>(string name, Transform parent) where T : Component
	{
		T c = Builder.Add<T>(name, parent);
		c.gameObject.AddComponent<MeshRenderer>();
		return c;
	}

	public static UIStateToggleBtn Toggle(string name, Transform parent, params string[] states)
	{
		UIStateToggleBtn t = Builder.Add<UIStateToggleBtn>(name, parent);
		t.states = states;
		return t;
	}

	/// <summary>A button with a label of its own (spriteText), as the bet indicators are.</summary>
	public static UIButton Labelled(string name, Transform parent, string text = "")
	{
		UIButton b = Builder.Button(name, parent);
		b.spriteText = Builder.Text(name + "Label", b.transform, text);
		return b;
	}

	/// <summary>Hand "Hand{i}": the Hand and its interface on one object, with Card0..4 buttons (the swipe
	/// zones), Held0..4 markers, Win/Result labels and the Indicator button; a split interface also gets its
	/// GoldBet/SilverBet indicators.</summary>
	public static Hand Hand(int index, Type hand = null, Type ui = null, Transform parent = null)
	{
		GameObject go = Builder.Obj("Hand" + index, parent);
		var h = (Hand)go.AddComponent(hand ?? typeof(Hand));
		var i = (HandInterfaceBehaviour)go.AddComponent(ui ?? typeof(StandardSplitHandInterfaceBehaviour));
		h.HandIndex = i.HandIndex = index;
		h.Interface = i;
		i.CardButtons = Enumerable.Range(0, 5).Select(c => Builder.Button("Card" + c, go.transform)).ToArray();
		i.HeldIndicators = Enumerable.Range(0, 5).Select(c => Builder.Add<PackedSprite>("Held" + c, go.transform)).ToArray();
		i.WinIndicatorLabel = Builder.Text("Win", go.transform);
		i.HandIndicatorButton = Builder.Button("Indicator", go.transform);
		i.HandIndicatorLabel = Builder.Text("Result", go.transform);
		var split = i as StandardSplitHandInterfaceBehaviour;
		if (split != null)
		{
			split.GoldBetIndicator = Labelled("GoldBet", go.transform);
			split.SilverBetIndicator = Labelled("SilverBet", go.transform);
		}
		return h;
	}

	/// <summary>"DealingSystem" with its hands and "DealingSystemInterface" holding their interfaces and the 52 cards.</summary>
	public static DealingSystem Dealing(int hands, Type dealing = null, Type deck = null, Type hand = null, Type ui = null, bool dealToAllHands = false)
	{
		var d = (DealingSystem)Builder.Obj("DealingSystem").AddComponent(dealing ?? typeof(DealingSystem));
		var dsi = (DealingSystemInterfaceBehaviour)Builder.Obj("DealingSystemInterface").AddComponent(deck ?? typeof(DealingSystemInterfaceBehaviour));
		Cards(dsi);
		d.Hands = Enumerable.Range(0, hands).Select(i => Hand(i, hand, ui)).ToArray();
		dsi.HandInterfaces = d.Hands.Select(h => h.Interface).ToArray();
		d.Interface = dsi;
		d.bDealToAllHands = dealToAllHands;
		return d;
	}

	// Pay tables: per family, its variants (the published values per coin; a royal pays 4000 for five coins).
	// "Family name Hand pay Hand pay ..."; hands are PayTableBehaviour fields named as the HandResultType.
	public static readonly Dictionary<GT, string[]> Pays = new Dictionary<GT, string[]>
	{
		{ GT.Jacks, new[] {
			"F0SF0 9/6 RoyalFlush 250 StraightFlush 50 FourOfAKind 25 FullHouse 9 Flush 6 Straight 4 ThreeOfAKind 3 TwoPair 2 JacksOrBetter 1",
			"F0SF1 8/5 RoyalFlush 250 StraightFlush 50 FourOfAKind 25 FullHouse 8 Flush 5 Straight 4 ThreeOfAKind 3 TwoPair 2 JacksOrBetter 1" } },
		{ GT.Bonus, new[] {
			"F1SF0 8/5 RoyalFlush 250 StraightFlush 50 FourOfAKind_Aces 80 FourOfAKind_234 40 FourOfAKind_5ThruK 25 FullHouse 8 Flush 5 Straight 4 ThreeOfAKind 3 TwoPair 2 JacksOrBetter 1",
			"F1SF1 7/5 RoyalFlush 250 StraightFlush 50 FourOfAKind_Aces 80 FourOfAKind_234 40 FourOfAKind_5ThruK 25 FullHouse 7 Flush 5 Straight 4 ThreeOfAKind 3 TwoPair 2 JacksOrBetter 1" } },
		{ GT.BonusDeluxe, new[] {
			"F2SF0 9/6 RoyalFlush 250 StraightFlush 50 FourOfAKind 80 FullHouse 9 Flush 6 Straight 4 ThreeOfAKind 3 TwoPair 1 JacksOrBetter 1",
			"F2SF1 8/6 RoyalFlush 250 StraightFlush 50 FourOfAKind 80 FullHouse 8 Flush 6 Straight 4 ThreeOfAKind 3 TwoPair 1 JacksOrBetter 1" } },
		{ GT.DoubleBonus, new[] {
			"F3SF0 10/7 RoyalFlush 250 StraightFlush 50 FourOfAKind_Aces 160 FourOfAKind_234 80 FourOfAKind_5ThruK 50 FullHouse 10 Flush 7 Straight 5 ThreeOfAKind 3 TwoPair 1 JacksOrBetter 1",
			"F3SF1 9/7 RoyalFlush 250 StraightFlush 50 FourOfAKind_Aces 160 FourOfAKind_234 80 FourOfAKind_5ThruK 50 FullHouse 9 Flush 7 Straight 5 ThreeOfAKind 3 TwoPair 1 JacksOrBetter 1" } },
		{ GT.DoubleDoubleBonus, new[] {
			"F4SF0 9/6 RoyalFlush 250 StraightFlush 50 FourOfAKind_AceKicker 400 FourOfAKind_234Kicker 160 FourOfAKind_Aces 160 FourOfAKind_234 80 FourOfAKind_5ThruK 50 FullHouse 9 Flush 6 Straight 4 ThreeOfAKind 3 TwoPair 1 JacksOrBetter 1",
			"F4SF1 9/5 RoyalFlush 250 StraightFlush 50 FourOfAKind_AceKicker 400 FourOfAKind_234Kicker 160 FourOfAKind_Aces 160 FourOfAKind_234 80 FourOfAKind_5ThruK 50 FullHouse 9 Flush 5 Straight 4 ThreeOfAKind 3 TwoPair 1 JacksOrBetter 1" } },
		{ GT.TripleDoubleBonus, new[] {
			"F7SF0 9/7 RoyalFlush 250 StraightFlush 50 FourOfAKind_AceKicker 800 FourOfAKind_234Kicker 400 FourOfAKind_Aces 160 FourOfAKind_234 80 FourOfAKind_5ThruK 50 FullHouse 9 Flush 7 Straight 4 ThreeOfAKind 2 TwoPair 1 JacksOrBetter 1",
			"F7SF1 9/6 RoyalFlush 250 StraightFlush 50 FourOfAKind_AceKicker 800 FourOfAKind_234Kicker 400 FourOfAKind_Aces 160 FourOfAKind_234 80 FourOfAKind_5ThruK 50 FullHouse 9 Flush 6 Straight 4 ThreeOfAKind 2 TwoPair 1 JacksOrBetter 1" } },
		{ GT.Deuces, new[] {
			"F9SF0 Full_Pay RoyalFlush_NoWild 250 FourW 200 RoyalFlush_Wild 25 FiveK 15 StraightFlush 9 FourOfAKind 5 FullHouse 3 Flush 2 Straight 2 ThreeOfAKind 1",
			"F9SF1 16/10 RoyalFlush_NoWild 250 FourW 200 RoyalFlush_Wild 25 FiveK 16 StraightFlush 10 FourOfAKind 4 FullHouse 4 Flush 3 Straight 2 ThreeOfAKind 1" } },
		{ GT.DeucesWildBonus, new[] {
			"F10SF0 13/4/3/3 RoyalFlush_NoWild 250 FourTwoPlusAce 400 FourW 200 RoyalFlush_Wild 25 FiveOfAKind_Aces 80 FiveOfAKind_3Thru5 40 FiveOfAKind_6ThruK 20 StraightFlush 13 FourOfAKind 4 FullHouse 3 Flush 3 Straight 1 ThreeOfAKind 1",
			"F10SF1 10/4/3/3 RoyalFlush_NoWild 250 FourTwoPlusAce 400 FourW 200 RoyalFlush_Wild 25 FiveOfAKind_Aces 80 FiveOfAKind_3Thru5 40 FiveOfAKind_6ThruK 20 StraightFlush 10 FourOfAKind 4 FullHouse 3 Flush 3 Straight 1 ThreeOfAKind 1" } },
		// Triple Bonus Plus; no family maps to TripleBonus in PayTableBehaviour.GetGameType, so these read as Jacks there.
		{ GT.TripleBonus, new[] {
			"F112SF1 9/5 RoyalFlush 250 StraightFlush 100 FourOfAKind_Aces 240 FourOfAKind_234 120 FourOfAKind_5ThruK 50 FullHouse 9 Flush 5 Straight 4 ThreeOfAKind 3 TwoPair 1 JacksOrBetter 1",
			"F112SF2 8/5 RoyalFlush 250 StraightFlush 100 FourOfAKind_Aces 240 FourOfAKind_234 120 FourOfAKind_5ThruK 50 FullHouse 8 Flush 5 Straight 4 ThreeOfAKind 3 TwoPair 1 JacksOrBetter 1" } },
	};

	/// <summary>The family's published pays under the given pay-table names (a name a variant), for a game whose
	/// tables are named apart.</summary>
	public static string[] Renamed(GT family, string[] names) { return Pays[family].Select((s, i) => names[i] + s.Substring(s.IndexOf(' '))).ToArray(); }

	/// <summary>The hands a pay-table spec pays, in its order.</summary>
	public static EvalManagerBehaviour.HandResultType[] HandsOf(string spec)
	{
		string[] w = spec.Split(' ');
		return Enumerable.Range(0, (w.Length - 2) / 2).Select(i => (EvalManagerBehaviour.HandResultType)Enum.Parse(typeof(EvalManagerBehaviour.HandResultType), w[2 + 2 * i])).ToArray();
	}

	/// <summary>Fills a pay table from a spec for 1..coins coins: every int[] field is set (empty when the
	/// table doesn't pay it, as a scene's serialized arrays are); a natural royal pays 4000 for the top coin.</summary>
	public static T PayTable<T>(T t, string spec, bool isDefault = false, int coins = 5) where T : PayTableBehaviour
	{
		string[] w = spec.Split(' ');
		foreach (FieldInfo f in typeof(PayTableBehaviour).GetFields().Where(f => f.FieldType == typeof(int[]))) f.SetValue(t, new int[0]);
		for (int i = 2; i + 1 < w.Length; i += 2)
		{
			int pay = int.Parse(w[i + 1]);
			bool royal = w[i] == "RoyalFlush" || w[i] == "RoyalFlush_NoWild";
			typeof(PayTableBehaviour).GetField(w[i]).SetValue(t, Enumerable.Range(1, coins).Select(c => royal && c == 5 ? 4000 : pay * c).ToArray());
		}
		t.Family = (PublicConstants.GameFamily)Enum.Parse(typeof(PublicConstants.GameFamily), w[0]);
		t.bDefault = isDefault;
		return t;
	}

	public static readonly Dictionary<GT, Type> HelpTypes = new Dictionary<GT, Type>
	{
		{ GT.Jacks, typeof(JacksPayTableHelpInterfaceBehaviour) }, { GT.Bonus, typeof(BonusPokerPayTableHelpInterfaceBehaviour) },
		{ GT.BonusDeluxe, typeof(BonusDeluxePayTableHelpInterfaceBehaviour) }, { GT.DoubleBonus, typeof(DoubleBonusPayTableHelpInterfaceBehaviour) },
		{ GT.DoubleDoubleBonus, typeof(DoubleDoubleBonusPayTableHelpInterfaceBehaviour) }, { GT.TripleDoubleBonus, typeof(TripleDoubleBonusPayTableHelpInterfaceBehaviour) },
		{ GT.Deuces, typeof(DeucesPayTableHelpInterfaceBehaviour) }, { GT.DeucesWildBonus, typeof(DeucesWildBonusPayTableHelpInterfaceBehaviour) },
		{ GT.TripleBonus, typeof(TripleBonusPlusPayTableHelpInterfaceBehaviour) },
	};

	/// <summary>"PayTableHelp": the family's help text in a panel, with its Exit button ("PayTableHelpExit").</summary>
	public static PayTableHelpInterfaceBehaviour PayTableHelp(GT family, Type type = null)
	{
		GameObject go = Builder.Obj("PayTableHelp");
		var p = (PayTableHelpInterfaceBehaviour)go.AddComponent(type ?? HelpTypes[family]);
		p.Panel = Builder.Add<UIPanel>("PayTableHelpPanel", go.transform);
		p.DescriptionLabel = Builder.Text("PayTableHelpText", p.Panel.transform);
		p.ExitButton = Builder.Button("PayTableHelpExit", p.Panel.transform);
		return p;
	}

	/// <summary>"SeePayTable": the rows of these hands (five pay labels each), Bet up/down, Return and Help.</summary>
	public static SeePayTableInterfaceBehaviour SeePays(EvalManagerBehaviour.HandResultType[] hands, Type type = null)
	{
		GameObject go = Builder.Obj("SeePayTable");
		var s = (SeePayTableInterfaceBehaviour)go.AddComponent(type ?? typeof(SeePayTableInterfaceBehaviour));
		Transform panel = Builder.Obj("SeePayTablePanel", go.transform).transform;
		s.SeePayTableInterface = panel.gameObject;
		s.Rows = hands.Select(h =>
		{
			SeePayTableRowBehaviour r = Builder.Add<SeePayTableRowBehaviour>("Row" + h, panel);
			r.Hand = h;
			r.Labels = Enumerable.Range(1, 5).Select(c => Builder.Text(h + "x" + c, r.transform)).ToArray();
			return r;
		}).ToArray();
		s.OverlaySprites = Enumerable.Range(1, 5).Select(c => Builder.Add<PackedSprite>("Overlay" + c, panel)).ToArray();
		s.BetLabel = Builder.Text("SeePaysBet", panel);
		s.BetUpButton = Builder.Button("SeePaysBetUp", panel, s, "BetUp");
		s.BetDownButton = Builder.Button("SeePaysBetDown", panel, s, "BetDown");
		Builder.Button("SeePaysReturn", panel, s, "Return");
		Builder.Button("SeePaysHelp", panel, s, "Help");
		return s;
	}

	/// <summary>The row, value and column templates of a see-pays screen that clones them per hand and bet (the
	/// SH_, Super Triple Play and little pay tables; fields Row, Value, RedColumn, BlueColumn, NameColumn), named
	/// "{prefix}Row", "{prefix}Value", "{prefix}Red", "{prefix}Blue" on s, and its names column "{prefix}Names", 300 wide, under names.</summary>
	public static T Templates<T>(T s, string prefix, Transform names) where T : MonoBehaviour
	{
		Transform t = s.transform;
		return Builder.Set(s, new
		{
			Row = Builder.Text(prefix + "Row", t).gameObject, Value = Builder.Text(prefix + "Value", t).gameObject, RedColumn = Builder.Add<PackedSprite>(prefix + "Red", t).gameObject,
			BlueColumn = Builder.Add<PackedSprite>(prefix + "Blue", t).gameObject, NameColumn = Builder.Set(Builder.Add<PackedSprite>(prefix + "Names", names), new { width = 300f })
		});
	}

	/// <summary>"SeePayTable" of that cloning kind (type T): the "SeePays" templates and "SeePaysSuper" (the bonus column's
	/// mark, "SUPER") on it, its panel "SeePayTablePanel" with the names column, SeePaysBet, SeePaysBetUp/Down,
	/// SeePaysReturn and SeePaysHelp.</summary>
	public static T CloningSeePays<T>(Type type = null) where T : MonoBehaviour
	{
		var s = (T)Builder.Obj("SeePayTable").AddComponent(type ?? typeof(T));
		Transform panel = Builder.Obj("SeePayTablePanel", s.transform).transform;
		Templates(s, "SeePays", panel);
		Builder.Set(s, new
		{
			Super = Builder.Text("SeePaysSuper", s.transform, "SUPER").gameObject, SeePayTableInterface = panel.gameObject, BetLabel = Builder.Text("SeePaysBet", panel),
			BetUpButton = Builder.Button("SeePaysBetUp", panel, s, "BetUp"), BetDownButton = Builder.Button("SeePaysBetDown", panel, s, "BetDown")
		});
		Builder.Button("SeePaysReturn", panel, s, "Return");
		Builder.Button("SeePaysHelp", panel, s, "Help");
		return s;
	}

	/// <summary>"SeePayTable" of a see-pays type that clones its rows, values and columns from templates (NewSeePayTableInterfaceBehaviour
	/// and its kind): the templates, the name column, Bet up/down ("SeePaysBetUp"/"SeePaysBetDown"), "SeePaysReturn", "SeePaysHelp".</summary>
	public static MonoBehaviour TemplateSeePays(Type type)
	{
		GameObject go = Builder.Obj("SeePayTable");
		var s = (MonoBehaviour)go.AddComponent(type);
		GameObject panel = Builder.Obj("SeePayTablePanel", go.transform);
		PackedSprite name = Builder.Add<PackedSprite>("NameColumn", panel.transform);
		name.width = 300;
		Func<string, GameObject> column = n => { GameObject c = Prefab(n, typeof(PackedSprite)); c.GetComponent<PackedSprite>().width = 130; return c; };
		Builder.Set(s, new
		{
			Row = Prefab("SeePaysRow", typeof(SpriteText)), Value = Prefab("SeePaysValue", typeof(SpriteText)),
			RedColumn = column("SeePaysRed"), BlueColumn = column("SeePaysBlue"), SeePayTableInterface = panel, NameColumn = name,
			BetLabel = Builder.Text("SeePaysBet", panel.transform),
			BetUpButton = Builder.Button("SeePaysBetUp", panel.transform, s, "BetUp"), BetDownButton = Builder.Button("SeePaysBetDown", panel.transform, s, "BetDown"),
		});
		Builder.Button("SeePaysReturn", panel.transform, s, "Return");
		Builder.Button("SeePaysHelp", panel.transform, s, "Help");
		var phone = s as iPhoneSeePayTableInterfaceBehaviour;
		if (phone != null) phone.gameFamily = Builder.Text("SeePaysFamily", panel.transform);   // the phone's names the table's game
		return s;
	}

	/// <summary>"HandGuides": a split-bet row per hand (Equal label, or High/Low labels when the bets split) of type row
	/// (default SplitBetHandGuideBehaviour), and the split/non-split bet headers of a SplitBetBettingSystem, when one is given.</summary>
	public static HandGuidesInterfaceBehaviour HandGuides(EvalManagerBehaviour.HandResultType[] hands, SplitBetBettingSystem split = null, Type row = null)
	{
		GameObject go = Builder.Obj("HandGuides");
		var g = go.AddComponent<HandGuidesInterfaceBehaviour>();
		g.HandGuides = hands.Select(h =>
		{
			var r = (SplitBetHandGuideBehaviour)Builder.Obj("Guide" + h, go.transform).AddComponent(row ?? typeof(SplitBetHandGuideBehaviour));
			r.Hand = h;
			r.HandByName = h.ToString();
			r.EqualBG = Builder.Add<PackedSprite>("Equal", r.transform);
			r.EqualLabel = Builder.Text("EqualPays", r.EqualBG.transform);
			r.SplitBG = Builder.Add<PackedSprite>("Split", r.transform);
			r.HighBetLabel = Builder.Text("HighPays", r.SplitBG.transform);
			r.LowBetLabel = Builder.Text("LowPays", r.SplitBG.transform);
			return (HandGuideBehaviour)r;
		}).ToArray();
		if (split != null)
			foreach (string side in new[] { "left", "right" })
				foreach (var f in new[] { new[] { "NonSplitBackground_", "BetBG_" }, new[] { "SplitBackground_", "SplitBetBG_" }, new[] { "NonSplitText_", "Bet_" },
					new[] { "SplitTextLeft_", "HighBet_" }, new[] { "SplitTextRight_", "LowBet_" } })
					typeof(SplitBetBettingSystem).GetField(f[0] + side).SetValue(split, f[0].Contains("Background")
						? (object)Drawn<PackedSprite>(f[1] + side, go.transform) : Drawn<SpriteText>(f[1] + side, go.transform));
		return g;
	}

	/// <summary>"About": the about panel with each family's rules text and its Return button ("AboutReturn").</summary>
	public static AboutInterfaceBehaviour About()
	{
		GameObject go = Builder.Obj("About");
		AboutInterfaceBehaviour a = go.AddComponent<AboutInterfaceBehaviour>();
		a.AboutInterface = Builder.Add<UIPanel>("AboutPanel", go.transform);
		a.AboutSpriteText = Builder.Text("AboutText", a.AboutInterface.transform);
		Builder.Button("AboutReturn", a.AboutInterface.transform, a, "Return");
		foreach (GT t in Enum.GetValues(typeof(GT)))
			typeof(AboutInterfaceBehaviour).GetField(t + "TextAsset").SetValue(a, new TextAsset { name = t + "About", text = AboutTexts[t] });
		return a;
	}

	static readonly Dictionary<GT, string> AboutTexts = new Dictionary<GT, string>
	{
		{ GT.Jacks, "Jacks or Better: play 3, 5 or 10 hands at once. The held cards of the first hand are held in every hand; each hand then draws from its own deck." },
		{ GT.Bonus, "Bonus Poker: Jacks or Better with bonus pays for four aces and for four 2s, 3s or 4s." },
		{ GT.BonusDeluxe, "Bonus Poker Deluxe: every four of a kind pays 80; two pair pays even money." },
		{ GT.DoubleBonus, "Double Bonus Poker: four of a kind pays double the Bonus Poker amounts; two pair pays even money." },
		{ GT.DoubleDoubleBonus, "Double Double Bonus Poker: four aces or four 2s-4s pay more with a kicker (an ace, 2, 3 or 4)." },
		{ GT.TripleDoubleBonus, "Triple Double Bonus Poker: four aces with a 2, 3 or 4 kicker pay 800 per coin." },
		{ GT.Deuces, "Deuces Wild: every 2 is wild; three of a kind is the lowest paying hand." },
		{ GT.DeucesWildBonus, "Deuces Wild Bonus: deuces are wild, five of a kind pays by rank, four deuces with an ace pays 400." },
		{ GT.TripleBonus, "Triple Bonus Poker Plus: four aces pay 240 and a straight flush 100 per coin." },
	};

	/// <summary>"Help": pages HelpPage0.. with Next/Previous/Exit buttons (HelpNext0, HelpPrevious0, HelpExit0 ...).</summary>
	public static HelpScreenInterfaceBehaviour Help(params string[] pages) { return Help(null, pages); }
	public static HelpScreenInterfaceBehaviour Help(Type type, params string[] pages)
	{
		GameObject go = Builder.Obj("Help");
		var h = (HelpScreenInterfaceBehaviour)go.AddComponent(type ?? typeof(HelpScreenInterfaceBehaviour));
		h.Pages = pages.Select((p, i) => { UIPanel page = Builder.Add<UIPanel>("HelpPage" + i, go.transform); Builder.Text("HelpText" + i, page.transform, p); return page; }).ToArray();
		h.NextButtons = h.Pages.Select((p, i) => Builder.Button("HelpNext" + i, p.transform)).ToArray();
		h.PreviousButtons = h.Pages.Select((p, i) => Builder.Button("HelpPrevious" + i, p.transform)).ToArray();
		h.ExitHelpButtons = h.Pages.Select((p, i) => Builder.Button("HelpExit" + i, p.transform)).ToArray();
		h.BlankExitHelpButtons = new UIButton[0];
		h.PaytableButtons = h.Pages.Select((p, i) => Builder.Button("HelpPays" + i, p.transform)).ToArray();
		h.bPauseOnOpening = true;
		return h;
	}

	public static readonly string[] HelpPages =
	{
		"Bet: Bet One adds a credit to the hands in turn, Bet All Hands adds one to every hand, Bet Max bets every hand at five credits and deals.",
		"Deal, then tap the cards of the top hand to hold them: the held cards show in every hand. Draw fills each hand from its own deck.",
		"Every hand is paid by the chosen pay table. Choose a pay table, add or reset credits while waiting for a deal.",
	};

	/// <summary>"PickScreen": Pick{Rank}{Suit} card buttons (52) and five hand cards in a panel, Clear and Return.</summary>
	public static PickScreenInterfaceBehaviour Pick(Type type = null)
	{
		GameObject go = Builder.Obj("PickScreen");
		var p = (PickScreenInterfaceBehaviour)go.AddComponent(type ?? typeof(PickScreenInterfaceBehaviour));
		p.Panel = Builder.Add<UIPanel>("PickPanel", go.transform);
		Func<string, CardButtonBehaviour[]> suit = s => Ranks.Select(r => Builder.Add<CardButtonBehaviour>("Pick" + r + s, p.Panel.transform)).ToArray();
		p.Clubs = suit("Clubs"); p.Diamonds = suit("Diamonds"); p.Hearts = suit("Hearts"); p.Spades = suit("Spades");
		p.HandCards = Enumerable.Range(0, 5).Select(i => Builder.Add<PackedSprite>("PickHand" + i, p.Panel.transform)).ToArray();
		p.ClearButton = Builder.Button("PickClear", p.Panel.transform);
		p.ReturnToGameButton = Builder.Button("PickReturn", p.Panel.transform);
		return p;
	}

	/// <summary>"AudioManager": the shared AudioSource and a clip for every sound the code plays (a win sound for each of the hands).</summary>
	public static AudioManagerBehaviour Audio(Type type = null, int hands = 10)
	{
		GameObject go = Builder.Obj("AudioManager");
		var a = (AudioManagerBehaviour)go.AddComponent(type ?? typeof(AudioManagerBehaviour));
		a.Source = go.AddComponent<AudioSource>();
		Func<string, AudioClip> clip = n => new AudioClip { name = n, length = 1f };
		a.sound_press = clip("press"); a.RollupSound = clip("rollup"); a.RoyalFlushSound = clip("royal"); a.MissSound = clip("miss");
		a.DealWinSound = clip("dealwin"); a.RollUpEndSound = clip("rollupend"); a.DealCardSound = clip("deal"); a.CardClickSound = clip("click");
		a.BetMaxSound = clip("betmax");
		a.Trans = Enumerable.Range(0, hands).Select(i => clip("win" + i)).ToArray();
		return a;
	}
}

/// <summary>A whole standard game: set the types and values (or null a part), call Build, then adjust the
/// parts it made. The defaults are the tablet Triple/Five/Ten Play (3510_Root).</summary>
public class StdGame
{
	public int Hands = 3;
	public GT Family = GT.Jacks;
	public string CreditsKey = "VP3510_Credits";
	public int MaxBet = 5, BonusBet = 0;
	public bool DealToAllHands;
	public InAppPurchasingBehaviour.GamePurchaseType Product = InAppPurchasingBehaviour.GamePurchaseType.VP3510;
	public Type GameState = typeof(GameStateManagerBehaviour), Controller = typeof(GameStateController3510), Eval = typeof(EvalManagerBehaviour),
		Audio = typeof(AudioManagerBehaviour), Betting = typeof(SplitBetBettingSystem), BettingUi = typeof(SplitBettingSystemInterfaceBehaviour),
		Dealing = typeof(DealingSystem), Deck = typeof(DealingSystemInterfaceBehaviour), Hand = typeof(Hand), HandUi = typeof(StandardSplitHandInterfaceBehaviour),
		PlayScreen = typeof(VP3510PlayScreenInterfaceBehaviour), Credits = typeof(StandardCreditsAndPaytablesInterfaceBehaviour),
		SeePays = typeof(SeePayTableInterfaceBehaviour), HandGuides = typeof(HandGuidesInterfaceBehaviour), PayTableHelp = typeof(PayTableHelpInterfaceBehaviour),
		About = typeof(AboutInterfaceBehaviour), Help = typeof(HelpScreenInterfaceBehaviour), Pick = typeof(PickScreenInterfaceBehaviour),
		StopLight = typeof(StopLightBehaviour), PayTableType = typeof(DrawPayTableBehaviour);
	/// <summary>The stop light's panel and its rater/statistics (StopLightParts, host/Scenes/StopLight.cs); null leaves one out.</summary>
	public Type StopLightUi = typeof(StopLightInterfaceBehaviour), StopLightStats = typeof(StopLightStatsBehaviour);
	/// <summary>The pay-table specs of the panel (default: the family's, Std.Pays); the first is the default table.</summary>
	public string[] Tables;
	/// <summary>Optional parts of the play screen: the prompts shown between hands ("Prompts": "DealPrompt" blinking,
	/// "BetPrompt" shown while waiting for a deal) and a label of this type naming the pay table's game ("GameMode").</summary>
	public bool Prompts;
	public Type GameMode;

	public GameStateManagerBehaviour State;
	public DealingSystem Dealer;
	public BettingSystem Bets;
	public BettingSystemInterfaceBehaviour BetsUi;
	public PlayScreenInterfaceBehaviour Play;
	public CreditsAndPaytablesInterfaceBehaviour Panel;
	public PayTableBehaviour[] PayTables;
	public StopLightBehaviour Light;
	public HelpScreenInterfaceBehaviour HelpScreen;

	public StdGame Build()
	{
		Tables = Tables ?? Std.Pays[Family];
		Product = Reached.Product(Product);   // the phone's when a phone menu opened the scene
		State = (GameStateManagerBehaviour)Add("GameStateManager", GameState);
		if (State != null) State.UniqueCreditsVariableName = CreditsKey;
		Add("GameStateController", Controller);
		Add("EvalManager", Eval);
		if (Audio != null) Std.Audio(Audio);
		Bets = (BettingSystem)Add("BettingSystem", Betting);
		if (Bets != null)
		{
			Bets.MaximumBetPerHand = MaxBet;
			Bets.BonusBetPerHand = BonusBet;
			Bets.bUseWildcards = Family == GT.Deuces || Family == GT.DeucesWildBonus;
			BetsUi = Bets.Interface = (BettingSystemInterfaceBehaviour)Add("BettingSystemInterface", BettingUi);
			var split = BetsUi as SplitBettingSystemInterfaceBehaviour;
			if (split != null)
			{
				split.BetOneButton = Builder.Button("BetOneButton", split.transform);
				split.BetAllHandsButton = Builder.Button("BetAllHandsButton", split.transform);
				split.BetMaxButton = Builder.Button("BetMaxButton", split.transform);
			}
		}
		if (Dealing != null) Dealer = Std.Dealing(Hands, Dealing, Deck, Hand, HandUi, DealToAllHands);
		if (PlayScreen != null) BuildPlayScreen();
		if (Credits != null) BuildCredits();
		EvalManagerBehaviour.HandResultType[] hands = Std.HandsOf(Tables[0]);
		if (SeePays != null && typeof(SeePayTableInterfaceBehaviour).IsAssignableFrom(SeePays)) Std.SeePays(hands, SeePays);
		else if (SeePays != null) Std.TemplateSeePays(SeePays);
		if (HandGuides != null) Std.HandGuides(hands, Bets as SplitBetBettingSystem);
		if (PayTableHelp != null) Std.PayTableHelp(Family, PayTableHelp == typeof(PayTableHelpInterfaceBehaviour) ? null : PayTableHelp);
		if (About != null) Std.About();
		if (Help != null) HelpScreen = Std.Help(Help, Std.HelpPages);
		if (Pick != null) Std.Pick(Pick);
		Light = (StopLightBehaviour)Add("StopLight", StopLight);
		if (Light != null) Light.GameType = Product;
		if (Light != null) StopLightParts.Build(this);
		return this;
	}

	static Component Add(string name, Type t) { return t == null ? null : Builder.Obj(name).AddComponent(t); }

	void BuildPlayScreen()
	{
		Play = (PlayScreenInterfaceBehaviour)Add("PlayScreen", PlayScreen);
		Transform p = Play.transform;
		Play.DealButton = Builder.Button("DealButton", p);
		Play.DrawButton = Builder.Button("DrawButton", p);
		Play.JamButton = Builder.Button("JamButton", p);
		Play.JamButton.Hide(true);
		Play.JamButton.controlIsEnabled = false;
		Play.SpeedButton = Std.Toggle("SpeedButton", p, "Slow", "Medium", "Fast");
		Play.TurboButton = Std.Toggle("TurboButton", p, "Off", "On");
		Play.VolumeButton = Std.Toggle("VolumeButton", p, "Off", "Low", "Medium", "High");
		Play.AboutButton = Builder.Button("AboutButton", p);
		Play.HelpButton = Builder.Button("HelpButton", p);
		Play.PayTableHelpButton = Builder.Button("PayTableHelpButton", p);
		Play.SeePaysButton = Builder.Button("SeePaysButton", p);
		Play.PickButton = Builder.Button("PickButton", p);
		Play.UseSpritesForNumbers = false;
		Play.CreditsLabel = Builder.Text("CreditsLabel", p);
		Play.WinLabelLabel = Builder.Text("WinLabel", p);
		Play.BetLabel = Builder.Text("BetLabel", p);
		Play.gameType = Product;
		if (GameMode != null) Builder.Text("GameMode", p).gameObject.AddComponent(GameMode);
		if (!Prompts) return;
		Transform prompts = Builder.Obj("Prompts", p).transform;
		prompts.gameObject.AddComponent<DisableMe>();
		Std.Drawn<PackedSprite>("DealPrompt", prompts).gameObject.AddComponent<BlinkBehaviour>();
		Std.Drawn<PackedSprite>("BetPrompt", prompts).gameObject.AddComponent<OnlyShowDuringWaitForDeal>();
	}

	void BuildCredits()
	{
		Panel = (CreditsAndPaytablesInterfaceBehaviour)Add("CreditsAndPaytables", Credits);
		var s = Panel as StandardCreditsAndPaytablesInterfaceBehaviour;
		if (s == null) return;
		Transform p = s.transform;
		s.CreditsResetButton = Std.Drawn<UIButton>("CreditsResetButton", p);
		s.Credits100Button = Std.Drawn<UIButton>("Credits100Button", p);
		s.Credits1000Button = Std.Drawn<UIButton>("Credits1000Button", p);
		s.Credits5000Button = Std.Drawn<UIButton>("Credits5000Button", p);
		s.Credits10000Button = Std.Drawn<UIButton>("Credits10000Button", p);
		s.PayTableButtons = Tables.Select((spec, i) =>
		{
			UIStateToggleBtn b = Std.Toggle("PayTable" + i, p, "Off", "On");
			b.defaultState = i == 0 ? 1 : 0;
			b.Text = spec.Split(' ')[1].Replace('_', ' ');
			Std.PayTable((PayTableBehaviour)b.gameObject.AddComponent(PayTableType), spec, i == 0);
			return b;
		}).ToArray();
		PayTables = s.PayTableButtons.Select(b => b.GetComponent<PayTableBehaviour>()).ToArray();
		var c = s as CompilationCreditsAndPaytablesInterfaceBehaviour;
		if (c == null) return;
		// The compilation's panel: Credits and Paytables open their button sets over a dark cover, Close shuts them.
		c.creditsButton = Builder.Button("CreditsButton", p);
		c.paytablesButton = Builder.Button("PaytablesButton", p);
		c.CloseButton = Builder.Button("CloseButton", p);
		c.transparentBlack = Builder.Add<SimpleSprite>("TransparentBlack", p);
	}
}
