// A stand-in for the Unity engine (not Unity itself): time, randomness, input, screen, saved
// preferences, level loading and the log. The host (example/) sets the input and runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double exactTime;

		public static float deltaTime { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance (float seconds)
		{
			frameCount++;
			deltaTime = seconds;
			exactTime += seconds;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		public static void InitState (int seed) => generator = new System.Random (seed);

		// The int version excludes max; the float version includes it.
		public static int Range (int min, int max) => max <= min ? min : generator.Next (min, max);
		public static float Range (float min, float max) => min + (max - min) * (float)(generator.Next (0, int.MaxValue) / (double)(int.MaxValue - 1));
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public static class Input
	{
		static readonly bool[] held = new bool[3];
		static readonly int[] downFrame = { -1, -1, -1 };
		static readonly bool[] releaseAfterDown = new bool[3];

		public static Vector3 mousePosition { get; set; }

		public static bool GetMouseButton (int button) => held[button];

		// True only in the frame after the press.
		public static bool GetMouseButtonDown (int button) => downFrame[button] == Time.frameCount;

		// For the host: a button pressed or released.
		public static void SetMouseButton (int button, bool down)
		{
			if (down && !held[button]) {
				downFrame[button] = Time.frameCount + 1;
			}
			held[button] = down;
		}

		// For the host: pressed in the next frame and released after it.
		public static void Click (int button)
		{
			SetMouseButton (button, true);
			releaseAfterDown[button] = true;
		}

		internal static void EndFrame ()
		{
			for (int b = 0; b < held.Length; b++) {
				if (releaseAfterDown[b] && Time.frameCount >= downFrame[b]) {
					held[b] = false;
					releaseAfterDown[b] = false;
				}
			}
		}
	}

	// Kept in memory for the run. A missing key reads 0.
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object> (StringComparer.Ordinal);

		public static int GetInt (string key) => values.TryGetValue (key, out object v) && v is int i ? i : 0;
		public static float GetFloat (string key) => values.TryGetValue (key, out object v) && v is float f ? f : 0f;
		public static void SetInt (string key, int value) => values[key] = value;
		public static void SetFloat (string key, float value) => values[key] = value;
		public static void DeleteAll () => values.Clear ();

		// For the host: every key and its value.
		public static IEnumerable<KeyValuePair<string, string>> entries =>
			values.Select (p => new KeyValuePair<string, string> (p.Key, Convert.ToString (p.Value, CultureInfo.InvariantCulture))).ToList ();
	}

	public static class Application
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static string pending;

		public static string loadedLevelName { get; private set; }

		// For the host: the builder of a level, which makes its objects.
		public static void RegisterLevel (string name, Action build) => builders[name] = build;

		// Takes effect after the current frame; outside a frame, at once.
		public static void LoadLevel (string name)
		{
			pending = name;
			if (!PlayerLoop.inFrame) {
				LoadPending ();
			}
		}

		internal static void LoadPending ()
		{
			if (pending == null) {
				return;
			}
			string name = pending;
			pending = null;
			GameObject.DestroyForLoad ();
			loadedLevelName = name;
			if (builders.TryGetValue (name, out Action build)) {
				build ();
			}
			SceneManagement.SceneManager.OnLoaded (name);
		}
	}

	public static class Debug
	{
		public static void LogException (Exception exception) => Console.Error.WriteLine ("error: " + exception);
	}
}
