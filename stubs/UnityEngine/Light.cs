// Stand-in for Unity's Light component.
namespace UnityEngine {
	public class Light : Component {
		public LightType type = LightType.Point;
		public float range = 10;
		public float intensity = 1;
	}
}
