using UnityEngine;

public class GUIGravitace : MonoBehaviour {

	// The arrow on the button shows which way the ninja is falling now.
	public void GravitaceNahoru () {
		Vector3 scale = transform.localScale;
		scale.y = Mathf.Abs (scale.y);
		transform.localScale = scale;
	}

	public void PrehodGravitaci () {
		// Mirrors the y scale, as Ovladani does with the ninja sprite.
		Vector3 scale = transform.localScale;
		scale.y *= -1;
		transform.localScale = scale;
	}
}
