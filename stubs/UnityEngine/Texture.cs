// Stand-in for Unity's Texture: a named asset from Resources.
namespace UnityEngine {
	public class Texture : Object {}
}
