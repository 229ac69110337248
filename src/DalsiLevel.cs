/*
 * Ends a level when the living player stays in this trigger. It updates NinjaSystem's lives, level
 * index and score, then loads either the next scene from NinjaSystem's list or the PadlRekord
 * scene.
 */
using UnityEngine;

[RequireComponent (typeof (BoxCollider2D))]
public class DalsiLevel : MonoBehaviour {

	private Engine engine;
	private Ovladani ovladani;
	private NinjaSystem ninjaSystem;

	private BoxCollider2D koliderDalsiLevel;

	public Sprite pekelnaTextura;

	public bool levelDohran;

	void Awake () {
		koliderDalsiLevel = GetComponent<BoxCollider2D> ();
		engine = GameObject.FindWithTag ("Engine").GetComponent<Engine> ();
		if (GameObject.Find ("Canvas Ingame") != null) {
			ninjaSystem = GameObject.FindWithTag ("NinjaSystem").GetComponent<NinjaSystem> ();
		}
		// With any entries in engine.klice the exit collider starts off, so it cannot end the
		// level while it stays disabled.
		if (engine.klice.Length > 0) {
			koliderDalsiLevel.enabled = false;
		}
	}

	void Start () {
		ovladani = GameObject.FindWithTag ("Player").GetComponent<Ovladani> ();
	}

	void OnTriggerStay2D (Collider2D other) {
		// levelDohran latches on the first qualifying frame, so OnTriggerStay2D, which fires every
		// frame, scores and loads only once.
		if (other.tag == "Player" && !levelDohran && !ovladani.smrt) {
			levelDohran = true;
			// Without Canvas Ingame, ninjaSystem was never looked up in Awake, so the whole reward
			// and load step is skipped.
			if (GameObject.Find ("Canvas Ingame") != null) {
				if (engine.pekelnyLevel) {		// pokud jsme vyhráli pekelný level, tak si z něj bereme život navíc
					ninjaSystem.pocetZivotu += 1;
					if (PlayerPrefs.GetInt ("debugMode") == 1) {
						ninjaSystem.jakyLevelHraju = 0;
					}
				} else {
					// Normal levels advance the index and add both score amounts; the pekelny
					// branch instead adds a life and, in debug mode, resets the index to 0.
					ninjaSystem.jakyLevelHraju += 1;
					ninjaSystem.score += (int)engine.scoreNaLevel;
					ninjaSystem.score += engine.scoreZaLevel;
				}
				NactiDalsiLevel ();
				// The level reported is the index plus one, e.g. index 2 is logged as 3.
				GAController.Instance.logDeathEvent (Application.loadedLevelName, ninjaSystem.jakyLevelHraju+1, 1);
			}
		}
	}

	private void NactiDalsiLevel () {
		// seznamIndexuLevelu must have an entry at jakyLevelHraju, or this lookup throws before
		// either scene can load.
		int dalsiLevel = ninjaSystem.seznamIndexuLevelu [ninjaSystem.jakyLevelHraju];
		
		// padlRekordPrehran makes the PadlRekord scene show only once, even if TestRekordu stays
		// true on later levels.
		if (ninjaSystem.TestRekordu () && !ninjaSystem.padlRekordPrehran) {
			GameObject.Find ("HUDBA").GetComponent<Hudba> ().jakaSkladba = 2;
			ninjaSystem.padlRekordPrehran = true;
			Application.LoadLevel ("PadlRekord");
		} else {
				Application.LoadLevel (dalsiLevel);
		}
	}
}
