/*
 * Builds a star system as a scene hierarchy under the object tagged Environment_Container:
 * createStarSystem makes the scaled root, then the star and its lights, then empty Planets and
 * Orbital Controllers containers, and then sets the skybox. createPlanet parents its objects under
 * those containers, so it works only after createStarSystem. Each planet is a spinning sphere in a
 * tilted container carrying a Physics_Orbiter, paired with a pivot that holds a marker at the
 * planet's distance. Arguments arrive as System.Object and go through System.Convert.
 */
using UnityEngine;

[System.Serializable]
public class Environment_StarSystem : Environment_Base {

	// Variables
	public GameObject starSystem;
	public GameObject star;
	public GameObject starLight;
	public GameObject planets;
	public GameObject orbitalControllers;

	/// <summary>
	/// Found by tag on the first createStarSystem call and reused afterwards; an object with that
	/// tag must exist, or reading its transform throws.
	/// </summary>
	private GameObject environmentContainer;
	
	public override GameObject createStarSystem(System.Object systemName, System.Object systemScale, System.Object starName, System.Object starScale, System.Object starRotateX, System.Object starRotateY, System.Object starRotateZ, System.Object skyboxMaterialPath) {
		
		if (environmentContainer == null) environmentContainer = GameObject.FindGameObjectWithTag("Environment_Container");
		
		//Create the StarSystem's container game object
		starSystem = new GameObject();
		starSystem.name = System.Convert.ToString(systemName);
		starSystem.tag = "Environment_Current";
		
		starSystem.transform.parent = environmentContainer.transform;
		// Position is in world space and is set after parenting, so the root sits at the world
		// origin whatever the container's transform.
		starSystem.transform.position = new Vector3(0,0,0);
		float scale = System.Convert.ToSingle(systemScale);
		// Every child inherits this uniform scale: systemScale 2 gives (2,2,2).
		starSystem.transform.localScale = new Vector3(scale, scale, scale);
		
		createStar(starName, starScale, starRotateX, starRotateY, starRotateZ);
		createPlanetsContainer();
		createOrbitalControllersContainer();
		
		// If the path does not hold a Material, the cast yields null and the skybox is cleared.
		RenderSettings.skybox = Resources.Load( System.Convert.ToString(skyboxMaterialPath) ) as Material;
		
		return starSystem;
	}
	
	/// <summary>
	/// Each call creates a fresh container and overwrites the planets field; planets made earlier
	/// stay under the old one.
	/// </summary>
	public override GameObject createPlanetsContainer() {
		
		//Create the planets' container
		planets = new GameObject();
		planets.name = "Planets";
		planets.transform.parent = starSystem.transform;
		planets.transform.localScale = new Vector3(1f, 1f, 1f);
		planets.transform.position = new Vector3(0,0,0);
		
		return planets;
	}
	
	public override GameObject createOrbitalControllersContainer() {
		
		orbitalControllers = new GameObject();
		orbitalControllers.name = "Orbital Controllers";
		orbitalControllers.transform.parent = starSystem.transform;
		orbitalControllers.transform.localScale = new Vector3(1f, 1f, 1f);
		orbitalControllers.transform.position = new Vector3(0,0,0);
		
		return orbitalControllers;
	}
	
	/// <summary>
	/// The Sphere_Fixed prefab must carry an Objects_Fixed_Orientation_Toolbox component, because
	/// the cast result is used without a null check.
	/// </summary>
	public override void createStar(System.Object starName, System.Object starScale, System.Object starRotateX, System.Object starRotateY, System.Object starRotateZ) {
		// Create the star sphere
		star = (GameObject)Instantiate(Resources.Load("Prefabs/Sphere_Fixed"), new Vector3(0,0,0), Quaternion.Euler(0,0,0));
		star.name = System.Convert.ToString(starName);
		star.transform.parent = starSystem.transform;
		star.transform.position = new Vector3(0,0,0);
		float scale = System.Convert.ToSingle(starScale);
		// Local scale multiplies with the root's: systemScale 2 and starScale 3 give a world scale
		// of 6.
		star.transform.localScale = new Vector3(scale, scale, scale);
		
		// Arbitrary material coloration
		((Objects_Fixed_Orientation_Toolbox)star.GetComponent("Objects_Fixed_Orientation_Toolbox")).setMaterial("Materials/planet_molten");
		
		// Star rotation physics math
		var ssRotation_rotate = (Physics_Rotate)star.AddComponent("Physics_Rotate");
		ssRotation_rotate.xSpeed = System.Convert.ToSingle(starRotateX);
		ssRotation_rotate.ySpeed = System.Convert.ToSingle(starRotateY);
		ssRotation_rotate.zSpeed = System.Convert.ToSingle(starRotateZ);
		
		createStarLight();
	}
	
	/// <summary>
	/// Adds three lights under the star: a point light at its centre with range 100000 and
	/// intensity 1.5, and two faint directional lights.
	/// </summary>
	public override void createStarLight() {
		// Sun's light
		starLight = new GameObject();
		starLight.name = "Star Light";
		starLight.transform.parent = star.transform;
		starLight.transform.position = new Vector3(0,0,0);
		starLight.AddComponent(typeof(Light));
		starLight.light.type = LightType.Point;
		starLight.light.range = 100000;
		starLight.light.intensity = 1.5f;
		
		//Dim planet shading 1
		var dim1 = new GameObject();
		dim1.transform.parent = star.transform;
		dim1.name = "Star Ambient Light 1";
		dim1.AddComponent(typeof(Light));
		dim1.light.type = LightType.Directional;
		dim1.light.intensity = .15f;
		// A directional light depends only on rotation, so this position only sets the direction
		// LookAt gives; dim2 uses the negated position and shines from the opposite side.
		dim1.transform.position = new Vector3(0.117f, 0.25f, -0.265f);
		dim1.transform.LookAt(Vector3.zero);
		
		//Dim planet shading 2
		var dim2 = new GameObject();
		dim2.transform.parent = star.transform;
		dim2.name = "Star Ambient Light 2";
		dim2.AddComponent(typeof(Light));
		dim2.light.type = LightType.Directional;
		dim2.light.intensity = .15f;
		dim2.transform.position = new Vector3(-0.117f, -0.25f, 0.265f);
		dim2.transform.LookAt(Vector3.zero);
	}
	
	public override void createPlanet(System.Object planetName, System.Object planetMaterialName, System.Object planetScale, System.Object planetRotationRate, System.Object planetDistance, System.Object planetAxialTilt, System.Object orbitalInclination, System.Object orbitalSpeed) {
		Debug.Log("createPlanet(" + planetName + ");");
		
		// Create the sphere for planet
		var planet = (GameObject)Instantiate(Resources.Load("Prefabs/Sphere_Fixed"), new Vector3(0,0,0), Quaternion.Euler(0,0,0));
		planet.name = "Planet " + planetName;
		planet.transform.position = new Vector3(0,0,0);
		// The prefab was instantiated with the identity rotation, so w is already 1 and zeroing x,
		// y and z leaves the identity.
		Quaternion planetRotation = planet.transform.rotation;
		planetRotation.x = 0;
		planetRotation.y = 0;
		planetRotation.z = 0;
		planet.transform.rotation = planetRotation;
		
		// Arbitrary material coloration
		((Objects_Fixed_Orientation_Toolbox)planet.GetComponent("Objects_Fixed_Orientation_Toolbox")).setMaterial(System.Convert.ToString(planetMaterialName));
		
		// Position planet at origin x=0;y=0;z=0
		var pContainer = new GameObject();
		pContainer.name = "Container for " + planetName;
		pContainer.transform.position = new Vector3(0,0,0);
		
		// Make the sphere a child
		planet.transform.parent = pContainer.transform;
		// pContainer still has scale 1 and no parent here, so planetScale is the sphere's scale
		// relative to its container.
		float scale = System.Convert.ToSingle(planetScale);
		planet.transform.localScale = new Vector3(scale, scale, scale);
		
		var rotate = (Physics_Rotate)planet.AddComponent("Physics_Rotate");
		rotate.xSpeed = System.Convert.ToSingle(planetRotationRate); // Planet's rotation speed
		
		// Init pin to position it along coordinate line in 3d space
		pContainer.transform.parent = planets.transform;
		pContainer.transform.localScale = new Vector3(1f, 1f, 1f);
		// This is a world position: with distance 10 the container sits at world x = 10 whatever
		// systemScale is.
		pContainer.transform.position = new Vector3( System.Convert.ToSingle(planetDistance), 0,0);
		
		//Angle the planet according to axial tilt of planet
		pContainer.transform.localEulerAngles = new Vector3( System.Convert.ToSingle(planetAxialTilt), 0,0);
		
		var planetPosition = new GameObject();
		planetPosition.name = "Position of " + planetName;
		planetPosition.transform.position = new Vector3(0,0,0);
		
		var orbitIncline = new GameObject();
		orbitIncline.name = System.Convert.ToString(planetName);
		planetPosition.transform.parent = orbitIncline.transform;
		orbitIncline.transform.parent = orbitalControllers.transform;
		
		// Move the planet position along the coordinate based on display distance
		planetPosition.transform.position = new Vector3( System.Convert.ToSingle(planetDistance), 0,0);
		
		Quaternion inclineRotation = orbitIncline.transform.rotation;
		inclineRotation.x = System.Convert.ToSingle(orbitalInclination);
		orbitIncline.transform.rotation = inclineRotation;
		
		var orbit = (Physics_Orbiter)pContainer.AddComponent("Physics_Orbiter");
		orbit.centerOfGravity = orbitIncline.transform;
		orbit.planetPosition = planetPosition.transform;
		orbit.orbitSpeed = System.Convert.ToSingle(orbitalSpeed);
	}
}
