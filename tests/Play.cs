// What every test starts from: a new player at a scene, with its own PlayerPrefs file.
using System;
using System.IO;
using System.Linq;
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
		UnityEngine.Random.seed = 1;
		Shell.Start(scene);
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
