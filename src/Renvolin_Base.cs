using UnityEngine;

/// <summary>
/// The base of GUI_CameraTargeting: its Start and the target it keeps.
/// </summary>
[System.Serializable]
public class Renvolin_Base : MonoBehaviour {
	
	public virtual void Start() {}
	
	public virtual void setTarget(Transform newTarget) {}
	
	public virtual void unsetTarget() {}
	
	public virtual Transform getTarget() {
		return null;
	}
}
