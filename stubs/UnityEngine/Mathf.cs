// Stand-in for Unity's Mathf.
namespace UnityEngine {
	public static class Mathf {
		public static float Abs(float f) { return System.Math.Abs(f); }

		public static int Min(int a, int b) { return System.Math.Min(a, b); }

		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}
}
