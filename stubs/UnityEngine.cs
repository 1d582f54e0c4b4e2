// Stand-in for the Unity engine: what the scripts call, and the frame loop that the start drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Removes the object from the level list at once, unlike Unity, which destroys objects at
		/// the end of the frame; it also casts to GameObject, so a component passed here throws
		/// instead of being destroyed.
		/// </summary>
		public static void Destroy(Object obj) { GameObject.all.Remove((GameObject)obj); }

		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }
	}

	public class GameObject : Object
	{
		// The objects in the level, hidden ones too.
		public static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; }

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			c.Call("Awake", null);
			return c;
		}

		public void SetActive(bool value) { active = value; }

		public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy);

		public void SendMessage(string methodName, object value = null)
		{
			// A method that no component has is skipped silently here, unlike Unity's SendMessage,
			// which by default logs an error when nothing receives the message.
			foreach (Component c in components.ToArray())
				c.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		// Runs the method, public or not, with the value where it takes one.
		internal void Call(string method, object value)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent { get; private set; }

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		public IEnumerator GetEnumerator() => children.GetEnumerator();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		readonly List<IEnumerator> routines = new List<IEnumerator>();

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add(routine);
		}

		internal void Step() { routines.RemoveAll(r => !r.MoveNext()); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip c) { Console.WriteLine("sound " + c.name + " from " + name); }
	}

	// There are no controller assets: it keeps the last state played or trigger set.
	public class Animator : Component
	{
		public string state;

		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { state = stateName; }

		public void SetTrigger(string trigger) { state = trigger; }
	}

	public enum KeyCode { None, Escape }

	// What the host set for this frame.
	public static class Input
	{
		public static KeyCode key;
		public static int buttonDown = -1, buttonUp = -1;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode k) => k == key;
		public static bool GetMouseButtonDown(int button) => button == buttonDown;
		public static bool GetMouseButtonUp(int button) => button == buttonUp;
	}

	// An orthographic camera, one unit a pixel.
	public class Camera : Component
	{
		public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = position };
	}

	public struct Ray { public Vector3 origin; }

	public struct RaycastHit { public Transform transform; }

	public class BoxCollider : Component { public Vector3 center, size; }

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default;
			foreach (GameObject g in GameObject.all)
			{
				BoxCollider c = g.GetComponent<BoxCollider>();
				// This stub returns the first collider in list order that contains the point and
				// ignores depth, unlike Unity, which reports the nearest hit.
				if (c != null && g.activeInHierarchy && Math.Abs(ray.origin.x - c.center.x) * 2 <= c.size.x && Math.Abs(ray.origin.y - c.center.y) * 2 <= c.size.y)
				{
					hit.transform = g.transform;
					return true;
				}
			}
			return false;
		}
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

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.1 here, unlike Unity, where it is the measured time of the last frame.
		/// </summary>
		public const float deltaTime = 0.1f;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		// The level builders, filled by the start: the scenes are not in this repository.
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static bool hasQuit;
		static string pending;

		public static void LoadLevel(string name) { pending = name; }

		public static void Quit()
		{
			Console.WriteLine("quit");
			hasQuit = true;
		}

		// Start where due, the touch or click from NGUI's camera, Update and coroutines, then a level load.
		public static void Frame(Action input = null)
		{
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start", null);
			}
			input?.Invoke();
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
			{
				b.Call("Update", null);
				b.Step();
			}
			Input.key = KeyCode.None;
			Input.buttonDown = Input.buttonUp = -1;
			if (pending == null)
				return;
			string name = pending;
			pending = null;
			GameObject.all.RemoveAll(g => !g.kept);
			Console.WriteLine("level " + name);
			levels[name]();
		}

		static List<MonoBehaviour> Behaviours() => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
	}
}
