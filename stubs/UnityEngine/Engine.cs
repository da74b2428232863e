// Stand-in for the rest of the Unity engine that the game touches: time from the host's clock, input set
// by the host for one frame, PlayerPrefs kept in a file, a seedable Random, Application and its level
// loading, Resources from data files, Debug to a log, and plain rendering, audio and screen types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static int frameCount { get; private set; }
		internal static void Advance(float dt) { deltaTime = dt; time += dt; frameCount++; }
		internal static void Reset() { time = deltaTime = 0; frameCount = 0; }
	}

	public enum KeyCode { None, Escape, Return, Space, F1, F2, Menu }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly List<KeyCode> queuedKeys = new List<KeyCode>();
		static readonly List<KeyCode> down = new List<KeyCode>();
		static readonly Queue<Vector3> taps = new Queue<Vector3>();
		static int tapPhase;
		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches { get; private set; }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		/// <summary>
		/// GetKeyUp here is true in the same frame as GetKeyDown, unlike Unity, which reports the
		/// key only in the later frame when it is released.
		/// </summary>
		public static bool GetKeyUp(KeyCode k) { return down.Contains(k); }
		public static bool anyKeyDown { get { return down.Count > 0 || tapPhase == 1; } }

		/// <summary>The host's finger: a touch at this screen point, down for one frame and up the next.</summary>
		public static void Tap(Vector3 screenPoint) { taps.Enqueue(screenPoint); }
		/// <summary>The host's keyboard: the key is down for the next frame.</summary>
		public static void PressKey(KeyCode k) { queuedKeys.Add(k); }

		internal static void BeginFrame()
		{
			down.Clear(); down.AddRange(queuedKeys); queuedKeys.Clear();
			if (tapPhase == 1) tapPhase = 2;
			else if (taps.Count > 0) { tapPhase = 1; mousePosition = taps.Dequeue(); }
			else tapPhase = 0;
			touches = tapPhase == 0 ? new Touch[0] : new[] { new Touch { position = mousePosition, phase = tapPhase == 1 ? TouchPhase.Began : TouchPhase.Ended } };
		}
		internal static void Reset() { queuedKeys.Clear(); down.Clear(); taps.Clear(); tapPhase = 0; touches = new Touch[0]; }
		static Input() { Reset(); }
	}

	public static class PlayerPrefs
	{
		/// <summary>The file the values are kept in, in the working folder unless a test names another.</summary>
		public static string FilePath = "PlayerPrefs.json";
		static Dictionary<string, string[]> values;
		static string loadedFrom;
		static bool dirty;

		static Dictionary<string, string[]> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath)) : new Dictionary<string, string[]>();
				}
				return values;
			}
		}
		static string Get(string key, string type) { string[] v; return Values.TryGetValue(key, out v) && v[0] == type ? v[1] : null; }
		static void Set(string key, string type, string value) { Values[key] = new[] { type, value }; dirty = true; }
		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, "i"); return v == null ? defaultValue : int.Parse(v); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, "s") ?? defaultValue; }
		public static void SetInt(string key, int value) { Set(key, "i", value.ToString()); }
		public static void SetString(string key, string value) { Set(key, "s", value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { dirty |= Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); dirty = true; Save(); }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); dirty = false; }
		internal static void Flush() { if (dirty) Save(); }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		static int seedValue;
		public static int seed { get { return seedValue; } set { seedValue = value; rng = new System.Random(value); } }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>
		/// NextDouble stays below 1, so this stub never returns max, unlike Unity, whose float
		/// Range can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		public static float value { get { return (float)rng.NextDouble(); } }
	}

	public static class Debug
	{
		/// <summary>Where the log goes: a file in the working folder, or stderr when the host asks.</summary>
		public static TextWriter Out;
		static void Write(string kind, object message)
		{
			if (Out == null) Out = new StreamWriter("player.log", true) { AutoFlush = true };
			Out.WriteLine(kind + message);
		}
		public static void Log(object message) { Write("", message); }
		public static void Log(object message, Object context) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogError(object message, Object context) { Write("Error: ", message); }
		/// <summary>
		/// This stub only writes "Break" to the log, unlike Unity, which pauses the editor.
		/// </summary>
		public static void Break() { Write("Break", ""); }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// This stub always reports LinuxPlayer, unlike Unity, which reports the platform actually
		/// running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static void LoadLevel(string name) { Player.pendingLevel = name; }
		public static void LoadLevel(int index) { LoadLevel(Player.Scenes.Keys.ElementAtOrDefault(index) ?? ("#" + index)); }
		/// <summary>
		/// This stub only prints the URL, unlike Unity, which opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
		public static void Quit() { Player.QuitRequested = true; }
		static Application() { loadedLevelName = ""; loadedLevel = -1; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static int sleepTimeout;
		public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight;
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "PC"; } }
		public static string deviceName { get { return Environment.MachineName; } }
	}

	public static class Resources
	{
		/// <summary>A data file under the Resources folder beside the program (TextAsset), else what the host builds for the path.</summary>
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, "*", SearchOption.AllDirectories)
				.FirstOrDefault(f => Path.ChangeExtension(Path.GetRelativePath(dir, f), null).Replace('\\', '/') == path) : null;
			if (file != null) return new TextAsset { name = Path.GetFileNameWithoutExtension(file), text = File.ReadAllText(file) };
			return Player.ResourceProvider == null ? null : Player.ResourceProvider(path);
		}
		public static Object Load(string path, Type type) { return Load(path); }
	}

	public class TextAsset : Object
	{
		public string text { get; set; }
	}

	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Texture mainTexture;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material() { }
		/// <summary>
		/// Only the texture and name are copied here; colours set with SetColor are not, unlike
		/// Unity, whose copy constructor copies every property.
		/// </summary>
		public Material(Material m) { mainTexture = m.mainTexture; name = m.name; }
		public void SetColor(string property, Color c) { colors[property] = c; }
		public Color GetColor(string property) { Color c; return colors.TryGetValue(property, out c) ? c : Color.white; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public Material[] materials { get { return new[] { material }; } set { material = value.FirstOrDefault(); } }
		/// <summary>
		/// Bounds here are centred on the transform and sized by its lossy scale, unlike Unity,
		/// which measures the rendered mesh.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class LineRenderer : Renderer
	{
		/// <summary>
		/// Both methods have empty bodies, so width and colour are not kept, unlike Unity's
		/// LineRenderer.
		/// </summary>
		public void SetWidth(float start, float end) { }
		public void SetColors(Color start, Color end) { }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size)); } }
	}

	public struct RaycastHit { public Vector3 point; public Collider collider; public Transform transform { get { return collider == null ? null : collider.transform; } } }

	public class AudioClip : Object { public float length; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		/// <summary>The clips asked for, in order; nothing is heard.</summary>
		public readonly List<AudioClip> Played = new List<AudioClip>();
		public void Play() { if (clip != null) Played.Add(clip); }
		/// <summary>
		/// Stop has an empty body in this stub, unlike Unity, which stops the source.
		/// </summary>
		public void Stop() { }
		public void PlayOneShot(AudioClip c) { if (c != null) Played.Add(c); }
		public void PlayOneShot(AudioClip c, float volumeScale) { PlayOneShot(c); }
	}


	public class Camera : Behaviour
	{
		public float orthographicSize = 384, aspect = 4f / 3f;
		public static Camera main { get { GameObject go = GameObject.FindWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); } }
		/// <summary>The screen is the world plane z = 0 seen straight on: a point's screen position is its world x, y.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
