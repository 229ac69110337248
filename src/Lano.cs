/*
 * Attaches the player to this animated object while Ovladani.chytilSe is held, parenting the
 * player and making its body kinematic so the animation carries it. It releases the player once
 * chytilSe clears.
 */
using UnityEngine;

public class Lano : MonoBehaviour {

	public float rychlostLana;

	private Transform tr;
	private GameObject ninja;
	private Animator ninjaAnimator;
	private Ovladani ovladani;
	private bool drzimSe;
	private Animator animator;
	private bool chytlJsemSe;

	void Start () {
		tr = transform;
		ninja = GameObject.FindWithTag ("Player");
		ovladani = ninja.GetComponent <Ovladani> ();
		ninjaAnimator = ninja.GetComponent <Animator> ();
		animator = GetComponent <Animator> ();
		animator.speed = rychlostLana;
	}

	void Update () {
		// chytlJsemSe limits the release to the Lano actually holding the player, so other
		// instances do not unparent it.
		if (!ovladani.chytilSe && chytlJsemSe) {
			PustSe ();
		} 
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Player" && ovladani.chytilSe) {
			ChytSe ();
		}
	}

	void OnTriggerStay2D (Collider2D other) {
		if (other.tag == "Player" && ovladani.chytilSe) {
			ChytSe ();
		}
	}

	void OnTriggerExit2D (Collider2D other) {
		if (other.tag == "Player") {
			// Leaving the trigger revokes the extra jump that PustSe grants.
			ovladani.dovolSkok = false;
		}
	}

	void ChytSe () {
		// drzimSe makes repeated OnTriggerStay2D calls a no-op once the player is attached.
		if (!drzimSe) {
			chytlJsemSe = true;
			ninja.transform.parent = tr;
			ninja.GetComponent<Rigidbody2D> ().isKinematic = true;
			ovladani.dovolSmer = false;
			ninjaAnimator.SetFloat ("Walk", 0);
			drzimSe = true;
		}
	}

	void PustSe () {
		chytlJsemSe = false;
		ovladani.dovolSkok = true;
		ninja.transform.parent = null;
		ninja.GetComponent<Rigidbody2D> ().isKinematic = false;
		ovladani.dovolSmer = true;
		drzimSe = false;
		// Clears any rotation inherited from this object while the player was parented to it.
		ninja.transform.eulerAngles = new Vector3 (0, 0, 0);
	}
}
