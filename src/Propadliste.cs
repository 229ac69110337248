/*
 * When the player collides with it, fades its sprite from white to black over casDrzeni seconds,
 * then stops its Rigidbody2D from being kinematic.
 */
using UnityEngine;
using System.Collections;

public class Propadliste : MonoBehaviour {

	public float casDrzeni;
	private bool pocitejPropadnuti;
	private float pocitadlo;
	private Rigidbody2D rb;
	private SpriteRenderer sprite;

	void Awake () {
		sprite = GetComponent <SpriteRenderer> ();
		rb = GetComponent <Rigidbody2D> ();
	}

	void Update () {
		if (pocitejPropadnuti) {
			pocitadlo += Time.deltaTime;
			sprite.color = Color.Lerp (Color.white, Color.black, pocitadlo / casDrzeni);
		}
	}

	void OnCollisionEnter2D (Collision2D other) {
		if (other.gameObject.tag == "Player") {
			pocitejPropadnuti = true;
			// Each new contact starts another coroutine but shares the one timer, so the fade is
			// not restarted.
			StartCoroutine (Propadni ());
		}
	}

	IEnumerator Propadni () {
		yield return new WaitForSeconds (casDrzeni);
		rb.isKinematic = false;
	}
}
