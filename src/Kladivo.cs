/*
 * Keeps ZabijNaDotek lethal only while this body moves faster than 0.05 units per second, and
 * stops it being kinematic once the linked Spoustec fires.
 */
using UnityEngine;

public class Kladivo : MonoBehaviour {

	public Spoustec spoustec;

	private Rigidbody2D rb;
	private ZabijNaDotek zabijNaDotek;

	void Awake () {
		rb = GetComponent<Rigidbody2D> ();
		zabijNaDotek = GetComponent<ZabijNaDotek> ();
	}

	void Update () {
		if (rb.velocity.magnitude < 0.05f) {
			zabijNaDotek.muzeZabijet = false;
		} else {
			zabijNaDotek.muzeZabijet = true;
		}
		if (spoustec.spust) {
			rb.isKinematic = false;
		}
	}
}
