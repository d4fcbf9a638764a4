// Stand-in for Unity's Camera.
namespace UnityEngine {
	public class Camera : Component {
		public float fieldOfView = 60;

		// The Camera on the object tagged MainCamera.
		public static Camera main {
			get {
				GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
				return mainCamera ? (Camera)mainCamera.GetComponent("Camera") : null;
			}
		}
	}
}
