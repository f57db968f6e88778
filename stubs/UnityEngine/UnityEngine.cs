// A plain stand-in for the Unity engine, not the engine itself: only the members that src/ calls,
// plus the few that playing the engine's part needs (Engine: a new scene, a pressed key, one frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode> ();
		static List<Routine> routines = new List<Routine> ();
		static double time;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double resumeAt;
		}

		public static void NewScene ()
		{
			objects.Clear ();
			routines.Clear ();
			Physics.touching.Clear ();
		}

		public static void Press (KeyCode key)
		{
			pressed.Add (key);
		}

		// Start on behaviours new to the frame, then physics, Update, and the coroutines that are due.
		public static void Frame ()
		{
			time += Time.deltaTime;
			List<MonoBehaviour> behaviours = Active<MonoBehaviour> ();
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.enabled && !b.started)) {
				behaviour.started = true;
				Send (behaviour, "Start");
			}
			Physics.Step ();
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.enabled && b.started && b.gameObject.activeInHierarchy))
				Send (behaviour, "Update");
			foreach (Routine routine in routines.ToList ().Where (r => r.resumeAt <= time && r.owner.gameObject.activeInHierarchy))
				Step (routine);
			pressed.Clear ();
		}

		internal static void Run (MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add (routine);
			Step (routine);
		}

		static void Step (Routine routine)
		{
			if (!routine.steps.MoveNext ())
				routines.Remove (routine);
			else if (routine.steps.Current is WaitForSeconds wait)
				routine.resumeAt = time + wait.seconds;
		}

		internal static List<T> Active<T> ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<T> ().ToList ();
		}

		internal static void Send (Component target, string message, params object[] args)
		{
			MethodInfo method = target.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Object
	{
		public string name;

		public static Object FindObjectOfType (Type type)
		{
			return FindObjectsOfType (type).FirstOrDefault ();
		}

		public static Object[] FindObjectsOfType (Type type)
		{
			return Engine.Active<Component> ().Where (type.IsInstanceOfType).ToArray ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only sets the flag here; Unity also sends OnEnable or OnDisable to the object's
		/// behaviours.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this, name = name };
			components.Add (component);
			Engine.Send (component, "Awake");
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Run (this, routine);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		// Only the turn about y is kept.
		public Vector3 eulerAngles;
		/// <summary>
		/// position here ignores the parent, unlike Unity, where moving a parent moves its
		/// children's world positions too.
		/// </summary>
		public Transform parent;

		public Vector3 TransformDirection (Vector3 direction)
		{
			double turn = eulerAngles.y * Math.PI / 180;
			float cos = (float)Math.Cos (turn), sin = (float)Math.Sin (turn);
			return new Vector3 (direction.x * cos + direction.z * sin, direction.y, direction.z * cos - direction.x * sin);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public float this [int axis] { get { return axis == 0 ? x : axis == 1 ? y : z; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color yellow { get { return new Color (1f, 0.92f, 0.016f, 1f); } }

		public static Color red { get { return new Color (1f, 0f, 0f, 1f); } }

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c)
		{
			return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public class Material
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	/// <summary>
	/// Unity's Collider has no size of its own; the box size belongs to BoxCollider there.
	/// </summary>
	public class Collider : Component
	{
		// The box around transform.position that rays and triggers meet.
		public Vector3 size = new Vector3 (1, 1, 1);

		internal float Min (int axis) { return transform.position [axis] - size [axis] / 2; }

		internal float Max (int axis) { return transform.position [axis] + size [axis] / 2; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		// The nearest collider that the ray enters within maxDistance; one the ray starts inside is not met.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			direction = direction * (1 / direction.magnitude);
			foreach (Collider collider in Engine.Active<Collider> ()) {
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int axis = 0; axis < 3; axis++) {
					float t1 = (collider.Min (axis) - origin [axis]) / direction [axis];
					float t2 = (collider.Max (axis) - origin [axis]) / direction [axis];
					enter = Math.Max (enter, Math.Min (t1, t2));
					exit = Math.Min (exit, Math.Max (t1, t2));
				}
				if (enter >= 0 && enter <= exit && enter <= maxDistance) {
					maxDistance = enter;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}

		// Moves each rigidbody by its velocity, then sends OnTriggerEnter and OnTriggerExit to the
		// colliders that its box starts or stops overlapping.
		internal static void Step ()
		{
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			foreach (Rigidbody body in Engine.Active<Rigidbody> ()) {
				// Unlike a Unity Rigidbody, there is no gravity, mass or blocking: the body only
				// slides by velocity, passing through other colliders.
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
				Collider own = body.GetComponent<Collider> ();
				foreach (Collider other in Engine.Active<Collider> ())
					if (own != null && other != own && Enumerable.Range (0, 3).All (i => own.Min (i) < other.Max (i) && other.Min (i) < own.Max (i)))
						now.Add ((other, own));
			}
			// Unity sends trigger messages to both objects and only when one collider is marked
			// isTrigger; here no such flag exists and only the overlapped collider's object is
			// told.
			foreach ((Collider trigger, Collider body) in now.Except (touching).ToList ())
				Send (trigger, "OnTriggerEnter", body);
			foreach ((Collider trigger, Collider body) in touching.Except (now).ToList ())
				if (trigger.gameObject.activeInHierarchy)
					Send (trigger, "OnTriggerExit", body);
			touching = now;
		}

		static void Send (Collider trigger, string message, Collider other)
		{
			foreach (MonoBehaviour behaviour in trigger.gameObject.components.OfType<MonoBehaviour> ().ToList ())
				Engine.Send (behaviour, message, other);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only, unlike Unity, which saves these values so that they last between
		/// runs.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key) { return values.TryGetValue (key, out object v) && v is int i ? i : 0; }

		public static float GetFloat (string key) { return values.TryGetValue (key, out object v) && v is float f ? f : 0f; }

		public static string GetString (string key) { return values.TryGetValue (key, out object v) && v is string s ? s : ""; }

		public static void SetInt (string key, int value) { values [key] = value; }

		public static void SetFloat (string key, float value) { values [key] = value; }

		public static void SetString (string key, string value) { values [key] = value; }

		public static bool HasKey (string key) { return values.ContainsKey (key); }

		public static void DeleteAll () { values.Clear (); }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.pressed.Contains (key);
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>
		/// Only records the name; Unity goes on to load that scene.
		/// </summary>
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
		}

		/// <summary>
		/// Quit and OpenURL only log a line, unlike Unity, which ends the player or opens the
		/// address.
		/// </summary>
		public static void Quit ()
		{
			Debug.Log ("Application.Quit: the game would end here");
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("Application.OpenURL: " + url);
		}
	}

	public static class Time
	{
		/// <summary>
		/// A writable field here, unlike Unity, where deltaTime is read-only and the engine sets it
		/// each frame.
		/// </summary>
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
	}

	public class Sprite : Object
	{
	}

	public class HideInInspector : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite overrideSprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;

		// The button's own graphic: the Image on its object.
		public Image image { get { return GetComponent<Image> (); } }
	}
}
