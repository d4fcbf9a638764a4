// Stand-in for Unity's Event: the key of this frame.
namespace UnityEngine {
	public class Event {
		public static Event current = new Event();
		public KeyCode keyCode;
	}
}
