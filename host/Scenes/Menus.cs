// The menus of games: the phone menu "iMother" (iPhoneNewMotherApp), the tablet menu "Mother"
// (MotherAppMenu), the Android menu "iMotherAndroid" (iPhoneMotherAppMenu), the compilation selector
// "SuperStar" (CompilationGameMenuBehaviour) and the loading scenes (LoadingScreenScene). Each menu lists
// the games its PlayGame loads a scene for.
using System.Linq;
using UnityEngine;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class MenuScenes
{
	static readonly G[] MotherGames = { G.VP3510, G.VPSpin, G.UltimateX, G.DealDraw, G.SuperTriplePlay, G.TripleSpin, G.SpinFever,
		G.WheelPoker, G.VP100Draw, G.QuickQuads, G.QuickQuads100, G.Ultimate4K, G.STP3510, G.DoubleSTP, G.BuildAWheel, G.Combo25,
		G.STP100, G.Keno, G.ExtraDrawFrenzy, G.BlackJack, G.SingleHand, G.ExtraAction };
	// The first three in the order of NewMotherApp's old "LastGamePlayed" numbers (0 VP3510, 1 Spin, 2 STP3510).
	static readonly G[] PhoneGames = { G.iPhoneVP3510, G.iPhoneSpin, G.iPhoneSTP3510, G.iPhoneUltimateX, G.iPhoneDealDraw,
		G.iPhoneSuperTriplePlay, G.iPhoneTripleSpin, G.iPhoneSpinFever, G.iPhoneWheelPoker, G.iPhoneQuickQuads, G.iPhoneUltimate4K,
		G.iPhoneDoubleSTP, G.iPhoneBuildAWheel, G.iPhoneExtraDrawFrenzy, G.iPhoneBlackJack, G.iPhoneKeno, G.iPhoneSingleHand, G.iPhoneExtraAction };

	// The tablet menu holds the players' club panel of Login.cs (the phone menus have their own club login).
	[Scene("Mother")]
	static void Mother()
	{
		// The tablet's game list picks up finger swipes on each game button (K_UIButtonSwipe).
		foreach (UIButton b in MotherMenu<MotherAppMenu>(MotherGames).GameButtons) b.gameObject.AddComponent<K_UIButtonSwipe>();
		Club.Panel();
	}

	[Scene("iMotherAndroid")]
	static void MotherAndroid()
	{
		iPhoneMotherAppMenu menu = MotherMenu<iPhoneMotherAppMenu>(PhoneGames);
		Reached.HearPlay();
		menu.ButtonList = Builder.Add<UIScrollList>("GameList");
		foreach (UIButton b in menu.GameButtons) menu.ButtonList.AddItem((UIListItem)b);
		// The Android app's TapIt banner (placeholder zone IDs, as the game's other ad settings hold); the in-game menus' back key hides it.
		Builder.Set(Builder.Add<TapItAndroidPlugin>("TapIt"), new { m_bannerZoneID = "YOUR_BANNER_ZONE_ID", m_promptZoneID = "YOUR_PROMPT_ZONE_ID",
			m_interstitialZoneID = "YOUR_INTERSTITIAL_ZONE_ID", m_bannerAlignment = TapItAndroidPlugin.AdAlignment.Bottom,
			m_bannerAdSize = TapItAndroidPlugin.BannerAdSize.Size_320x50 });
	}

	// A game button and a description page per game; a page shows its Play and, while locked, Buy and the price.
	static T MotherMenu<T>(G[] games) where T : MotherAppMenu
	{
		Std.Audio();
		GameObject root = Builder.Obj("MotherMenu");
		T menu = root.AddComponent<T>();
		Transform t = root.transform;
		menu.GameButtons = games.Select(g => (UIButton)Builder.Add<UIListItem>(g + "Button", t)).ToArray();
		menu.GameDescriptionPanels = games.Select(g =>
		{
			GameObject page = Builder.Obj(g + "Page", t);
			page.SetActive(false);
			Builder.Text("Title", page.transform, g.ToString());
			return Builder.Set(page.AddComponent<MotherAppMenuPanel>(), new
			{
				Panel = page.AddComponent<UIPanel>(),
				GameType = g,
				PlayButton = Builder.Button("Play", page.transform),
				BuyButton = Builder.Button("Buy", page.transform),
				FeatureBullets = new[] { Builder.Add<PackedSprite>("Bullet", page.transform) },
				Features = new[] { Builder.Text("Feature", page.transform, "All the variants, the Pick and Training features") },
				BuyText = new[] { Builder.Text("BuyText", page.transform, "Unlock the full game") },
				BuyCaption = Builder.Text("Price", page.transform)
			});
		}).ToArray();
		Builder.Set(menu, new
		{
			LeftButton = Builder.Button("Left", t), RightButton = Builder.Button("Right", t), VPButton = Builder.Button("PoweredByVP", t),
			RetrievePurchasesButton = Builder.Button("RetrievePurchases", t), TabNumberLabel = Builder.Text("PageNumber", t)
		});
		return menu;
	}

	[Scene("iMother")]
	static void PhoneMother()
	{
		Std.Audio();
		Reached.HearPlay();
		// The tiles wake before the menu, which lists them in its Awake.
		UIScrollList scroller = Builder.Add<UIScrollList>("Games");
		NewMotherAppMiniButton[] tiles = PhoneGames.Select(g =>
		{
			GameObject tile = Builder.Obj(g + "Tile", scroller.transform);
			tile.AddComponent<UIListItemContainer>();
			tile.AddComponent<UIButton>();
			return Builder.Set(tile.AddComponent<NewMotherAppMiniButton>(), new
			{
				Game = g, Title = g.ToString().Substring(6), Description = "Video poker: " + g.ToString().Substring(6),
				HasStoplight = g != G.iPhoneBlackJack && g != G.iPhoneKeno, bNew = g == G.iPhoneExtraAction,
				Sprite = Builder.Button(g + "Play", tile.transform)
			});
		}).ToArray();
		GameObject panels = Builder.Obj("Panels");
		UIPanel main = Builder.Add<UIPanel>("MotherPanel", panels.transform), login = Builder.Add<UIPanel>("LoginPanel", panels.transform);
		login.gameObject.SetActive(false);
		Transform m = main.transform, l = login.transform;
		UIButton buy = Builder.Button("Buy", m);
		buy.spriteText = Builder.Text("BuyPrice", buy.transform);
		UITextField user = Builder.Add<UITextField>("Username", l), password = Builder.Add<UITextField>("Password", l);
		// The login panel's own camera, held at the phone's 3:2 aspect.
		GameObject loginCamera = Builder.Obj("LoginCamera", panels.transform);
		Builder.Set(loginCamera.AddComponent<ForceCameraAspect>(), new { LoginCamera = loginCamera.AddComponent<Camera>() });
		Builder.Set(Builder.Obj("PhoneMenu").AddComponent<iPhoneNewMotherApp>(), new
		{
			Scroller = scroller, MiniButtons = tiles, PanelManager = panels.AddComponent<UIPanelManager>(), MotherPanel = main, LoginPanel = login,
			LeftButton = Builder.Button("Left", m), RightButton = Builder.Button("Right", m), RetrievePurchasesButton = Builder.Button("RetrievePurchases", m),
			PlayButton = Builder.Button("Play", m), BuyButton = buy, BuyLabel1 = Builder.Text("BuyLabel", m, "BUY NOW"), BuyLabel2 = Builder.Text("BuyLabel2", m, "all variations"),
			VPButton = Builder.Button("PoweredByVP", m), soundButton = Builder.Set(Builder.Add<UIStateToggleBtn>("Sound", m), new { states = new[] { "On", "Off" } }),
			TitleLabel = Builder.Text("Title", m), DescriptionLabel = Builder.Text("Description", m), DescriptionLabel2 = Builder.Text("BuyDescription", m),
			NewSprite = Builder.Add<PackedSprite>("New", m), TotalGamesLabel = Builder.Text("TotalGames", m), CurrentGameLabel = Builder.Text("CurrentGame", m),
			LoginBanner = Builder.Button("LoginBanner", m), LoggedInBanner = Builder.Button("LoggedInBanner", m), UsernameLabel = Builder.Text("LoggedInName", m),
			NoNetBanner = Builder.Button("NoNetwork", m), AboutVideoPokerButton = Builder.Button("AboutVideoPoker", m),
			UsernameTextfield = user, PasswordTextfield = password, UsernameButton = Builder.Button("UsernameButton", l), PasswordButton = Builder.Button("PasswordButton", l),
			LoginButton = Builder.Button("Login", l), CancelButton = Builder.Button("Cancel", l), ForgotPasswordButton = Builder.Button("ForgotPassword", l),
			signupButton = Builder.Button("SignUp", l), LoginVPLogoButton = Builder.Button("ClubLogo", l), AboutPlayerClubButton = Builder.Button("AboutPlayerClub", l),
			LoginStatusLabel = Builder.Text("LoginStatus", l)
		});
	}

	// The compilation's boot: the kept objects, then the selector.
	[Scene("SuperStarInit")] static void SuperStarInit() { InitSceneBuilder.Build("SuperStar"); }

	// The compilation selector: a tab per family of games, a button per game scene (each holds a
	// BlankGameMenuBehaviour, which brings the player back here).
	[Scene("SuperStar")]
	static void SuperStar()
	{
		Std.Audio();
		GameObject root = Builder.Obj("SuperStar");
		CompilationGameMenuBehaviour menu = root.AddComponent<CompilationGameMenuBehaviour>();
		Transform t = root.transform;
		menu.creditText = Builder.Text("Cash", t);
		menu.returnToGameButton = Builder.Button("ReturnToGame", t);
		// Tab, then "button scene" pairs: a game's 3, 5 and 10 hands.
		string[][] tabs = { new[] { "Aces", "UltimateAces3 UltimateAces_Root", "UltimateAces5 UltimateAces_Jacks_5", "UltimateAces10 UltimateAces_Jacks_10" },
			new[] { "Bonus", "HyperBonus HyperBonus_Root" }, new[] { "Frenzy", "ExtraDrawFrenzy EDF_Root" } };
		menu.Tabs = tabs.Select((tab, i) =>
		{
			GameObject panel = Builder.Obj(tab[0], t);
			panel.AddComponent<UIPanel>();
			GameMenuTab gt = panel.AddComponent<GameMenuTab>();
			gt.TabButton = Std.Toggle(tab[0] + "Tab", t, "Active", "Inactive");
			gt.TabButton.defaultState = i == 0 ? 0 : 1;
			// The tab's button with its "on" and "off" captions (GameMenuTabButton), shown as the tab is chosen.
			gt.TabButton2 = Builder.Set(gt.TabButton.gameObject.AddComponent<GameMenuTabButton>(), new
				{ Button = gt.TabButton, OnLabel = Builder.Text(tab[0] + "On", gt.TabButton.transform, tab[0]), OffLabel = Builder.Text(tab[0] + "Off", gt.TabButton.transform, tab[0]) });
			gt.Buttons = tab.Skip(1).Select(b => Builder.Set(Std.Toggle(b.Split(' ')[0], panel.transform, "Active", "Inactive").gameObject.AddComponent<GameMenuButton>(),
				new { SceneToLoad = b.Split(' ')[1] })).ToArray();
			return gt;
		}).ToArray();
	}

	[Scene("LoadingScreen")] static void Loading() { LoadingScene(); }
	[Scene("iLoadingScreen")] static void PhoneLoading() { LoadingScene(); }
	[Scene("iLoadingScreenAndroid")] static void AndroidLoading() { LoadingScene(); }
	[Scene("HyperBonus_Loading")] static void HyperBonusLoading() { LoadingScene(); }
	[Scene("UltimateAces_Loading")] static void UltimateAcesLoading() { LoadingScene(); }

	// A second later LoadingScreenScene tells the kept LoadingScreen to load the scene it was given. Between a scene
	// that a phone menu opened and its variant, it passes the phone's product on (Reached).
	static void LoadingScene()
	{
		Reached.FromPhoneMenu();
		GameObject go = Builder.Obj("Loading");
		Builder.Text("LoadingLabel", go.transform, "Loading...");
		go.AddComponent<LoadingScreenScene>();
	}
}
