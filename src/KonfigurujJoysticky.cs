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
				continue; // odpojeny ovladac ma prazdne jmeno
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
		// S pripojenym gamepadem se hraje na gamepadu, ne na klavesnici.
		klavesoveOvladani = !gamepad && !shield && (platforma == RuntimePlatform.WindowsPlayer || platforma == RuntimePlatform.OSXPlayer
			|| platforma == RuntimePlatform.LinuxPlayer || platforma == RuntimePlatform.WindowsEditor
			|| platforma == RuntimePlatform.OSXEditor);
	}
}
