// Stand-in for the Unity player loop: the frame (Start, Update, coroutines, Invoke, LateUpdate, destroys,
// then a pending level load), Instantiate's copy of an object tree, messages by name through reflection,
// and the host's hooks: the scene list, taps and keys, Reset for tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public interface ITapTarget { void OnTap(); }

	public static class Player
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float due, rate; }
		internal class Routine { public MonoBehaviour owner; public string method; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public float wakeAt; public int frame; public bool endOfFrame; public Coroutine waitFor, handle = new Coroutine(); }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<float, Object>> destroyQueue = new List<KeyValuePair<float, Object>>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Routine> coroutines = new List<Routine>();
		static readonly object NotFound = new object();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();

		/// <summary>The scenes the host can build, by name, in build order.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>Answers Resources.Load for a path that no data file holds (prefabs the host builds).</summary>
		public static Func<string, Object> ResourceProvider;
		/// <summary>Told of a level asked for that the host has no builder for.</summary>
		public static Action<string> MissingScene;
		/// <summary>Exceptions thrown by the game's callbacks; Unity logs them and goes on, and so does this.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static bool QuitRequested;
		internal static string pendingLevel;
		static bool levelLoaded;

		public static void Frame(float dt)
		{
			Time.Advance(dt);
			Input.BeginFrame();
			// Unity loads a level in the next frame: OnLevelWasLoaded comes at its start, before Start.
			if (levelLoaded) { levelLoaded = false; foreach (Behaviour b in Live()) Call(b, "OnLevelWasLoaded", Application.loadedLevel, true); }
			RunStarts();
			foreach (Behaviour b in Live()) if (b.started) Call(b, "Update", null, false);
			foreach (Routine r in coroutines.ToArray())
			{
				if (!coroutines.Contains(r)) continue;
				if (r.owner == null || !r.owner.gameObject.activeInHierarchy) { coroutines.Remove(r); continue; }
				if (r.endOfFrame || r.frame == Time.frameCount || Time.time + 1e-5f < r.wakeAt || (r.waitFor != null && !r.waitFor.done)) continue;
				Advance(r);
			}
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || i.due > Time.time + 1e-5f) continue;
				if (i.target == null) { invokes.Remove(i); continue; }
				if (i.rate < 0) invokes.Remove(i); else i.due += Math.Max(i.rate, 1e-4f);
				Call(i.target, i.method, null, false);
			}
			foreach (Behaviour b in Live()) if (b.started) Call(b, "LateUpdate", null, false);
			foreach (Routine r in coroutines.ToArray())
				if (r.endOfFrame) { r.endOfFrame = false; if (coroutines.Contains(r) && r.owner != null && r.owner.gameObject.activeInHierarchy) Advance(r); }
			foreach (var d in destroyQueue.ToArray())
				if (d.Key <= Time.time + 1e-5f) { destroyQueue.Remove(d); DestroyNow(d.Value); }
			PlayerPrefs.Flush();
			if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; Load(level); }
		}

		/// <summary>Runs frames of the given length until the given time has passed.</summary>
		public static void Run(float seconds, float dt = 1f / 30f)
		{
			for (float t = 0; t < seconds - 1e-5f; t += dt) Frame(dt);
		}

		/// <summary>Ends every object and every pending call: a new player.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			objects.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear(); Errors.Clear();
			pendingLevel = null; QuitRequested = false; levelLoaded = false;
			Application.loadedLevelName = ""; Application.loadedLevel = -1; Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Time.Reset(); Input.Reset();
		}

		public static void LoadNow(string level) { Load(level); }

		static void Load(string level)
		{
			Action build;
			if (!Scenes.TryGetValue(level, out build))
			{
				Debug.LogError("Level '" + level + "' is not in the host's scene list");
				if (MissingScene != null) MissingScene(level);
				return;
			}
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed && go.transform.parent == null && !go.keep) DestroyNow(go);
			destroyQueue.RemoveAll(d => d.Value == null);
			Application.loadedLevelName = level;
			Application.loadedLevel = Scenes.Keys.ToList().IndexOf(level);
			build();
			levelLoaded = true;
		}

		static IEnumerable<Behaviour> Live()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
					{
						Behaviour b = c as Behaviour;
						if (b != null && !b.destroyed && b.enabledValue && b.awoken && go.activeInHierarchy) yield return b;
					}
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (Behaviour b in Live())
					if (!b.started)
					{
						any = b.started = true;
						IEnumerator routine = Call(b, "Start", null, false, true) as IEnumerator;
						if (routine != null) StartCoroutine((MonoBehaviour)b, routine, null);
					}
				if (!any) return;
			}
		}

		internal static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake", null, false); }
			if (b.enabledValue && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null, false);
		}

		internal static void ActivationChanged(GameObject go)
		{
			if (go.destroyed) return;
			bool now = go.activeInHierarchy;
			if (now != go.knownActive)
			{
				go.knownActive = now;
				foreach (Component c in go.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b == null || b.destroyed) continue;
					if (now) { if (!b.awoken) Wake(b); else if (b.enabledValue) Call(b, "OnEnable", null, false); }
					else if (b.awoken && b.enabledValue) Call(b, "OnDisable", null, false);
				}
				if (!now) coroutines.RemoveAll(r => r.owner != null && r.owner.gameObject == go);
			}
			foreach (Transform t in go.transform.children.ToArray()) ActivationChanged(t.gameObject);
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
				foreach (Component c in go.components.ToArray()) if (!(c is Transform)) DestroyNow(c);
				if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
				go.destroyed = go.transform.destroyed = true;
				objects.Remove(go);
				return;
			}
			Component comp = o as Component;
			if (comp != null && !(comp is Transform))
			{
				Behaviour b = comp as Behaviour;
				if (b != null && b.awoken)
				{
					if (b.enabledValue && b.gameObject.activeInHierarchy) Call(b, "OnDisable", null, false);
					Call(b, "OnDestroy", null, false);
				}
				comp.gameObject.components.Remove(comp);
				invokes.RemoveAll(i => i.target == (object)comp);
				coroutines.RemoveAll(r => r.owner == (object)comp);
			}
			// A Transform passed in directly skips both branches but is still flagged destroyed.
			// It then compares equal to null while staying attached to its GameObject. Unity
			// refuses to destroy a Transform component and logs an error instead.
			o.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			var r = new Routine { owner = owner, method = method };
			if (routine == null) { r.handle.done = true; return r.handle; }
			r.stack.Push(routine);
			coroutines.Add(r);
			Advance(r);
			return r.handle;
		}

		static void Advance(Routine r)
		{
			r.waitFor = null;
			r.frame = Time.frameCount;
			while (true)
			{
				if (r.stack.Count == 0 || !coroutines.Contains(r)) { r.handle.done = true; coroutines.Remove(r); return; }
				IEnumerator e = r.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Report(ex); coroutines.Remove(r); r.handle.done = true; return; }
				if (!more) { r.stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) { r.wakeAt = Time.time + ((WaitForSeconds)y).seconds; return; }
				if (y is WaitForEndOfFrame) { r.endOfFrame = true; return; }
				Coroutine c = y as Coroutine;
				if (c != null) { if (c.done) continue; r.waitFor = c; }
				return;
			}
		}

		static void Report(Exception ex)
		{
			if (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
			Errors.Add(ex);
			Debug.LogError(ex.ToString());
		}

		/// <summary>Calls a method of the object by name, as Unity's messages do; false when it has none.</summary>
		internal static bool Call(Component target, string method, object arg, bool withArg)
		{
			return Call(target, method, arg, withArg, true) != NotFound;
		}

		internal static object Call(Component target, string method, object arg, bool withArg, bool catchErrors)
		{
			try { return Invoke(target, method, arg, withArg); }
			catch (Exception ex) { Report(ex); return null; }
		}

		internal static object Invoke(Component target, string method, object arg, bool withArg)
		{
			Type type = target.GetType();
			string key = type.FullName + ":" + method;
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
			{
				found = new MethodInfo[0];
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && found.Length == 0; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == method && m.GetParameters().Length <= 1).ToArray();
				methods[key] = found;
			}
			MethodInfo pick = null;
			if (withArg) pick = found.FirstOrDefault(m => m.GetParameters().Length == 1 && (arg == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)));
			if (pick == null) pick = found.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (pick == null) pick = found.FirstOrDefault(m => m.GetParameters().Length == 1 && m.GetParameters()[0].HasDefaultValue);
			if (pick == null) return NotFound;
			object[] args = pick.GetParameters().Length == 0 ? null : new object[] { withArg ? arg : Type.Missing };
			try { return pick.Invoke(target, args); }
			catch (TargetInvocationException ex) { ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); return null; }
		}

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static Type TypeByName(string name)
		{
			Type t;
			if (!types.TryGetValue(name, out t))
				types[name] = t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
					.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
			return t;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (src == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(src, map);
			foreach (var pair in map.ToArray())
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name = src.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			ActivationChanged(copy);
			return original is Component ? map[original] : copy;
		}

		static GameObject CopyTree(GameObject s, Dictionary<Object, Object> map)
		{
			var go = new GameObject(s.name) { tag = s.tag, layer = s.layer };
			go.knownActive = false;
			go.activeSelfValue = s.activeSelfValue;
			map[s] = go; map[s.transform] = go.transform;
			go.transform.localPosition = s.transform.localPosition;
			go.transform.localRotation = s.transform.localRotation;
			go.transform.localScale = s.transform.localScale;
			foreach (Component c in s.components)
			{
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour) ((Behaviour)n).enabledValue = ((Behaviour)c).enabledValue;
				go.Attach(n);
				map[c] = n;
			}
			foreach (Transform t in s.transform.children)
			{
				GameObject child = CopyTree(t.gameObject, map);
				child.transform.parentValue = go.transform;
				go.transform.children.Add(child.transform);
			}
			return go;
		}

		static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

		static void CopyFields(Component s, Component d, Dictionary<Object, Object> map)
		{
			for (Type t = s.GetType(); t != null && !engineBases.Contains(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool stub = t.Assembly == typeof(Object).Assembly;
					if (typeof(Delegate).IsAssignableFrom(f.FieldType) || f.IsNotSerialized) continue;
					// Fields that pass this test are copied even when readonly. Unity's serializer
					// skips readonly fields, so a Unity clone keeps the value its constructor
					// gave.
					if (!stub && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					object v = f.GetValue(s);
					if (!stub && v != null && !Serializable(f.FieldType)) continue;
					f.SetValue(d, Remap(v, map));
				}
		}

		/// <summary>As Unity's serializer leaves a new component of the game: the array and List fields it
		/// serializes start empty, not null.</summary>
		internal static void DefaultFields(Component c)
		{
			for (Type t = c.GetType(); t != null && !engineBases.Contains(t) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					bool list = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>);
					if ((f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && !f.IsNotSerialized && (ft.IsArray && ft.GetArrayRank() == 1 || list)
						&& Serializable(ft) && f.GetValue(c) == null)
						f.SetValue(c, list ? Activator.CreateInstance(ft) : Array.CreateInstance(ft.GetElementType(), 0));
				}
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			// Every value type passes here. Unity's serializer takes primitives, enums and its own
			// structs, but takes a custom struct only when it is marked [Serializable]. So other
			// struct fields are copied here but keep the new instance's value on a Unity clone.
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsClass && t.IsSerializable && !typeof(IEnumerable).IsAssignableFrom(t));
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array a = v as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			IList l = v as IList;
			if (l != null && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l) n.Add(Remap(x, map));
				return n;
			}
			// Any other reference is returned as is, including an instance of a [Serializable]
			// class, so original and clone share one object. Unity's serializer copies such a
			// class by value and gives the clone its own instance.
			return v;
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { internal bool done; }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	/// <summary>
	/// Advance has no case for this type, so yielding it resumes on the next frame like yield null.
	/// Unity resumes such a coroutine after the next FixedUpdate.
	/// </summary>
	public sealed class WaitForFixedUpdate : YieldInstruction { }
}
