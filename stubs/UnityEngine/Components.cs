// A stand-in for the Unity engine (not Unity itself): the built-in components and assets the
// game's scripts use. There is no renderer and no audio output; state is kept so it can be read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The enabled camera on an active object tagged "MainCamera".
		public static Camera main => GameObject.all
			.Where (g => g.activeInHierarchy && g.tag == "MainCamera")
			.Select (g => g.GetComponent<Camera> ())
			.FirstOrDefault (c => c != null && c.enabled);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		public CollisionDetectionMode collisionDetectionMode;

		// No mass and no integration: a force is added to the velocity as it is.
		public void AddForce (Vector3 force)
		{
			velocity += force;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		public void AddForce (Vector2 force)
		{
			velocity += force;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	// A box of size times the object's scale, at the object's position.
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
		public Vector2 size = new Vector2 (1, 1);
	}

	public class Collision
	{
		public Collision (GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; }
	}

	public class Animator : Behaviour
	{
		// For the host: the integer parameters.
		[NonSerialized] public readonly Dictionary<string, int> integers = new Dictionary<string, int> ();
		[NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public float speed = 1f;

		public void SetInteger (string name, int value) => integers[name] = value;
		public int GetInteger (string name) => integers.TryGetValue (name, out int v) ? v : 0;
		public void SetBool (string name, bool value) => bools[name] = value;
		public bool GetBool (string name) => bools.TryGetValue (name, out bool v) && v;
	}

	public class AudioClip : Object
	{
		int samples, frequency;

		public float length => frequency == 0 ? 0f : (float)samples / frequency;

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		float level = 1f;

		// Kept within 0 and 1, as in Unity.
		public float volume {
			get => level;
			set => level = Math.Clamp (value, 0f, 1f);
		}
		[NonSerialized] double playedAt = double.NaN;
		[NonSerialized] AudioClip playedClip;

		public void Play ()
		{
			playedAt = Time.exactTime;
			playedClip = clip;
		}

		// Playing from Play until the clip's length, divided by the absolute pitch, has passed.
		public bool isPlaying => playedClip != null && Time.exactTime - playedAt < playedClip.length / Math.Abs (pitch);
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public Material () { }
		public Material (Material source)
		{
			name = source.name;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Sprite : Object { }

	public class GUIText : Behaviour
	{
		public string text;
		public Color color = Color.white;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		readonly Color[] pixels;
		readonly int width;

		public Texture2D (int width, int height)
		{
			this.width = width;
			pixels = new Color[width * height];
		}

		public void SetPixel (int x, int y, Color color) => pixels[y * width + x] = color;
		public void Apply () { }
	}

	public static class GUI
	{
		// Draws nothing: there is no renderer.
		public static void DrawTexture (Rect position, Texture image) { }
	}
}
