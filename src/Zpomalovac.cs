using UnityEngine;
using System.Collections;

[RequireComponent (typeof (BoxCollider2D))]
public class Zpomalovac: MonoBehaviour {

	public float jakDlouhoZpomalovat = 1f;

	/// <summary>
	/// Objects with these tags must have LetStrely. A projectile that is already slowed is left
	/// as it is, so its saved speed stays the one from before.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "OstepProps" || other.tag == "HvezdiceProps") {
			LetStrely strela = other.gameObject.GetComponent<LetStrely> ();
			if (strela.rychlostStrely != 0.05f) {
				StartCoroutine (Zpomal (strela));
			}
		}
	}

	/// <summary>
	/// Holds the projectile at speed 0.05 for jakDlouhoZpomalovat seconds, then puts back the saved
	/// speed.
	/// </summary>
	IEnumerator Zpomal (LetStrely letStrely) {
		float puvodniRychlost = letStrely.rychlostStrely;
		letStrely.rychlostStrely = 0.05f;
		yield return new WaitForSeconds (jakDlouhoZpomalovat);
		letStrely.rychlostStrely = puvodniRychlost;
	}
}
