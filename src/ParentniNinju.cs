/*
 * Each frame, parents the player to the last platform collider found by Ovladani's ground check so
 * the player rides it, and unparents the player when there are none.
 */
using UnityEngine;

[RequireComponent (typeof (BoxCollider2D))]
public class ParentniNinju : MonoBehaviour {

	private Ovladani ovladani;
	private Transform ovladaniTr;

	void Start () {
		ovladani = GameObject.FindWithTag ("Player").GetComponent <Ovladani> ();
		ovladaniTr = ovladani.transform;
	}

	void Update () {
		foreach (Collider2D col in ovladani.naPlatforme) {
			ovladaniTr.parent = col.transform;
		}

		if (ovladani.naPlatforme.Length == 0) {
			ovladaniTr.parent = null;
		}
	}
}
