// The host's part of the Unity player: builds each level's scene as its scene file would, then runs
// the stand-in's frame loop on standard input.
using System.Collections.Generic;
using UnityEngine;

public static class Game {

	public static void Main(string[] args) {
		start(args.Length > 0 ? args[0] : "Title");
		Engine.run();
	}

	public static void start(string level) {
		Engine.levels = new Dictionary<string, System.Action> {
			{ "Title", () => createLevel() },
			{ "StarSystem", createStarSystem },
			{ "NetworkGlobe", createNetworkGlobe },
			{ "NetworkGrid", () => ((Environment_DataVisualizer)createLevel().AddComponent(typeof(Environment_DataVisualizer))).createNetworkGrid() },
		};
		Engine.loadLevel(level);
	}

	// What every level holds: the camera rig, the player's GUI and the environment container, which is returned.
	private static GameObject createLevel() {
		var cameraRig = new GameObject { name = "Player Camera", tag = "Player_Camera" };
		var mainCamera = new GameObject { name = "Main Camera", tag = "MainCamera" };
		mainCamera.transform.parent = cameraRig.transform;
		mainCamera.AddComponent(typeof(Camera));
		var playerController = new GameObject { name = "Player Controller", tag = "PlayerController" };
		playerController.AddComponent(typeof(GUI_Player));
		playerController.AddComponent(typeof(GUI_Global));
		playerController.AddComponent(typeof(GUI_CameraTargeting));
		return new GameObject { name = "Environment Container", tag = "Environment_Container" };
	}

	private static void createStarSystem() {
		var environment = (Environment_StarSystem)createLevel().AddComponent(typeof(Environment_StarSystem));
		environment.createStarSystem("Sol", 1, "Sun", 2, 0, 5, 0, "Materials/skybox_stars");
		environment.createPlanet("Earth", "Materials/planet_earth_70percent", 0.5f, 30, 6, 23.4f, 0.05f, 20);
		environment.createPlanet("Vulcan", "Materials/planet_molten", 0.3f, 10, 3.5f, 2, 0.1f, 45);
	}

	private static void createNetworkGlobe() {
		var environment = (Environment_DataVisualizer)createLevel().AddComponent(typeof(Environment_DataVisualizer));
		environment.StartCoroutine(environment.createNetworkGlobe());
		environment.addDemoDatapoints();
	}
}
