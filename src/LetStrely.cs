/*
 * Moves a projectile at a constant rychlostStrely along one axis chosen from smerStrely at Start,
 * rotating or mirroring it to face that way.
 */
using UnityEngine;

public class LetStrely : Strileni {
	
	private Vector3 posunStrely = Vector3.zero;

	/// <summary>
	/// smerStrely must be set before Start runs; Ovladani sets Doleva right after Instantiate,
	/// which is before Start.
	/// </summary>
	void Start () {
		switch (smerStrely) {
		case SmerStrely.Nahoru: 
			transform.rotation = Quaternion.Euler (0, 0, 90);
			posunStrely = new Vector3 (0, 1f, 0);
			break;
		case SmerStrely.Dolu: 
			transform.rotation = Quaternion.Euler (0, 0, -90);
			posunStrely = new Vector3 (0, -1f ,0);
			break;
		case SmerStrely.Doprava: 
			posunStrely = new Vector3(1f, 0, 0); 
			break;
		case SmerStrely.Doleva: 
			transform.localScale = new Vector3 (transform.localScale.x * -1, transform.localScale.y, transform.localScale.z); 
			posunStrely = new Vector3(-1f, 0, 0); 
			break;
		}
		if (znicPoCase) {
			// With znicPoCase, the projectile is destroyed 20 seconds after Start.
			Destroy (gameObject, 20f);
		}
		 
	}

	void Update () {
		transform.localPosition += posunStrely * rychlostStrely * Time.deltaTime;
	}
}
