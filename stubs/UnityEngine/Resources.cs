// Stand-in for Unity's Resources: reads src/Resources, copied beside the program.
using System.IO;

namespace UnityEngine {
	public static class Resources {
		// A .mat gives a Material, a .png a Texture, a .prefab (its components' class names, one a line) a prefab; no file gives null.
		public static Object Load(string path) {
			string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			if (File.Exists(file + ".mat")) return new Material { name = name };
			if (File.Exists(file + ".png")) return new Texture { name = name };
			if (!File.Exists(file + ".prefab")) return null;
			var prefab = new GameObject(false) { name = name };
			foreach (string className in File.ReadAllLines(file + ".prefab")) prefab.AddComponent(className);
			return prefab;
		}
	}
}
