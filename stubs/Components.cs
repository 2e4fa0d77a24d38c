// Stand-in for the Unity engine's built-in components and assets, not the real engine: devices and the
// renderer are not rebuilt, each of these only holds what the scripts set.
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// A box centred on its object's world position.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Rigidbody : Component
	{
		public bool isKinematic = true;
		public Vector3 torque;

		public void AddTorque(float x, float y, float z)
		{
			torque = torque + new Vector3(x, y, z);
		}
	}

	public class Material : Object
	{
		public Vector2 mainTextureScale = new Vector2(1, 1);
		internal Renderer owner;

		public Material(string name)
		{
			this.name = name;
		}
	}

	public class Renderer : Component
	{
		Material shared;

		/// <summary>
		/// A read gives this renderer a copy of its own of a material that it didn't make.
		/// </summary>
		public Material material
		{
			get
			{
				if (shared != null && shared.owner != this) shared = new Material(shared.name) { mainTextureScale = shared.mainTextureScale, owner = this };
				return shared;
			}
			set { shared = value; }
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public static AudioClip lastClipAtPoint;

		public void PlayOneShot(AudioClip clip)
		{
			this.clip = clip;
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			lastClipAtPoint = clip;
		}
	}

	public class Animation : Behaviour
	{
		public string clip;

		public void Play(string animation)
		{
			clip = animation;
		}

		public void Stop()
		{
			clip = null;
		}
	}

	public class GUIText : Component
	{
		public string text = "";
	}

	public class GUITexture : Component
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 1);
	}

	/// <summary>
	/// A plain orthographic camera: one screen unit is one world unit, screen point (0, 0) is its centre.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Engine.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position + new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1));
		}
	}
}
