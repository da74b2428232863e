// What a game scene takes from the way the player reached it. The compilation selector ("SuperStar") is kept while
// it opens a game: that game holds the compilation's credits and pay-table panel (and the selector's blank menu).
// The phone menus ("iMother", "iMotherAndroid") open some game scenes by the same name as the tablet menu does: from
// them, the scene holds the phone's product, and keeps it while its own menu reloads it or loads a variant. Opened so,
// "UltimateX_Root" is the Android phone's.
using System;
using UnityEngine;
using G = InAppPurchasingBehaviour.GamePurchaseType;

public static class Reached
{
	/// <summary>The compilation selector opened this scene.</summary>
	public static bool FromSelector() { return UnityEngine.Object.FindObjectOfType<CompilationGameMenuBehaviour>() != null; }

	/// <summary>The credits key: the selector's when it opened the scene, else own.</summary>
	public static string Credits(string own)
	{
		CompilationGameMenuBehaviour s = UnityEngine.Object.FindObjectOfType<CompilationGameMenuBehaviour>();
		return s != null ? s.UniqueCreditsVariableName : own;
	}

	/// <summary>The credits and pay-table panel: the compilation's when the selector opened the scene, else own.</summary>
	public static Type Panel(Type own = null)
	{
		return FromSelector() ? typeof(CompilationCreditsAndPaytablesInterfaceBehaviour) : own ?? typeof(StandardCreditsAndPaytablesInterfaceBehaviour);
	}

	static G started = G.None, phoneProduct;   // the game a menu's Play started last; the one a phone menu's Play opened
	static string phone, phoneBefore;   // the scene last opened as the phone's, and the one before it

	/// <summary>Held by the phone menus, which start with nothing played: their Play reports (NewGameStarted) the product of the game it opens.</summary>
	public static void HearPlay()
	{
		started = G.None;
		phone = null;
		Messenger<G>.RemoveListener(MessengerMessageType.NewGameStarted, Started);
		Messenger<G>.AddListener(MessengerMessageType.NewGameStarted, Started);
	}

	static void Started(G game) { started = game; }

	/// <summary>A phone menu's Play opened this scene, or the scene opened so before it (its in-game menu reloads it, or
	/// loads a variant through a loading scene).</summary>
	public static bool FromPhoneMenu()
	{
		string scene = Application.loadedLevelName;
		if (scene == phone && Builder.Before == phoneBefore) return true;   // asked again while it builds
		bool played = (Builder.Before == "iMother" || Builder.Before == "iMotherAndroid") && started.ToString().StartsWith("iPhone");
		if (!played && Builder.Before != phone) return (phone = null) != null;
		if (played) phoneProduct = started;
		started = G.None;
		phone = scene;
		phoneBefore = Builder.Before;
		return true;
	}

	/// <summary>The product of a game scene: own (the tablet's), or when FromPhoneMenu the phone's that the menu sold for it.</summary>
	public static G Product(G own) { return FromPhoneMenu() && phoneProduct.ToString() == "iPhone" + own ? phoneProduct : own; }
}
