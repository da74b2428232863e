// The host's side of the engine: builds the scene list from the [Scene] builders, runs frames on a fixed
// clock, turns commands into taps and keys, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

[AttributeUsage(AttributeTargets.Method)]
public sealed class SceneAttribute : Attribute
{
	public readonly string Name;
	public SceneAttribute(string name) { Name = name; }
}

public static class Shell
{
	public const string FirstScene = "InitScene";
	public const float FrameTime = 1f / 30f;
	public static TextWriter Out = TextWriter.Null;

	/// <summary>Registers every [Scene] builder, first scene first, then starts a new player at the scene.</summary>
	public static void Start(string scene)
	{
		Player.Reset();
		Player.Scenes.Clear();
		var builders = typeof(Shell).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Select(m => new { m, a = m.GetCustomAttribute<SceneAttribute>() }).Where(x => x.a != null)
			.OrderBy(x => x.a.Name == FirstScene ? "" : x.a.Name, StringComparer.Ordinal);
		foreach (var b in builders)
		{
			MethodInfo m = b.m;
			Player.Scenes[b.a.Name] = () => { m.Invoke(null, null); Builder.Activate(); };
		}
		Player.MissingScene = name => Out.WriteLine("scene '" + name + "' was asked for; it is not built here");
		Player.ResourceProvider = Prefabs.Load;
		ThenScene = IsBoot(scene) ? null : scene;
		Player.LoadNow(ThenScene == null ? scene : FirstScene);
		Player.Frame(FrameTime);
		for (int i = 0; i < 10 && ThenScene != null && Application.loadedLevelName != scene; i++) Player.Frame(FrameTime);
		ThenScene = null;
	}

	/// <summary>The scene that the first scene opens instead of its own first menu, while a start at a game's scene
	/// boots: every start passes the first scene, which sets up the store, so no start skips the purchase checks.</summary>
	public static string ThenScene;

	/// <summary>A boot scene sets up the objects kept across scenes itself: the first scene and each app's "...Init".</summary>
	static bool IsBoot(string scene) { return scene == FirstScene || scene.EndsWith("Init"); }

	/// <summary>Carries out one command line; false when the player quits.</summary>
	public static bool Do(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words.Length == 0 ? "" : words[0].ToLowerInvariant())
		{
			case "tap": Out.WriteLine(Tap(arg) ? "tapped " + arg : "nothing named " + arg + " on screen"); break;
			case "type":
				string[] field = arg.Split(new[] { ' ' }, 2);
				Out.WriteLine(Type(field[0], field.Length > 1 ? field[1] : "") ? "typed into " + field[0] : "no text field named " + field[0] + " on screen");
				break;
			case "key":
				KeyCode k;
				if (Enum.TryParse(arg, true, out k)) { Key(k); Out.WriteLine("pressed " + k); }
				else Out.WriteLine("keys: " + string.Join(" ", Enum.GetNames(typeof(KeyCode))));
				break;
			case "wait":
				float s;
				Wait(float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out s) ? s : 1f);
				break;
			case "show": Out.Write(Show()); break;
			case "load": Load(arg); Out.WriteLine("scene " + Application.loadedLevelName); break;
			case "scenes": Out.WriteLine(string.Join(" ", Player.Scenes.Keys)); break;
			case "quit": case "exit": return false;
			default: Out.WriteLine("commands: tap NAME | type NAME TEXT | key KEY | wait SECONDS | show | load SCENE | scenes | quit"); break;
		}
		return !Player.QuitRequested;
	}

	public static void Wait(float seconds) { Player.Run(seconds, FrameTime); }

	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Player.Frame(FrameTime);
		Player.Frame(FrameTime);
	}

	public static void Key(KeyCode k)
	{
		Input.PressKey(k);
		Player.Frame(FrameTime);
		Player.Frame(FrameTime);
	}

	/// <summary>A finger's tap on the object of that name (or path): the engine's input sees a touch at its
	/// screen position, and the EZ GUI control on it, if any, takes the tap.</summary>
	public static bool Tap(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) return false;
		Tap(go);
		return true;
	}

	public static void Tap(GameObject go)
	{
		Camera cam = Camera.main;
		Input.Tap(cam != null ? cam.WorldToScreenPoint(go.transform.position) : go.transform.position);
		foreach (ITapTarget t in go.GetComponents<ITapTarget>()) t.OnTap();
		Player.Frame(FrameTime);
		Player.Frame(FrameTime);
	}

	/// <summary>The device keyboard: a tap on the text field of that name (or path), then text typed into it, which
	/// then holds text (and so does the label that shows it).</summary>
	public static bool Type(string name, string text)
	{
		GameObject go = GameObject.Find(name);
		UITextField f = go == null ? null : go.GetComponent<UITextField>();
		if (f == null || !f.controlIsEnabled || !Visible(f)) return false;
		Tap(go);
		f.Text = text;
		Player.Frame(FrameTime);
		return true;
	}

	static bool Visible(Component c)
	{
		if (!c.gameObject.activeInHierarchy) return false;
		SpriteRoot s = c as SpriteRoot;
		if (s != null && s.IsHidden()) return false;
		SpriteText t = c as SpriteText;
		if (t != null && t.IsHidden()) return false;
		return c.renderer == null || c.renderer.enabled;
	}

	/// <summary>The screen as text: the scene, each hand's cards with its held cards, the visible texts and
	/// the buttons that take a tap.</summary>
	public static string Show()
	{
		var sb = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach (Hand h in UnityEngine.Object.FindObjectsOfType<Hand>().OrderBy(h => h.HandIndex))
		{
			if (h.Cards == null || h.Cards.All(c => c == null)) continue;
			sb.Append("hand " + h.HandIndex + ":");
			foreach (Card c in h.Cards) sb.Append(c == null ? " --" : " " + c + (c.IsHeld() ? " [HELD]" : ""));
			sb.Append("\n");
		}
		foreach (SpriteText t in UnityEngine.Object.FindObjectsOfType<SpriteText>())
			if (Visible(t) && !string.IsNullOrEmpty(t.Text)) sb.Append(t.name + ": " + t.Text.Replace("\n", " / ") + "\n");
		var buttons = UnityEngine.Object.FindObjectsOfType<AutoSpriteControlBase>().Where(b => Visible(b) && b.controlIsEnabled).Select(b => b.name).Distinct();
		sb.Append("buttons: " + string.Join(", ", buttons) + "\n");
		return sb.ToString();
	}
}
