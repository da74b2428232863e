// Single hand: one hand, Bet One up to five coins then a bonus coin, Bet Max, the small pay table beside the
// hand (its red column follows the bet, its winning row blinks) and the single-hand see-pays screen. The
// tablet scene "SH_Root" carries the stop light; "Pocket_SH_Root" is the phone's, in the phone shell, always
// at the maximum. The family is Jacks or Better. The bonus coin is staked and shown
// ("5+1"); the pay tables pay on the five coins (IgnoreBonusInPayTables). Bet One places the bonus coin by
// itself (BonusBetCanBeAppliedSeparately); otherwise it calls SetInitialBet, which on the tablet starts the
// bet again at one coin and on the phone (PocketPokerSingleHandBettingSystem) bets the maximum and the coin.
using System;
using System.Linq;
using UnityEngine;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class SingleHandScenes
{
	static StdGame Game(string credits, G product)
	{
		return new StdGame
		{
			Hands = 1, CreditsKey = credits, BonusBet = 1, Product = product,
			Betting = typeof(SH_SplitBetBettingSystem), BettingUi = typeof(SH_SplitBettingSystemInterfaceBehaviour), Dealing = typeof(SH_DealingSystem),
			HandUi = typeof(SH_SplitHandInterfaceBehaviour), PlayScreen = typeof(SH_PlayScreenInterfaceBehaviour), SeePays = null, HandGuides = null
		};
	}

	[Scene("SH_Root")]
	static void Tablet()
	{
		StdGame g = Game("SH_Credits", G.SingleHand).Build();
		Parts(g, typeof(SH_LittleSeePayTableInterface_StopLight));
		GameMenu.Preview(G.SingleHand, null, g.Play.PayTableHelpButton);
	}

	[Scene("Pocket_SH_Root")]
	static void Phone()
	{
		StdGame g = Game("Pocket_SH_Credits", G.iPhoneSingleHand);
		g.Betting = typeof(PocketPokerSingleHandBettingSystem);
		g.PlayScreen = typeof(PocketSingleHandPlayInterface);
		PocketShell.Build(g);
		Parts(g, typeof(SH_LittleSeePayTableInterfaceBehaviour));
	}

	static AudioClip[] Clips(string name, int n) { return Enumerable.Range(1, n).Select(i => new AudioClip { name = name + i, length = 1f }).ToArray(); }

	static void Parts(StdGame g, Type little)
	{
		var bets = (SH_SplitBetBettingSystem)g.Bets;
		bets.betSounds = Clips("bet", 6);
		bets.IgnoreBonusInPayTables = true;
		bets.BonusBetCanBeAppliedSeparately = true;
		bets.bDisplayTotalBetSeparately = true;
		var betsUi = (SH_SplitBettingSystemInterfaceBehaviour)g.BetsUi;
		betsUi.BetOneButton = Builder.Button("BetOneButton", betsUi.transform);
		betsUi.BetMaxButton = Builder.Button("BetMaxButton", betsUi.transform);
		var hand = (SH_SplitHandInterfaceBehaviour)g.Dealer.Hands[0].Interface;
		hand.h = g.Dealer.Hands[0];
		// The Win and Result labels are on the indicator, whose object the interface switches off and on.
		hand.WinIndicatorLabel.transform.parent = hand.HandIndicatorLabel.transform.parent = hand.HandIndicatorButton.transform;
		hand.drawSounds = Clips("draw", 2);
		var play = (SH_PlayScreenInterfaceBehaviour)g.Play;
		play.dealButtonSound = Clips("dealbutton", 1)[0];
		play.dealCardsSound = Clips("dealcards", 1)[0];
		play.gameMode = g.Family;

		var l = (SH_LittleSeePayTableInterfaceBehaviour)Builder.Obj("LittlePayTable").AddComponent(little);
		Std.Templates(l, "Little", l.transform).SeePayTableInterface = l.gameObject;
		Std.CloningSeePays<SH_SeePayTableInterfaceBehaviour>().Super.SetActive(false);
	}
}
