// Stand-in for Unity's ScaleMode.
namespace UnityEngine {
	public enum ScaleMode { StretchToFill }
}
