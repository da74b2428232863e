// What every test starts from: a new player at a scene, as a new start of the program: the game's static
// values as they were before anything ran, and its own PlayerPrefs file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	/// <summary>A new player at the scene, with the kept values wiped, or kept when keepPrefs is set.</summary>
	public static void Start(string scene, bool keepPrefs = false)
	{
		PlayerPrefs.FilePath = Path.Combine(AppContext.BaseDirectory, "test-prefs.json");
		if (!keepPrefs) PlayerPrefs.DeleteAll();
		Player.Reset();
		UnityEngine.Random.seed = 1;
		FreshStatics();
		Shell.Start(scene);
	}

	static List<KeyValuePair<FieldInfo, object>> fresh;

	/// <summary>Puts back the game's static fields as its class constructors left them (collections copied).</summary>
	static void FreshStatics()
	{
		if (fresh == null)
		{
			fresh = new List<KeyValuePair<FieldInfo, object>>();
			foreach (Type t in typeof(Hand).Assembly.GetTypes())
			{
				if (t.ContainsGenericParameters || t == typeof(MessengerInternal)) continue;
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) fresh.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
			}
		}
		foreach (var f in fresh) f.Key.SetValue(null, Copy(f.Value));
	}

	static object Copy(object v)
	{
		if (v is Array || v is ArrayList || v is Hashtable) return ((ICloneable)v).Clone();
		if (v is IEnumerable && !(v is string) && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), v);
		return v;
	}

	public static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>Start, time stepped by wait (the scene's first frames), then the first deal picked when cards are given.</summary>
	public static void Open(string scene, float wait = 0.2f, bool keepPrefs = false, params string[] cards)
	{
		Start(scene, keepPrefs);
		Shell.Wait(wait);
		if (cards.Length == 0) return;
		Buy();
		Pick(cards);
	}

	/// <summary>Buys the scene's game as a player does, the billing stand-in made to sell it by the test's own call: the
	/// in-game menu (More Games) asks the store again (Retrieve Purchases) and its buy button buys, or, in a scene with no
	/// in-game menu, the menu's page of the game does (the tablet menu's "Mother", or the phone menu's "iMother", which
	/// opens at the last game played, for a phone product); then the game is opened again, with the features kept for buyers (Pick).</summary>
	public static void Buy()
	{
		GameMenuBehaviour m = Find<GameMenuBehaviour>();
		var game = m != null ? m.GameType : Find<PlayScreenInterfaceBehaviour>().gameType;
		string scene = Application.loadedLevelName;
		bool phone = game.ToString().StartsWith("iPhone");
		GoogleIAB.TestAddSellableSku("unlock." + game.ToString().ToLowerInvariant(), "$1.99");
		try
		{
			if (m == null) { Shell.Load(phone ? "iMother" : "Mother"); Shell.Wait(0.2f); if (!phone) Tap(game + "Button"); Tap("RetrievePurchases", "Buy"); }
			else { Tap("MoreGamesButton"); Shell.Wait(0.6f); Tap("RetrievePurchases", "BuyGame"); }
		}
		finally { GoogleIAB.TestAddSellableSku(null, null); }
		if (m == null && phone) Tap("Play");
		else Shell.Load(scene);
		Shell.Wait(0.3f);
	}

	// What the tests read and do on any game's screen.
	/// <summary>Taps each named object, which must be on screen.</summary>
	public static void Tap(params string[] names) { foreach (string n in names) Assert.True(Shell.Tap(n), n); }
	public static void Times(int n, string name) { for (int i = 0; i < n; i++) Tap(name); }
	/// <summary>The next deal picked on the pick screen: cards ("KingSpades") and the screen's own toggles ("Multiply5").</summary>
	public static void Pick(params string[] cards) { Tap("PickButton"); foreach (string c in cards) Tap("Pick" + c); }
	public static Hand[] Hands { get { return Find<DealingSystem>().Hands; } }
	public static int Cash { get { return GameStateManagerBehaviour.GetCash(); } }
	public static GameStateBehaviour.GameStateType State { get { return GameStateManagerBehaviour.GetState(); } }
	public static string Text(string name) { return GameObject.Find(name).GetComponent<SpriteText>().Text; }
	/// <summary>Whether the named sprite or control is there and not hidden.</summary>
	public static bool Shown(string name) { GameObject go = GameObject.Find(name); return go != null && !go.GetComponent<SpriteRoot>().IsHidden(); }
	/// <summary>Steps time until done (at most seconds), and asserts it came.</summary>
	public static void Until(Func<bool> done, float seconds = 60) { for (float t = 0; t < seconds && !done(); t += 0.1f) Shell.Wait(0.1f); Assert.True(done()); }
	public static void Until(GameStateBehaviour.GameStateType s) { Until(() => State == s, 30); }

	public static void NoErrors()
	{
		Assert.True(Player.Errors.Count == 0, string.Join("\n", Player.Errors.Select(e => e.ToString())));
	}
}
