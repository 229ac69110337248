using UnityEngine;
using System.Collections;

[RequireComponent (typeof (BoxCollider2D))]
public class ZpomalovacPosunuVeci: MonoBehaviour {

	private float puvodniRychlost;
	public float jakDlouhoZpomalovat = 1f;
	/// <summary>
	/// Counts time from this object's first Update. It blocks slowing during the first 0.5 s.
	/// </summary>
	private float pocitadlo;
	private ZabijNaDotek zabijNaDotek;

	void Update () {
		pocitadlo += Time.deltaTime;
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (pocitadlo > 0.5f) {
			// Reacts only to objects that have PosunVeci. Everything else passes through.
			PosunVeci posunVeci = other.gameObject.GetComponent<PosunVeci> ();
			if (posunVeci != null) {
				if (zabijNaDotek == null) {
					zabijNaDotek = other.gameObject.GetComponent<ZabijNaDotek> ();
				}
				puvodniRychlost = posunVeci.rychlostPosunu;
				StartCoroutine (Zpomal (posunVeci));
			}
		}
	}

	/// <summary>
	/// For jakDlouhoZpomalovat seconds the object crawls at 0.05 and cannot kill. After that both
	/// its speed and its kill flag are restored.
	/// </summary>
	IEnumerator Zpomal (PosunVeci posunVeci) {
		posunVeci.rychlostPosunu = 0.05f;
		zabijNaDotek.muzeZabijet = false;
		yield return new WaitForSeconds (jakDlouhoZpomalovat);
		posunVeci.rychlostPosunu = puvodniRychlost;
		zabijNaDotek.muzeZabijet = true;
	}
}
