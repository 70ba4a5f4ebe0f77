// Stand-in for the Unity engine's player loop: the objects of the loaded scene, the lifecycle
// messages, Invoke, coroutines, Destroy, Instantiate and scene loads. The host program (example/)
// registers the scenes and runs the frames through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Scene { public string name; public int index; public Action build; }
		class PendingInvoke { public MonoBehaviour target; public string method; public double due; public long seq; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Scene> scenes = new List<Scene>();
		static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<(Object obj, double due)> timed = new List<(Object, double)>();
		static readonly List<Object> pending = new List<Object>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static Scene sceneToLoad;
		static AsyncOperation loading;
		static bool building;
		static long seq;
		internal static double time;
		internal static int frameCount, loadedLevel;

		/// <summary>The length of one frame in seconds, before Time.timeScale.</summary>
		public static float Step = 1f / 30f;
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;

		public static void AddScene(string name, int index, Action build) => scenes.Add(new Scene { name = name, index = index, build = build });

		/// <summary>Loads the first scene at once, as the player does at start.</summary>
		public static void Start(string sceneName) => DoLoad(scenes.First(s => s.name == sceneName), false);

		/// <summary>Makes an asset: an object with no lifecycle that no Find returns, for Instantiate.</summary>
		public static GameObject Prefab(string name)
		{
			var g = new GameObject(name) { asset = true };
			objects.Remove(g);
			return g;
		}

		/// <summary>The live objects, those kept over loads first, then the scene's in the order made.</summary>
		public static IEnumerable<GameObject> Objects() =>
			objects.Where(g => g.transform.root.gameObject.kept).Concat(objects.Where(g => !g.transform.root.gameObject.kept))
				.Where(g => !g.destroyed && !g.IsAsset).ToList();

		public static void Reset()
		{
			foreach (var g in objects) g.destroyed = true;
			objects.Clear(); scenes.Clear(); invokes.Clear(); routines.Clear(); timed.Clear(); pending.Clear();
			sceneToLoad = null; loading = null; time = 0; frameCount = 0; loadedLevel = 0; QuitRequested = false;
			Time.timeScale = 1f; Time.deltaTime = 0f;
			Input.Reset(); Physics.ignored.Clear(); PlayerPrefs.Reload();
		}

		public static void Frame()
		{
			frameCount++;
			// Every frame lasts Step seconds of game time (times timeScale), however long it
			// really takes, whereas the engine measures each frame's real duration.
			Time.deltaTime = Step * Time.timeScale;
			time += Time.deltaTime;
			Input.NextFrame();
			StartPending();
			// Only Update, invokes, coroutines and OnGUI run in a frame; FixedUpdate and
			// LateUpdate, which the engine also calls, are never called here.
			foreach (var mb in Scripts()) if (mb.started && Runs(mb)) Call(mb, "Update");
			for (PendingInvoke next; (next = invokes.Where(i => i.due <= time).OrderBy(i => i.due).ThenBy(i => i.seq).FirstOrDefault()) != null;)
			{
				invokes.Remove(next);
				if (!Call(next.target, next.method)) Debug.LogError("Trying to Invoke method: " + next.target.GetType().Name + "." + next.method + " couldn't be called.");
			}
			foreach (var co in routines.ToList()) if (!co.done && !(co.wait is WaitForEndOfFrame) && Ready(co)) Step_(co);
			foreach (var mb in Scripts()) if (mb.started && Runs(mb)) Call(mb, "OnGUI");
			foreach (var co in routines.ToList()) if (!co.done && co.wait is WaitForEndOfFrame) Step_(co);
			routines.RemoveAll(c => c.done);
			foreach (var t in timed.Where(t => t.due <= time).ToList()) { timed.Remove(t); DestroyNow(t.obj); }
			foreach (var o in pending.ToList()) DestroyNow(o);
			pending.Clear();
			if (loading != null)
			{
				// Progress rises 0.3 a frame up to 0.9, so a load requested before frame 1 reads
				// 0.3, 0.6 and 0.9, then is done and the scene is built on frame 4; the engine's
				// progress follows the real loading work instead.
				if (loading.progress >= 0.9f) { loading.isDone = true; loading.progress = 1f; sceneToLoad = (Scene)loading.scene; loading = null; }
				else loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
			}
			if (sceneToLoad != null) { var s = sceneToLoad; sceneToLoad = null; DoLoad(s, true); }
		}

		/// <summary>Runs Start on the live scripts that haven't started yet, as the engine does before a frame's input reaches them.</summary>
		public static void StartPending()
		{
			foreach (var mb in Scripts())
				if (!mb.started && mb.awoken && Runs(mb))
				{
					mb.started = true;
					if (Run(mb, "Start", new object[0], out var r) && r is IEnumerator e) StartCoroutine(mb, e);
				}
		}

		public static void Press(KeyCode key) => Input.Press(key);

		/// <summary>The system pausing or resuming the app.</summary>
		public static void Pause(bool paused)
		{
			foreach (var mb in Scripts()) Call(mb, "OnApplicationPause", paused);
		}

		/// <summary>A contact found by the physics engine: each side gets OnTriggerEnter with the other's collider, or OnCollisionEnter.</summary>
		public static void Touch(GameObject a, GameObject b)
		{
			// Each side gets both OnTriggerEnter and OnCollisionEnter, the latter with no
			// argument; the engine sends only one of them, chosen by isTrigger, and gives
			// OnCollisionEnter a Collision.
			foreach (var (x, y) in new[] { (a, b), (b, a) })
				foreach (var mb in x.components.OfType<MonoBehaviour>().ToList())
				{
					if (x.destroyed || !x.activeInHierarchy) break;
					Call(mb, "OnTriggerEnter", y.GetComponent<Collider>());
					Call(mb, "OnCollisionEnter");
				}
		}

		internal static AsyncOperation RequestLoad(string name, int index, bool async)
		{
			var s = scenes.FirstOrDefault(x => name != null ? x.name == name : x.index == index);
			if (s == null)
			{
				Debug.LogError("Scene '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings");
				return null;
			}
			if (!async) { sceneToLoad = s; return null; }
			return loading = new AsyncOperation { scene = s };
		}

		static void DoLoad(Scene s, bool notify)
		{
			foreach (var g in objects.ToList())
				if (g.IsAsset) objects.Remove(g);
				else if (!g.transform.root.gameObject.kept) DestroyNow(g);
			loadedLevel = s.index;
			int start = objects.Count;
			building = true;
			try { s.build(); } finally { building = false; }
			foreach (var g in objects.Skip(start).ToList())
				if (g.transform.parent == null && !g.IsAsset && g.activeInHierarchy) Activated(g, true);
			foreach (var o in pending.ToList()) DestroyNow(o);
			pending.Clear();
			if (notify) foreach (var mb in Scripts()) Call(mb, "OnLevelWasLoaded", s.index);
		}

		internal static void Register(GameObject g) => objects.Add(g);
		internal static bool IsLive(GameObject g) => !building && !g.destroyed && !g.IsAsset;
		static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabled && IsLive(mb.gameObject) && mb.gameObject.activeInHierarchy;
		static List<MonoBehaviour> Scripts() => Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		internal static void Wake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Call(mb, "Awake");
			if (Runs(mb)) Call(mb, "OnEnable");
		}

		internal static void Activated(GameObject g, bool on)
		{
			if (!IsLive(g)) return;
			foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
				if (on && !mb.awoken) Wake(mb);
				else if (mb.awoken && mb.enabled) Call(mb, on ? "OnEnable" : "OnDisable");
			if (!on) foreach (var co in routines) if (co.owner.gameObject == g) co.done = true;
			foreach (Transform child in g.transform) if (child.gameObject.activeSelf) Activated(child.gameObject, on);
		}

		static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject)));

		internal static void Destroy(Object obj, float t)
		{
			if (obj is null || obj.destroyed) return;
			if (t > 0) { timed.Add((obj, time + t)); return; }
			if (obj is GameObject g) foreach (var x in Tree(g)) x.destroyRequested = true;
			obj.destroyRequested = true;
			pending.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (var x in Tree(g).Reverse().ToList())
				{
					foreach (var c in x.components) Forget(c);
					x.destroyed = true;
					objects.Remove(x);
				}
				g.transform.SetParent(null, false);
			}
			else
			{
				Forget(obj);
				if (obj is Component c) c.gameObject.components.Remove(c);
			}
		}

		static void Forget(Object o)
		{
			o.destroyed = true;
			invokes.RemoveAll(i => i.target == (object)o);
			foreach (var co in routines) if (co.owner == (object)o) co.done = true;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			var src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool was = building;
			building = true;
			var copy = Copy(src.transform, map);
			copy.name = src.name + "(Clone)";
			foreach (var c in map.Values.OfType<Component>()) Remap(c, map);
			building = was;
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (copy.activeSelf) Activated(copy, true);
			return (Object)map[original];
		}

		static GameObject Copy(Transform t, Dictionary<object, object> map)
		{
			var src = t.gameObject;
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			g.activeSelf_ = src.activeSelf;
			g.transform.localPosition = t.localPosition;
			g.transform.localEulerAngles = t.localEulerAngles;
			g.transform.localScale = t.localScale;
			map[src] = g;
			map[t] = g.transform;
			foreach (var c in src.components.Skip(1))
			{
				// Every field is copied, private and unserialized ones too, whereas the engine's
				// Instantiate carries over only serialized fields.
				var n = (Component)c.MemberwiseCopy();
				n.gameObject = g;
				if (n is MonoBehaviour mb) mb.awoken = mb.started = false;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in t) Copy(child, map).transform.SetParent(g.transform, false);
			return g;
		}

		// References that point inside the copied hierarchy are pointed at the copy; arrays and lists are copied.
		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (var t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) f.SetValue(c, Map(f.GetValue(c), map));
		}

		static object Map(object v, Dictionary<object, object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
			if (v is Array a)
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Map(b.GetValue(i), map), i);
				return b;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var x in l) n.Add(Map(x, map));
				return n;
			}
			return v;
		}

		internal static void Invoke(MonoBehaviour mb, string method, float t) =>
			invokes.Add(new PendingInvoke { target = mb, method = method, due = time + t, seq = seq++ });

		internal static void CancelInvoke(MonoBehaviour mb, string method) =>
			invokes.RemoveAll(i => i.target == (object)mb && (method == null || i.method == method));

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			routines.Add(co);
			Step_(co);
			return co;
		}

		static bool Ready(Coroutine co) => co.wait switch
		{
			WaitForSeconds w => time >= co.due,
			Coroutine c => c.done,
			WWW w => frameCount > co.frame && w.Wait(),
			_ => frameCount > co.frame,
		};

		static void Step_(Coroutine co)
		{
			while (true)
			{
				var top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e); co.done = true; return; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return; }
					continue;
				}
				if (top.Current is IEnumerator nested && !(nested is WWW)) { co.stack.Push(nested); continue; }
				co.wait = top.Current;
				co.frame = frameCount;
				if (co.wait is WaitForSeconds w) co.due = time + w.seconds;
				return;
			}
		}

		internal static bool Call(MonoBehaviour mb, string name, params object[] args) => Run(mb, name, args, out _);

		/// <summary>Calls a script's method by name, private ones too, converting the arguments to the parameters' types.</summary>
		public static bool Run(MonoBehaviour mb, string name, object[] args, out object result)
		{
			result = null;
			var m = Method(mb.GetType(), name, args.Length);
			if (m == null) return false;
			var ps = m.GetParameters();
			var given = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				given[i] = args[i] is IConvertible && ps[i].ParameterType != args[i].GetType() && ps[i].ParameterType.IsPrimitive
					? Convert.ChangeType(args[i], ps[i].ParameterType) : args[i];
			try { result = m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, given, null); }
			catch (Exception e) { Report(e); }
			return true;
		}

		static MethodInfo Method(Type type, string name, int argc)
		{
			if (methods.TryGetValue((type, name, argc), out var found)) return found;
			for (var t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= argc)
					.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
			return methods[(type, name, argc)] = found;
		}

		static void Report(Exception e) =>
			Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", (e.StackTrace ?? "").Split('\n').Take(2)));
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal double due;
		internal int frame;
		internal bool done;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal object scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}
}
