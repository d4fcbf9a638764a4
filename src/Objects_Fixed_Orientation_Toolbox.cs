using UnityEngine;

/// <summary>
/// The tools of the Sphere_Fixed prefab.
/// </summary>
[System.Serializable]
public class Objects_Fixed_Orientation_Toolbox : MonoBehaviour {
	
	public virtual void setMaterial(string materialPath) {
		renderer.material = Resources.Load(materialPath) as Material;
	}
}
