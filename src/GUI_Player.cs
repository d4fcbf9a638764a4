using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's console: the messages it is given, the latest shown above the command field.
/// </summary>
[System.Serializable]
public class GUI_Player : MonoBehaviour {
	
	private List<string> consoleMessages = new List<string>();
	
	public virtual void addConsoleMessage(object sMessage) {
		consoleMessages.Add(System.Convert.ToString(sMessage));
	}
	
	public virtual void OnGUI() {
		// As many lines as fit above GUI_Global's command field, the newest at the bottom.
		int lines = Mathf.Min(consoleMessages.Count, (Screen.height - 28) / 20);
		for (int i = 0; i < lines; i++) {
			GUI.Label(new Rect(2, Screen.height - 28 - (lines - i) * 20, Screen.width - 4, 20), consoleMessages[consoleMessages.Count - lines + i]);
		}
	}
}
