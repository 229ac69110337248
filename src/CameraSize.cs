/*
 * Sets the main camera's orthographic size from the screen's height-to-width ratio.
 */
using UnityEngine;

public class CameraSize: MonoBehaviour {

	void Start () {
		float cilovyPomer = ((float)Screen.height / (float)Screen.width);
		Camera.main.orthographicSize = cilovyPomer * 0.563f / 0.625f;
	}
}
