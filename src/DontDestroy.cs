/*
 * Keeps this object alive when a new scene loads.
 */
using UnityEngine;

public class DontDestroy: MonoBehaviour {

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}

}
