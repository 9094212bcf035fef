// Stand-in for the Unity engine (the host): the UI text that the game's scripts call.
namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
		public Color color;
	}
}
