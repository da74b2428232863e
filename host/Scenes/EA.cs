// Extra Action: "EA_Root", three hands of Bonus Poker with split bets on the standard builders. Once the
// last hand is at five coins, each further bet press buys a bonus stage (20, 40 or 60 credits; Bet Max buys the
// last) that opens 4, 8 or 12 of the twelve mini hands "Mini0".."Mini11" (two banks of six). They take the dealt
// aces and the held cards of hand 0, draw after the main hands and are paid from their own table (Jacks or Better
// 9/6, "BonusPayTable").
using System.Linq;
using UnityEngine;
using GT = PublicConstants.GameType;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class EAScenes
{
	[Scene("EA_Root")]
	static void Build()
	{
		StdGame g = new StdGame { Family = GT.Bonus, CreditsKey = "EA_Credits", Product = G.ExtraAction, GameState = typeof(EA_GameStateManager),
			Controller = typeof(GameStateController), Audio = null, Betting = typeof(EA_BettingSystem), Dealing = typeof(EA_DealingSystem),
			Deck = typeof(EA_DealingSystemInterface), Hand = typeof(EA_Hand), HandUi = typeof(EA_HandInterfaceBehaviour), PlayScreen = typeof(EA_PlayScreen),
			StopLight = typeof(NoStopLightBehaviour) }.Build();
		var audio = Std.Audio(typeof(EA_AudioManager));
		foreach (var f in typeof(EA_AudioManager).GetFields().Where(f => f.FieldType == typeof(AudioClip) && f.GetValue(audio) == null))
			f.SetValue(audio, new AudioClip { name = f.Name, length = 1f });
		((EA_BettingSystem)g.Bets).bonusAmounts = new[] { 20, 40, 60 };
		var play = (EA_PlayScreen)g.Play;
		play.miniHands = Enumerable.Range(0, 12).Select(m =>
		{
			Hand h = Std.Hand(g.Hands + m, typeof(EA_Hand), null, play.transform);
			h.name = "Mini" + m;
			return h;
		}).ToArray();
		var d = (EA_DealingSystem)g.Dealer;
		d.playScreen = play;
		d.bonusPayTable = Std.PayTable(Builder.Add<DrawPayTableBehaviour>("BonusPayTable"), Std.Pays[GT.Jacks][0]);
		Std.Drawn<EA_BetPrompt>("BetPrompt", play.transform);
		Builder.Add<EA_BonusManager>("BonusManager");
		play.MoreGamesButton = Builder.Button("MoreGamesButton", play.transform);
		GameMenu.Build<GameMenuBehaviour>(G.ExtraAction, GameMenu.T("Games", GameMenu.V("ExtraAction", "EA_Root", true, 3, GT.Bonus)));
		GameMenu.Preview(G.ExtraAction, null, play.PayTableHelpButton);
	}
}
