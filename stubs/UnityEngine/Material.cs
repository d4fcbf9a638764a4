// Stand-in for Unity's Material: a named asset from Resources.
namespace UnityEngine {
	public class Material : Object {}
}
