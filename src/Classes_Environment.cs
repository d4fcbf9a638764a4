/*
 * Builds and tears down Unity scenes for a data visualizer: a grid scene with one light under a
 * grid skybox, and a globe scene with an Earth sphere, six lights, an orbit camera and geolocated
 * datapoints. createNetworkGlobe first makes the globe root, then parents the lights, Earth and
 * datapoint container to it, then aims the camera at Earth, so these steps must keep that order.
 * Each datapoint is looked up over HTTP in a coroutine and parsed for latitude, longitude and
 * place name. Each becomes a small sphere on a container rotated about the origin. Both scene
 * roots carry the Environment_Current tag so the teardown can find them.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Environment_Base : Technoculation_Base {
	
	public Environment_Base() {}
	
	/// <summary>
	/// Any exception is swallowed, so a failed lookup or destroy leaves the skybox line unrun and
	/// reports nothing.
	/// </summary>
	public override void destroyCurrentEnvironment() {
		try {
			// FindGameObjectWithTag returns a single object, so one call removes only one tagged
			// root even if a grid and a globe both exist.
			Object.Destroy(GameObject.FindGameObjectWithTag("Environment_Current"));
			RenderSettings.skybox = null;
		} catch (System.Exception e) {}
	}
}

[System.Serializable]
public class Environment_DataVisualizer : Environment_Base {
	
	private GameObject networkGrid;
	private GameObject networkGridLight;
	private GameObject networkGlobeLight;
	private GameObject networkGlobe;
	private GameObject networkGlobeEarth;
	private GameObject environmentContainer;
	private GameObject dataPointsContainer;
	private string[] IPsToLookup;
	private GameObject playerCamera;
	private GameObject playerController;
	
	public Environment_DataVisualizer() {}
	
	public override void createNetworkGrid() {
		if (environmentContainer == null) environmentContainer = GameObject.FindGameObjectWithTag("Environment_Container");
		
		// The grid root is parented to the environment container and tagged for later teardown.
		// createGridLight needs networkGrid set, so it runs after.
		networkGrid = new GameObject();
		networkGrid.name = "Network Grid Container";
		networkGrid.tag = "Environment_Current";
		networkGrid.transform.parent = environmentContainer.transform;
		networkGrid.transform.position = new Vector3(0,0,0);
		RenderSettings.skybox = Resources.Load("Materials/skybox_green_grid") as Material;
		
		createGridLight();
	}
	
	/// <summary>
	/// Runs as a coroutine, so the setup below happens at once and the own-IP datapoint follows
	/// only after the web request finishes.
	/// </summary>
	public override IEnumerator createNetworkGlobe() {
		if (environmentContainer == null) environmentContainer = GameObject.FindGameObjectWithTag("Environment_Container");
		
		networkGlobe = new GameObject();
		networkGlobe.name = "Network Globe Container";
		networkGlobe.tag = "Environment_Current";
		networkGlobe.transform.parent = environmentContainer.transform;
		networkGlobe.transform.position = new Vector3(0,0,0);
		RenderSettings.skybox = Resources.Load("Materials/skybox_stars") as Material;
		
		// The string overload of AddComponent attaches a component of this same class to the globe
		// root.
		networkGlobe.AddComponent("Environment_DataVisualizer");
		
		// The lights, Earth and container all parent to networkGlobe, and setupCamera targets
		// networkGlobeEarth, so createEarth must precede setupCamera.
		createGlobeLights();
		createEarth();
		createDatapointsContainer();
		setupCamera();
		
		WWW WWWmyIP = new WWW("http://whatsmyip.example/");	// Get the current Public IP.
		yield return	WWWmyIP;
		// The raw response body is passed on unchanged as the address to look up.
		string sMyIP = WWWmyIP.text;						// Assign the IP address to the 'sMyIP' variable.
		addGlobeDatapoint(sMyIP);
	}
	
	/// <summary>
	/// Each call starts its own lookup coroutine, so the points can appear in any order as
	/// responses arrive.
	/// </summary>
	public override void addDemoDatapoints() {
		addGlobeDatapoint("235.223.97.200");
		addGlobeDatapoint("2.146.8.178");
		addGlobeDatapoint("130.113.210.102");
		addGlobeDatapoint("238.77.88.94");
		addGlobeDatapoint("59.43.187.232");
		addGlobeDatapoint("221.144.110.146");
		addGlobeDatapoint("42.45.152.87");
		addGlobeDatapoint("106.118.34.150");
		addGlobeDatapoint("20.57.200.222");
		addGlobeDatapoint("17.175.144.118");
		addGlobeDatapoint("79.168.4.14");
		addGlobeDatapoint("48.148.217.100");
		addGlobeDatapoint("20.207.77.2");
		addGlobeDatapoint("88.22.119.105");
		addGlobeDatapoint("14.19.182.159");
		addGlobeDatapoint("119.126.180.212");
		addGlobeDatapoint("7.235.246.8");
		addGlobeDatapoint("116.95.253.112");
		addGlobeDatapoint("144.162.216.64");
		addGlobeDatapoint("230.251.61.100");
	}
	
	public override void addConsoleMessage(object sMessage) {
		// The controller is looked up once and cached; later messages reuse it.
		if (!playerController) playerController = GameObject.FindGameObjectWithTag("PlayerController");
		((GUI_Player)playerController.GetComponent("GUI_Player")).addConsoleMessage(sMessage);
	}
	
	public override void setupCamera() {
		playerCamera = GameObject.FindGameObjectWithTag("Player_Camera");
		
		// The orbit starts 6.5 units from its target and is clamped between 2.85 and 9.
		Physics_MouseOrbit newCameraMover = (Physics_MouseOrbit)playerCamera.AddComponent("Physics_MouseOrbit");
		newCameraMover.setCameraDistance(6.5f);
		newCameraMover.setCameraMinimumDistance(2.85f);
		newCameraMover.setCameraMaximumDistance(9f);
		newCameraMover.enable(networkGlobeEarth.transform);
	}
	
	public override void createEarth() {
		// Scaled by 5 at the origin; datapoints sit 2.5 units from the origin, on the same centre.
		networkGlobeEarth = (GameObject)Instantiate(Resources.Load("Prefabs/Sphere_Fixed"), new Vector3(0,0,0), Quaternion.Euler(0,0,0));
		networkGlobeEarth.name = "Earth";
		networkGlobeEarth.transform.parent = networkGlobe.transform;
		networkGlobeEarth.transform.position = new Vector3(0,0,0);
		networkGlobeEarth.transform.localScale = new Vector3(5, 5, 5);

		((Objects_Fixed_Orientation_Toolbox)networkGlobeEarth.GetComponent("Objects_Fixed_Orientation_Toolbox")).setMaterial("Materials/planet_earth_70percent");
	}
	
	public override void createDatapointsContainer() {
		dataPointsContainer = new GameObject();
		dataPointsContainer.name = "Datapoints_Container";
		dataPointsContainer.tag = "Datapoints_Container";
		dataPointsContainer.transform.position = new Vector3(0,0,0);
		dataPointsContainer.transform.parent = networkGlobe.transform;
	}
	
	/// <summary>
	/// Logs the request at once, then does the network work in addGlobeDatapoint_delayed.
	/// </summary>
	public override void addGlobeDatapoint(object sAddress) {
		addConsoleMessage("Looking up global information for : " + sAddress + ".  This may take a little bit.." );
		StartCoroutine(addGlobeDatapoint_delayed(sAddress));
	}
	
	public override IEnumerator addGlobeDatapoint_delayed (object sAddress) {
		float dataPointLat = 0;
		float dataPointLng = 0;
		string physicalLocation = "";
		
		WWW www = new WWW("http://geoip-api.example/GeoIP/lookup/target," + sAddress + "/");
		yield return	www;
		string webResponse = www.text;
		
		// An empty response, an empty status part or a status other than "1" leaves lat and lng at
		// 0, so no point is drawn.
		if (webResponse.Length > 0) {
			string[] webResponseParts = webResponse.Split(',');
			if (webResponseParts[0].Length > 0) {
				string[] webResponseStatus = webResponseParts[0].Split(':');
				// A status part with no ':' is a failed lookup.
				if (webResponseStatus.Length > 1 && webResponseStatus[1] == "1") {
					// Lat, lng and place are read as the 8th, 12th and 16th quote-separated
					// pieces; the reply format must keep that layout.
					string[] lookupInformation = webResponse.Split('"');
					dataPointLat = float.Parse(lookupInformation[7], System.Globalization.CultureInfo.InvariantCulture);
					dataPointLng = float.Parse(lookupInformation[11], System.Globalization.CultureInfo.InvariantCulture);
					physicalLocation = lookupInformation[15];
				} else {
					addConsoleMessage("ERROR : Could not lookup " + sAddress );
				}
			}
		}
		
		// A lookup that returns exactly 0 for either coordinate is treated like a failure and
		// skipped.
		if (dataPointLat != 0 && dataPointLng != 0) {
			// LAT and LNG are valid, create parent datapoint object.
			GameObject newDatapointContainer = new GameObject();
			newDatapointContainer.name = "Datapoint_Container_" + physicalLocation;
			newDatapointContainer.transform.position = new Vector3(0,0,0);
			// Falls back to the tagged container when this instance did not create it itself.
			if (null == dataPointsContainer) dataPointsContainer = GameObject.FindGameObjectWithTag("Datapoints_Container");
			newDatapointContainer.transform.parent = dataPointsContainer.transform;
			
			// The point sits 2.5 units along z inside its container, so rotating the container
			// moves it over a shell around the origin.
			GameObject newDatapoint = (GameObject)Instantiate(Resources.Load("Prefabs/Sphere_Fixed"), new Vector3(0,0,0), Quaternion.Euler(0,0,0));
			newDatapoint.name = "Datapoint_" + physicalLocation;
			newDatapoint.transform.parent = newDatapointContainer.transform;
			// Position relative to origin.
			newDatapoint.transform.position = new Vector3(0,0,2.5f);
			// Scale down.
			newDatapoint.transform.localScale = new Vector3(0.025f, 0.025f, 0.025f);
			// Assign material.
			((Objects_Fixed_Orientation_Toolbox)newDatapoint.GetComponent("Objects_Fixed_Orientation_Toolbox")).setMaterial("Materials/transparent_cyan");
			
			// Both angles are negated; e.g. lat 40 becomes -40 and lat -30 becomes 30, and
			// likewise for lng.
			if (dataPointLat > 0) dataPointLat = dataPointLat * -1;
			else dataPointLat = Mathf.Abs(dataPointLat);
			
			if (dataPointLng > 0) dataPointLng = dataPointLng * -1;
			else dataPointLng = Mathf.Abs(dataPointLng);
			
			// x is the tilt from latitude and y the spin from longitude, both applied about the
			// origin.
			newDatapointContainer.transform.localEulerAngles = new Vector3(dataPointLat, dataPointLng, 0);
			
			// Negating again prints the original looked-up values, e.g. -(-40) shows 40.
			addConsoleMessage("Datapoint added : " + physicalLocation + " (Lat/Lon : " + -dataPointLat + "/" + -dataPointLng + ")");
		}
	}
	
	/// <summary>
	/// Six point lights sit 10 units out on each positive and negative axis around the globe.
	/// </summary>
	public override void createGlobeLights() {
		networkGlobeLight = new GameObject();
		networkGlobeLight.name = "Lights";
		networkGlobeLight.transform.parent = networkGlobe.transform;
		networkGlobeLight.transform.position = new Vector3(0,0,0);
		
		createGlobeLight(10,0,0);
		createGlobeLight(-10,0,0);
		createGlobeLight(0,10,0);
		createGlobeLight(0,-10,0);
		createGlobeLight(0,0,10);
		createGlobeLight(0,0,-10);
	}
	
	/// <summary>
	/// Coordinates arrive as objects and are converted with Convert.ToSingle, so any convertible
	/// numeric value works.
	/// </summary>
	public override void createGlobeLight(object x, object y, object z) {
		GameObject lightObject = new GameObject();
		lightObject.name = "Globe Light";
		lightObject.transform.parent = networkGlobeLight.transform;
		
		lightObject.AddComponent(typeof(Light));
		lightObject.light.type = LightType.Point;
		lightObject.light.range = 100000;
		lightObject.light.intensity = 0.5f;
		
		lightObject.transform.position = new Vector3(System.Convert.ToSingle(x), System.Convert.ToSingle(y), System.Convert.ToSingle(z));
	}
	
	/// <summary>
	/// A single bright point light at the grid origin, parented to networkGrid, which must already
	/// exist.
	/// </summary>
	public override void createGridLight() {
		networkGridLight = new GameObject();
		networkGridLight.name = "Light";
		networkGridLight.transform.parent = networkGrid.transform;
		networkGridLight.transform.position = new Vector3(0,0,0);

		networkGridLight.AddComponent(typeof(Light));
		networkGridLight.light.type = LightType.Point;
		networkGridLight.light.range = 100000;
		networkGridLight.light.intensity = 1.5f;
	}
	
	/// <summary>
	/// Splits a dotted address into four parts; an address with fewer than four parts throws when
	/// indexing.
	/// </summary>
	public override void createGridNode(object IP) {
		var octets = ((string)IP).Split('.');
		var octet_1 = octets[0];
		var octet_2 = octets[1];
		var octet_3 = octets[2];
		var octet_4 = octets[3];
	}
}
