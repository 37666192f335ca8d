// A stand-in for the Unity engine (not Unity itself): the player loop, the one entry that Unity
// doesn't have. The host calls RunFrame for each frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static bool inFrame;

		static List<MonoBehaviour> scripts => GameObject.all.Where (g => g.activeInHierarchy)
			.SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (s => s.enabled && !s.destroyed).ToList ();

		// One frame of the given length: Start for scripts not yet started, FixedUpdate, the
		// contacts, Update, OnGUI, then the destroys that are due and a pending level load.
		public static void RunFrame (float seconds)
		{
			inFrame = true;
			Time.Advance (seconds);
			foreach (MonoBehaviour s in scripts) {
				s.Awaken ();
				if (!s.started && !s.destroyed && s.gameObject.activeInHierarchy) {
					s.started = true;
					s.Call ("Start", null);
				}
			}
			Each ("FixedUpdate");
			Physics.Contacts ();
			Each ("Update");
			Each ("OnGUI");
			Object.DestroyDue ();
			inFrame = false;
			Input.EndFrame ();
			Application.LoadPending ();
		}

		static void Each (string message)
		{
			foreach (MonoBehaviour s in scripts) {
				if (s.started && s.enabled && !s.destroyed && s.gameObject.activeInHierarchy) {
					s.Call (message, null);
				}
			}
		}
	}
}
