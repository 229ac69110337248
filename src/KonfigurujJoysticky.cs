using UnityEngine;

public class KonfigurujJoysticky : MonoBehaviour {

	public static bool gamepad;
	public static bool shield;
	public static bool aTV;
	public static bool klavesoveOvladani;

	void Awake () {
		// Every flag is set again here, so nothing is left over from a previous run of the menu.
		gamepad = false;
		shield = false;
		aTV = false;

		foreach (string jmeno in Input.GetJoystickNames ()) {
			if (string.IsNullOrEmpty (jmeno)) {
				continue; // A disconnected controller has an empty name.
			}
			if (jmeno.Contains ("NVIDIA")) {
				shield = true;
			} else {
				gamepad = true;
			}
			if (Application.platform == RuntimePlatform.Android && jmeno.Contains ("TV")) {
				aTV = true;
			}
		}

		RuntimePlatform platforma = Application.platform;
		// With a gamepad connected, the game is played on the gamepad, not on the keyboard.
		klavesoveOvladani = !gamepad && !shield && (platforma == RuntimePlatform.WindowsPlayer || platforma == RuntimePlatform.OSXPlayer
			|| platforma == RuntimePlatform.LinuxPlayer || platforma == RuntimePlatform.WindowsEditor
			|| platforma == RuntimePlatform.OSXEditor);
	}
}
