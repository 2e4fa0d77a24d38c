// Stand-in for the Unity engine's player loop, not the real engine: the host (the example, the tests)
// registers scene builders, sets the touches and runs the frames; this runs scene loads, Awake, Start,
// Update, coroutines, LateUpdate, box triggers and delayed Destroys in the engine's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static Touch[] touches = new Touch[0];
		public static bool quit;

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<MonoBehaviour> awaking;
		internal static bool makingAssets;
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<KeyValuePair<long, GameObject>> doomed = new List<KeyValuePair<long, GameObject>>();
		internal static int pendingLevel = -1;
		internal static long ticks;
		internal static int frame;
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		/// <summary>
		/// The live objects of the scene, the host's view of it.
		/// </summary>
		public static IEnumerable<GameObject> objects { get { return scene; } }

		public static void Reset()
		{
			foreach (GameObject g in scene.ToList()) Kill(g);
			routines.Clear();
			doomed.Clear();
			touching.Clear();
			touches = new Touch[0];
			pendingLevel = -1;
			ticks = 0;
			frame = 0;
			quit = false;
			Time.timeScale = 1;
		}

		/// <summary>
		/// Objects made by build are prefabs: held outside every scene, never awoken or updated.
		/// </summary>
		public static void Assets(Action build)
		{
			makingAssets = true;
			try { build(); }
			finally { makingAssets = false; }
		}

		public static void Load(int level)
		{
			foreach (GameObject g in scene.ToList()) if (!g.transform.root.gameObject.kept) Kill(g);
			Application.loadedLevel = level;
			awaking = new List<MonoBehaviour>();
			scenes[level]();
			List<MonoBehaviour> built = awaking;
			awaking = null;
			foreach (MonoBehaviour m in built) if (m.gameObject.activeSelf && !m.gameObject.dead) Awake(m);
		}

		public static void Frame(float length)
		{
			frame++;
			Time.deltaTime = length * Time.timeScale;
			ticks += Ticks(Time.deltaTime);
			Triggers();
			foreach (MonoBehaviour m in Behaviours())
			{
				if (!Live(m)) continue;
				if (!m.started)
				{
					m.started = true;
					Call(m, "Start");
				}
				Call(m, "Update");
			}
			foreach (Coroutine c in routines.ToList()) if (!c.dead && c.frame < frame && ticks >= c.resumeAt) Step(c);
			routines.RemoveAll(c => c.dead);
			foreach (MonoBehaviour m in Behaviours()) if (Live(m)) Call(m, "LateUpdate");
			foreach (KeyValuePair<long, GameObject> d in doomed.Where(d => d.Key <= ticks).ToList())
			{
				doomed.Remove(d);
				Kill(d.Value);
			}
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		internal static void Awake(MonoBehaviour m)
		{
			if (m.awoken) return;
			m.awoken = true;
			Call(m, "Awake");
		}

		internal static long Ticks(float seconds)
		{
			return (long)Math.Round(seconds * 1e6);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Live(MonoBehaviour m)
		{
			return m.enabled && m.gameObject.activeSelf && !m.gameObject.dead;
		}

		internal static IEnumerable<Collider> Colliders()
		{
			return scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Collider>());
		}

		/// <summary>
		/// Any two overlapping boxes with different roots fire OnTriggerEnter on both, once until
		/// they part. Unity would also require a Rigidbody on one of them and would send
		/// OnTriggerStay and OnTriggerExit, which this never does.
		/// </summary>
		static void Triggers()
		{
			List<Collider> live = Colliders().ToList();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < live.Count; i++)
			{
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					Vector3 d = a.transform.position - b.transform.position;
					if (a.transform.root == b.transform.root || Math.Abs(d.x) >= (a.size.x + b.size.x) / 2
						|| Math.Abs(d.y) >= (a.size.y + b.size.y) / 2 || Math.Abs(d.z) >= (a.size.z + b.size.z) / 2) continue;
					var pair = Tuple.Create(a, b);
					if (touching.Contains(pair)) now.Add(pair);
					else if (a.gameObject.activeSelf && b.gameObject.activeSelf && !a.gameObject.dead && !b.gameObject.dead)
					{
						now.Add(pair);
						Send(a.gameObject, "OnTriggerEnter", b);
						Send(b.gameObject, "OnTriggerEnter", a);
					}
				}
			}
			touching = now;
		}

		/// <summary>
		/// Calls the method on every behaviour of the object that has it; false where none has.
		/// </summary>
		internal static bool Send(GameObject g, string name, params object[] args)
		{
			bool received = false;
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList()) received |= Call(m, name, args);
			return received;
		}

		/// <summary>
		/// Calls the method of that name, whatever its visibility; an IEnumerator result runs as a coroutine.
		/// </summary>
		internal static bool Call(MonoBehaviour m, string name, params object[] args)
		{
			var key = Tuple.Create(m.GetType(), name);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = m.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				}
				methods[key] = method;
			}
			if (method == null) return false;
			try
			{
				IEnumerator routine = method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
				if (routine != null) m.StartCoroutine(routine);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
			return true;
		}

		internal static void Step(Coroutine c)
		{
			c.frame = frame;
			try
			{
				if (!c.routine.MoveNext())
				{
					c.dead = true;
					return;
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				c.dead = true;
				return;
			}
			// Only WaitForSeconds delays a coroutine here. Any other yielded value, a nested
			// coroutine included, resumes it next frame, whereas Unity waits for the nested
			// coroutine to finish.
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = ticks + (wait == null ? 0 : Ticks(wait.seconds));
		}

		internal static void Stop(GameObject g)
		{
			foreach (Coroutine c in routines) if (c.owner.gameObject == g) c.dead = true;
		}

		/// <summary>
		/// Removing an object here calls no OnDisable or OnDestroy on its behaviours, unlike Unity.
		/// </summary>
		static void Kill(GameObject g)
		{
			foreach (Transform child in g.transform) Kill(child.gameObject);
			g.dead = true;
			scene.Remove(g);
			Stop(g);
		}
	}
}
