using UnityEngine;
using System.Collections;

[RequireComponent (typeof (BoxCollider2D))]
public class ZpomalovacPosunuVeci: MonoBehaviour {

	public float jakDlouhoZpomalovat = 1f;
	/// <summary>
	/// Counts time from this object's first Update. It blocks slowing during the first 0.5 s.
	/// </summary>
	private float pocitadlo;

	void Update () {
		pocitadlo += Time.deltaTime;
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (pocitadlo > 0.5f) {
			// Reacts only to objects that have PosunVeci. Everything else passes through, and so
			// does an object that is already slowed, so its saved speed stays the one from before.
			PosunVeci posunVeci = other.gameObject.GetComponent<PosunVeci> ();
			if (posunVeci != null && posunVeci.rychlostPosunu != 0.05f) {
				StartCoroutine (Zpomal (posunVeci));
			}
		}
	}

	/// <summary>
	/// For jakDlouhoZpomalovat seconds the object crawls at 0.05 and cannot kill. After that both
	/// its speed and its kill flag are restored.
	/// </summary>
	IEnumerator Zpomal (PosunVeci posunVeci) {
		float puvodniRychlost = posunVeci.rychlostPosunu;
		ZabijNaDotek zabijNaDotek = posunVeci.GetComponent<ZabijNaDotek> ();
		posunVeci.rychlostPosunu = 0.05f;
		zabijNaDotek.muzeZabijet = false;
		yield return new WaitForSeconds (jakDlouhoZpomalovat);
		posunVeci.rychlostPosunu = puvodniRychlost;
		zabijNaDotek.muzeZabijet = true;
	}
}
