// What a game scene takes from the way the player reached it. The compilation selector ("SuperStar") is kept while
// it opens a game: that game holds the compilation's credits and pay-table panel (and the selector's blank menu).
// The Android menu ("iMotherAndroid") opens "UltimateX_Root" by the same name as the tablet menu does: from it, the
// scene is the Android phone's (and stays so while its own menu reloads it).
using System;
using UnityEngine;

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

	static string android;

	/// <summary>The Android menu opened scene, or scene reloads itself after it did.</summary>
	public static bool FromAndroidMenu(string scene)
	{
		if (B.Before == "iMotherAndroid") android = scene;
		else if (B.Before != scene) android = null;
		return android == scene;
	}
}
