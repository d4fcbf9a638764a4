// Stand-in for Unity's Component: a part of a GameObject.
namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public Renderer renderer { get { return gameObject.renderer; } }
	}
}
