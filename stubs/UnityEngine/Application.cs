// Stand-in for Unity's Application: the level is loaded at the end of the frame.
namespace UnityEngine {
	public static class Application {
		public static void LoadLevel(string name) {
			Engine.levelToLoad = name;
		}
	}
}
