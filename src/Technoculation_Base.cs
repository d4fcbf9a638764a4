/*
 * Gives each method listed here a default that does nothing: the void methods return at once, the
 * two IEnumerator methods end on their first step, and the three GameObject builders return null.
 * An object typed as this class can have any of these methods called on it without a check.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The environments' common base: every method that they override, doing nothing here.
/// </summary>
[System.Serializable]
public class Technoculation_Base : MonoBehaviour {
	
	public virtual void destroyCurrentEnvironment() {}
	
	public virtual void createNetworkGrid() {}
	
	/// <summary>
	/// yield break makes an iterator whose first MoveNext returns false, so a coroutine started on
	/// it gets no steps.
	/// </summary>
	public virtual IEnumerator createNetworkGlobe() {
		yield break;
	}
	
	public virtual void addDemoDatapoints() {}
	
	public virtual void addConsoleMessage(object sMessage) {}
	
	public virtual void setupCamera() {}
	
	public virtual void createEarth() {}
	
	public virtual void createDatapointsContainer() {}
	
	public virtual void addGlobeDatapoint(object sAddress) {}
	
	public virtual IEnumerator addGlobeDatapoint_delayed(object sAddress) {
		yield break;
	}
	
	public virtual void createGlobeLights() {}
	
	public virtual void createGlobeLight(object x, object y, object z) {}
	
	public virtual void createGridLight() {}
	
	public virtual void createGridNode(object IP) {}
	
	/// <summary>
	/// Every argument is a System.Object, so ints, floats and strings can be passed alike; this
	/// base ignores them all and gives null.
	/// </summary>
	public virtual GameObject createStarSystem(System.Object systemName, System.Object systemScale, System.Object starName, System.Object starScale, System.Object starRotateX, System.Object starRotateY, System.Object starRotateZ, System.Object skyboxMaterialPath) {
		return null;
	}
	
	public virtual GameObject createPlanetsContainer() {
		return null;
	}
	
	public virtual GameObject createOrbitalControllersContainer() {
		return null;
	}
	
	public virtual void createStar(System.Object starName, System.Object starScale, System.Object starRotateX, System.Object starRotateY, System.Object starRotateZ) {}
	
	public virtual void createStarLight() {}
	
	public virtual void createPlanet(System.Object planetName, System.Object planetMaterialName, System.Object planetScale, System.Object planetRotationRate, System.Object planetDistance, System.Object planetAxialTilt, System.Object orbitalInclination, System.Object orbitalSpeed) {}
}
