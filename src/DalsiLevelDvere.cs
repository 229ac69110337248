using UnityEngine;
using System.Collections;

public class DalsiLevelDvere : MonoBehaviour {

	//Audio
	public AudioClip audioDvere;
	//Reference
	private Transform tr;
	private Engine engine;
	private bool otevirejDvere = false; //Aktivuje se, jeli podmínky pro otevření dveří splněny
	//Design
	private BoxCollider2D koliderDveriProOtevreni; //kolider, co spustí dveře na otevření
	private NinjaSystem ninjaSystem;
	private bool dvereOtevreny = false;

	void Awake () 
	{
		tr = transform;
		//Najdi engine
		engine = GameObject.FindWithTag ("Engine").GetComponent<Engine> ();
		//Kolidery
		koliderDveriProOtevreni = GetComponent<BoxCollider2D> ();
	}

	void Start ()
	{
		//Najdi ninja system
		ninjaSystem = GameObject.FindWithTag ("NinjaSystem").GetComponent<NinjaSystem>();

		//Je-li to final Level, deaktivuj dveře
		if (engine.klice.Length > 0) 
		{
			gameObject.SetActive (true);
		} else 
		{
			gameObject.SetActive (false);
		}
	}

	void Update () 
	{
		//Animace
		if (otevirejDvere)
		{
			// At 0.1 units per second this rises about 0.3 units over the three-second opening.
			tr.Translate (0, 0.1f * Time.deltaTime, 0);
		}
	}

	//Zpoždění otevírání dveří kvůli zvuku
	void OnTriggerStay2D (Collider2D other)
	{
		if (other.tag == "Player" && engine.pocetSebranychKlicu == engine.klice.Length && !dvereOtevreny)
		{
			// The coroutine turns this trigger off at once, which stops it restarting each frame;
			// dvereOtevreny is set only after three seconds.
			StartCoroutine (ZacniOteviratDvere ());
			ninjaSystem.PrehrejZvuk (audioDvere);
		}
	}

	IEnumerator ZacniOteviratDvere ()
	{
		otevirejDvere = true; //Dveře se začnou okamžitě otevírat
		//Deaktivuj kolider na otevření dveří pro danou stranu
		koliderDveriProOtevreni.enabled = false;

		yield return new WaitForSeconds (3);

		// The parent's collider turns on only after the slide ends.
		otevirejDvere = false;
		//Aktivuj kolider na přechod
		transform.parent.GetComponent<BoxCollider2D> ().enabled = true;

		dvereOtevreny = true;
	}
}
