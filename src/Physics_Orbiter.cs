using UnityEngine;

/// <summary>
/// Turns centerOfGravity about its up axis and keeps its own object at planetPosition, so that the
/// object circles the centre at planetPosition's distance.
/// </summary>
[System.Serializable]
public class Physics_Orbiter : MonoBehaviour {
	
	public Transform centerOfGravity;
	public Transform planetPosition;
	public float orbitSpeed;	// Degrees a second.
	
	public virtual void Update() {
		centerOfGravity.Rotate(0, orbitSpeed * Time.deltaTime, 0);
		transform.position = planetPosition.position;
	}
}
