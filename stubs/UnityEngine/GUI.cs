// Stand-in for Unity's GUI: answers this frame's click and typing; the Engine prints the labels.
using System.Collections.Generic;

namespace UnityEngine {
	public static class GUI {
		internal static Vector3? click;
		internal static string typed;
		internal static List<string> labels = new List<string>();

		public static bool Button(Rect position, string text) {
			return click.HasValue && position.Contains(click.Value);
		}

		// The one text field has the focus.
		public static string TextField(Rect position, string text) {
			return typed ?? text;
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) {}

		public static void Label(Rect position, string text) {
			labels.Add(text);
		}
	}
}
