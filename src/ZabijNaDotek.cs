/*
 * Sets the Player's Ovladani smrt flag when the player enters this trigger, unless muzeZabijet is
 * off or smrt is already set.
 */
using UnityEngine;

public class ZabijNaDotek: MonoBehaviour {

	private Ovladani ovladani;
	private bool init;
	public bool muzeZabijet = true;

	void Start () {
		ovladani = (GameObject.FindGameObjectWithTag ("Player")).GetComponent<Ovladani>();
		init = true;
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (init) {
			if (!ovladani.smrt && muzeZabijet) {
				if (other.tag == "Player") {
					ovladani.smrt = true;
				} 
			}
		}
	}
}
