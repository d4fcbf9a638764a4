/*
 * Loads levels with Game.start and checks what scripts do by stepping Engine.frame or
 * Engine.input: planets orbiting, the environment being destroyed, and the camera orbit's scroll
 * limits. The scene, input and render settings are static, so the assembly attribute runs tests
 * one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using N = System.Numerics;

// The engine's scene is one for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptsTests {
	// The level's environment, on its container, as Game's builder made it.
	private static T load<T>(string level) where T : Component {
		Game.start(level);
		// GetComponent here matches the exact class name, so T must be the class that Game added,
		// not a base of it.
		return (T)GameObject.FindGameObjectWithTag("Environment_Container").GetComponent(typeof(T).Name);
	}

	internal static Transform find(string name) {
		return Engine.scene.First(o => o.name == name).transform;
	}

	[Fact]
	public void planetsCircleTheTurningStarAtTheirDistances() {
		var environment = load<Environment_StarSystem>("StarSystem");
		// One frame runs every behaviour's Start before the first positions are taken.
		Engine.frame();
		N.Vector3 earth = find("Container for Earth").position, vulcan = find("Container for Vulcan").position;
		// This is the quaternion's y component, not an angle; a turn about the up axis changes it.
		float starTurn = environment.star.transform.rotation.y;

		// Thirty frames of 1/30 s each add up to one second of Time.deltaTime.
		for (int i = 0; i < 30; i++) Engine.frame();

		Assert.Equal(6, N.Vector3.Distance(find("Container for Earth").position, environment.star.transform.position), 3);
		Assert.Equal(3.5, N.Vector3.Distance(find("Container for Vulcan").position, environment.star.transform.position), 3);
		Assert.True(N.Vector3.Distance(earth, find("Container for Earth").position) > 1);
		Assert.True(N.Vector3.Distance(vulcan, find("Container for Vulcan").position) > 1);
		Assert.NotEqual(starTurn, environment.star.transform.rotation.y);
	}

	[Fact]
	public void destroyingTheEnvironmentTakesItOutAndClearsTheSkybox() {
		var environment = load<Environment_StarSystem>("StarSystem");
		GameObject starSystem = environment.starSystem;
		Assert.Equal("skybox_stars", RenderSettings.skybox.name);

		environment.destroyCurrentEnvironment();

		// Assert.False uses Object's bool conversion, which is false once the object is destroyed.
		Assert.False(starSystem);
		Assert.DoesNotContain(environment.star, Engine.scene);
		Assert.Null(RenderSettings.skybox);
	}

	[Fact]
	public void scrollingTheCameraOrbitStopsAtItsLimits() {
		Game.start("NetworkGlobe");
		Transform rig = GameObject.FindGameObjectWithTag("Player_Camera").transform;

		// A scroll of 100 is far past both limits, so Mathf.Clamp holds the distance at the
		// minimum, 2.85, and a scroll of -100 holds it at the maximum, 9. Each input line runs one
		// frame, which is enough for LateUpdate to place the rig.
		Engine.input("scroll 100");
		Assert.Equal(2.85, N.Vector3.Distance(rig.position, find("Earth").position), 3);
		Engine.input("scroll -100");
		Assert.Equal(9, N.Vector3.Distance(rig.position, find("Earth").position), 3);
	}
}
