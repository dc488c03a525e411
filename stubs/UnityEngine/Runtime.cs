// Stand-in for Unity's player loop: simulated frames of a fixed step, the messages that Unity sends
// (Awake, OnEnable, Start, FixedUpdate, Update, OnDisable...), coroutines, Instantiate, Destroy and
// scene loading. host/ registers the scenes and prefabs and drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Runtime
	{
		public const float Step = 0.02f;
		internal static double now;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		private static List<Action> later = new List<Action>();
		private static List<GameObject> deferred;
		private static int building;
		private static int frame;
		private static string nextScene;
		private static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		public static string scene { get; private set; }
		public static bool quit { get; internal set; }
		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o.activeInHierarchy); } }

		private sealed class Routine
		{
			public Component owner;
			public IEnumerator body;
			public object wait;
			public double until;
			public int frame;
		}

		public static void AddScene(string name, Action build) { scenes.Add(name, build); }

		public static void AddResource(string path, Object prefab) { resources.Add(path, prefab); }

		/// <summary>Builds a prefab: its objects stay out of the scene and get no messages.</summary>
		public static GameObject Asset(Func<GameObject> build)
		{
			building++;
			try { return build(); }
			finally { building--; }
		}

		internal static void LoadLevel(string name) { nextScene = name; }

		/// <summary>Runs a job on the next frame, as an SDK answers a call.</summary>
		public static void Later(Action action) { later.Add(action); }

		public static void Frame()
		{
			frame++;
			now = frame * (double)Step;
			List<Action> due = later;
			later = new List<Action>();
			foreach (Action action in due) Guard(action);
			foreach (Component c in Live().Where(c => !c.started))
			{
				c.started = true;
				Call(c, "Start");
			}
			// FixedUpdate runs exactly once per frame with the fixed Step, whereas Unity may run
			// it zero or several times in a frame. LateUpdate is never sent by this stub.
			foreach (Component c in Live()) Call(c, "FixedUpdate");
			Physics2D.Simulate(Step);
			foreach (Component c in Live()) Call(c, "Update");
			Resume(false);
			Resume(true);
			foreach (var d in doomed.Where(d => d.Value <= now + 1e-6).ToList())
			{
				doomed.Remove(d);
				DestroyNow(d.Key);
			}
			if (nextScene != null) Load(nextScene);
		}

		private static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Console.WriteLine("Exception: " + e);
			}
		}

		private static List<Component> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
				.Where(c => !(c is Behaviour) || ((Behaviour)c).enabled).ToList();
		}

		private static void Load(string name)
		{
			nextScene = null;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) DestroyNow(go);
			scene = name;
			List<GameObject> survivors = objects.ToList();
			Build(scenes[name]);
			int level = scenes.Keys.ToList().IndexOf(name);
			foreach (Component c in survivors.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList())
				Call(c, "OnLevelWasLoaded", level);
		}

		/// <summary>Objects made inside build wake together once it is done, as a loaded scene does.</summary>
		private static T Build<T>(Func<T> build)
		{
			List<GameObject> outer = deferred;
			deferred = new List<GameObject>();
			List<GameObject> made = deferred;
			T result;
			try { result = build(); }
			finally { deferred = outer; }
			foreach (GameObject go in made) go.pending = false;
			foreach (GameObject go in made.Where(o => o.activeInHierarchy))
				foreach (Component c in go.components.ToList()) Wake(c);
			return result;
		}

		private static void Build(Action build) { Build(() => { build(); return 0; }); }

		internal static void Register(GameObject go)
		{
			if (building > 0)
			{
				go.asset = true;
				return;
			}
			objects.Add(go);
			if (deferred != null)
			{
				go.pending = true;
				deferred.Add(go);
			}
		}

		internal static Component Attach(GameObject go, Component c)
		{
			c.owner = go;
			go.components.Add(c);
			if (!go.asset && !go.pending && go.activeInHierarchy) Wake(c);
			return c;
		}

		private static void Wake(Component c)
		{
			if (c.awake) return;
			c.awake = true;
			Call(c, "Awake");
			if (!(c is Behaviour) || ((Behaviour)c).enabled) Call(c, "OnEnable");
		}

		/// <summary>Applies a change of activity or parent, then sends Awake, OnEnable and OnDisable.</summary>
		internal static void Change(GameObject go, Action change)
		{
			List<GameObject> tree = Tree(go);
			bool[] before = tree.Select(o => o.activeInHierarchy).ToArray();
			change();
			for (int i = 0; i < tree.Count; i++)
			{
				GameObject o = tree[i];
				bool active = o.activeInHierarchy;
				if (o.asset || o.pending || active == before[i]) continue;
				foreach (Component c in o.components.ToList())
				{
					bool on = !(c is Behaviour) || ((Behaviour)c).enabled;
					if (active && !c.awake) Wake(c);
					else if (on) Call(c, active ? "OnEnable" : "OnDisable");
				}
			}
		}

		private static List<GameObject> Tree(GameObject go)
		{
			var list = new List<GameObject> { go };
			foreach (Transform child in go.transform.children.ToList()) list.AddRange(Tree(child.gameObject));
			return list;
		}

		/// <summary>Sends a message found by name on the component's class or its bases, private ones too.</summary>
		internal static void Call(Component c, string name, object arg = null)
		{
			if (c.destroyed) return;
			MethodInfo m = Find(c.GetType(), name, arg != null);
			if (m == null) return;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
			// A message method that returns IEnumerator, such as a coroutine Start, is only
			// invoked here. The enumerator it returns is dropped, so its body never runs, unlike
			// Unity, which starts it as a coroutine.
			Guard(() => m.Invoke(c, args));
		}

		private static MethodInfo Find(Type type, string name, bool withArg)
		{
			var key = (type, name, withArg);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				var named = t.GetMethods(all).Where(m => m.Name == name && m.GetParameters().Length <= 1).ToList();
				found = named.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0)) ?? named.FirstOrDefault();
			}
			methods[key] = found;
			return found;
		}

		internal static Coroutine StartCoroutine(Component owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
			return new Coroutine();
		}

		private static void Advance(Routine r)
		{
			bool more = false;
			Guard(() => more = r.body.MoveNext());
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			r.wait = r.body.Current;
			r.frame = frame;
			var seconds = r.wait as WaitForSeconds;
			r.until = seconds == null ? 0 : now + seconds.seconds;
		}

		/// <summary>Coroutines stop with their object; endOfFrame resumes those waiting for the frame's end.</summary>
		private static void Resume(bool endOfFrame)
		{
			foreach (Routine r in routines.ToList())
			{
				if (!routines.Contains(r)) continue;
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(r);
					continue;
				}
				if ((r.wait is WaitForEndOfFrame) != endOfFrame) continue;
				if (r.wait is WaitForSeconds ? now + 1e-6 < r.until : r.frame == frame && !endOfFrame) continue;
				Advance(r);
			}
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj) doomed.Add(new KeyValuePair<Object, double>(obj, now + t));
		}

		private static void DestroyNow(Object obj)
		{
			if (!obj) return;
			// OnDestroy is never sent in this stub, not for a destroyed component and not for the
			// components of a destroyed object, unlike Unity.
			var c = obj as Component;
			if (c != null)
			{
				if (c.awake && c.gameObject.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled)) Call(c, "OnDisable");
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			var go = (GameObject)obj;
			if (go.activeInHierarchy) go.SetActive(false);
			foreach (GameObject o in Tree(go))
			{
				o.destroyed = true;
				foreach (Component part in o.components) part.destroyed = true;
				objects.Remove(o);
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		internal static void Keep(Object target)
		{
			// A child is resolved to its root, and that root is then kept, whereas Unity's
			// DontDestroyOnLoad only works on root objects and warns when given a child.
			var go = target as GameObject ?? ((Component)target).gameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go.kept = true;
		}

		internal static void Quit()
		{
			foreach (Component c in objects.SelectMany(o => o.components).ToList()) Call(c, "OnApplicationQuit");
			quit = true;
		}

		/// <summary>Clones an object with its children and components; references inside it point at the copies.</summary>
		internal static Object Clone(Object original, Vector3? position)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Build(() =>
			{
				GameObject root = Copy(source, null, map);
				foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
				if (position != null) root.transform.position = position.Value;
				return root;
			});
			return original is GameObject ? copy : map[original];
		}

		private static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			bool rect = source.transform is RectTransform;
			var go = new GameObject(parent == null ? source.name + "(Clone)" : source.name, rect ? new[] { typeof(RectTransform) } : new Type[0]);
			go.tag = source.tag;
			go.layer = source.layer;
			go.activeFlag = source.activeFlag;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.localEulerAngles = source.transform.localEulerAngles;
			if (rect) ((RectTransform)go.transform).anchoredPosition = ((RectTransform)source.transform).anchoredPosition;
			go.transform.parent = parent;
			if (parent != null) parent.children.Add(go.transform);
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
				map[c] = Attach(go, (Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in source.transform.children) Copy(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>Copies what Unity serializes: public fields, and the stand-ins' own state; no delegates.</summary>
		private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(all))
				{
					// A private field of a game script is never copied, even one marked
					// SerializeField, and any public field except a delegate is copied whatever
					// its type or NonSerialized mark, unlike Unity, which clones only what it
					// serializes.
					if (typeof(Delegate).IsAssignableFrom(f.FieldType) || !(f.IsPublic || t.Assembly == typeof(Object).Assembly)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			var obj = value as Object;
			Object mapped;
			if (!ReferenceEquals(obj, null)) return map.TryGetValue(obj, out mapped) ? mapped : obj;
			var unityEvent = value as Events.UnityEvent;
			if (unityEvent != null) return unityEvent.Copy(o => o is Object u && map.TryGetValue(u, out mapped) ? mapped : o);
			var array = value as Array;
			// Lists, and arrays whose elements are not Objects, are shared with the original
			// rather than copied, unlike Unity, where the clone gets its own.
			if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) return value;
			var copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}
	}
}
