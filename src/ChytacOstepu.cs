/*
 * Freezes an Ostep-tagged object entering this trigger: disables its LetStrely, makes its circle
 * colliders solid, and moves it onto layer Zeme.
 */
using UnityEngine;

public class ChytacOstepu : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Ostep") {
			other.gameObject.GetComponent <LetStrely> ().enabled = false;
			CircleCollider2D[] castiOstepu = other.gameObject.GetComponents <CircleCollider2D> ();
			foreach (CircleCollider2D item in castiOstepu) {
				item.isTrigger = false;
			}
			other.gameObject.layer = LayerMask.NameToLayer ("Zeme");
		}
	}
}
