// A stand-in for the Unity engine (not Unity itself). FadeIn names this namespace; the host
// listens here for level loads (by name only, simpler than Unity's event).
using System;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static event Action<string> sceneLoaded;

		internal static void OnLoaded (string name) => sceneLoaded?.Invoke (name);
	}
}
