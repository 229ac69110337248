/*
 * A pickup that bobs vertically and, when the player touches it, increments Engine's key count,
 * notifies AchObecne, plays a sound and destroys itself.
 */
using UnityEngine;

public class Klic : MonoBehaviour {

	public AudioClip audioKlic;

	private NinjaSystem ninjaSystem;
	private Engine engine;
	private Transform tr;
	private AchObecne achObecne;

	void Start () {
		ninjaSystem = GameObject.FindWithTag("NinjaSystem").GetComponent<NinjaSystem> ();
		engine = GameObject.FindWithTag("Engine").GetComponent<Engine> ();
		tr = transform;
		achObecne = GameObject.FindWithTag("NinjaSystem").GetComponent<AchObecne> ();
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Player") {
			engine.pocetSebranychKlicu += 1;

            achObecne.PocitaniKlicu();

			ninjaSystem.PrehrejZvuk (audioKlic);
			Destroy (gameObject);
		}
	}

	void Update () {
		// The sine term is used as a velocity scaled by deltaTime; integrating sin(3t)*0.05 gives
		// a bob of about 0.017 units either side.
		tr.localPosition += new Vector3 (0f, Mathf.Sin (Time.time * 3f) * 0.05f, 0f) * Time.deltaTime;
	}
}
