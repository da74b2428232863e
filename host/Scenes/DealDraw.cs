// Deal Draw (DealDraw_Root): the standard game dealt to every bet hand, with a deal bet beside each draw bet
// (the same bet buttons place both), a deal pay table on each pay-table toggle (bWinOnDeal), the Deal-pays and
// Draw-pays panels, the hold reminder and the see-pays screen with its deal rows. Pocket_DealDraw_Root is the
// phone's: always the maximum on every hand, inside the phone shell.
using System.Linq;
using UnityEngine;
using GT = PublicConstants.GameType;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class DealDrawScenes
{
	// The deal tables (the code holds no deal values): a dealt hand pays less than the draw, from a pair of fives.
	static readonly string[] DealPays =
	{
		"F3SF0 Deal RoyalFlush 250 StraightFlush 50 FourOfAKind_Aces 80 FourOfAKind_234 40 FourOfAKind_5ThruK 25 FullHouse 8 Flush 5 Straight 4 ThreeOfAKind 3 TwoPair 2 JacksOrBetter 1 Pair5ThruT 1",
		"F3SF1 Deal RoyalFlush 250 StraightFlush 50 FourOfAKind_Aces 80 FourOfAKind_234 40 FourOfAKind_5ThruK 25 FullHouse 7 Flush 5 Straight 4 ThreeOfAKind 3 TwoPair 2 JacksOrBetter 1 Pair5ThruT 1",
	};

	[Scene("DealDraw_Root")]
	static void Tablet()
	{
		StdGame g = New(G.DealDraw, "DealDraw_Credits", typeof(DealDrawSplitBetBettingSystem), typeof(PlayScreenInterfaceBehaviour_DealDraw)).Build();
		Parts(g);
		GameMenu.Preview(G.DealDraw, null, g.Play.PayTableHelpButton);
	}

	/// <summary>The phone's: every hand at the maximum deal and draw bets, in the phone shell.</summary>
	[Scene("Pocket_DealDraw_Root")]
	static void Phone()
	{
		StdGame g = New(G.iPhoneDealDraw, "PocketDealDraw_Credits", typeof(PocketDealDrawSplitBettingSystem), typeof(PocketDealDrawPlayInterface));
		PocketShell.Build(g, false, GameMenu.T("Hands3", GameMenu.V("DealDraw3", "Pocket_DealDraw_Root", true, 3, GT.DoubleBonus)));
		Parts(g);
	}

	static StdGame New(G product, string credits, System.Type betting, System.Type play)
	{
		return new StdGame { Hands = 3, Family = GT.DoubleBonus, CreditsKey = credits, Product = product, DealToAllHands = true,
			Betting = betting, Dealing = typeof(DealDraw_DealingSystem), Hand = typeof(DealDrawHand), HandUi = typeof(DealDrawSplitHandInterfaceBehaviour),
			PlayScreen = play, SeePays = null, Audio = typeof(DealDraw_AudioManager), StopLight = typeof(NoStopLightBehaviour) };
	}

	/// <summary>The deal parts of a built game (its SeePays left null): deal tables, panels, reminder, deal
	/// indicators, and the see-pays screen with its deal rows.</summary>
	static void Parts(StdGame g)
	{
		g.State.bWinOnDeal = true;
		var panel = (StandardCreditsAndPaytablesInterfaceBehaviour)g.Panel;
		for (int i = 0; i < panel.PayTableButtons.Length; i++)
			Std.PayTable(panel.PayTableButtons[i].gameObject.AddComponent<DealPayTableBehaviour>(), DealPays[i % DealPays.Length], i == 0);
		foreach (Hand h in g.Dealer.Hands) h.Interface.DealHandIndicatorButton = Builder.Button("DealIndicator", h.transform);

		var play = (PlayScreenInterfaceBehaviour_DealDraw)g.Play;
		Transform p = play.transform;
		play.DealManager = g.Dealer;
		play.HoldReminderImage = Std.Drawn<PackedSprite>("HoldReminder", p);
		play.DealPaysImage = Std.Drawn<PackedSprite>("DealPays", p);
		play.DealPaysBackground = Std.Drawn<PackedSprite>("DealPaysBackground", p);
		play.DealPaysText = Std.Drawn<SpriteText>("DealPaysTotal", p);
		play.DrawPaysImage = Std.Drawn<PackedSprite>("DrawPays", p);
		play.DrawPaysBackground = Std.Drawn<PackedSprite>("DrawPaysBackground", p);
		play.DrawPaysText = Std.Drawn<SpriteText>("DrawPaysTotal", p);
		play.DealContainers = Enumerable.Range(0, 5).Select(i => Container("DealRow" + i, play.DealPaysImage.transform)).ToArray();
		play.DrawContainers = Enumerable.Range(0, 5).Select(i => Container("DrawRow" + i, play.DrawPaysImage.transform)).ToArray();
		// The Bet Max prompt blinks a second on, a second off between hands until every deal and draw bet is at the maximum.
		Builder.Set(Std.Drawn<PackedSprite>("BetMaxPrompt", p).gameObject.AddComponent<OneSecondBlinkBehaviour>(), new { BetSystem = g.Bets, CanWinOnDeals = true });

		var pays = (DealDraw_SeePayTableInterface)Std.SeePays(Std.HandsOf(g.Tables[0]), typeof(DealDraw_SeePayTableInterface));
		Transform sp = pays.SeePayTableInterface.transform;
		pays.DealRows = Std.HandsOf(DealPays[0]).Select(h =>
		{
			SeePayTableRowBehaviour r = Builder.Add<SeePayTableRowBehaviour>("DealRow" + h, sp);
			r.Hand = h;
			r.Labels = Enumerable.Range(1, 5).Select(c => Builder.Text("Deal" + h + "x" + c, r.transform)).ToArray();
			return r;
		}).ToArray();
		pays.DealOverlaySprites = Enumerable.Range(1, 5).Select(c => Builder.Add<PackedSprite>("DealOverlay" + c, sp)).ToArray();
	}

	/// <summary>A panel row: "n x amount" and the hand's name on one line or two.</summary>
	static WinContainer Container(string name, Transform parent)
	{
		WinContainer c = Std.Drawn<WinContainer>(name, parent);
		c.topText_top = Std.Drawn<SpriteText>("Top", c.transform);
		c.topText_bottom = Std.Drawn<SpriteText>("Bottom", c.transform);
		c.topText_center = Std.Drawn<SpriteText>("Name", c.transform);
		c.amountText = Std.Drawn<SpriteText>("Amount", c.transform);
		return c;
	}
}
