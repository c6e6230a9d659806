// Stand-in for the Unity engine, namespace UnityEngine: only the members that src/ calls, and a small
// frame loop (Engine) that example/ drives in Unity's place. Nothing is drawn and no physics runs:
// contacts, positions and wheel hits are set by the host.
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

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// The copy gets only the name plus "(Clone)", the position and the rotation. Unity's
			// Instantiate also copies components and children.
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object obj, float t = 0)
		{
			Engine.Later (null, false, () => Engine.Remove ((GameObject)obj), t);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).keep = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool keep;
		bool active = true;
		List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool Kept { get { return keep || transform.parent != null && transform.parent.gameObject.Kept; } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public void SetActive (bool value)
		{
			// This stub only sets a flag; unlike Unity, it sends no OnEnable or OnDisable.
			active = value;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (g => g.name == name && g.activeInHierarchy);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			// Here Awake runs even on an inactive object, whereas Unity defers it until the object
			// first becomes active.
			component.Call ("Awake", null);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return GetComponents<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.OfType<T> ().ToArray ();
		}

		// Reaches private methods too, with one parameter or none, as Unity does.
		public void SendMessage (string method, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray ())
				received |= c.Call (method, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log ("SendMessage " + method + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		internal bool Call (string method, object value)
		{
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			try {
				m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				// Unity logs a script's exception and goes on with the frame.
				Debug.Log (e.InnerException);
			}
			return true;
		}
	}

	public class Transform : Component
	{
		public Vector3 position, forward;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;
		public Transform parent;

		/// <summary>
		/// This ignores the parent's rotation and scale, which Unity applies. Moving a parent here
		/// also leaves its children's positions unchanged, unlike Unity.
		/// </summary>
		public Vector3 localPosition { get { return parent == null ? position : position - parent.position; } }

		public void LookAt (Vector3 target)
		{
			forward = (target - position).normalized;
		}

		public void Translate (float x, float y, float z)
		{
			position += new Vector3 (x, y, z);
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
			Engine.Resume (this, routine);
		}

		public void StopAllCoroutines ()
		{
			Engine.timers.RemoveAll (t => t.owner == this && t.routine);
		}

		public void Invoke (string method, float time)
		{
			Engine.Later (this, false, () => Call (method, null), time);
		}
	}

	/// <summary>The frame loop: what Unity does between the scripts' calls.</summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static string[] Scenes;
		public static Action<string> BuildScene;
		public static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Timer> timers = new List<Timer> ();
		internal static int pendingLevel = -1;
		static float time;

		internal class Timer
		{
			public MonoBehaviour owner;
			public bool routine;
			public float due;
			public Action run;
		}

		public static void Reset ()
		{
			objects.Clear ();
			timers.Clear ();
			PlayerPrefs.prefs.Clear ();
			Time.timeScale = 1;
			pendingLevel = -1;
		}

		// Objects kept by DontDestroyOnLoad are found too; GameObject.Find sees active objects only.
		public static GameObject FindAny (string name)
		{
			return objects.Find (g => g.name == name);
		}

		public static void Step ()
		{
			// Every frame here lasts 0.02 s times timeScale. In Unity, frame time varies and
			// FixedUpdate runs on its own fixed rate.
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;
			MonoBehaviour[] live = objects.SelectMany (g => g.GetComponents<MonoBehaviour> ()).ToArray ();
			foreach (MonoBehaviour b in live.Where (Runs).Where (b => !b.started).ToArray ()) {
				b.started = true;
				b.Call ("Start", null);
			}
			if (Time.timeScale > 0)
				foreach (MonoBehaviour b in live.Where (Runs)) b.Call ("FixedUpdate", null);
			foreach (MonoBehaviour b in live.Where (Runs)) b.Call ("Update", null);
			foreach (Timer t in timers.Where (t => t.due <= time).OrderBy (t => t.due).ToArray ())
				if (timers.Remove (t)) t.run ();
			if (pendingLevel >= 0)
				Load ();
		}

		static bool Runs (MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy && objects.Contains (b.gameObject);
		}

		static void Load ()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject g in objects.Where (g => !g.Kept).ToArray ())
				Remove (g);
			Application.loadedLevel = level;
			Debug.Log ("LoadLevel " + Scenes[level]);
			BuildScene (Scenes[level]);
			foreach (GameObject g in objects.Where (g => g.activeInHierarchy).ToArray ())
				g.SendMessage ("OnLevelWasLoaded", level, SendMessageOptions.DontRequireReceiver);
		}

		internal static void Remove (GameObject g)
		{
			objects.Remove (g);
			timers.RemoveAll (t => t.owner != null && t.owner.gameObject == g);
		}

		internal static void Later (MonoBehaviour owner, bool routine, Action run, float seconds)
		{
			timers.Add (new Timer { owner = owner, routine = routine, run = run, due = time + seconds });
		}

		// Runs a coroutine to its next yield; WaitForSeconds waits in game time, anything else a frame.
		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext ())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Later (owner, true, () => Resume (owner, routine), wait == null ? 0 : wait.seconds);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum KeyCode { Escape }

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 ();

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude == 0 ? zero : this * (1 / magnitude); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 way = target - current;
			return way.magnitude <= maxDistanceDelta ? target : current + way.normalized * maxDistanceDelta;
		}

		public override string ToString ()
		{
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion { }

	public static class Mathf
	{
		public static float Ceil (float f)
		{
			return (float)Math.Ceiling (f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static bool GetKey (KeyCode key)
		{
			return Engine.held.Contains (key);
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel (int index)
		{
			Engine.pendingLevel = index;
		}

		public static void LoadLevel (string name)
		{
			LoadLevel (Array.IndexOf (Engine.Scenes, name));
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit ()
		{
			Debug.Log ("Quit");
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> prefs = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return prefs.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			prefs[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		public string clip;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public AnimationState this[string name]
		{
			get {
				if (!states.ContainsKey (name))
					states[name] = new AnimationState ();
				return states[name];
			}
		}

		public void Play (string name)
		{
			clip = name;
		}

		public bool IsPlaying (string name)
		{
			return clip == name;
		}
	}

	public class Animator : Behaviour
	{
		public string state;

		public void Play (string stateName)
		{
			state = stateName;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			// isPlaying never turns false again here, whereas Unity clears it when the clip ends.
			isPlaying = true;
		}
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Texture texture;

		public void SetTexture (int nameID, Texture value)
		{
			// The property id is ignored here; Unity sets the texture of the named property.
			texture = value;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component { }

	public struct WheelHit { }

	public class WheelCollider : Collider
	{
		/// <summary>
		/// The host can set this field here; in Unity isGrounded is read-only and comes from
		/// physics.
		/// </summary>
		public bool isGrounded = true;

		public bool GetGroundHit (out WheelHit hit)
		{
			hit = new WheelHit ();
			return isGrounded;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Camera : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Slider : Component
	{
		public float maxValue = 1;
		float current;

		public float value
		{
			get { return current; }
			set { current = Math.Max (0, Math.Min (value, maxValue)); }
		}
	}
}
