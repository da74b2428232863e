// The stop light's parts of a standard game (StdGame calls Build once it has made the StopLight object):
// its panel "StopLightPanel" (the five light sprites, On/Off/toggle/Reset buttons, the purchase cover and
// price, the statistics labels, five mini card backs, and the mini card prefabs of MiniCardManagerBehaviour)
// and "StopLightStats", which rates the holds and keeps the statistics. A NoStopLightBehaviour has none.
using System;
using System.Linq;
using UnityEngine;

public static class StopLightParts
{
	public static StopLightInterfaceBehaviour Build(StdGame g)
	{
		if (g.Light is NoStopLightBehaviour) return null;
		if (g.StopLightStats != null) Builder.Obj("StopLightStats").AddComponent(g.StopLightStats);
		GameObject go = Builder.Obj("StopLightPanel");
		var ui = (StopLightInterfaceBehaviour)go.AddComponent(g.StopLightUi ?? typeof(StopLightInterfaceBehaviour));
		MiniCardManagerBehaviour minis = go.AddComponent<MiniCardManagerBehaviour>();
		foreach (var f in typeof(MiniCardManagerBehaviour).GetFields().Where(f => f.FieldType == typeof(UnityEngine.Object)))
			f.SetValue(minis, Std.Prefab("Mini" + f.Name, typeof(PackedSprite)));
		Transform p = go.transform;
		ui.GameMode = g.Family;
		ui.GameType = g.Product;
		ui.StopLightOn = Builder.Add<PackedSprite>("LightOn", p);
		ui.StopLightOff = Builder.Add<PackedSprite>("LightOff", p);
		ui.StopLightGreen = Builder.Add<PackedSprite>("LightGreen", p);
		ui.StopLightYellow = Builder.Add<PackedSprite>("LightYellow", p);
		ui.StopLightRed = Builder.Add<PackedSprite>("LightRed", p);
		ui.OnButton = Std.Toggle("LightOnButton", p, "Off", "On");
		ui.OnButton.defaultState = 1;
		ui.OffButton = Std.Toggle("LightOffButton", p, "Off", "On");
		ui.OnButton.scriptWithMethodToInvoke = ui.OffButton.scriptWithMethodToInvoke = ui;
		ui.OnButton.methodToInvoke = "OnButtonClicked";
		ui.OffButton.methodToInvoke = "OffButtonClicked";
		ui.ActiveToggleButton = Builder.Button("LightToggleButton", p);
		ui.ResetButton = Builder.Button("LightResetButton", p, ui, "ResetButtonClicked");
		ui.Cover = Builder.Button("LightCover", p);
		ui.PriceLabel = Builder.Text("LightPrice", p);
		ui.TotalHandsLabel = Builder.Text("LightHandsPlayed", p, "0");
		ui.PlayedCorrectlyLabel = Builder.Text("LightHandsCorrect", p, "0");
		ui.PercentCorrectLabel = Builder.Text("LightPercent", p, "0");
		ui.GameTypeLabel = Builder.Text("LightGameType", p);
		ui.GameTypeLabels = new[] { ui.GameTypeLabel };
		ui.MiniBacks = Enumerable.Range(0, 5).Select(i => Builder.Button("MiniBack" + i, p)).ToArray();
		g.Light.Interface = ui;
		var phone = ui as iPhoneStopLightInterfaceBehaviour;
		if (phone != null)
			// The phone's panel (its listener is the scene's): the logo, Purchase Now (unlocks through the listener while
			// locked), the prompt, the backgrounds and its More Games button; it turns the light on when it wakes.
			Builder.Set(phone, new
			{
				logo = Builder.Button("LightLogo", p), purchaseNow = Builder.Button("LightPurchaseNow", p), prompText = Builder.Text("LightPrompt", p),
				background = Builder.Add<PackedSprite>("LightBackground", p), backgroundSmall = Builder.Add<PackedSprite>("LightBackgroundSmall", p),
				MoreGamesButton = Builder.Button("LightMoreGames", p), stoplightBehaviour = g.Light
			});
		return ui;
	}
}
