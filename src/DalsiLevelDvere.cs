using UnityEngine;
using System.Collections;

public class DalsiLevelDvere : MonoBehaviour {

	//Audio
	public AudioClip audioDvere;
	//Reference
	private Transform tr;
	private Engine engine;
	private bool otevirejDvere = false; //Aktivuje se, jeli podm?nky pro otev?en? dve?? spln?ny
	//Design
	private BoxCollider2D koliderDveriProOtevreni; //kolider, co spust? dve?e na otev?en?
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

		//Je-li to final Level, deaktivuj dve?e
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

	//Zpo?d?n? otev?r?n? dve?? kv?li zvuku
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
		otevirejDvere = true; //Dve?e se za?na okam?it? otev?r?t
		//Deaktivuj kolider na otev?en? dove?? pro danou stranu
		koliderDveriProOtevreni.enabled = false;

		yield return new WaitForSeconds (3);

		// The parent's collider turns on only after the slide ends.
		otevirejDvere = false;
		//Aktivuj kolider na p?echod
		transform.parent.GetComponent<BoxCollider2D> ().enabled = true;

		dvereOtevreny = true;
	}
}
