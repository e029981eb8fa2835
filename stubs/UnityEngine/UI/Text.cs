// Stand-in for the Unity engine: a UI label, its text kept and never drawn.

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}
}
