// Stand-in for the Unity engine, which no registry serves and which is not rebuilt here: only the
// UnityEngine members that src/ calls, plus a few host-side members (marked "Host:") with which the
// example and the tests make a scene's objects, feed a person's input and run frames. Nothing is
// drawn or heard: GUI keeps what it was asked to draw, and sounds, URLs, loads and quitting print
// one line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		/// <summary>Host: the objects of the loaded scene, in the order they were made.</summary>
		public static readonly List<GameObject> loaded = new List<GameObject>();

		public string tag = "Untagged";

		public bool activeSelf = true;

		internal readonly List<Component> components = new List<Component>();

		/// <summary>Host: makes an object, with its transform, in the loaded scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			loaded.Add(this);
			AddComponent<Transform>();
		}

		/// <summary>Host: adds a component; its constructor runs now, as in the engine.</summary>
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

		public GameObject gameObject => this;
		public Transform transform => GetComponent<Transform>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public AudioSource audio => GetComponent<AudioSource>();

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>Only active objects of the loaded scene are found.</summary>
		public static GameObject Find(string name)
		{
			return loaded.FirstOrDefault(o => o.activeSelf && o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public string tag => gameObject.tag;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>The engine finds a script's messages by name, private ones too.</summary>
		internal void Send(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		/// <summary>Host: the turn; only the turn about the vertical axis (y, degrees) is used.</summary>
		public Vector3 eulerAngles;

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			double turn = eulerAngles.y * Math.PI / 180;
			float cos = (float)Math.Cos(turn), sin = (float)Math.Sin(turn);
			position = new Vector3(position.x + cos * translation.x + sin * translation.z, position.y + translation.y,
				position.z - sin * translation.x + cos * translation.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;

		public Material[] materials = { new Material() };

		public Material material => materials[0];
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);

		public Texture mainTexture;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public float volume = 1;

		/// <summary>No speaker here: prints the clip's name.</summary>
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("PlayOneShot " + clip.name);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;

		/// <summary>Host: where the collider lies on the screen, in GUI pixels.</summary>
		public Rect screenRect;
	}

	public class Camera : Component
	{
		public static Camera main => GameObject.loaded.Where(o => o.activeSelf).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { point = position };
		}
	}

	/// <summary>Here a ray is just the screen point it goes through.</summary>
	public struct Ray
	{
		internal Vector3 point;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>Hits the enabled collider of an active object whose screen rectangle holds the point; the object
		/// made last lies on top.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			hitInfo.collider = GameObject.loaded.AsEnumerable().Reverse().Where(o => o.activeSelf).Select(o => o.collider)
				.FirstOrDefault(c => c != null && c.enabled && c.screenRect.Contains(ray.point));
			return hitInfo.collider != null;
		}

		/// <summary>Host: other comes into the trigger; its object's scripts hear OnTriggerEnter.</summary>
		public static void TriggerEnter(Collider trigger, Collider other)
		{
			Tell(trigger, "OnTriggerEnter", other);
		}

		/// <summary>Host: other goes out of the trigger; its object's scripts hear OnTriggerExit.</summary>
		public static void TriggerExit(Collider trigger, Collider other)
		{
			Tell(trigger, "OnTriggerExit", other);
		}

		static void Tell(Collider trigger, string message, Collider other)
		{
			foreach (MonoBehaviour behaviour in trigger.gameObject.components.OfType<MonoBehaviour>().ToList())
			{
				behaviour.Send(message, other);
			}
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

		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);

		public static Vector3 operator -(Vector3 v) => new Vector3(-v.x, -v.y, -v.z);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public static class GUI
	{
		/// <summary>Host: what the last GUI pass drew, texture and rectangle. An empty rectangle draws nothing.</summary>
		public static readonly List<(Texture texture, Rect rect)> drawn = new List<(Texture, Rect)>();

		public static void Box(Rect position, Texture image, string style)
		{
			if (position.width > 0 && position.height > 0)
			{
				drawn.Add((image, position));
			}
		}

		/// <summary>True in a frame whose press lies in the button; screen and GUI share one pixel space here.</summary>
		public static bool Button(Rect position, Texture image, string style)
		{
			Box(position, image, style);
			return Input.GetMouseButtonDown(0) && position.Contains(Input.mousePosition);
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		static bool pressed, finger;

		static KeyCode held;

		public static Vector3 mousePosition { get; private set; }

		public static int touchCount => pressed && finger ? 1 : 0;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && pressed;
		}

		public static bool GetKey(KeyCode key)
		{
			return key != KeyCode.None && key == held;
		}

		/// <summary>Host: a one-finger tap at the point, for the next frame.</summary>
		public static void Tap(float x, float y)
		{
			Press(x, y, true);
		}

		/// <summary>Host: a mouse click at the point, for the next frame: no finger.</summary>
		public static void Click(float x, float y)
		{
			Press(x, y, false);
		}

		/// <summary>Host: the key is held for the next frame.</summary>
		public static void Hold(KeyCode key)
		{
			held = key;
		}

		static void Press(float x, float y, bool touch)
		{
			pressed = true;
			finger = touch;
			mousePosition = new Vector3(x, y, 0);
		}

		internal static void EndFrame()
		{
			pressed = finger = false;
			held = KeyCode.None;
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android
	}

	public static class Application
	{
		/// <summary>Set by the host.</summary>
		public static RuntimePlatform platform;

		public static string loadedLevelName { get; private set; }

		/// <summary>Host: makes the objects of the scene of the given name.</summary>
		public static Action<string> sceneBuilder;

		/// <summary>Host: Quit has been called.</summary>
		public static bool hasQuit;

		static string levelToLoad;

		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Console.WriteLine("LoadLevel " + name);
			levelToLoad = name;
		}

		/// <summary>No browser here: prints the address.</summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Quit");
			hasQuit = true;
		}

		/// <summary>Host: one frame: Start of each script not started yet, then Update of each script on an active
		/// object, then OnGUI of each; then the input is spent and a requested scene is loaded.</summary>
		public static void RunFrame()
		{
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Send("Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				behaviour.Send("Update");
			}
			GUI.drawn.Clear();
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				behaviour.Send("OnGUI");
			}
			Input.EndFrame();
			if (levelToLoad != null)
			{
				GameObject.loaded.Clear();
				loadedLevelName = levelToLoad;
				levelToLoad = null;
				sceneBuilder(loadedLevelName);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return GameObject.loaded.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList().Where(b => b.gameObject.activeSelf);
		}
	}

	public static class Time
	{
		/// <summary>A global: it survives a load.</summary>
		public static float timeScale = 1;

		/// <summary>One frame step of 1/60 s, scaled.</summary>
		public static float deltaTime => timeScale / 60f;
	}

	/// <summary>Stored in memory with the engine's defaults; Save writes them to the host's file.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static string file;

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out object value) && value is int number ? number : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key)
		{
			return values.TryGetValue(key, out object value) && value is string text ? text : "";
		}

		public static void Save()
		{
			if (file != null)
			{
				File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
			}
		}

		/// <summary>Host: names the file that Save writes and reads back what it holds; null keeps the prefs in memory
		/// only. Only SetInt writes, so each line is a key and a whole number.</summary>
		public static void Open(string path)
		{
			values.Clear();
			file = path;
			if (path != null && File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					int split = line.LastIndexOf('=');
					values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
				}
			}
		}

		/// <summary>Host: every key and value.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All => values;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>The whole-number overload leaves out the upper bound.</summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Resources
	{
		/// <summary>Nothing is loaded here, so there is nothing to unload.</summary>
		public static void UnloadUnusedAssets()
		{
		}
	}
}
