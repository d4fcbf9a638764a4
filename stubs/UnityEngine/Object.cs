// Stand-in for Unity's Object: a named thing of the scene that tests false once destroyed.
namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		internal virtual void destroy() {
			destroyed = true;
		}

		public static implicit operator bool(Object obj) {
			return obj != null && !obj.destroyed;
		}

		public static void Destroy(Object obj) {
			obj.destroy();
		}

		// A copy of a prefab, joining the scene with fresh components of the same kinds.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject();
			copy.name = original.name + "(Clone)";
			foreach (Component component in ((GameObject)original).components)
				if (!(component is Transform)) copy.AddComponent(component.GetType());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}
}
