/*
 * Shows its sprite only while the time since the game started lies between zobraziSe and zmizi
 * seconds, e.g. 2 and 5 show it for three seconds.
 */
using UnityEngine;

public class MistoZachrany : MonoBehaviour {

	private SpriteRenderer sr;
	public float zobraziSe;
	public float zmizi;
	private float pocitadlo;
	private Ovladani ovladani;

	void Awake () {
		sr = GetComponent<SpriteRenderer> ();
		sr.enabled = false;
	}
	
	void Start () {
		ovladani = GameObject.FindWithTag ("Player").GetComponent<Ovladani> ();
	}
	
	void Update () {
		if (ovladani.startHry) {
			pocitadlo += Time.deltaTime;
		}

		if (pocitadlo >= zobraziSe && pocitadlo <= zmizi) {
			sr.enabled = true;
		} else {
			sr.enabled = false;
		}
	}
}
