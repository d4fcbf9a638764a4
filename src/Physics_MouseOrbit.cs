using UnityEngine;

/// <summary>
/// Keeps its object at a distance from the target, facing it. Dragging with the left button turns it
/// around the target; the scroll wheel changes the distance within the minimum and maximum.
/// </summary>
[System.Serializable]
public class Physics_MouseOrbit : MonoBehaviour {
	
	private Transform target;
	private float distance;
	private float minimumDistance;
	private float maximumDistance;
	private float x;
	private float y;
	
	public virtual void setCameraDistance(float newDistance) {
		distance = newDistance;
	}
	
	public virtual void setCameraMinimumDistance(float newDistance) {
		minimumDistance = newDistance;
	}
	
	public virtual void setCameraMaximumDistance(float newDistance) {
		maximumDistance = newDistance;
	}
	
	public virtual void enable(Transform newTarget) {
		target = newTarget;
	}
	
	public virtual void LateUpdate() {
		if (!target) return;
		
		if (Input.GetMouseButton(0)) {
			x += Input.GetAxis("Mouse X");
			y -= Input.GetAxis("Mouse Y");
		}
		distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel"), minimumDistance, maximumDistance);
		
		Quaternion rotation = Quaternion.Euler(y, x, 0);
		transform.rotation = rotation;
		transform.position = rotation * new Vector3(0, 0, -distance) + target.position;
	}
}
