// A plain stand-in for the Unity engine, not Unity itself: only the members the scripts in src/ call.
// It keeps a scene of objects and steps its frames, with input, GUI text and level loading; there is
// no rendering, no gravity, no collision detection (Engine.Touch makes two objects touch) and no sound
// (a playing AudioSource writes a line).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		// false for null and for a destroyed object or component
		public static implicit operator bool(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		// takes effect at the end of the frame
		public static void Destroy(Object obj)
		{
			Engine.doomed.Add((GameObject)obj);
		}

		// copies the original's object with each of its components into the scene and returns the
		// copy's component that stands for the original
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = ((Component)original).gameObject;
			GameObject copy = new GameObject(from.name + "(Clone)");
			copy.tag = from.tag;
			copy.components.Clear();
			foreach (Component c in from.components)
			{
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy.components[from.components.IndexOf((Component)original)];
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		// a new object joins the scene
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// as in Unity, a destroyed object throws
		public T GetComponent<T>()
		{
			if (destroyed)
				throw new InvalidOperationException(name + " has been destroyed");
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(g => g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum Space { World }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public void Translate(float x, float y, float z, Space relativeTo)
		{
			position += new Vector3(x, y, z);
		}

		// rotates the direction by rotation: v + w t + u x t, where t = 2 u x v and u is its vector part
		public Vector3 TransformDirection(Vector3 direction)
		{
			Vector3 u = new Vector3(rotation.x, rotation.y, rotation.z);
			Vector3 t = Cross(u, direction) * 2;
			return direction + t * rotation.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	// mass 1: a force adds force * deltaTime to velocity, and each frame velocity * deltaTime moves the object
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(float x, float y, float z)
		{
			velocity += new Vector3(x, y, z) * Time.deltaTime;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Color color;
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			if (!AudioListener.pause)
				Console.WriteLine(gameObject.name + " plays its sound");
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 forward = new Vector3(0, 0, 1);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return a + b * -1; }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString()
		{
			return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color red = new Color(1, 0, 0, 1);

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public override string ToString()
		{
			return FormattableString.Invariant($"RGBA({r:F2}, {g:F2}, {b:F2}, {a:F2})");
		}
	}

	// nothing is drawn, so where is not kept
	public struct Rect
	{
		public Rect(float x, float y, float width, float height) { }
	}

	public static class Mathf
	{
		// goes from 0 up to length and back down over 2 * length
		public static float PingPong(float t, float length)
		{
			return length - Math.Abs(t % (length * 2) - length);
		}
	}

	public static class Time
	{
		public static float deltaTime = 0.1f;
		public static float time;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// held names the keys and buttons held this frame; a Down is true only in the frame a name becomes held
	public static class Input
	{
		public static HashSet<string> held = new HashSet<string>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<string> last = new HashSet<string>();

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return held.Contains(name) && !last.Contains(name); }
		public static bool GetButtonDown(string buttonName) { return GetKeyDown(buttonName); }
	}

	// draws onto Engine.screen; a button is clicked in a frame where its text is held
	public static class GUI
	{
		public static void Label(Rect position, string text)
		{
			Engine.screen.Add(text);
		}

		public static bool Button(Rect position, string text)
		{
			Engine.screen.Add("[" + text + "]");
			return Input.held.Contains(text);
		}
	}

	public static class Application
	{
		// clears the scene and builds the level registered under that name
		public static void LoadLevel(string name)
		{
			foreach (GameObject go in Engine.scene.ToArray())
				Engine.Kill(go);
			Engine.levels[name]();
		}

		public static void Quit()
		{
			Engine.quitting = true;
		}
	}

	/// <summary>
	/// The stand-in's own part, not Unity's: the scene, the registered levels, the screen and the frame.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static List<string> screen = new List<string>();
		public static bool quitting;
		internal static List<GameObject> doomed = new List<GameObject>();
		static List<GameObject[]> touches = new List<GameObject[]>();

		// a and b touch in the next frame, each getting OnCollisionEnter with the other
		public static void Touch(GameObject a, GameObject b)
		{
			touches.Add(new[] { a, b });
		}

		// one frame: Start, movement, touches, Update, OnGUI, then the frame's Destroy calls take effect
		public static void Step()
		{
			GameObject[] live = scene.ToArray();
			foreach (GameObject go in live)
				Send(go, "Start");
			foreach (GameObject go in live)
			{
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body)
					go.transform.position += body.velocity * Time.deltaTime;
			}
			foreach (GameObject[] pair in touches)
				if (pair[0] && pair[1])
				{
					Send(pair[0], "OnCollisionEnter", new Collision { gameObject = pair[1] });
					Send(pair[1], "OnCollisionEnter", new Collision { gameObject = pair[0] });
				}
			touches.Clear();
			foreach (GameObject go in live)
				Send(go, "Update");
			screen.Clear();
			foreach (GameObject go in live)
				Send(go, "OnGUI");
			foreach (GameObject go in doomed)
				Kill(go);
			doomed.Clear();
			Time.time += Time.deltaTime;
			Input.last = new HashSet<string>(Input.held);
		}

		internal static void Kill(GameObject go)
		{
			if (!go)
				return;
			Send(go, "OnDestroy");
			scene.Remove(go);
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
		}

		// Start goes once to a script not yet started, every other message only to started ones
		static void Send(GameObject go, string message, params object[] args)
		{
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!go || (message == "Start") == script.started)
					continue;
				script.started = true;
				MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}
}
