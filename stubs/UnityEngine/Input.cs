// Stand-in for Unity's Input: the mouse of this frame, as the Engine read it.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static bool leftButton;

		public static float GetAxis(string axisName) {
			return axes.GetValueOrDefault(axisName);
		}

		public static bool GetMouseButton(int button) {
			return button == 0 && leftButton;
		}
	}
}
