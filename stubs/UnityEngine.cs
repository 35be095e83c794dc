// Stand-in for the Unity engine, the host these scripts run in (not rebuilt): only the types and
// members that src/ and the example use. Engine is its frame loop, its scenes and the player's input;
// what the player would see and hear is printed, one line each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
	private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
	private static readonly Dictionary<object, string> seen = new Dictionary<object, string>();
	private static List<(Rect, string)> drawn = new List<(Rect, string)>(), lastDrawn = new List<(Rect, string)>();
	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<(double at, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();
	internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
	internal static string next;
	internal static bool loading;
	public static bool quit;

	public static void Register(string scene, Action build) => scenes[scene] = build;

	// Drops every object and builds the scene; OnEnable runs once the whole scene is there.
	public static void Load(string scene)
	{
		if (!scenes.ContainsKey(scene))
		{
			Debug.Log("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings.");
			return;
		}
		Console.WriteLine("scene " + scene);
		objects.Clear();
		invokes.Clear();
		seen.Clear();
		lastDrawn.Clear();
		loading = true;
		scenes[scene]();
		loading = false;
		foreach (MonoBehaviour b in Live().ToList())
		{
			Send(b, "OnEnable");
		}
		Show(false);
	}

	// One frame of 0.02 s: starts, fixed steps in scaled time, Update, due Invoke calls, OnGUI, then
	// what changed on screen and the scene that LoadLevel asked for.
	public static void Frame()
	{
		held.UnionWith(keys);
		keys.Clear();
		Time.deltaTime = 0.02f * Time.timeScale;
		Time.now += Time.deltaTime;
		Each(null);
		while ((Time.fixedSteps + 1) * (double)Time.fixedDeltaTime <= Time.now + 1e-6)
		{
			Time.fixedSteps++;
			Each("FixedUpdate");
		}
		Each("Update");
		foreach (var call in invokes.Where(i => i.at <= Time.now + 1e-6).OrderBy(i => i.at).ToList())
		{
			invokes.Remove(call);
			Send(call.target, call.method);
		}
		Each("OnGUI");
		Show(true);
		held.Clear();
		if (next != null)
		{
			string scene = next;
			next = null;
			Load(scene);
		}
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
		{
			Frame();
		}
	}

	// A click: the method name is sent to the object, as an NGUI or UI button does.
	public static void Click(string name, string method) => Find(name)?.SendMessage(method);

	public static void Key(KeyCode key) => keys.Add(key);

	// One object's collider enters another's trigger: both are told, each given the other's collider.
	public static void Enter(string name, string trigger)
	{
		GameObject a = Find(name), b = Find(trigger);
		if (a != null && b != null)
		{
			a.Message("OnTriggerEnter", b.GetComponent<Collider>());
			b.Message("OnTriggerEnter", a.GetComponent<Collider>());
		}
	}

	private static GameObject Find(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null)
		{
			Console.WriteLine("There is no " + name + " here.");
		}
		return found;
	}

	internal static void Draw(Rect position, string what) => drawn.Add((position, what));

	internal static bool Under(Transform t, Transform root) => t != null && (t == root || Under(t.parent, root));

	private static IEnumerable<MonoBehaviour> Live() =>
		objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.gameObject.activeInHierarchy);

	// Sends the message to every live behaviour, calling Start first where it has not run yet.
	private static void Each(string message)
	{
		foreach (MonoBehaviour b in Live().ToList())
		{
			if (b.enabled && b.gameObject.activeInHierarchy)
			{
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
				if (message != null)
				{
					Send(b, message);
				}
			}
		}
	}

	// Calls a method by name, public or private; an exception is printed and play goes on.
	internal static bool Send(MonoBehaviour b, string name, params object[] args)
	{
		if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m))
		{
			m = methods[(b.GetType(), name)] = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		try
		{
			m?.Invoke(b, m.GetParameters().Length == 0 ? null : args);
		}
		catch (TargetInvocationException e)
		{
			Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
		}
		return m != null;
	}

	// Prints what is newly drawn, objects shown or hidden, and what a component shows that changed.
	private static void Show(bool print)
	{
		foreach ((Rect, string) d in drawn.Except(lastDrawn))
		{
			Console.WriteLine(d.Item2);
		}
		lastDrawn = drawn;
		drawn = new List<(Rect, string)>();
		foreach (GameObject o in objects)
		{
			See(o, (o.activeSelf ? "shown " : "hidden ") + o.name, print);
			foreach (Component c in o.components)
			{
				See(c, c.Seen(), print);
			}
		}
	}

	private static void See(object key, string now, bool print)
	{
		if (print && seen.TryGetValue(key, out string was) && was != now)
		{
			Console.WriteLine(now);
		}
		seen[key] = now;
	}
}

public class Object
{
	public virtual string name { get; set; }
}

public class GameObject : Object
{
	internal readonly List<Component> components = new List<Component>();
	public Transform transform;
	public bool activeSelf { get; private set; } = true;

	public GameObject(string name)
	{
		this.name = name;
		transform = new Transform { gameObject = this };
		components.Add(transform);
		Engine.objects.Add(this);
	}

	public GameObject gameObject => this;
	public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T[] GetComponentsInChildren<T>() => Below().SelectMany(o => o.components.OfType<T>()).ToArray();
	private IEnumerable<GameObject> Below() => Engine.objects.Where(o => o.activeInHierarchy && Engine.Under(o.transform, transform));

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { gameObject = this };
		components.Add(component);
		// Only OnEnable is sent here. Unity also sends Awake when a component is added, and
		// nothing in this file ever sends Awake.
		if (component is MonoBehaviour b && activeInHierarchy && !Engine.loading)
		{
			Engine.Send(b, "OnEnable");
		}
		return component;
	}

	public void SetActive(bool value)
	{
		bool was = activeInHierarchy;
		activeSelf = value;
		// Only activation is reported. Deactivating sends no OnDisable, unlike Unity, which calls
		// OnDisable on each enabled behaviour that leaves the active hierarchy.
		if (!was && activeInHierarchy && !Engine.loading)
		{
			foreach (MonoBehaviour b in Below().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList())
			{
				Engine.Send(b, "OnEnable");
			}
		}
	}

	public void SendMessage(string methodName)
	{
		if (!Message(methodName))
		{
			Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	internal bool Message(string methodName, params object[] args)
	{
		bool received = false;
		foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => b.enabled && activeInHierarchy).ToList())
		{
			received |= Engine.Send(b, methodName, args);
		}
		return received;
	}
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public T GetComponent<T>() => gameObject.GetComponent<T>();

	// What the component shows the player, printed when it changes; null for nothing.
	internal virtual string Seen() => null;
}

public class Transform : Component
{
	private Transform parentTransform;
	private readonly List<Transform> children = new List<Transform>();
	public Vector3 localPosition, eulerAngles;

	public Transform parent
	{
		get => parentTransform;
		set
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}
	}

	/// <summary>
	/// World position here is the sum of local positions up the chain. Unity also applies each
	/// parent's rotation and scale.
	/// </summary>
	public Vector3 position => parent == null ? localPosition : parent.position + localPosition;
	public int childCount => children.Count;
	public Transform GetChild(int index) => children[index];
	/// <summary>
	/// The angles are added to eulerAngles as they are, without the wrapping into 0 to 360 that
	/// Unity's eulerAngles shows.
	/// </summary>
	public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles += new Vector3(xAngle, yAngle, zAngle);
	/// <summary>
	/// Translate adds straight to localPosition. Unity's default moves along the object's own
	/// rotated axes.
	/// </summary>
	public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);
}

public class Behaviour : Component
{
	/// <summary>
	/// Setting enabled here calls neither OnEnable nor OnDisable. In Unity, changing it on an
	/// active object calls them.
	/// </summary>
	public bool enabled { get; set; } = true;
}

public class MonoBehaviour : Behaviour
{
	internal bool started;

	// Calls the method after the given seconds of scaled time.
	public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.now + time, this, methodName));

	public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.target == this);

	public static void print(object message) => Debug.Log(message);
}

public class Collider : Component
{
}

public class AudioSource : Behaviour
{
	public AudioClip clip;
	public float volume = 1f, pitch = 1f;
	public bool isPlaying { get; private set; }

	public void Play()
	{
		if (clip != null)
		{
			isPlaying = true;
			Console.WriteLine("sound plays " + clip.name);
		}
	}

	public void Stop()
	{
		if (isPlaying)
		{
			isPlaying = false;
			Console.WriteLine("sound stops " + clip?.name);
		}
	}
}

public class AudioClip : Object
{
}

public static class AudioListener
{
	private static bool paused;
	private static float level = 1f;

	public static bool pause
	{
		get => paused;
		set
		{
			if (value != paused)
			{
				Console.WriteLine(value ? "listener paused" : "listener resumed");
			}
			paused = value;
		}
	}

	public static float volume
	{
		get => level;
		set
		{
			if (value != level)
			{
				Console.WriteLine("listener volume " + value);
			}
			level = value;
		}
	}
}

public struct Vector2
{
	public float x, y;

	public Vector2(float x, float y)
	{
		this.x = x;
		this.y = y;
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

	public static Vector3 up => new Vector3(0f, 1f, 0f);
	public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a) => a * -1f;
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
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

	public static Color red => new Color(1f, 0f, 0f, 1f);
	public static Color white => new Color(1f, 1f, 1f, 1f);
}

public struct Ray
{
	public Vector3 origin, direction;

	public Ray(Vector3 origin, Vector3 direction)
	{
		this.origin = origin;
		this.direction = direction * (1f / direction.magnitude);
	}
}

public struct RaycastHit
{
	public float distance;
}

public static class Physics
{
	// The world is flat ground at y 0: a ray from above it going down hits it.
	public static bool Raycast(Ray ray, out RaycastHit hitInfo)
	{
		hitInfo = new RaycastHit { distance = ray.origin.y / -ray.direction.y };
		return ray.origin.y > 0f && ray.direction.y < 0f;
	}
}

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message);

	/// <summary>
	/// Draws nothing here. In Unity the ray appears in the Scene view.
	/// </summary>
	public static void DrawRay(Vector3 start, Vector3 dir, Color color)
	{
	}
}

// Kept in memory for the whole run, across scene loads.
public static class PlayerPrefs
{
	private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
	public static string GetString(string key) => prefs.TryGetValue(key, out object value) && value is string s ? s : "";
	public static int GetInt(string key) => prefs.TryGetValue(key, out object value) && value is int i ? i : 0;
	public static void SetString(string key, string value) => prefs[key] = value;
	public static void SetInt(string key, int value) => prefs[key] = value;
	public static void DeleteAll() => prefs.Clear();
}

public static class Application
{
	// The scene is loaded at the end of the frame.
	public static void LoadLevel(string name) => Engine.next = name;

	public static void OpenURL(string url) => Console.WriteLine("url " + url);

	public static void Quit()
	{
		Console.WriteLine("quit");
		Engine.quit = true;
	}
}

public static class Time
{
	internal static double now;
	internal static int fixedSteps;
	private static float scale = 1f;
	public static float deltaTime { get; internal set; }
	/// <summary>
	/// Here it is fixed at 0.02 and read-only. In Unity, 0.02 is only the default and scripts may
	/// set it.
	/// </summary>
	public static float fixedDeltaTime => 0.02f;
	public static float fixedTime => fixedSteps * fixedDeltaTime;

	public static float timeScale
	{
		get => scale;
		set
		{
			if (value != scale)
			{
				Console.WriteLine("timeScale " + value);
			}
			scale = value;
		}
	}
}

public enum KeyCode
{
	Escape = 27
}

public static class Input
{
	/// <summary>
	/// A key counts as held only during the one frame after Engine.Key. Unity's GetKey stays true
	/// for as long as the key is down.
	/// </summary>
	public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
}

public static class Screen
{
	public static int width { get; private set; } = 1280;
	public static int height { get; private set; } = 720;

	/// <summary>
	/// The new size applies at once and fullscreen is ignored. Unity applies a resolution switch
	/// only when the current frame ends.
	/// </summary>
	public static void SetResolution(int width, int height, bool fullscreen)
	{
		Screen.width = width;
		Screen.height = height;
	}
}

public static class GUI
{
	public static GUISkin skin;
	public static void Label(Rect position, string text) => Engine.Draw(position, "label " + text);
	/// <summary>
	/// The style is ignored, so styled and plain labels print alike.
	/// </summary>
	public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);
	public static void DrawTexture(Rect position, Texture image) => Engine.Draw(position, "texture " + image.name);

	// Clicks reach the game as messages, so an immediate-mode button is never pressed here.
	public static bool Button(Rect position, string text)
	{
		Engine.Draw(position, "button " + text);
		return false;
	}
}

public class GUISkin : Object
{
	public GUIStyle[] customStyles;
}

public class GUIStyle
{
}

public class GUIText : Behaviour
{
	public string text = "";
	public Color color = Color.white;
	public Vector2 pixelOffset;
	public int fontSize;
	public Font font;
	public FontStyle fontStyle;
	public Material material = new Material();

	internal override string Seen() => "text " + name + " (size " + fontSize + "): " + text;
}

public class GUITexture : Behaviour
{
	public Rect pixelInset;
}

public class Texture : Object
{
}

public class Texture2D : Texture
{
}

public class Font : Object
{
}

public enum FontStyle
{
	Normal,
	Bold
}

public class Material : Object
{
	public Color color;
}

public static class Mathf
{
	public static int FloorToInt(float f) => (int)Math.Floor(f);
}
