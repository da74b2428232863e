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

	public static void NoErrors()
	{
		Assert.True(Player.Errors.Count == 0, string.Join("\n", Player.Errors.Select(e => e.ToString())));
	}
}
