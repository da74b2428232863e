// The in-game menu that a game scene holds: GameMenuBehaviour (or a
// subclass) with its panel (All Games, Return to game, Retrieve purchases, the demo banner that buys the
// game), a tab per hand count or family and a GameMenuButton per variant (SceneToLoad, bAvailableInDemo,
// HandCount, GameType); BlankGameMenuBehaviour for a scene that the compilation selector opens; the
// preview overlay (CorePreviewScript) of a locked variant.
using System.Linq;
using UnityEngine;
using GT = PublicConstants.GameType;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class GameMenu
{
	public class Variant { public string Name, Scene; public bool Demo; public int Hands; public GT Type; }
	public class Tab { public string Name; public Variant[] Variants; }

	/// <summary>A variant button named name, loading scene; demo: a locked game plays it in full.</summary>
	public static Variant V(string name, string scene, bool demo, int hands = 0, GT type = GT.Jacks)
	{
		return new Variant { Name = name, Scene = scene, Demo = demo, Hands = hands, Type = type };
	}

	/// <summary>A tab: its toggle "{name}Tab" and its panel "{name}" holding the variant buttons.</summary>
	public static Tab T(string name, params Variant[] variants) { return new Tab { Name = name, Variants = variants }; }

	/// <summary>"GameMenu" with an M (GameMenuBehaviour or a subclass) selling game; opened by OpenInGameMenu.</summary>
	public static M Build<M>(G game, params Tab[] tabs) where M : GameMenuBehaviour
	{
		GameObject root = Builder.Obj("GameMenu");
		M menu = root.AddComponent<M>();
		UIPanel panel = Builder.Add<UIPanel>("GameMenuPanel", root.transform);
		Transform p = panel.transform;
		menu.GameType = Reached.Product(game);
		menu.MenuInterfacePanel = panel;
		menu.AllGamesButton = Builder.Button("AllGames", p);
		Builder.Button("ReturnToGame", p, menu, "ReturnToGameButtonClicked");
		menu.RetrievePurchasesButton = Builder.Button("RetrievePurchases", p);
		menu.BottomBanner = Builder.Button("BestOfVP", p);
		menu.DemoBanner = Builder.Button("BuyGame", p);
		menu.DemoBannerLabel = Builder.Text("BuyGamePrice", menu.DemoBanner.transform);
		menu.CreditsLabel = Builder.Text("MenuCredits", p);
		SpriteText touch = menu is MenuBehaviour3510 || menu is MenuBehaviourVP100 ? Builder.Text("TouchLabel", p, "Touch a game to play") : null;
		if (menu is MenuBehaviour3510) ((MenuBehaviour3510)(object)menu).TouchLabel = touch;
		if (menu is MenuBehaviourVP100) ((MenuBehaviourVP100)(object)menu).TouchLabel = touch;
		menu.Tabs = tabs.Select((t, i) =>
		{
			GameObject go = Builder.Obj(t.Name, root.transform);
			go.AddComponent<UIPanel>();
			GameMenuTab tab = go.AddComponent<GameMenuTab>();
			tab.TabButton = Std.Toggle(t.Name + "Tab", p, "Active", "Inactive");
			tab.TabButton.defaultState = i == 0 ? 0 : 1;
			tab.Buttons = t.Variants.Select(v => Builder.Set(Std.Toggle(v.Name, go.transform, "Active", "Inactive", "Locked").gameObject.AddComponent<GameMenuButton>(),
				new { SceneToLoad = v.Scene, bAvailableInDemo = v.Demo, HandCount = v.Hands, GameType = v.Type })).ToArray();
			return tab;
		}).ToArray();
		return menu;
	}

	/// <summary>The Triple/Five/Ten Play menu: tabs Hands3/Hands5/Hands10, a variant per family ("{Family}{hands}",
	/// e.g. "Bonus5") loading "{prefix}_{Family}_{hands}" ("3510_Bonus_5"), or root for 3 hands of Jacks; Jacks is free.
	/// Families, hands and separate as Tabs3510's; separate false makes root an all-in-one scene.</summary>
	public static M Vp3510<M>(G game, string root, GT[] families = null, int[] hands = null, bool separate = true) where M : GameMenuBehaviour
	{
		M m = Build<M>(game, Tabs3510(root, families, hands, separate));
		if (!separate)
		{
			m.bLoadSeparateScenes = false;
			m.AllLevelsSceneName = root;
		}
		return m;
	}

	/// <summary>The tabs of Vp3510's menu (for a menu built elsewhere, e.g. the phone shell's): a tab a hand count
	/// (default 3, 5, 10), a variant a family (default every game type); separate false: every variant loads root
	/// (an all-in-one scene, the menu setting SceneSettingsBehaviour).</summary>
	public static Tab[] Tabs3510(string root, GT[] families = null, int[] hands = null, bool separate = true)
	{
		string prefix = root.Replace("_Root", "");
		return (hands ?? new[] { 3, 5, 10 }).Select(h => T("Hands" + h, (families ?? (GT[])System.Enum.GetValues(typeof(GT)))
			.Select(f => V(f.ToString() + h, !separate || h == 3 && f == GT.Jacks ? root : prefix + "_" + f + "_" + h, f == GT.Jacks, h, f)).ToArray())).ToArray();
	}

	/// <summary>When the compilation selector (its menu kept) opened the scene: Blank(game), and true.</summary>
	public static bool FromSelector(G game)
	{
		if (!Reached.FromSelector()) return false;
		Blank(game);
		return true;
	}

	/// <summary>"GameMenu" of a scene opened from the compilation selector: opening it goes back to the selector.</summary>
	public static BlankGameMenuBehaviour Blank(G game)
	{
		BlankGameMenuBehaviour menu = Builder.Add<BlankGameMenuBehaviour>("GameMenu");
		menu.GameType = game;
		return menu;
	}

	/// <summary>"Preview": the overlay of a locked variant ("PreviewPanel": BuyNow, Price, MoreGames, PoweredByVP,
	/// AboutThisGame), shown when DemoModeBehaviour broadcasts PreviewModeEnabled; Close and PayTableHelp are
	/// the play screen's buttons it disables meanwhile.</summary>
	public static CorePreviewScript Preview(G game, UIButton close = null, UIButton payTableHelp = null) { return Preview<CorePreviewScript>(game, close, payTableHelp); }

	/// <summary>Preview with the overlay's own subclass (e.g. iPhonePreviewScript).</summary>
	public static P Preview<P>(G game, UIButton close = null, UIButton payTableHelp = null) where P : CorePreviewScript
	{
		P s = Builder.Add<P>("Preview");
		UIPanel panel = Builder.Add<UIPanel>("PreviewPanel", s.transform);
		Transform p = panel.transform;
		return Builder.Set(s, new
		{
			GameType = Reached.Product(game), PreviewPanel = panel, BuyButton = Builder.Button("BuyNow", p), PriceLabel = Builder.Text("PreviewPrice", p),
			MoreGamesButton = Builder.Button("PreviewMoreGames", p), PoweredByVPButton = Builder.Button("PreviewPoweredByVP", p),
			AboutThisGameButton = Builder.Button("AboutThisGame", p), CloseButton = close, PayTableHelpButton = payTableHelp
		});
	}
}
