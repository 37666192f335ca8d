using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts with no prefs and a fixed random seed, then loads its scene through the
// example's commands.
public abstract class SceneTest {

	protected readonly StringWriter output = new StringWriter ();

	static SceneTest () {
		Scenes.Register ();
	}

	protected SceneTest () {
		PlayerPrefs.DeleteAll ();
		UnityEngine.Random.InitState (7);
		Host.output = output;
	}

	protected static void Run (params string[] lines) {
		foreach (string line in lines) {
			Host.Execute (line);
		}
	}

	protected static GameObject Find (string name) => GameObject.Find (name);

	protected static T Get<T> (string name) => GameObject.Find (name).GetComponent<T> ();

	protected static IEnumerable<GameObject> All (string name) =>
		GameObject.roots.SelectMany (r => Host.All (r.transform)).Where (t => t.name == name).Select (t => t.gameObject).ToList ();
}
