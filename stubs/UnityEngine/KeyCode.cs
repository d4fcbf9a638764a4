// Stand-in for Unity's KeyCode.
namespace UnityEngine {
	public enum KeyCode { None = 0, Return = 13 }
}
