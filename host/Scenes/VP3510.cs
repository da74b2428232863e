// Triple/Five/Ten Play: the tablet scene (Bet One / Bet All Hands / Bet Max) and the phone scene (always the
// maximum on every hand), each with its in-game menu (a tab per hand count, a variant per family). A variant scene
// "3510_{Family}_{hands}" / "iPhone3510_{Family}_{hands}" is the same game for that family and hand count; the
// root scenes play 3 hands of Jacks.
using System;
using UnityEngine;
using GT = PublicConstants.GameType;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class VP3510Scenes
{
	/// <summary>g (or a new game) with the family and hand count the loaded scene's name gives ("3510_Bonus_5"), else
	/// SceneSettingsBehaviour's for an all-in-one scene (allInOne: its menu chose them), else 3 hands of Jacks.</summary>
	public static StdGame Settings(StdGame g = null, bool allInOne = false)
	{
		string[] w = Application.loadedLevelName.Split('_');
		bool variant = w.Length == 3 && w[1] != "Root";
		g = g ?? new StdGame();
		g.Family = variant ? (GT)Enum.Parse(typeof(GT), w[1]) : allInOne ? SceneSettingsBehaviour.GetGameType() : GT.Jacks;
		g.Hands = variant ? int.Parse(w[2]) : allInOne ? SceneSettingsBehaviour.GetHandCount() : 3;
		return g;
	}

	[Scene("3510_Root")]
	static void Tablet()
	{
		// The tablet's play screen has the between-hands prompts and the game's name from its pay table (CoreGameModeScript).
		StdGame g = Settings(new StdGame { Prompts = true, GameMode = typeof(CoreGameModeScript) }).Build();
		g.Play.MoreGamesButton = Builder.Button("MoreGamesButton", g.Play.transform);
		GameMenu.Vp3510<MenuBehaviour3510>(G.VP3510, "3510_Root");
		GameMenu.Preview(G.VP3510, null, g.Play.PayTableHelpButton);
	}

	[Scene("iPhone3510_Root")]
	static void Phone()
	{
		StdGame g = PhoneBets(Settings(new StdGame { CreditsKey = "iPhoneVP3510_Credits", Product = G.iPhoneVP3510,
			PlayScreen = typeof(iPhone3510PlayScreenInterfaceBehaviour), Credits = typeof(iPhone3510PaytableInterface),
			SeePays = typeof(iPhoneSeePayTableInterfaceBehaviour), Help = typeof(iPhoneHelpScreen), StopLightUi = typeof(iPhoneStopLightInterfaceBehaviour) })).Build();
		Iphone3510Listener listener = Builder.Add<Iphone3510Listener>("Listener");
		var play = (iPhone3510PlayScreenInterfaceBehaviour)g.Play;
		var pays = (iPhone3510PaytableInterface)g.Panel;
		play.listener = listener;
		play.paytable = pays;
		play.BigMoreGamesButton = Builder.Button("MoreGamesButton", play.transform);
		PhonePanel(pays, listener);
		// The phone's help pages and stop light panel answer to the listener; unpaid, the banner (PadAdsBehaviour) moves the
		// win labels and, the panel being ad friendly, each dealt card (PadGameScreenBehaviour) as it shows and hides.
		((iPhoneHelpScreen)g.HelpScreen).listener = listener;
		((iPhoneStopLightInterfaceBehaviour)g.Light.Interface).listener = listener;
		pays.bAdFriendly = true;
		Builder.Add<PadAdsBehaviour>("PadAds");
		GameMenu.Vp3510<AndroidGameMenuBehaviour>(G.iPhoneVP3510, "iPhone3510_Root");
		GameMenu.Preview<iPhonePreviewScript>(G.iPhoneVP3510, null, g.Play.PayTableHelpButton);
	}

	/// <summary>g with the phone's betting, the maximum on every hand (iPhoneComplexBettingSystem and its interface), and its pick screen.</summary>
	public static StdGame PhoneBets(StdGame g)
	{
		g.Betting = typeof(iPhoneComplexBettingSystem);
		g.BettingUi = typeof(Iphone3510BettingSystemInterfaceBehaviour);
		g.Pick = typeof(iPhone3510PickScreenBehaviour);
		return g;
	}

	/// <summary>The phone's pay-table bar (iPhone3510PaytableInterface and its subclasses) with its listener: CreditsButton,
	/// OptionsButton, CloseButton (hidden), CreditsButtonAds, OptionsButtonAds, SeePaysHelpButton, InvisibleButton, MenuBackground.</summary>
	public static void PhonePanel(iPhone3510PaytableInterface pays, Iphone3510Listener listener)
	{
		pays.listener = listener;
		Transform p = pays.transform;
		pays.CreditsButton = Builder.Button("CreditsButton", p);
		pays.OptionsButton = Builder.Button("OptionsButton", p);
		pays.CloseButton = Builder.Button("CloseButton", p);
		pays.CloseButton.Hide(true);
		pays.CreditsButtonAds = Builder.Button("CreditsButtonAds", p);
		pays.OptionsButtonAds = Builder.Button("OptionsButtonAds", p);
		pays.SeePaysHelpButton = Builder.Button("SeePaysHelpButton", p);
		pays.invisibleButton = Builder.Button("InvisibleButton", p);
		pays.background = Builder.Add<PackedSprite>("MenuBackground", p);
	}

	// The menu's variants: a scene per family and hand count (3 hands of Jacks is the root).
	[Scene("3510_Jacks_5")] static void J5() { Tablet(); }
	[Scene("3510_Jacks_10")] static void J10() { Tablet(); }
	[Scene("3510_Bonus_3")] static void B3() { Tablet(); }
	[Scene("3510_Bonus_5")] static void B5() { Tablet(); }
	[Scene("3510_Bonus_10")] static void B10() { Tablet(); }
	[Scene("3510_BonusDeluxe_3")] static void BD3() { Tablet(); }
	[Scene("3510_BonusDeluxe_5")] static void BD5() { Tablet(); }
	[Scene("3510_BonusDeluxe_10")] static void BD10() { Tablet(); }
	[Scene("3510_DoubleBonus_3")] static void DB3() { Tablet(); }
	[Scene("3510_DoubleBonus_5")] static void DB5() { Tablet(); }
	[Scene("3510_DoubleBonus_10")] static void DB10() { Tablet(); }
	[Scene("3510_DoubleDoubleBonus_3")] static void DDB3() { Tablet(); }
	[Scene("3510_DoubleDoubleBonus_5")] static void DDB5() { Tablet(); }
	[Scene("3510_DoubleDoubleBonus_10")] static void DDB10() { Tablet(); }
	[Scene("3510_TripleDoubleBonus_3")] static void TDB3() { Tablet(); }
	[Scene("3510_TripleDoubleBonus_5")] static void TDB5() { Tablet(); }
	[Scene("3510_TripleDoubleBonus_10")] static void TDB10() { Tablet(); }
	[Scene("3510_Deuces_3")] static void D3() { Tablet(); }
	[Scene("3510_Deuces_5")] static void D5() { Tablet(); }
	[Scene("3510_Deuces_10")] static void D10() { Tablet(); }
	[Scene("3510_DeucesWildBonus_3")] static void DWB3() { Tablet(); }
	[Scene("3510_DeucesWildBonus_5")] static void DWB5() { Tablet(); }
	[Scene("3510_DeucesWildBonus_10")] static void DWB10() { Tablet(); }
	[Scene("3510_TripleBonus_3")] static void TB3() { Tablet(); }
	[Scene("3510_TripleBonus_5")] static void TB5() { Tablet(); }
	[Scene("3510_TripleBonus_10")] static void TB10() { Tablet(); }
	[Scene("iPhone3510_Jacks_5")] static void PJ5() { Phone(); }
	[Scene("iPhone3510_Jacks_10")] static void PJ10() { Phone(); }
	[Scene("iPhone3510_Bonus_3")] static void PB3() { Phone(); }
	[Scene("iPhone3510_Bonus_5")] static void PB5() { Phone(); }
	[Scene("iPhone3510_Bonus_10")] static void PB10() { Phone(); }
	[Scene("iPhone3510_BonusDeluxe_3")] static void PBD3() { Phone(); }
	[Scene("iPhone3510_BonusDeluxe_5")] static void PBD5() { Phone(); }
	[Scene("iPhone3510_BonusDeluxe_10")] static void PBD10() { Phone(); }
	[Scene("iPhone3510_DoubleBonus_3")] static void PDB3() { Phone(); }
	[Scene("iPhone3510_DoubleBonus_5")] static void PDB5() { Phone(); }
	[Scene("iPhone3510_DoubleBonus_10")] static void PDB10() { Phone(); }
	[Scene("iPhone3510_DoubleDoubleBonus_3")] static void PDDB3() { Phone(); }
	[Scene("iPhone3510_DoubleDoubleBonus_5")] static void PDDB5() { Phone(); }
	[Scene("iPhone3510_DoubleDoubleBonus_10")] static void PDDB10() { Phone(); }
	[Scene("iPhone3510_TripleDoubleBonus_3")] static void PTDB3() { Phone(); }
	[Scene("iPhone3510_TripleDoubleBonus_5")] static void PTDB5() { Phone(); }
	[Scene("iPhone3510_TripleDoubleBonus_10")] static void PTDB10() { Phone(); }
	[Scene("iPhone3510_Deuces_3")] static void PD3() { Phone(); }
	[Scene("iPhone3510_Deuces_5")] static void PD5() { Phone(); }
	[Scene("iPhone3510_Deuces_10")] static void PD10() { Phone(); }
	[Scene("iPhone3510_DeucesWildBonus_3")] static void PDWB3() { Phone(); }
	[Scene("iPhone3510_DeucesWildBonus_5")] static void PDWB5() { Phone(); }
	[Scene("iPhone3510_DeucesWildBonus_10")] static void PDWB10() { Phone(); }
	[Scene("iPhone3510_TripleBonus_3")] static void PTB3() { Phone(); }
	[Scene("iPhone3510_TripleBonus_5")] static void PTB5() { Phone(); }
	[Scene("iPhone3510_TripleBonus_10")] static void PTB10() { Phone(); }
}
