// The phone front-end's shell around a game: the in-game menu
// (PocketPokerGameMenuBehaviour), the side menu (PocketPokerSideMenuInterface or the NoStoplight/Android pair)
// and every screen it opens (pay tables and credits, about the game with the help pages, about the club,
// player points, why buy, the club's login screen, stop-light stats), the banner ads (PocketPokerAdController,
// AdMobMgr), the camera and its zoom, the hiders around the hands, and the preview of a locked variant
// (PocketPokerPreviewMode, its hider on the side menu). "Pocket3510_Root" and its variant scenes are built on it.
using System;
using System.Linq;
using UnityEngine;
using GT = PublicConstants.GameType;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public class PocketShell
{
	public StdGame Game;
	public PocketPokerGameMenuBehaviour Menu;
	public PocketPokerSideMenuInterface Side;
	public PocketPokerAdController Ads;

	/// <summary>Builds game (not yet built) inside the shell. The in-game menu comes first (the ad controller,
	/// the stop light and why-buy read its GameType when they wake); stoplight false gives the game
	/// PocketPokerNoStoplight and the NoStoplight/Android side menu pair.</summary>
	public static PocketShell Build(StdGame game, bool stoplight = true, params GameMenu.Tab[] tabs)
	{
		PocketShell s = new PocketShell { Game = game };
		s.Menu = GameMenu.Build<PocketPokerGameMenuBehaviour>(game.Product, tabs);
		if (game.Credits == typeof(StandardCreditsAndPaytablesInterfaceBehaviour)) game.Credits = typeof(PocketPokerCreditAndPaytableInterface);
		if (game.Help == typeof(HelpScreenInterfaceBehaviour)) game.Help = typeof(PocketPokerHelpScreen);
		game.StopLight = stoplight ? typeof(PocketPokerStoplight) : typeof(PocketPokerNoStoplight);
		game.StopLightUi = typeof(PocketPokerStopInterface);
		game.StopLightStats = typeof(PocketPokerStoplightStats);
		game.About = null;
		game.Build();
		AboutInterfaceBehaviour about = Std.About();
		PocketPokerStopInterface light = game.Light.Interface as PocketPokerStopInterface;
		if (light != null)
		{
			light.stoplightBehaviour = game.Light;
			light.backPanel = Builder.Obj("LightBackPanel", light.transform).transform;
		}

		GameObject cam = Builder.Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(480, -320, -100);
		cam.AddComponent<Camera>().orthographicSize = 320;
		cam.AddComponent<CameraZoom>();
		Builder.Add<AdMobMgr>("AdMob");
		s.Ads = AdController();
		foreach (Hand h in game.Dealer.Hands)
		{
			h.gameObject.AddComponent<PocketPokerMenuHider>();
			h.gameObject.AddComponent<PocketPokerShowHands>();
		}
		s.Side = SideMenu(stoplight);
		Credits(game.Panel as PocketPokerCreditAndPaytableInterface);
		AboutGame(about);
		Screen<PocketPokerAboutVPInterface>("AboutClub", "learnMoreButton", "signUpButton", "image", "logoffButton", "closeButton");
		Screen<PocketPokerPlayerPointsInterface>("Points", "learnMoreButton", "signInButton", "webImage", "logOffButton", "closeButton");
		Screen<PocketPokerWhyBuyInterface>("WhyBuy", "RetrieveButton", "BuyButton", "image", "priceLabel", "closeButton");
		LoginScreen();
		Preview(game);
		s.Side.gameObject.AddComponent<PocketPokerPreviewModeHider>().MoreGamesButton = s.Side.moreGameAndroidButton;
		return s;
	}

	/// <summary>"UnlockPreview" (PocketPokerPreviewMode): a locked game's variant that the menu does not give in demo opens on it:
	/// "UnlockPanel" (UnlockBuy, UnlockPrice), UnlockMoreGames, the toggles UnlockGame, UnlockAboutGame, UnlockAboutPaytable,
	/// UnlockWhyBuy, UnlockBlank and the pay tables' place UnlockPaytables.</summary>
	static void Preview(StdGame g)
	{
		PocketPokerPreviewMode p = Builder.Add<PocketPokerPreviewMode>("UnlockPreview");
		Transform t = p.transform;
		UIPanel panel = Builder.Add<UIPanel>("UnlockPanel", t);
		Builder.Set(p, new
		{
			PreviewPanel = panel, BuyButton = Builder.Button("UnlockBuy", panel.transform), PriceLabel = Builder.Text("UnlockPrice", panel.transform),
			MoreGamesButton = Builder.Button("UnlockMoreGames", t), PayTableHelpButton = g.Play.PayTableHelpButton, paytablePlaceHolder = Builder.Add<PackedSprite>("UnlockPaytables", t),
			unlockGameButton = Std.Toggle("UnlockGame", t, "Off", "On"), aboutGameButton = Std.Toggle("UnlockAboutGame", t, "Off", "On"),
			aboutPaytableButton = Std.Toggle("UnlockAboutPaytable", t, "Off", "On"), whyBuyButton = Std.Toggle("UnlockWhyBuy", t, "Off", "On"), blankButton = Builder.Button("UnlockBlank", t)
		});
	}

	static string Cap(string field) { return char.ToUpper(field[0]) + field.Substring(1); }

	/// <summary>A screen whose fields are buttons, sprites or labels named "{screen}{Field}" (the "Button" and
	/// "Label" endings dropped), all on one object named screen.</summary>
	static T Screen<T>(string screen, params string[] fields) where T : MonoBehaviour
	{
		T c = Builder.Add<T>(screen);
		foreach (string f in fields)
		{
			var fi = typeof(T).GetField(f);
			string name = screen + Cap(f).Replace("Button", "").Replace("Label", "");
			Component part = fi.FieldType == typeof(UIButton) ? Builder.Button(name, c.transform) : fi.FieldType == typeof(SpriteText) ? Builder.Text(name, c.transform)
				: (Component)Builder.Add<PackedSprite>(name, c.transform);
			fi.SetValue(c, part);
		}
		return c;
	}

	/// <summary>"Ads": the club banners (GoldBanner, SilverBanner, RegularBanner, NotLoggedInBanner,
	/// NoInternetBanner), TapToReturn and the blank side button of the zoom.</summary>
	static PocketPokerAdController AdController()
	{
		PocketPokerAdController a = Builder.Add<PocketPokerAdController>("Ads");
		Transform t = a.transform;
		return Builder.Set(a, new
		{
			adPlaceholder = Builder.Add<PackedSprite>("AdPlaceholder", t), goldBanner = Builder.Button("GoldBanner", t), silverBanner = Builder.Button("SilverBanner", t),
			regularBanner = Builder.Button("RegularBanner", t), notLoggedInBanner = Builder.Button("NotLoggedInBanner", t),
			internetlessBanner = Builder.Button("NoInternetBanner", t), TapToReturn = Builder.Button("TapToReturn", t), blankSideButton = Builder.Button("BlankSide", t)
		});
	}

	/// <summary>"SideMenu": MoreGames, Options, CloseMenu, the screen toggles MenuPaytable, MenuCredits, MenuHelp,
	/// MenuAboutVP, MenuPlayerPoints, MenuWhyBuy, VPLogo, Stats, PointsLogin, PointsLoggedIn, PointsLocked, Unlock,
	/// MenuLogOff, the PlayerPoints label, Blank, ResetStatsWindow (ResetStatsYes/No), PointsLockWindow (PointsLockOk).
	/// Without a stop light there is no Stats button and there are two layouts, "iPhoneInterface" for the NoStoplight menu and
	/// "AndroidInterface" (Options in OptionsVisible, the toggles in OptionsHidden) for the Android menu it hands over to.</summary>
	static PocketPokerSideMenuInterface SideMenu(bool stoplight)
	{
		GameObject go = Builder.Obj("SideMenu");
		if (stoplight) return Layout(go.AddComponent<PocketPokerSideMenuInterface>(), go.transform, go.transform, go.transform);
		GameObject phone = Builder.Obj("iPhoneInterface", go.transform), android = Builder.Obj("AndroidInterface", go.transform);
		Transform visible = Builder.Obj("OptionsVisible", android.transform).transform, hidden = Builder.Obj("OptionsHidden", android.transform).transform;
		// The NoStoplight menu (iPhone layout) hands over to the Android one, disabled in the scene, when it wakes.
		var a = Layout(go.AddComponent<PocketPokerAndroidNoStoplightSideMenuInterface>(), android.transform, visible, hidden);
		Builder.Set(a, new { iPhoneInterface = phone, AndroidInterface = android, optionsVisible = visible.gameObject, optionsHidden = hidden.gameObject });
		a.enabled = false;
		return Builder.Set(Layout(go.AddComponent<PocketPokerNoStoplightSideMenuInterface>(), phone.transform, phone.transform, phone.transform), new { iPhoneInterface = phone, AndroidInterface = android });
	}

	// The menu's parts under t, its Options button under o, the toggles under m.
	static T Layout<T>(T menu, Transform t, Transform o, Transform m) where T : PocketPokerSideMenuInterface
	{
		Func<string, GameObject> window = n => { GameObject w = Builder.Obj(n, t); Builder.Text(n + "Text", w.transform, n == "ResetStatsWindow" ? "Reset the stop-light stats?" : "Points are locked"); return w; };
		GameObject reset = window("ResetStatsWindow"), locked = window("PointsLockWindow");
		return Builder.Set(menu, new
		{
			moreGameAndroidButton = Builder.Button("MoreGames", t), optionsAndroidButton = Builder.Button("Options", o), closeButton = Builder.Button("CloseMenu", t),
			paytableButton = Std.Toggle("MenuPaytable", m, "Off", "On"), creditsButton = Std.Toggle("MenuCredits", m, "Off", "On"),
			helpButton = Std.Toggle("MenuHelp", m, "Off", "On"), aboutVPButton = Std.Toggle("MenuAboutVP", m, "Off", "On"),
			playerPointsButton = Std.Toggle("MenuPlayerPoints", m, "Off", "On"), whyBuyButton = Std.Toggle("MenuWhyBuy", m, "Off", "On"),
			vpLogoButton = Builder.Button("VPLogo", m), statsButton = menu.GetType() == typeof(PocketPokerSideMenuInterface) ? Builder.Button("Stats", t) : null,
			pointsLoginPanel = Builder.Button("PointsLogin", t),
			pointsLoggedInButton = Builder.Button("PointsLoggedIn", t), pointsLockedButton = Builder.Button("PointsLocked", t), unlockPanel = Builder.Button("Unlock", t),
			logoffButton = Builder.Button("MenuLogOff", m), playerPoints = Builder.Text("PlayerPoints", t), blankButton = Builder.Button("Blank", t),
			resetStatsWindow = reset, yesButton = Builder.Button("ResetStatsYes", reset.transform), noButton = Builder.Button("ResetStatsNo", reset.transform),
			playerPointsLockWindow = locked, okButton = Builder.Button("PointsLockOk", locked.transform)
		});
	}

	/// <summary>The Pocket parts of the credits and pay-table panel: CreditPanel, CreditAmount, PaytableTitle,
	/// PaytableText, PaytableReturn, PaytableClose.</summary>
	static void Credits(PocketPokerCreditAndPaytableInterface c)
	{
		if (c == null) return;
		Transform t = c.transform;
		Builder.Set(c, new
		{
			CreditPanel = Builder.Add<PackedSprite>("CreditPanel", t), CreditLabel = Builder.Text("CreditAmount", t),
			AboutPaytableTitle = Builder.Text("PaytableTitle", t, "Pay tables"), ABoutPaytableDescription = Builder.Text("PaytableText", t, "Choose the pay table to play."),
			returnToGameButton = Builder.Button("PaytableReturn", t), closeButton = Builder.Button("PaytableClose", t)
		});
	}

	static readonly string[] Badges = { "JB", "BP", "BD", "DW", "DWB", "DB", "DDB", "TDB" };
	static readonly string[][] Names =
	{
		new[] { "Jacks", "Jacks" }, new[] { "Bonus", "BonusPoker" }, new[] { "BonusDeluxe", "BonusDeluxe" }, new[] { "Deuces", "DeucesWild" },
		new[] { "DeucesWildBonus", "DeucesWildBonus" }, new[] { "DoubleBonus", "DoubleBonus" }, new[] { "DoubleDoubleBonus", "DoubleDoubleBonus" },
		new[] { "TripleDoubleBonus", "TripleDoubleBonus" }, new[] { "TripleBonus", "TripleBonus" }
	};

	/// <summary>"AboutGame": about the game / about this pay table (AboutThisGame, AboutThisPaytable) over a
	/// scroll list of text lines (AboutGameList), AboutGameHelp (the help pages), AboutGameSeePays, AboutGameClose;
	/// the about texts are the standard About screen's, the pay-table texts list each family's first table.</summary>
	static void AboutGame(AboutInterfaceBehaviour about)
	{
		PocketPokerAboutGameInterface a = Builder.Add<PocketPokerAboutGameInterface>("AboutGame");
		Transform t = a.transform;
		foreach (string[] n in Names)
		{
			GT type = (GT)Enum.Parse(typeof(GT), n[0]);
			typeof(PocketPokerAboutGameInterface).GetField("about" + n[1]).SetValue(a, typeof(AboutInterfaceBehaviour).GetField(n[0] + "TextAsset").GetValue(about));
			string[] w = Std.Pays[type][0].Split(' ');
			string pays = string.Join("\n", Enumerable.Range(0, (w.Length - 2) / 2).Select(i => w[2 + 2 * i].Replace('_', ' ') + ": " + w[3 + 2 * i]));
			typeof(PocketPokerAboutGameInterface).GetField("paytable" + n[1]).SetValue(a, new TextAsset { name = n[0] + "Pays", text = w[1] + " pays per coin\n" + pays });
		}
		Builder.Set(a, new
		{
			aboutTitle = Builder.Text("AboutGameTitle", t), aboutDescription = Builder.Text("AboutGameDescription", t, "Video poker in your pocket"),
			HelpButton = Builder.Button("AboutGameHelp", t), SeePayButton = Builder.Button("AboutGameSeePays", t),
			aboutThisPaytableButton = Std.Toggle("AboutThisPaytable", t, "Off", "On"), aboutThisGameButton = Std.Toggle("AboutThisGame", t, "Off", "On"),
			aboutPanel = Builder.Add<PackedSprite>("AboutGamePanel", t), gameBadges = Badges.Select(b => Builder.Add<PackedSprite>("Badge_" + b, t)).ToArray(),
			closeButton = Builder.Button("AboutGameClose", t), bodyScrollArea = Builder.Add<UIScrollList>("AboutGameList", t), slider = Builder.Add<UISlider>("AboutGameSlider", t),
			textLine = Line(), textBackground = Builder.Add<SimpleSprite>("AboutGameBackground", t)
		});
	}

	// A line of the about text: a list item showing its text on a label.
	static GameObject Line()
	{
		GameObject line = Std.Prefab("AboutLine", typeof(UIListItem));
		line.GetComponent<UIListItem>().spriteText = Builder.Text("AboutLineText", line.transform);
		return line;
	}

	/// <summary>"LoginScreen": LoginPanel (LoginName and LoginPassword fields with their labels LoginNameText and
	/// LoginPasswordText, LoginButton, LoginCancel, LoginAboutVP, LoginAboutClub, LoginLogo, ForgotPassword, SignUp,
	/// LoginStatus), LogOffPanel (LogOffConfirm, LogOffCancel, LogOffStatus), NoInternetPanel (NoInternetOk).</summary>
	static PocketPokerLoginScreen LoginScreen()
	{
		PocketPokerLoginScreen s = Builder.Add<PocketPokerLoginScreen>("LoginScreen");
		Transform p = Builder.Obj("LoginPanel", s.transform).transform, off = Builder.Obj("LogOffPanel", s.transform).transform, net = Builder.Obj("NoInternetPanel", s.transform).transform;
		UITextField name = Builder.Add<UITextField>("LoginName", p), password = Builder.Add<UITextField>("LoginPassword", p);
		// The screen checks the labels, which show what is typed into the fields.
		name.spriteText = Builder.Text("LoginNameText", name.transform);
		password.spriteText = Builder.Text("LoginPasswordText", password.transform);
		return Builder.Set(s, new
		{
			loginPanel = p.gameObject, userName = name.spriteText, password = password.spriteText, userNameField = name, passwordField = password,
			CancelButton = Builder.Button("LoginCancel", p), aboutVPButton = Builder.Button("LoginAboutVP", p), aboutPlayerClubButton = Builder.Button("LoginAboutClub", p),
			loginStatus = Builder.Text("LoginStatus", p), VPLogoButton = Builder.Button("LoginLogo", p), loginButton = Builder.Button("LoginButton", p),
			forgotPassword = Builder.Button("ForgotPassword", p), signup = Builder.Button("SignUp", p),
			logOffPanel = off.gameObject, logoffButton = Builder.Button("LogOffConfirm", off), logoffCancelButton = Builder.Button("LogOffCancel", off),
			logoffStatus = Builder.Text("LogOffStatus", off), noInternetPanel = net.gameObject, OKButton = Builder.Button("NoInternetOk", net),
			noInternetText = Builder.Text("NoInternetText", net, "No internet connection")
		});
	}
}

public static class PocketScenes
{
	/// <summary>Triple/Five/Ten Play on the phone (iMother's VP 3510): the maximum on every hand; the in-game menu
	/// picks the hand count and family (tabs Hands3/Hands5/Hands10, buttons Jacks3, Bonus3...), each its own scene
	/// "Pocket3510_{Family}_{hands}" (3 hands of Jacks is the root); Jacks is free, the rest open in preview until bought.</summary>
	[Scene("Pocket3510_Root")]
	static void Pocket3510()
	{
		PocketShell s = PocketShell.Build(VP3510Scenes.PhoneBets(VP3510Scenes.Settings(new StdGame
			{ CreditsKey = "Pocket3510_Credits", Product = G.iPhoneVP3510, PlayScreen = typeof(Pocket3510PlayScreen) })), true, GameMenu.Tabs3510("Pocket3510_Root"));
		((Pocket3510PlayScreen)s.Game.Play).gameNameText = Builder.Text("GameName", s.Game.Play.transform, "Triple Five Ten Play").gameObject;
	}

	[Scene("Pocket3510_Jacks_5")] static void J5() { Pocket3510(); } [Scene("Pocket3510_Jacks_10")] static void J10() { Pocket3510(); }
	[Scene("Pocket3510_Bonus_3")] static void B3() { Pocket3510(); } [Scene("Pocket3510_Bonus_5")] static void B5() { Pocket3510(); } [Scene("Pocket3510_Bonus_10")] static void B10() { Pocket3510(); }
	[Scene("Pocket3510_BonusDeluxe_3")] static void BD3() { Pocket3510(); } [Scene("Pocket3510_BonusDeluxe_5")] static void BD5() { Pocket3510(); } [Scene("Pocket3510_BonusDeluxe_10")] static void BD10() { Pocket3510(); }
	[Scene("Pocket3510_DoubleBonus_3")] static void DB3() { Pocket3510(); } [Scene("Pocket3510_DoubleBonus_5")] static void DB5() { Pocket3510(); } [Scene("Pocket3510_DoubleBonus_10")] static void DB10() { Pocket3510(); }
	[Scene("Pocket3510_DoubleDoubleBonus_3")] static void DDB3() { Pocket3510(); } [Scene("Pocket3510_DoubleDoubleBonus_5")] static void DDB5() { Pocket3510(); } [Scene("Pocket3510_DoubleDoubleBonus_10")] static void DDB10() { Pocket3510(); }
	[Scene("Pocket3510_TripleDoubleBonus_3")] static void TDB3() { Pocket3510(); } [Scene("Pocket3510_TripleDoubleBonus_5")] static void TDB5() { Pocket3510(); } [Scene("Pocket3510_TripleDoubleBonus_10")] static void TDB10() { Pocket3510(); }
	[Scene("Pocket3510_Deuces_3")] static void D3() { Pocket3510(); } [Scene("Pocket3510_Deuces_5")] static void D5() { Pocket3510(); } [Scene("Pocket3510_Deuces_10")] static void D10() { Pocket3510(); }
	[Scene("Pocket3510_DeucesWildBonus_3")] static void DWB3() { Pocket3510(); } [Scene("Pocket3510_DeucesWildBonus_5")] static void DWB5() { Pocket3510(); } [Scene("Pocket3510_DeucesWildBonus_10")] static void DWB10() { Pocket3510(); }
	[Scene("Pocket3510_TripleBonus_3")] static void TB3() { Pocket3510(); } [Scene("Pocket3510_TripleBonus_5")] static void TB5() { Pocket3510(); } [Scene("Pocket3510_TripleBonus_10")] static void TB10() { Pocket3510(); }
}
