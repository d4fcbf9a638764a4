// Stand-in for Unity's LightType.
namespace UnityEngine {
	public enum LightType { Directional, Point }
}
