/*
 * Breaks this object when a Hvezdice-tagged collider enters it: it is marked jeZnicena, given a
 * rightward push and the projectile is destroyed.
 */
using UnityEngine;

[RequireComponent (typeof (Rigidbody2D))]
public class ZnicitelnaVec: MonoBehaviour {

	private Transform tr;
	private Rigidbody2D rb2D;
	public bool jeZnicena;
	private NinjaSystem ninjaSystem;

	void Awake () {
		if (GameObject.FindWithTag("NinjaSystem") != null) {
			ninjaSystem = (GameObject.FindWithTag("NinjaSystem")).GetComponent<NinjaSystem>();
		}
		tr = transform;
		rb2D = GetComponent<Rigidbody2D>();
		// Kinematic until hit, so gravity and forces do not move it before then.
		rb2D.isKinematic = true;
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Hvezdice") {
			// Without the NinjaSystem object (see Awake) the object still breaks, only with no bubble.
			if (ninjaSystem != null) {
				ninjaSystem.InstancujBublinku(tr, Bublinka.TypBublinky.Zniceni, 0f);
			}
			jeZnicena = true;
			rb2D.isKinematic = false;
			rb2D.AddForce(new Vector2(50f, 0f));
			Destroy (other.gameObject);
		}
	}

}
