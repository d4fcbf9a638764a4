/*
 * Draws three icon buttons at the top right and a command field along the bottom on each GUI pass,
 * using icons loaded in Start. On Return, the field text is run as a slash command such as /FOV 45
 * and the field is cleared.
 */
using UnityEngine;
using System.Globalization;

[System.Serializable]
public class GUI_Global : MonoBehaviour {

	private Texture iconFullscreen;
	private Texture iconTitle;
	private Texture iconConfig;
	
	private string UserCommand = "";
	private string CapturedUserCommand = "";
	private string SlashCommand = "";
	
	public virtual void Start () {
		
		// Icons
		iconFullscreen = (Texture)Resources.Load("Textures/icon_fullscreen");
		iconTitle = (Texture)Resources.Load("Textures/icon_title");
		iconConfig = (Texture)Resources.Load("Textures/icon_config");
	}

	public virtual void OnGUI () {

		// Load title
		if (GUI.Button (new Rect (Screen.width - 27, 2, 25, 25), string.Empty)) {
			Application.LoadLevel("Title");
		}
		GUI.DrawTexture(new Rect(Screen.width - 25, 4, 21, 21), iconTitle, ScaleMode.StretchToFill, true, 10);
		
		// Go full screen
		if (GUI.Button (new Rect (Screen.width - 54, 2, 25, 25), string.Empty)) {
			Screen.fullScreen = ! Screen.fullScreen;
		}
		GUI.DrawTexture(new Rect(Screen.width - 52, 4, 21, 21), iconFullscreen, ScaleMode.StretchToFill, true, 10);
		
		// Configure settings
		if (GUI.Button (new Rect (Screen.width - 81, 2, 25, 25), string.Empty)) {
		}
		GUI.DrawTexture(new Rect(Screen.width - 79, 4, 21, 21), iconConfig, ScaleMode.StretchToFill, true, 10);
		
		// Capture a [RETURN] key if enteted
		if (Event.current.keyCode == KeyCode.Return) {
		
			// Check to see if it's a command
			if (UserCommand != null && UserCommand.Length > 0 && UserCommand.Substring(0, 1) == "/" && UserCommand.Length > 1) {
			
				// Valid user command entered. Clean it into a command
				var SplitUserCommands = UserCommand.Split('/');
				var SplitSlashCommand = SplitUserCommands[1].Split(' ');
				
				// A command needs an argument after a space: "/FOV 45" splits into FOV and 45,
				// while "/FOV" alone is dropped silently.
				if (SplitSlashCommand.Length > 1) {
					
					SlashCommand = SplitSlashCommand[0];
					
					switch (SlashCommand) {
						
						// USE: /LoadLevel TitleLevel
						case("loadlevel"):
						case("LoadLevel"):
							var LevelToLoad = SplitSlashCommand[1];
							if (LevelToLoad.Length == 0) {
								Debug.Log("ERROR : Missing level name");
							} else {
								Application.LoadLevel(LevelToLoad);
							}
							break;
						
						// USE: /LoadSpaceShip shipalpha
						case("loadspaceship"):
						case("LoadSpaceship"):
						case("LoadSpaceShip"):
							var ShipIdToLoad = SplitSlashCommand[1];
							if (ShipIdToLoad.Length == 0) {
								Debug.Log("ERROR : Missing shipId");
							}
							break;
						
						// USE: /FOV 45.00
						case("fov"):
						case("FoV"):
						case("FOV"):
						case("setfov"):
						case("SetFov"):
						case("SetFOV"):
							float CameraFOV;
							// Invariant culture makes "45.5" parse with a dot under any locale; a
							// failed parse becomes 0, which is rejected below.
							if (!float.TryParse(SplitSlashCommand[1], NumberStyles.Float, CultureInfo.InvariantCulture, out CameraFOV)) {
								CameraFOV = 0;
							}
							// Written as a negation so that NaN, whose comparisons are all false,
							// is rejected too.
							if (!(CameraFOV > 0)) {
								Debug.Log("ERROR : Bad FOV (" + CameraFOV + ")");
							} else {
								// Accepted values are held to 30–150 degrees: 200 becomes 150 and
								// 10 becomes 30.
								Camera.main.fieldOfView = Mathf.Clamp(CameraFOV, 30, 150);
								Debug.Log("fov : " + Camera.main.fieldOfView);
							}
							break;
						
						default:
							Debug.Log("ERROR : Slash command \"" + SlashCommand + "\" does not exist!");
						break;
					}
				}
			}
			
			// Clear the typing box
			UserCommand = "";
		
			// Refresh screen
			UserCommand = GUI.TextField(new Rect( 2, Screen.height - 28 + 6, Screen.width - 4, 20), UserCommand);
		} else {
			UserCommand = GUI.TextField(new Rect( 2, Screen.height - 28 + 6, Screen.width - 4, 20), UserCommand);
		}
		
	}
}
