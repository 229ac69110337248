using UnityEngine;
using System.Collections;

[RequireComponent (typeof (BoxCollider2D))]
public class Zpomalovac: MonoBehaviour {

	private float puvodniRychlost;
	public float jakDlouhoZpomalovat = 1f;

	/// <summary>
	/// Objects with these tags must have LetStrely.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "OstepProps" || other.tag == "HvezdiceProps") {
			LetStrely strela = other.gameObject.GetComponent<LetStrely> ();
			puvodniRychlost = strela.rychlostStrely;
			StartCoroutine (Zpomal (strela));
		}
	}

	/// <summary>
	/// Holds the projectile at speed 0.05 for jakDlouhoZpomalovat seconds, then puts back the saved
	/// speed.
	/// </summary>
	IEnumerator Zpomal (LetStrely letStrely) {
		letStrely.rychlostStrely = 0.05f;
		yield return new WaitForSeconds (jakDlouhoZpomalovat);
		letStrely.rychlostStrely = puvodniRychlost;
	}
}
