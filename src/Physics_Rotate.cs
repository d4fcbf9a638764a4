using UnityEngine;

/// <summary>
/// Spins its object about its own axes, in degrees a second.
/// </summary>
[System.Serializable]
public class Physics_Rotate : MonoBehaviour {
	
	public float xSpeed;
	public float ySpeed;
	public float zSpeed;
	
	public virtual void Update() {
		transform.Rotate(xSpeed * Time.deltaTime, ySpeed * Time.deltaTime, zSpeed * Time.deltaTime);
	}
}
