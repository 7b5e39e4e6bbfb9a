// Stand-in for Unity's player loop: the loaded scene, the messages scripts get (Awake, OnEnable,
// Start, FixedUpdate, Update, LateUpdate, OnDisable), coroutines, Time, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>0.02 inside FixedUpdate and physics, else the frame's 1/60 s times timeScale.</summary>
		public static float deltaTime { get { return EngineLoop.inFixed ? EngineLoop.FixedStep : timeScale / 60f; } }
		public static float timeScale { get; set; } = 1;
	}

	/// <summary>Waits that many seconds of scaled time.</summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static partial class EngineLoop
	{
		internal const float FixedStep = 0.02f;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int readyFrame;
			public double wakeAt;
			public bool done;
		}

		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> messages = new Dictionary<(Type, string, bool), MethodInfo>();
		static int frame;
		static double time, fixedTime;
		internal static bool inFixed;

		/// <summary>Makes these objects and their children the scene: Awake, then OnEnable, for the active scripts.</summary>
		public static void Load(params GameObject[] objects)
		{
			// Unlike Unity, loading here also makes the invariant culture both the current and the
			// thread default culture, so scripts format and parse numbers the same way whatever
			// the machine's locale.
			CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			List<MonoBehaviour> added = new List<MonoBehaviour>();
			foreach (GameObject g in objects)
				if (!g.inScene)
				{
					roots.Add(g);
					Enter(g, added);
				}
			Wake(added);
		}

		/// <summary>Plays whole frames of 1/60 s until that many seconds have passed.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Ceiling(seconds * 60.0 - 1e-6); i > 0; i--)
				Frame();
		}

		/// <summary>Destroys the whole scene at once; time, sound, tilt and saved prefs start afresh.</summary>
		public static void Reset()
		{
			foreach (GameObject g in SceneObjects())
				Kill(g);
			roots.Clear();
			scripts.Clear();
			routines.Clear();
			toDestroy.Clear();
			touching.Clear();
			frame = 0;
			time = fixedTime = 0;
			Time.timeScale = AudioListener.volume = 1;
			Input.acceleration = Vector3.zero;
			PlayerPrefs.Reload();
		}

		/// <summary>Every scene object: roots in order, each followed depth-first by its children.</summary>
		public static IEnumerable<GameObject> SceneObjects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject r in roots)
				Collect(r, all);
			return all;
		}

		static void Collect(GameObject g, List<GameObject> into)
		{
			into.Add(g);
			foreach (Transform t in g.transform.children)
				Collect(t.go, into);
		}

		static List<MonoBehaviour> ScriptsOf(GameObject root)
		{
			List<GameObject> objs = new List<GameObject>();
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			Collect(root, objs);
			foreach (GameObject g in objs)
				found.AddRange(g.GetComponents<MonoBehaviour>());
			return found;
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
		}

		static void Frame()
		{
			FlushDestroys();
			frame++;
			time += Time.timeScale / 60.0;
			fixedTime += Time.timeScale / 60.0;
			Phase("Start");
			while (fixedTime >= FixedStep - 1e-9)
			{
				fixedTime -= FixedStep;
				Phase("Start");
				inFixed = true;
				Phase("FixedUpdate");
				PhysicsStep();
				inFixed = false;
			}
			Phase("Start");
			Phase("Update");
			foreach (Routine r in routines.ToArray())
				if (!r.done && frame >= r.readyFrame && time + 1e-5 >= r.wakeAt && Active(r.owner.go))
					Step(r);
			routines.RemoveAll(r => r.done);
			Phase("LateUpdate");
			FlushDestroys();
		}

		static bool Active(GameObject g) { return g.inScene && !g.destroyed && g.activeInHierarchy; }
		static bool Live(MonoBehaviour s) { return s.on && !s.destroyed && Active(s.go); }

		/// <summary>Calls that message on the enabled scripts of active objects: Start on those not started yet, the rest on those started.</summary>
		static void Phase(string name)
		{
			foreach (MonoBehaviour s in scripts.ToArray())
				if (s.onEnabled && Live(s) && s.started == (name != "Start"))
				{
					s.started = true;
					Call(s, name);
				}
		}

		/// <summary>Marks the object and its children as in the scene and lists their scripts.</summary>
		internal static void Enter(GameObject g, List<MonoBehaviour> added)
		{
			g.inScene = true;
			foreach (MonoBehaviour s in g.GetComponents<MonoBehaviour>())
				if (!s.listed)
				{
					s.listed = true;
					scripts.Add(s);
					added?.Add(s);
				}
			foreach (Transform t in g.transform.children)
				Enter(t.go, added);
		}

		/// <summary>After a change of activity: OnDisable and stopped coroutines, or Awake and OnEnable, as due.</summary>
		internal static void Refresh(GameObject g)
		{
			List<MonoBehaviour> list = ScriptsOf(g);
			foreach (MonoBehaviour s in list)
				if (!Live(s))
					Disable(s);
			foreach (Routine r in routines)
				r.done |= !Active(r.owner.go);
			Wake(list);
		}

		static void Disable(MonoBehaviour s)
		{
			if (s.onEnabled)
			{
				s.onEnabled = false;
				Call(s, "OnDisable");
			}
		}

		static void Wake(List<MonoBehaviour> list)
		{
			foreach (MonoBehaviour s in list)
				if (!s.awoken && !s.destroyed && Active(s.go))
				{
					s.awoken = true;
					Call(s, "Awake");
				}
			foreach (MonoBehaviour s in list)
				if (s.awoken && !s.onEnabled && Live(s))
				{
					s.onEnabled = true;
					Call(s, "OnEnable");
				}
		}

		static MethodInfo Find(Type type, string name, bool withArg)
		{
			MethodInfo m, other = null;
			if (messages.TryGetValue((type, name, withArg), out m))
				return m;
			for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == (withArg ? 1 : 0))
						m = m ?? mi;
					else if (mi.Name == name && mi.GetParameters().Length <= 1)
						other = other ?? mi;
			return messages[(type, name, withArg)] = m ?? other;
		}

		/// <summary>Calls the script's method of that name, if any; a one-parameter method gets arg. Exceptions are logged.</summary>
		internal static void Call(MonoBehaviour s, string name, object arg = null, bool withArg = false)
		{
			MethodInfo m = Find(s.GetType(), name, withArg);
			if (m == null)
				return;
			try
			{
				m.Invoke(s, m.GetParameters().Length == 1 ? new object[] { arg } : null);
			}
			catch (Exception e)
			{
				Debug.LogError(s.GetType().Name + "." + name + ": " + (e.InnerException ?? e));
			}
		}

		internal static void StartCoroutine(MonoBehaviour s, IEnumerator body)
		{
			if (!Active(s.go))
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + s.name + "' is inactive!");
				return;
			}
			Routine r = new Routine { owner = s, body = body };
			routines.Add(r);
			Step(r);
		}

		internal static void StopCoroutines(MonoBehaviour s, IEnumerator body = null)
		{
			foreach (Routine r in routines)
				r.done |= ReferenceEquals(r.owner, s) && (body == null || ReferenceEquals(r.body, body));
		}

		/// <summary>Runs the routine to its next yield: null waits a frame, WaitForSeconds that much scaled time.</summary>
		static void Step(Routine r)
		{
			try
			{
				r.done |= !r.body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(r.owner.GetType().Name + " coroutine: " + e);
				r.done = true;
			}
			WaitForSeconds wait = r.done ? null : r.body.Current as WaitForSeconds;
			r.readyFrame = frame + 1;
			r.wakeAt = wait != null ? time + wait.seconds : double.MinValue;
		}

		internal static void Destroy(Object obj)
		{
			// A Transform is skipped here without a message, whereas Unity logs an error saying a
			// Transform component can't be destroyed.
			if (obj && !(obj is Transform) && !toDestroy.Contains(obj))
				toDestroy.Add(obj);
		}

		static void FlushDestroys()
		{
			while (toDestroy.Count > 0)
			{
				Object[] list = toDestroy.ToArray();
				toDestroy.Clear();
				foreach (Object o in list)
				{
					GameObject g = o as GameObject;
					if (o.destroyed)
						continue;
					List<MonoBehaviour> dying = g ? ScriptsOf(g) : new List<MonoBehaviour>();
					if (o is MonoBehaviour one)
						dying.Add(one);
					// Here, dying scripts only get OnDisable, and this stub never calls OnDestroy;
					// Unity also sends OnDestroy to each awoken script it destroys.
					dying.ForEach(Disable);
					o.destroyed = true;
					if (o is Component c)
						c.go.components.Remove(c);
					else if ((object)g != null)
					{
						if ((object)g.transform.up != null)
							g.transform.up.children.Remove(g.transform);
						roots.Remove(g);
						List<GameObject> objs = new List<GameObject>();
						Collect(g, objs);
						objs.ForEach(Kill);
					}
				}
				scripts.RemoveAll(s => s.destroyed);
				foreach (Routine r in routines)
					r.done |= r.owner.destroyed;
			}
		}

		internal static void SetParent(Transform t, Transform p)
		{
			if (ReferenceEquals(p, t.up))
				return;
			for (Transform q = p; (object)q != null; q = q.up)
				if (ReferenceEquals(q, t))
					return;
			GameObject g = t.go;
			Vector3 pos = t.position, scale = t.lossyScale;
			Quaternion rot = t.rotation;
			bool inScene = (object)p == null ? g.inScene : p.go.inScene;
			if ((object)t.up != null)
				t.up.children.Remove(t);
			else
				roots.Remove(g);
			if ((object)p != null)
				p.children.Add(t);
			else if (inScene)
				roots.Add(g);
			t.up = p;
			t.position = pos;
			t.rotation = rot;
			t.ls = (object)p == null ? scale : Vector3.Divide(scale, p.lossyScale);
			if (inScene)
			{
				Enter(g, null);
				Refresh(g);
			}
		}

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject src = original as GameObject;
			// Unity throws on a null original and can also clone a component, copying its whole
			// object; this stub logs an error and returns null in both cases.
			if (!src)
			{
				Debug.LogError("Instantiate: the original is null or not a GameObject");
				return null;
			}
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = Clone(src, null, map);
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component c && !(c is Transform))
					CopyFields(c, (Component)pair.Value, map);
			copy.name = src.name + "(Clone)";
			copy.transform.lp = position;
			copy.transform.lr = rotation;
			roots.Add(copy);
			Enter(copy, null);
			Refresh(copy);
			return copy;
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(src.name) { tag = src.tag, active = src.active };
			Transform st = src.transform, t = g.transform;
			map[src] = g;
			map[st] = t;
			t.lp = st.lp;
			t.lr = st.lr;
			t.ls = st.ls;
			t.up = parent;
			parent?.children.Add(t);
			foreach (Component c in src.GetComponents<Component>())
				if (!(c is Transform))
				{
					Component n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.go = g;
					g.components.Add(n);
					map[c] = n;
				}
			foreach (Transform child in st.children)
				if (!child.go.destroyed)
					Clone(child.go, t, map);
			return g;
		}

		/// <summary>Copies enabled and the fields of the component's own classes, not the engine's bookkeeping.</summary>
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			if (from is Behaviour b)
				((Behaviour)to).on = b.on;
			// Every instance field is copied here, private and non-serialized ones too, and values
			// of nested classes stay shared, since only lists and arrays are rebuilt; Unity's
			// Instantiate copies only serialized fields and gives serializable class values their
			// own copies.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
		}

		/// <summary>References into the copied hierarchy point at the copies; lists and arrays are new.</summary>
		static object Remap(object value, Dictionary<object, object> map)
		{
			object found;
			if (value is Object && map.TryGetValue(value, out found))
				return found;
			if (value is Array a)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (value is IList l && value.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(value.GetType());
				foreach (object e in l)
					n.Add(Remap(e, map));
				return n;
			}
			return value;
		}
	}
}
