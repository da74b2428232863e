// Blackjack bonus: "Blackjack_Root", Triple Play (split bet, 5 coins a hand) on the standard builders with a
// Bonus Poker table whose fours of a kind pay more with a black jack (jack of spades or clubs) as the fifth card. BonusManager
// reads the deal and final evaluations; BJ_GameStateController, on "GameStateController", holds and draws a dealt top bonus
// (four aces and a black jack) by itself with the big indicator ("BJBigIndicator" of "BJBonus") and shows a pulsing
// indicator per bonus hand ("Hand{i}/BJHandIndicator"), or "BJAllHandsIndicator" when every hand has the bonus.
using System.Linq;
using UnityEngine;
using GT = PublicConstants.GameType;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class BlackjackScenes
{
	/// <summary>Bonus Poker 8/5 and 7/5 with the black jack fours: aces 400, 2s-4s 160, the rest 100 a coin.</summary>
	public static readonly string[] Pays = Std.Pays[GT.Bonus].Select((s, i) => s.Replace("F1SF" + i, "F1SF1" + i)
		.Replace("FourOfAKind_Aces ", "FourOfAKind_Aces_BJ 400 FourOfAKind_234_BJ 160 FourOfAKind_BJ 100 FourOfAKind_Aces ")).ToArray();

	[Scene("Blackjack_Root")]
	static void Build()
	{
		StdGame g = new StdGame { Family = GT.Bonus, Tables = Pays, CreditsKey = "Blackjack_Credits", Product = G.BlackJack,
			Controller = typeof(BJ_GameStateController), HandUi = typeof(BJ_SplitHandInterfaceBehaviour) }.Build();
		g.Play.MoreGamesButton = Builder.Button("MoreGamesButton", g.Play.transform);
		Builder.Add<BonusManager>("BonusManager");
		BJ_Bonus bj = Builder.Add<BJ_Bonus>("BJBonus");
		bj.bonusBJIndicator = Indicator("BJBigIndicator", bj.transform);
		bj.bugBJIndicator = Indicator("BJAllHandsIndicator", bj.transform);
		foreach (Hand h in g.Dealer.Hands) ((BJ_SplitHandInterfaceBehaviour)h.Interface).bonusIndicator = Indicator("BJHandIndicator", h.transform);
		GameMenu.Build<GameMenuBehaviour>(G.BlackJack, GameMenu.T("Hands3", GameMenu.V("Blackjack3", "Blackjack_Root", true, 3, GT.Bonus)));
		GameMenu.Preview(G.BlackJack, null, g.Play.PayTableHelpButton);
	}

	/// <summary>An indicator sprite, off until the game shows it.</summary>
	static PackedSprite Indicator(string name, Transform parent)
	{
		PackedSprite s = Std.Drawn<PackedSprite>(name, parent);
		s.gameObject.SetActive(false);
		return s;
	}
}
