using System.Linq;
using UnityEngine;
using Xunit;
using N = System.Numerics;

// The engine's scene is one for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptsTests {
	// The tagged objects that the scripts look for, and the environment on the container.
	private static T createScene<T>() where T : Component {
		foreach (GameObject sceneObject in Engine.scene.ToArray()) Object.Destroy(sceneObject);
		new GameObject().tag = "Player_Camera";
		new GameObject { tag = "PlayerController" }.AddComponent("GUI_Player");
		return (T)new GameObject { tag = "Environment_Container" }.AddComponent(typeof(T));
	}

	private static Transform find(string name) {
		return Engine.scene.First(o => o.name == name).transform;
	}

	[Fact]
	public void planetsCircleTheTurningStarAtTheirDistances() {
		var environment = createScene<Environment_StarSystem>();
		environment.createStarSystem("Sol", 1, "Sun", 2, 0, 5, 0, "Materials/skybox_stars");
		environment.createPlanet("Earth", "Materials/planet_earth_70percent", 0.5f, 30, 6, 23.4f, 0.05f, 20);
		environment.createPlanet("Vulcan", "Materials/planet_molten", 0.3f, 10, 3.5f, 2, 0.1f, 45);
		Engine.frame();
		N.Vector3 earth = find("Container for Earth").position, vulcan = find("Container for Vulcan").position;
		float starTurn = environment.star.transform.rotation.y;

		for (int i = 0; i < 30; i++) Engine.frame();

		Assert.Equal(6, N.Vector3.Distance(find("Container for Earth").position, environment.star.transform.position), 3);
		Assert.Equal(3.5, N.Vector3.Distance(find("Container for Vulcan").position, environment.star.transform.position), 3);
		Assert.True(N.Vector3.Distance(earth, find("Container for Earth").position) > 1);
		Assert.True(N.Vector3.Distance(vulcan, find("Container for Vulcan").position) > 1);
		Assert.NotEqual(starTurn, environment.star.transform.rotation.y);
	}

	[Fact]
	public void destroyingTheEnvironmentTakesItOutAndClearsTheSkybox() {
		var environment = createScene<Environment_StarSystem>();
		GameObject starSystem = environment.createStarSystem("Sol", 1, "Sun", 2, 0, 5, 0, "Materials/skybox_stars");
		Assert.Equal("skybox_stars", RenderSettings.skybox.name);

		environment.destroyCurrentEnvironment();

		Assert.False(starSystem);
		Assert.DoesNotContain(environment.star, Engine.scene);
		Assert.Null(RenderSettings.skybox);
	}

	[Fact]
	public void scrollingTheCameraOrbitStopsAtItsLimits() {
		var environment = createScene<Environment_DataVisualizer>();
		environment.StartCoroutine(environment.createNetworkGlobe());
		Transform rig = GameObject.FindGameObjectWithTag("Player_Camera").transform;

		Engine.input("scroll 100");
		Assert.Equal(2.85, N.Vector3.Distance(rig.position, find("Earth").position), 3);
		Engine.input("scroll -100");
		Assert.Equal(9, N.Vector3.Distance(rig.position, find("Earth").position), 3);
	}
}
