/*
 * Makes this object bob up and down each frame; when a Player-tagged collider touches it, it plays
 * its sound through NinjaSystem and destroys itself.
 */
using UnityEngine;

public class SrdcePeklo: MonoBehaviour {

	public AudioClip audioSrdce;
	private Transform tr;
	private NinjaSystem ninjaSystem;

	void Awake () {
		tr = transform;
	}

	void Start () {
		ninjaSystem = (GameObject.FindWithTag("NinjaSystem")).GetComponent<NinjaSystem>();
	}

	void Update () {
		tr.localPosition += new Vector3(0f, Mathf.Cos(Time.time * 3f) * 0.05f, 0f) * Time.deltaTime;
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Player") {
			ninjaSystem.PrehrejZvuk(audioSrdce);
			Destroy (gameObject);
		}
	}
}
