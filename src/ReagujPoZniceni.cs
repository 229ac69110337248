/*
 * Deactivates its own GameObject once every listed ZnicitelnaVec reports jeZnicena; an empty list
 * never triggers it.
 */
using UnityEngine;

public class ReagujPoZniceni : MonoBehaviour {

	public ZnicitelnaVec[] znicitelnaVec;
	
	void Update () {
		bool zahajit = false;

		foreach (ZnicitelnaVec item in znicitelnaVec) {
			if (item.jeZnicena) {
				zahajit = true;
			} else {
				zahajit = false;
				break;
			}

		}

		if (zahajit) {
			gameObject.SetActive (false);
		}
	}
}
