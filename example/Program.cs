// Does Unity's part for the game: starts in the boot scene, then reads one command a line from
// standard input (see the README) and runs frames only while told to wait.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Standard input is processed line by line through Run. Start goes first, so the main menu is
/// already up when the first command arrives. The loop ends when input ends.
/// </summary>
public static class Program
{
	static void Main ()
	{
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Run (line);
	}

	// Builds the boot scene and runs the frames that open the main menu.
	public static void Start ()
	{
		Engine.Reset ();
		// This order fixes the indices that Application.LoadLevel and Application.loadedLevel use:
		// 0 is MainMenu, 1 is FinalScene and 2 is ColorSelection.
		Engine.Scenes = new[] { "MainMenu", "FinalScene", "ColorSelection" };
		Engine.BuildScene = Scenes.Build;
		Scenes.Boot ();
		// Two frames are needed. The first runs the boot scripts' Start. A scene load requested
		// during a frame runs at the end of that frame, so the main menu is built by the time this
		// returns.
		Frames (2);
	}

	public static void Run (string line)
	{
		// Lines are split on whitespace, but a double-quoted run stays one token and loses its
		// quotes. So ground "DiscBrakeFL Collider" off gives three tokens.
		string[] a = Regex.Matches (line, "\"[^\"]*\"|\\S+").Select (m => m.Value.Trim ('"')).ToArray ();
		if (a.Length == 0)
			return;
		// Seconds are rounded to whole frames of Engine.FrameTime, so wait 0.04 runs 2 frames and
		// wait 2.02 runs 101.
		if (a[0] == "wait")
			Frames ((int)Math.Round (Number (a[1]) / Engine.FrameTime));
		else if (a[0] == "key") {
			// The key is held for exactly one frame, so Input.GetKey reports it only to that
			// frame's scripts.
			Engine.held.Add (Enum.Parse<KeyCode> (a[1]));
			Engine.Step ();
			Engine.held.Clear ();
		} else if (a[0] == "reward")
			Preferences.Instance.Reward = true;
		else if (a[0] == "show")
			Show (Engine.FindAny (a[1]), a[1]);
		else
			Act (a);
	}

	static void Act (string[] a)
	{
		// These four commands take the object name second. Any other line has the form "object
		// method [int]", and the int is passed as the message argument.
		bool named = a[0] == "hit" || a[0] == "move" || a[0] == "velocity" || a[0] == "ground";
		GameObject target = GameObject.Find (named ? a[1] : a[0]);
		if (target == null) {
			Console.WriteLine ("No active object " + (named ? a[1] : a[0]));
			return;
		}
		if (a[0] == "hit")
			Hit (target, a);
		else if (a[0] == "move")
			target.transform.position = Vector (a);
		else if (a[0] == "velocity")
			target.GetComponent<Rigidbody> ().velocity = Vector (a);
		else if (a[0] == "ground")
			target.GetComponent<WheelCollider> ().isGrounded = a[2] == "on";
		else
			target.SendMessage (a[1], a.Length > 2 ? (object)int.Parse (a[2]) : null, SendMessageOptions.RequireReceiver);
	}

	// A contact of the target with another object; an optional count repeats it once a physics step
	// while the target stays active.
	static void Hit (GameObject target, string[] a)
	{
		GameObject other = GameObject.Find (a[2]);
		if (other == null) {
			Console.WriteLine ("No active object " + a[2]);
			return;
		}
		// OnTriggerEnter receives the other object's Collider, which is null if it has none. Every
		// other message receives a Collision whose gameObject is the other object.
		object contact = a[3] == "OnTriggerEnter" ? other.GetComponent<Collider> () : new Collision { gameObject = other };
		// The count defaults to 1. The loop stops early once the target is inactive, so a count
		// such as 600 runs only until a contact disables the target.
		for (int i = a.Length > 4 ? int.Parse (a[4]) : 1; i > 0 && target.activeInHierarchy; i--)
			target.SendMessage (a[3], contact, SendMessageOptions.RequireReceiver);
	}

	static void Show (GameObject g, string name)
	{
		if (g == null) {
			Console.WriteLine ("No object " + name);
			return;
		}
		// Run passes an object found with Engine.FindAny, so inactive and kept objects can be
		// shown too.
		string s = g.name + (g.activeInHierarchy ? " active" : " inactive") + " at " + g.transform.position;
		if (g.transform.localScale.x != 1)
			s += " scale " + g.transform.localScale;
		if (g.transform.forward.magnitude > 0)
			s += " facing " + g.transform.forward;
		foreach (Component c in g.GetComponents<Component> ())
			s += Describe (c);
		Console.WriteLine (s);
	}

	static string Describe (Component c)
	{
		switch (c) {
		case Text t: return " text " + t.text;
		case Slider s: return " value " + s.value;
		case Renderer r: return " texture " + r.material.texture?.name;
		case Animation a: return a.clip == null ? "" : " clip " + a.clip + " speed " + a[a.clip].speed;
		case Animator a: return a.state == null ? "" : " state " + a.state;
		case AudioSource a: return a.isPlaying ? " playing" : "";
		case MonoBehaviour m:
			// Only public instance fields declared on the script's own class and of primitive type
			// are listed, each as " name=value". Inherited fields, strings and object references
			// are left out.
			return string.Concat (m.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
				.Where (f => f.FieldType.IsPrimitive).Select (f => " " + f.Name + "=" + f.GetValue (m)));
		}
		return "";
	}

	static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Step ();
	}

	static float Number (string s)
	{
		// The invariant culture makes "0.04" parse the same under any locale.
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	static Vector3 Vector (string[] a)
	{
		return new Vector3 (Number (a[2]), Number (a[3]), Number (a[4]));
	}
}
