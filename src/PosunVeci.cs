/*
 * Moves this object between its start position and cilovaPozice by moving faze from 0 to 1 and
 * back, after a delay of zacatekPosunu seconds. pocetPosunu limits the number of legs, and 0 means
 * no limit. pouzeDopredu snaps back to the start instead of returning, and zastavKdyzUmre pauses
 * the motion while the player is dead.
 */
using UnityEngine;

public class PosunVeci : MonoBehaviour {

	private Vector2 startovniPozice;
	public Vector2 cilovaPozice;
	public float rychlostPosunu = 2f;
	public float zacatekPosunu;
	public int pocetPosunu;
	public bool aktivujBezOdstartovani = true;
	private bool smerDopredu = true;
	private bool smerPredchozi = true;
	private int pocetPosunuProvedenych;
	private Transform tr;
	private Ovladani ovladani;
	public bool zastavKdyzUmre;
	public float faze;
	public bool pouzeDopredu;
	private float pocitadlo;

	void Start () {
		// cilovaPozice is read in the same local space as this start position.
		startovniPozice = new Vector3 (transform.localPosition.x, transform.localPosition.y);
		tr = transform;
		ovladani = GameObject.FindWithTag ("Player").GetComponent<Ovladani> ();
	}

	void Update () {
		if (ovladani.startHry || aktivujBezOdstartovani) {
			pocitadlo += Time.deltaTime;
			if (pocetPosunu == 0 || pocetPosunu > pocetPosunuProvedenych) {
				if (!ovladani.smrt || !zastavKdyzUmre) {
					if (pocitadlo > zacatekPosunu) {
						if (faze <= 1 && smerDopredu) {
							// faze may overshoot 1 by one step, and Lerp clamps the position at
							// cilovaPozice; speed 2 at 60 fps adds about 0.033 per frame, taking
							// half a second per leg.
							faze += Time.deltaTime * rychlostPosunu;
							tr.localPosition = new Vector3 (Mathf.Lerp (startovniPozice.x, cilovaPozice.x, faze), Mathf.Lerp (startovniPozice.y, cilovaPozice.y, faze));
						} else if (pouzeDopredu) {
							faze = 0;
							pocetPosunuProvedenych++;
						} else {
							smerDopredu = false;
						}

						if (faze >= 0 && !smerDopredu) {
							faze -= Time.deltaTime * rychlostPosunu;
							tr.localPosition = new Vector3 (Mathf.Lerp (startovniPozice.x, cilovaPozice.x, faze), Mathf.Lerp (startovniPozice.y, cilovaPozice.y, faze));
						} else {
							smerDopredu = true;
						}

						// A leg is counted each time the direction changes, so one round trip
						// counts as 2 toward pocetPosunu.
						if (smerPredchozi != smerDopredu)
							pocetPosunuProvedenych++;
						smerPredchozi = smerDopredu;
					}
				}
			}
		}
	}
}
