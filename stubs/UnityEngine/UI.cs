// Stand-in for the Unity engine's UI (not Unity): texts and images that are shown or hidden.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public Color color = Color.white;
	}

	public class Image : Behaviour { }
}
