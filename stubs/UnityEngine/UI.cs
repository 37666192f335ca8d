// A stand-in for the Unity engine (not Unity itself): the UI components the game's scripts use.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour { }
}
