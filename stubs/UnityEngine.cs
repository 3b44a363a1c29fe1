// A plain stand-in for the Unity engine, the host of the game's scripts, which is not rebuilt here:
// only the members that the scripts call and the few that example/ needs to do the engine's part.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.components = source.components.Select(component => component.Clone(copy)).ToList();
			return copy;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.scene.SelectMany(item => item.components.Prepend<Object>(item)).OfType<T>().ToArray();
		}

		/// <summary>
		/// Removes a GameObject at once, while Unity destroys at the end of the current frame; a
		/// component passed here is not removed.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject.scene.Remove(obj as GameObject);
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return scene.Find(item => item.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Transform transform => GetComponent<Transform>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

		/// <summary>
		/// A message no script answers is skipped silently, while Unity's default options log an
		/// error for a missing receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
			{
				MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Collider2D collider2D => gameObject.collider2D;
		public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Clone(GameObject copy)
		{
			Component component = (Component)MemberwiseClone();
			component.gameObject = copy;
			return component;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Renderer : Behaviour
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
	}

	public abstract class Collider2D : Behaviour
	{
		public abstract bool OverlapPoint(Vector2 point);
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size;

		public override bool OverlapPoint(Vector2 point)
		{
			Vector3 center = transform.position;
			return Mathf.Abs(point.x - center.x) <= size.x / 2 && Mathf.Abs(point.y - center.y) <= size.y / 2;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;

		/// <summary>
		/// Changes velocity at once, where Unity applies the force in the next physics step;
		/// nothing in this stub moves a body by its velocity.
		/// </summary>
		public void AddForce(Vector2 force)
		{
			velocity += force * (Time.fixedDeltaTime / mass);
		}
	}

	public class AudioSource : Behaviour
	{
		public void Play()
		{
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			// A fixed 100 pixels a unit that ignores the camera's position and size, unlike
			// Unity's projection.
			return new Vector3(position.x / 100, position.y / 100, position.z);
		}
	}

	public static class Screen
	{
		public static int height;
	}

	public struct Rect
	{
		public float height;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => "(" + x.ToString("F1", CultureInfo.InvariantCulture) + ", " + y.ToString("F1", CultureInfo.InvariantCulture) + ")";
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class Input
	{
		public static bool mouseButtonDown;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseButtonDown;
		}
	}

	public static class Time
	{
		/// <summary>
		/// deltaTime is fixed here, while Unity measures each frame.
		/// </summary>
		public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory for the process only, while Unity's PlayerPrefs persist on the device.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public enum RuntimePlatform { Android, IPhonePlayer, WindowsPlayer, WP8Player, WindowsWebPlayer, OSXWebPlayer, NaCl }

	public static class Application
	{
		public static RuntimePlatform platform;
		// The build's scene list, set by the host.
		public static string[] levels;
		public static int loadedLevel;
		public static string loadedLevelName;
		public static bool isLoadingLevel;

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			loadedLevelName = levels[index];
			isLoadingLevel = true;
		}

		public static void LoadLevel(string name)
		{
			int index = Array.IndexOf(levels, name);
			if (index < 0)
				Debug.LogError("Scene '" + name + "' is not in the build's scene list");
			else
				LoadLevel(index);
		}

		public static void OpenURL(string url) => Debug.Log("Open " + url);
	}

	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}

	public static class Social
	{
		public static LocalUser localUser = new LocalUser();

		public static void ShowLeaderboardUI() => Debug.Log("Leaderboard shown");

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Score " + score + " reported to " + board);
			callback(true);
		}
	}
}
