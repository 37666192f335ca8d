// The scenes, built in code from the real scripts, since Unity's scene files aren't here. Art and
// sound are blank placeholders; prefabs are inactive objects that Instantiate copies.
using System.Reflection;
using UnityEngine;

public static partial class Scenes {

	/// <summary>
	/// Masks are built as 1 &lt;&lt; layer, e.g. esaLayer 9 gives 512; Box puts objects on these
	/// layers.
	/// </summary>
	public const int waterLayer = 4, groundLayer = 8, esaLayer = 9, driveLayer = 10, beltLayer = 11, beltUpLayer = 12;

	/// <summary>
	/// Names are what Application.LoadLevel takes; the three house levels share House and differ by
	/// roomNumber.
	/// </summary>
	public static void Register () {
		Application.RegisterLevel ("garden", Garden);
		Application.RegisterLevel ("belt", Belt);
		Application.RegisterLevel ("Restaurant01", Kitchen);
		Application.RegisterLevel ("house", () => House (0));
		Application.RegisterLevel ("JpRoom", () => House (50));
		Application.RegisterLevel ("KidsRoom", () => House (51));
	}

	static GameObject Obj (string name, float x = 0, float y = 0, float z = 0, Transform parent = null, string tag = null) {
		var g = new GameObject (name);
		if (tag != null) {
			g.tag = tag;
		}
		g.transform.position = new Vector3 (x, y, z);
		// Position is set before the parent.
		g.transform.parent = parent;
		return g;
	}

	static GameObject Prefab (string name, string tag = null) {
		GameObject g = Obj (name, tag: tag);
		// Inactive, so it does nothing until Instantiate copies it.
		g.SetActive (false);
		return g;
	}

	/// <summary>
	/// Mono at 44100 Hz: the default 1 second gives 44100 samples, and 3 seconds gives 132300,
	/// length 3.
	/// </summary>
	static AudioClip Clip (string name, float seconds = 1f) => AudioClip.Create (name, (int)(44100 * seconds), 1, 44100, false);

	static AudioSource Audio (GameObject g, AudioClip clip = null) {
		var source = g.AddComponent<AudioSource> ();
		// Without a clip, the source gets a 1 second clip named after the object.
		source.clip = clip ?? Clip (g.name);
		return source;
	}

	static BoxCollider Box (GameObject g, float sx = 1, float sy = 1, float sz = 1, bool trigger = false, int layer = 0) {
		var box = g.AddComponent<BoxCollider> ();
		box.size = new Vector3 (sx, sy, sz);
		box.isTrigger = trigger;
		// Box also sets the layer, default 0, replacing any earlier layer.
		g.layer = layer;
		return box;
	}

	static Material Mat (string name, float r = 1, float g = 1, float b = 1) => new Material { name = name, color = new Color (r, g, b) };

	static Sprite Sprite (string name) => new Sprite { name = name };

	// A private [SerializeField] field, set as the inspector would.
	static void Serialized (object script, string field, object value) =>
		script.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (script, value);

	static GameObject Sound (string name, float seconds = 1f) {
		GameObject g = Prefab (name);
		Audio (g, Clip (name, seconds));
		// A sound prefab carrying DestroySound with a clip of the given length.
		g.AddComponent<DestroySound> ();
		return g;
	}

	// A creature's body: "Yukkuri01" with an Animator, holding "Sphere01" with a Renderer, and
	// "GroundCheck" at its foot.
	static void Body (GameObject creature, Material skin) {
		GameObject body = Obj ("Yukkuri01", parent: creature.transform);
		body.AddComponent<Animator> ();
		// new Material (skin) copies name and color, so changing the renderer's color leaves
		// otherMaterials untouched.
		Obj ("Sphere01", parent: body.transform).AddComponent<Renderer> ().material = new Material (skin);
		Obj ("GroundCheck", 0, -0.5f, 0, creature.transform);
		// The creature itself gets audio, a Rigidbody and a box collider on layer 0.
		Audio (creature);
		creature.AddComponent<Rigidbody> ();
		Box (creature);
	}

	static GameObject Camera (float x, float y, float z, Transform parent = null) {
		// The "MainCamera" tag is what Camera.main looks for.
		GameObject cam = Obj ("MainCamera", x, y, z, parent, "MainCamera");
		cam.AddComponent<UnityEngine.Camera> ();
		return cam;
	}
}
