// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, MonoBehaviour),
// not the real engine: only the members that the game's scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal virtual bool destroyed { get { return false; } }

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Copies the GameObject of original with its children into the scene; fields that point inside
		/// the copied hierarchy are pointed at their copies.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, map, null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object o in map.Values)
			{
				if (o is Component && !(o is Transform))
				{
					for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
					{
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							Object value = f.GetValue(o) as Object;
							if (value != null && map.ContainsKey(value)) f.SetValue(o, map[value]);
						}
					}
				}
			}
			foreach (GameObject g in map.Values.OfType<GameObject>().ToList()) g.Wake();
			return map[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map, Transform parent)
		{
			var g = new GameObject(source.name, false);
			g.layer = source.layer;
			g.activeSelf = source.activeSelf;
			Engine.scene.Add(g);
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.parent = parent;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				var k = (Component)c.MemberwiseClone();
				if (k is MonoBehaviour) ((MonoBehaviour)k).awoken = ((MonoBehaviour)k).started = false;
				g.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in source.transform) Copy(child.gameObject, map, g.transform);
			return g;
		}

		/// <summary>
		/// Only a GameObject can be destroyed here: a component or asset passed in fails the cast
		/// and throws, whereas Unity's Destroy removes just that component or asset.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			Engine.doomed.Add(new KeyValuePair<long, GameObject>(Engine.ticks + Engine.Ticks(t), (GameObject)obj));
		}

		/// <summary>
		/// This takes only a GameObject, where Unity also accepts a component and keeps that
		/// component's object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public int layer;
		public bool activeSelf = true;
		internal bool asset, kept, dead;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool join)
		{
			this.name = name;
			asset = Engine.makingAssets;
			AddComponent<Transform>();
			if (join && !asset) Engine.scene.Add(this);
		}

		internal override bool destroyed { get { return dead; } }

		public bool active
		{
			get { return activeSelf; }
			set
			{
				activeSelf = value;
				if (value) Wake();
				else Engine.Stop(this);
			}
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		/// <summary>
		/// Awake runs at once, unless a scene is being built or the object is an inactive one or a prefab.
		/// </summary>
		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T));
			c.gameObject = this;
			components.Add(c);
			if (Engine.awaking != null && !asset && c is MonoBehaviour) Engine.awaking.Add((MonoBehaviour)(object)c);
			else Wake();
			return c;
		}

		public void SendMessage(string methodName)
		{
			if (!Engine.Send(this, methodName)) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(g => g.activeSelf && g.name == name);
		}

		internal void Wake()
		{
			if (!activeSelf || asset || dead || Engine.awaking != null) return;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) Engine.Awake(m);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool destroyed { get { return gameObject.dead; } }

		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}
	}

	/// <summary>
	/// Position and parent only: no rotation or scale is applied to the children.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		Transform up;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
			}
		}

		internal Transform root { get { return up == null ? this : up.root; } }

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}

		public void DetachChildren()
		{
			foreach (Transform child in children.ToList())
			{
				Vector3 at = child.position;
				child.parent = null;
				child.position = at;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// On an inactive object this runs the routine up to its first yield and then drops it,
		/// whereas Unity refuses to start a coroutine on an inactive object.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			Engine.Step(c);
			if (!c.dead && gameObject.activeSelf) Engine.routines.Add(c);
			return c;
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal long resumeAt;
		internal int frame;
		internal bool dead;
	}
}
