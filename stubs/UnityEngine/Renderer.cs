// Stand-in for Unity's Renderer: holds the material that its object is drawn with.
namespace UnityEngine {
	public class Renderer : Component {
		public Material material;
	}
}
