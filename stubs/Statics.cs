// Stand-in for the Unity engine's static services (Time, Input, Physics, Random, PlayerPrefs,
// Application), not the real engine.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static int touchCount { get { return Engine.touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return Engine.touches[index];
		}
	}

	public static class Physics
	{
		/// <summary>
		/// The ray runs along +z: the nearest live box that it meets with its near face at most distance
		/// ahead.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in Engine.Colliders())
			{
				Vector3 p = c.transform.position;
				float near = p.z - c.size.z / 2 - ray.origin.z;
				if (System.Math.Abs(ray.origin.x - p.x) <= c.size.x / 2 && System.Math.Abs(ray.origin.y - p.y) <= c.size.y / 2
					&& near <= distance && near + c.size.z >= 0 && near < nearest)
				{
					nearest = near;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		public static int Range(int min, int max)
		{
			return min < max ? generator.Next(min, max) : min;
		}
	}

	/// <summary>
	/// key=value lines in a plain text file.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		public static string path
		{
			get { return file; }
			set { file = value; values = null; }
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(file))
					{
						foreach (string[] pair in File.ReadAllLines(file).Select(l => l.Split('=')).Where(p => p.Length == 2))
						{
							int value;
							if (int.TryParse(pair[1], out value)) values[pair[0].Trim()] = value;
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}
}
