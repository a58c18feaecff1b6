// Stand-in for the Unity engine, not Unity itself: only the types and members that src/ and
// example/ call, and a frame loop (UnityEngine.SceneManagement.PlayerLoop) that the console host
// drives. Messages go to scripts by name, as Unity sends them; sound and vibration are written to
// the console, one line each.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Unlike Unity, which destroys at the end of the frame, sends OnDestroy and accepts
		/// components, this stub accepts only GameObjects (anything else fails the cast). It acts
		/// at once and sends only OnDisable, through SetActive.
		/// </summary>
		public static void Destroy(Object obj)
		{
			var gameObject = (GameObject)obj;
			gameObject.SetActive(false);
			PlayerLoop.Objects.Remove(gameObject);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public void Invoke(string methodName, float time)
		{
			PlayerLoop.invokes.Add((this, methodName, Time.time + time));
		}

		public static void print(object message)
		{
			System.Console.WriteLine(message);
		}

		// Calls the named method, private ones too, with the value when it takes one.
		internal bool Send(string method, object value = null)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return m != null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			PlayerLoop.Objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			if (component is MonoBehaviour behaviour && activeInHierarchy) Wake(behaviour);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value)
		{
			if (value == active) return;
			active = value;
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
				if (value) Wake(behaviour);
				else if (behaviour.enabled) behaviour.Send("OnDisable");
		}

		static void Wake(MonoBehaviour behaviour)
		{
			if (!behaviour.awake)
			{
				behaviour.awake = true;
				behaviour.Send("Awake");
			}
			if (behaviour.enabled) behaviour.Send("OnEnable");
		}

		public void SendMessage(string methodName, object value = null)
		{
			var received = false;
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray()) received |= behaviour.Send(methodName, value);
			if (!received) System.Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		static IEnumerable<GameObject> Active() { return PlayerLoop.Objects.Where(g => g.activeInHierarchy); }
		/// <summary>
		/// Unity's Find also accepts a path through parents with slashes; this one matches the
		/// exact name only.
		/// </summary>
		public static GameObject Find(string name) { return Active().FirstOrDefault(g => g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Active().Where(g => g.tag == tag).ToArray(); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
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

		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void Play() { System.Console.WriteLine("sound " + name + " volume " + AudioListener.volume); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
		{
			System.Console.WriteLine("sound " + clip.name + " volume " + volume * AudioListener.volume);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
	}

	public static class Handheld
	{
		public static void Vibrate() { System.Console.WriteLine("vibrate"); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
		internal static float time;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static KeyCode down;

		public static bool GetKeyDown(KeyCode key) { return key == down; }
	}

	// A key read as another type than it was stored gives the default.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> keys = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return keys.GetValueOrDefault(key) is int value ? value : defaultValue; }
		public static void SetInt(string key, int value) { keys[key] = value; }
		/// <summary>
		/// Only SetInt stores values here, so GetFloat gives 0 for every key. Unity returns a value
		/// saved with SetFloat and has an overload with a default.
		/// </summary>
		public static float GetFloat(string key) { return keys.GetValueOrDefault(key) is float value ? value : 0; }
		public static void DeleteAll() { keys.Clear(); }
	}

	public class AsyncOperation
	{
		public float progress;
		internal string level;
	}

	public static class Application
	{
		// Levels by index, in the order they were first loaded.
		internal static readonly List<string> levels = new List<string>();

		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get { return levels.IndexOf(loadedLevelName); } }

		// The load takes effect at the start of the next frame.
		public static void LoadLevel(string name) { PlayerLoop.pending = name; }
		/// <summary>
		/// In Unity this index is the scene's place in the build settings.
		/// </summary>
		public static void LoadLevel(int index) { LoadLevel(levels[index]); }

		/// <summary>
		/// Progress here rises by a quarter each frame, whatever the frame length, and the level is
		/// queued once it reaches 1. Unity reports the real loading progress instead.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			var operation = new AsyncOperation { level = name };
			PlayerLoop.loads.Add(operation);
			return operation;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Transform rectTransform { get { return transform; } }
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public Image image;
	}
}

namespace UnityEngine.Advertisements { }

namespace UnityEngine.SceneManagement
{
	// The host's side: Build makes a scene's objects by name, Frame runs one frame.
	public static class PlayerLoop
	{
		public static System.Action<string> Build;
		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static string pending;
		internal static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();

		// The key is down for this frame only.
		public static void Frame(float seconds, KeyCode key = KeyCode.None)
		{
			if (pending != null) Load();
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.down = key;
			Each("Start", true);
			Each("Update");
			foreach (var invoke in invokes.Where(i => i.due <= Time.time).ToArray())
			{
				invokes.Remove(invoke);
				invoke.behaviour.Send(invoke.method);
			}
			foreach (var operation in loads.ToArray())
			{
				operation.progress = System.Math.Min(1f, operation.progress + 0.25f);
				if (operation.progress < 1) continue;
				loads.Remove(operation);
				Application.LoadLevel(operation.level);
			}
			Each("OnGUI");
			Input.down = KeyCode.None;
		}

		// Start goes once to each behaviour that has not started; the other messages to those that have.
		static void Each(string message, bool starting = false)
		{
			foreach (var behaviour in Objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy && behaviour.started != starting)
				{
					behaviour.started = true;
					behaviour.Send(message);
				}
		}

		static void Load()
		{
			foreach (var gameObject in Objects.ToArray()) Object.Destroy(gameObject);
			invokes.Clear();
			Application.loadedLevelName = pending;
			if (!Application.levels.Contains(pending)) Application.levels.Add(pending);
			pending = null;
			Build(Application.loadedLevelName);
		}
	}
}
