// Plays the engine's part for a user: takes typed commands, one a line, and runs frames through
// the stand-in's player loop.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs commands one line at a time; every frame advances time by a fixed 0.02 seconds.
/// </summary>
public static class Host {

	public const float frame = 0.02f;
	public static TextWriter output = Console.Out;
	/// <summary>
	/// Set by the sceneLoaded handler and cleared at the start of each command, so StartLoaded sees
	/// only a load caused by the current command.
	/// </summary>
	static bool loaded;

	static Host () {
		// Registered in the static constructor, so the handler is in place before the first
		// Execute.
		SceneManager.sceneLoaded += name => {
			output.WriteLine ("level: " + name);
			loaded = true;
		};
	}

	public static void Run (TextReader input) {
		string line;
		while ((line = input.ReadLine ()) != null) {
			Execute (line);
		}
	}

	public static void Wait (float seconds) {
		// Frames are seconds over frame, rounded: "wait 1" runs 50 frames, and a wait under half a
		// frame, such as 0.005, runs none.
		for (int i = 0; i < Math.Round (seconds / frame); i++) {
			PlayerLoop.RunFrame (frame);
		}
	}

	public static void Execute (string line) {
		// Runs of spaces give no empty words, so "move  Player 1 2 3" still has five words.
		string[] w = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// Blank and "#" lines return before loaded is cleared or anything runs.
		if (w.Length == 0 || w[0].StartsWith ("#")) {
			return;
		}
		loaded = false;
		try {
			// The key is command and word count: "move Player 1 2 3" becomes "move/5", and a wrong
			// count falls to default as an unknown command.
			switch (w[0] + "/" + w.Length) {
			case "load/2":
				Application.LoadLevel (w[1]);
				// One frame after loading lets the new scene's objects start before the next
				// command.
				PlayerLoop.RunFrame (frame);
				break;
			case "wait/2":
				Wait (Number (w[1]));
				break;
			case "click/2":
				Named (w[1]).SendMessage ("OnMouseDown");
				Input.Click (0);
				StartLoaded ();
				break;
			case "button/2":
				Named (w[1]).SendMessage ("OnMouseDownUI");
				StartLoaded ();
				break;
			case "move/5":
				Named (w[1]).transform.position = new Vector3 (Number (w[2]), Number (w[3]), Number (w[4]));
				break;
			case "turn/5":
				Named (w[1]).transform.rotation = Quaternion.Euler (Number (w[2]), Number (w[3]), Number (w[4]));
				break;
			case "destroy/2":
				UnityEngine.Object.Destroy (Named (w[1]));
				PlayerLoop.RunFrame (frame);
				break;
			// The guards check the second word: "mouse down 0" matches, while "mouse left 0" falls
			// to default.
			case "mouse/3" when w[1] == "down" || w[1] == "up":
				Input.SetMouseButton (int.Parse (w[2]), w[1] == "down");
				break;
			case "mouse/4" when w[1] == "at":
				Input.mousePosition = new Vector3 (Number (w[2]), Number (w[3]), 0f);
				break;
			case "pref/3":
				// A dot picks the type: "pref volume 0.5" stores a float, "pref score 3" an int.
				if (w[2].Contains (".")) {
					PlayerPrefs.SetFloat (w[1], Number (w[2]));
				} else {
					PlayerPrefs.SetInt (w[1], int.Parse (w[2]));
				}
				break;
			case "prefs/1":
				foreach (var p in PlayerPrefs.entries) {
					output.WriteLine (p.Key + " = " + p.Value);
				}
				break;
			case "show/2":
				Show (w[1]);
				break;
			case "tree/1":
				foreach (GameObject root in GameObject.roots) {
					Tree (root.transform, "");
				}
				break;
			default:
				throw new FormatException ("unknown command: " + line.Trim ());
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException) {
			output.WriteLine ("error: " + e.Message);
		}
	}

	// A click that loaded a level runs one frame, as load does, so the new scene has started.
	static void StartLoaded () {
		if (loaded) {
			PlayerLoop.RunFrame (frame);
		}
	}

	static float Number (string s) => float.Parse (s, CultureInfo.InvariantCulture);

	/// <summary>
	/// A missing name throws ArgumentException, which Execute reports as an error line.
	/// </summary>
	static GameObject Named (string name) => GameObject.Find (name) ?? throw new ArgumentException ("no active object named " + name);

	static void Tree (Transform t, string indent) {
		// Two spaces of indent per depth; "(inactive)" follows an object whose own active flag is
		// off.
		output.WriteLine (indent + t.name + (t.gameObject.activeSelf ? "" : " (inactive)"));
		for (int i = 0; i < t.childCount; i++) {
			Tree (t.GetChild (i), indent + "  ");
		}
	}

	/// <summary>
	/// Walks up through the parents, e.g. Head under Player gives "Player/Head".
	/// </summary>
	static string Path (Transform t) => t.parent == null ? t.name : Path (t.parent) + "/" + t.name;

	static void Show (string name) {
		// Searches through All from every root, so it can list inactive objects and several
		// objects sharing the name.
		var found = GameObject.roots.SelectMany (r => All (r.transform)).Where (t => t.name == name).ToList ();
		if (found.Count == 0) {
			throw new ArgumentException ("no object named " + name);
		}
		foreach (Transform t in found) {
			output.WriteLine ($"{Path (t)}  tag {t.tag}  active {t.gameObject.activeInHierarchy}  position {t.position}  rotation {Euler (t.eulerAngles)}  scale {t.localScale}  children {t.childCount}");
			foreach (Component c in t.gameObject.GetComponents<Component> ().Where (c => !(c is Transform))) {
				// Lists public fields, then public non-indexed properties not declared on
				// Component or Object, then an Animator's integer parameters; values Simple
				// rejects are dropped.
				var values = c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)
					.Select (f => (f.Name, f.GetValue (c)))
					.Concat (c.GetType ().GetProperties (BindingFlags.Instance | BindingFlags.Public)
						.Where (p => p.DeclaringType != typeof (Component) && p.DeclaringType != typeof (UnityEngine.Object) && p.GetIndexParameters ().Length == 0)
						.Select (p => (p.Name, p.GetValue (c))))
					.Concat (c is Animator a ? a.integers.Select (p => (p.Key, (object)p.Value)) : Enumerable.Empty<(string, object)> ())
					.Where (v => Simple (v.Item2))
					.Select (v => v.Item1 + "=" + Text (v.Item2));
				output.WriteLine ("  " + c.GetType ().Name + ": " + string.Join (", ", values));
			}
		}
	}

	// Euler angles rounded to three places for showing, each from 0 to 360.
	static Vector3 Euler (Vector3 e) => new Vector3 (Round (e.x), Round (e.y), Round (e.z));

	/// <summary>
	/// Brings any angle into 0 to 360: -90 gives (-90 + 360) % 360 = 270, and 360 gives 0.
	/// </summary>
	static float Round (float degrees) => (float)((Math.Round (degrees, 3) % 360 + 360) % 360);

	// The object and everything under it.
	public static System.Collections.Generic.IEnumerable<Transform> All (Transform t) =>
		new[] { t }.Concat (Enumerable.Range (0, t.childCount).SelectMany (i => All (t.GetChild (i))));

	/// <summary>
	/// Other structs and classes, e.g. a Quaternion, are left out of the listing.
	/// </summary>
	static bool Simple (object v) => v == null || v is IConvertible || v is Vector3 || v is Vector2 || v is Color || v is LayerMask || v is UnityEngine.Object || v is Array;

	/// <summary>
	/// Order matters: Material precedes Object to add its color, and float precedes IFormattable so
	/// 1.23456 prints as "1.235".
	/// </summary>
	static string Text (object v) => v switch {
		null => "null",
		Material m => m.name + " " + m.color,
		UnityEngine.Object o => o ? o.name : "null",
		Array a => "[" + a.Length + "]",
		float f => f.ToString ("0.###", CultureInfo.InvariantCulture),
		IFormattable f => f.ToString (null, CultureInfo.InvariantCulture),
		_ => v.ToString (),
	};
}
