/*
 * Drives whole levels with Engine.input, the same lines the frame loop reads from standard input,
 * and checks console commands and GUI buttons by their effect on the camera, the screen, the scene
 * and the captured console output.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests {
	/// <summary>
	/// Sends all later Console output into a fresh StringWriter. Debug.Log and the Engine's label
	/// printing both write to Console, so a test reads its log from the writer. Calling it after
	/// Game.start keeps the level's own start-up output out of the checks.
	/// </summary>
	internal static StringWriter captureOutput() {
		var output = new StringWriter();
		System.Console.SetOut(output);
		return output;
	}

	[Fact]
	public void theFovCommandClampsTheFieldOfViewAndRejectsWhatIsNotANumber() {
		Game.start("Title");
		var output = captureOutput();

		Engine.input("/FOV 200");
		Assert.Equal(150, Camera.main.fieldOfView);
		Engine.input("/FOV abc");
		// The earlier value of 150 must survive a value that is not a number.
		Assert.Contains("ERROR : Bad FOV (0)", output.ToString());
		Assert.Equal(150, Camera.main.fieldOfView);
	}

	[Fact]
	public void theLoadLevelCommandLoadsAKnownLevelAndLogsAMissingOrUnknownOne() {
		Game.start("Title");
		var output = captureOutput();

		Engine.input("/LoadLevel StarSystem");
		Assert.Equal("Sol", GameObject.FindGameObjectWithTag("Environment_Current").name);
		Engine.input("/LoadLevel ");
		Assert.Contains("ERROR : Missing level name", output.ToString());
		Engine.input("/LoadLevel Nowhere");
		Assert.Contains("Level 'Nowhere' (-1) couldn't be loaded", output.ToString());
		Assert.Equal("Sol", GameObject.FindGameObjectWithTag("Environment_Current").name);
	}

	[Fact]
	public void theTitleButtonLoadsTitleAndTheFullScreenButtonTogglesFullScreen() {
		Game.start("StarSystem");
		bool fullScreen = Screen.fullScreen;

		// GUI coordinates run from the top left, so with Screen.width 1024 this click lands at
		// (974, 10).
		Engine.input("click " + (Screen.width - 50) + " 10");
		Assert.NotEqual(fullScreen, Screen.fullScreen);
		Engine.input("click " + (Screen.width - 20) + " 10");
		Assert.Null(GameObject.FindGameObjectWithTag("Environment_Current"));
	}
}
