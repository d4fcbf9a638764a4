// Stand-in for Unity's Time: the stand-in's frames are 1/30 s apart.
namespace UnityEngine {
	public static class Time {
		public static float deltaTime = 1f / 30;
	}
}
