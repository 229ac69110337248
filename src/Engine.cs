/*
 * Sets up a level scene and runs its countdown and bonus. Awake makes sure the shared menu scene
 * and in-game canvas exist, sets up the HUD, spawns the ninja at the Respawn object and toggles
 * the boss bar. Start copies the level settings onto that ninja's Ovladani, hides every action
 * button, then shows the chosen slot buttons while granting their abilities, and may open one
 * tutorial. Update redraws the score, runs the countdown and drains the bonus once play starts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Engine : MonoBehaviour {
	
	/// <summary>
	/// The spawned ninja's Ovladani, assigned in Start; NastavTlacitko writes ability flags into
	/// it, so it cannot run before that.
	/// </summary>
	private Ovladani ovladani;
	private NinjaSystem ninjaSystem;
	private GameObject ninjaInstance;

	/// <summary>
	/// Set by NastavTlacitko and never cleared, so after all five slot calls they say whether any
	/// jump or any special slot was configured; they drive the gamepad icons.
	/// </summary>
	private bool jeTamSpecial;
	private bool jeTamJump;
	
	/// <summary>
	/// Update shows the whole part of this while it is at least 1 and starts play once it reaches
	/// 1, so from 3 the player sees 3, 2, 1 and play begins after about two seconds.
	/// </summary>
	[HideInInspector]
	public float odpocet = 3f;
	
	[HideInInspector]
	public int scoreZaLevel = 5;
	
	/// <summary>
	/// Bonus shown after the score; once play starts it falls by 0.5 per second, clamped to
	/// 0..scoreNaLevelMax, so from 10 it reaches 0 after 20 seconds.
	/// </summary>
	[HideInInspector]
	public float scoreNaLevel = 10f;
	private float scoreNaLevelMax = 10f;
	
	/// <summary>
	/// These four are copied onto the spawned Ovladani once in Start; later changes here do not
	/// reach it.
	/// </summary>
	public bool vynutOdpocet;
	public bool autorun;
	public int pocetStrel;
	public bool nekonecnoStrel;
	
	public enum Tlacitka {
		SmerLevy,
		SmerPravy,
		Skok,
		Drep,
		Hvezdice,
		Ostep,
		Chytit,
		Nic,
		SkokDvojity,
		Gravitace
	};
	/// <summary>
	/// Slots one to five go to placeholder1 to placeholder5; Nic leaves a slot empty.
	/// </summary>
	public Tlacitka prvniTlacitko;
	public Tlacitka druheTlacitko;
	public Tlacitka tretiTlacitko;
	public Tlacitka ctvrteTlacitko;
	public Tlacitka pateTlacitko;
	
	public GameObject[] klice;
	public int pocetSebranychKlicu;
	
	public bool dalsiLevelVlevo;
	public bool pekelnyLevel;
	public bool zakazDabla;

	void Awake () {

		// Loads InitMenu additively when no HUDBA object exists, so a level started on its own
		// still gets it.
		if (GameObject.Find("HUDBA") == null) {
			Application.LoadLevelAdditive("InitMenu");
		}

		// Without the in-game canvas, this turns on debugMode, reloads the scene and skips the
		// rest of Awake; switched off, it runs no Start or Update before the reload.
		if (GameObject.Find("Canvas Ingame") == null) {
			PlayerPrefs.SetInt ("debugMode", 1);
			Application.LoadLevel ("Init");
			Application.LoadLevel (Application.loadedLevel);
			enabled = false;
			return;
		}

		// An object tagged NinjaSystem with that component must exist from here on, as must "dalsi
		// level" below.
		GameObject system = GameObject.FindGameObjectWithTag ("NinjaSystem");
		ninjaSystem = system.GetComponent<NinjaSystem> ();
		
		GameObject dalsiLevel = GameObject.Find("dalsi level");
		if (dalsiLevelVlevo) {
			dalsiLevel.transform.localScale = new Vector3(-1f, 1f, 1f);
		}

		// With pekelnyLevel the score, bonus bar and level label are hidden and dabelPostavicka
		// shows unless zakazDabla; otherwise they show and it stays hidden.
		if (pekelnyLevel) {
			ninjaSystem.progresScoreNaLevel.gameObject.SetActive (false);
			ninjaSystem.scoreIngameLabel.gameObject.SetActive (false);
			ninjaSystem.levelLabel.gameObject.SetActive (false);
			if (zakazDabla) {
				ninjaSystem.dabelPostavicka.SetActive (false);
			} else {
				ninjaSystem.dabelPostavicka.SetActive(true);
			}
			dalsiLevel.GetComponent<SpriteRenderer>().sprite = dalsiLevel.GetComponent<DalsiLevel>().pekelnaTextura;
		} else {
			ninjaSystem.progresScoreNaLevel.gameObject.SetActive (true);
			ninjaSystem.scoreIngameLabel.gameObject.SetActive (true);
			ninjaSystem.levelLabel.gameObject.SetActive (true);
			ninjaSystem.dabelPostavicka.SetActive (false);
		}

		if (autorun) {
			ninjaSystem.autorunIkona.SetActive(true);
		} else {
			ninjaSystem.autorunIkona.SetActive(false);
		}

		// Start reads its Ovladani from this instance.
		ninjaInstance = (Instantiate (ninjaSystem.Ninja.gameObject, GameObject.FindGameObjectWithTag("Respawn").transform.position, Quaternion.identity)) as GameObject;
		
		// Called only after the spawn, so the new ninja already exists when NajdiNinju runs.
		system.GetComponent<ControlConnect> ().NajdiNinju ();
		ninjaSystem.GetComponent<AchObecne>().ZavolejNaZacatku ();

		if (FindObjectOfType<Boss>() == null) {
			ninjaSystem.progresBossPanel.gameObject.SetActive (false);
		} else {
			ninjaSystem.progresBossPanel.gameObject.SetActive (true);
		}

	}

	void Start () {

		ovladani = ninjaInstance.GetComponent<Ovladani>();
		
		ovladani.vynutOdpocet = vynutOdpocet;
		ovladani.autorun = autorun;
		ovladani.pocetStrel = pocetStrel;
		ovladani.nekonecnoStrel = nekonecnoStrel;
		
		// Everything is hidden first; NastavTlacitko then switches back on only what the slots
		// select.
		SchovejTlacitko (ninjaSystem.buttonSmerLevy);
		SchovejTlacitko (ninjaSystem.buttonSmerPravy);
		SchovejTlacitko (ninjaSystem.buttonSkok);
		SchovejTlacitko (ninjaSystem.buttonSkokDvojity);
		SchovejTlacitko (ninjaSystem.buttonDrep);
		SchovejTlacitko (ninjaSystem.buttonHvezdice);
		SchovejTlacitko (ninjaSystem.buttonOstep);
		SchovejTlacitko (ninjaSystem.buttonChytit);
		SchovejTlacitko (ninjaSystem.buttonGravitace);
		SchovejTlacitko (ninjaSystem.ikonkaA);
		SchovejTlacitko (ninjaSystem.ikonkaX);

		// These calls grant abilities on ovladani that the tutorial checks below read, so they
		// must come first.
		NastavTlacitko (prvniTlacitko, ninjaSystem.placeholder1);
		NastavTlacitko (druheTlacitko, ninjaSystem.placeholder2);
		NastavTlacitko (tretiTlacitko, ninjaSystem.placeholder3);
		NastavTlacitko (ctvrteTlacitko, ninjaSystem.placeholder4);
		NastavTlacitko (pateTlacitko, ninjaSystem.placeholder5);
		
		ninjaSystem.ukazateleStrely.GetComponent<GUIpocetStrel> ().VyplnStrely ();
		ninjaSystem.progresScoreNaLevel.fillAmount = 1f;
		
		ninjaSystem.levelLabel.text = (ninjaSystem.jakyLevelHraju + 1).ToString ();

		// Opens at most one tutorial: the first in this order whose ability is granted and whose
		// PlayerPrefs flag is 0, then sets the flag so it never shows again; zobrazujiTutorial
		// pauses the countdown.
		if (ovladani.muzeSkakatDvojte && (PlayerPrefs.GetInt ("tutorialSkokDvojity") == 0)) {
			ninjaSystem.ZapniPanel (ninjaSystem.tutorialPanel);
			ninjaSystem.tutorialSkokDvojityPanel.SetActive (true);
			PlayerPrefs.SetInt ("tutorialSkokDvojity", 1);
			ninjaSystem.zobrazujiTutorial = true;
		} else if (ovladani.muzeStriletHvezdici && (PlayerPrefs.GetInt ("tutorialHvezda") == 0)) {
			ninjaSystem.ZapniPanel (ninjaSystem.tutorialPanel);
			ninjaSystem.tutorialHvezdaPanel.SetActive (true);
			PlayerPrefs.SetInt ("tutorialHvezda", 1);
			ninjaSystem.zobrazujiTutorial = true;
		} else if (ovladani.muzeStriletOstep && (PlayerPrefs.GetInt ("tutorialOstep") == 0)) {
			ninjaSystem.ZapniPanel (ninjaSystem.tutorialPanel);
			ninjaSystem.tutorialOstepPanel.SetActive (true);
			PlayerPrefs.SetInt ("tutorialOstep", 1);
			ninjaSystem.zobrazujiTutorial = true;
		} else if (ovladani.muzeChytat && (PlayerPrefs.GetInt ("tutorialChytani") == 0)) {
			ninjaSystem.ZapniPanel (ninjaSystem.tutorialPanel);
			ninjaSystem.tutorialChytaniPanel.SetActive (true);
			PlayerPrefs.SetInt ("tutorialChytani", 1);
			ninjaSystem.zobrazujiTutorial = true;
		} else if (ovladani.muzeGravitace && (PlayerPrefs.GetInt ("tutorialGravitace") == 0)) {
			ninjaSystem.ZapniPanel (ninjaSystem.tutorialPanel);
			ninjaSystem.tutorialGravitacePanel.SetActive (true);
			PlayerPrefs.SetInt ("tutorialGravitace", 1);
			ninjaSystem.zobrazujiTutorial = true;
		}
		ninjaSystem.buttonGravitace.GetComponent<GUIGravitace> ().GravitaceNahoru ();
		
		ninjaSystem.ZapniPanel (ninjaSystem.inGamePanel);
		EventSystem.current.SetSelectedGameObject(null);
	}


	void Update () {

		// Score, then the bonus in red truncated to an int, e.g. 7.8 shows as "+7".
		ninjaSystem.scoreIngameLabel.text = ninjaSystem.score + "\n<color=#e6322d>+" + (int)scoreNaLevel + "</color>";

		// The countdown runs only with autorun or vynutOdpocet and pauses during a tutorial;
		// otherwise the label stays empty and this class never sets startHry.
		if (autorun || vynutOdpocet) {
			if (!ninjaSystem.zobrazujiTutorial) {
				odpocet -= Time.deltaTime;
				if (odpocet <= 1f) {
					ovladani.startHry = true;
				}
				if (odpocet >= 1f) {
					ninjaSystem.labelOdpocet.text = ((int)odpocet).ToString ();
				} else {
					ninjaSystem.labelOdpocet.text = string.Empty;
				}
			} else {
				ninjaSystem.labelOdpocet.text = string.Empty;
			}
		} else {
			ninjaSystem.labelOdpocet.text = string.Empty;
		}

		if (ovladani.startHry) {
			scoreNaLevel -= Time.deltaTime * 0.5f;
			scoreNaLevel = Mathf.Clamp (scoreNaLevel, 0f, scoreNaLevelMax);
			ninjaSystem.progresScoreNaLevel.fillAmount = scoreNaLevel / scoreNaLevelMax;
		}
	}
	
	
	
	void SchovejTlacitko (GameObject tlacitko) {
		tlacitko.SetActive(false);
	}
	
	/// <summary>
	/// Grants the slot's ability and places its button at the placeholder; Nic matches no case, so
	/// that slot does nothing.
	/// </summary>
	void NastavTlacitko(Tlacitka jakeTlacitko, GameObject placeholder) {

		GameObject konkretniTlacitko = null;

		switch (jakeTlacitko) {
			case Tlacitka.SmerLevy:
				konkretniTlacitko = ninjaSystem.buttonSmerLevy;
				ovladani.muzeDoleva = true;
				break;
			case Tlacitka.SmerPravy:
				konkretniTlacitko = ninjaSystem.buttonSmerPravy;
				ovladani.muzeDoprava = true;
				break;
			case Tlacitka.Skok:
				konkretniTlacitko = ninjaSystem.buttonSkok;
				ovladani.muzeSkakat = true;
				jeTamJump = true;
				break;
			case Tlacitka.SkokDvojity:
				konkretniTlacitko = ninjaSystem.buttonSkokDvojity;
				ovladani.muzeSkakatDvojte = true;
				jeTamJump = true;
				break;
			case Tlacitka.Drep:
				konkretniTlacitko = ninjaSystem.buttonDrep;
				ovladani.muzeDrepnout = true;
				jeTamSpecial = true;
				break;
			case Tlacitka.Hvezdice:
				konkretniTlacitko = ninjaSystem.buttonHvezdice;
				ovladani.muzeStriletHvezdici = true;
				jeTamSpecial = true;
				break;
			case Tlacitka.Ostep:
				konkretniTlacitko = ninjaSystem.buttonOstep;
				ovladani.muzeStriletOstep = true;
				jeTamSpecial = true;
				break;
			case Tlacitka.Chytit:
				konkretniTlacitko = ninjaSystem.buttonChytit;
				ovladani.muzeChytat = true;
				jeTamSpecial = true;
				break;
			case Tlacitka.Gravitace:
				konkretniTlacitko = ninjaSystem.buttonGravitace;
				ovladani.muzeGravitace = true;
				jeTamSpecial = true;
				break;
		}
		
		if (konkretniTlacitko != null) {
			// With shield or gamepad the touch button stays off; X shows if any special slot is
			// set, A if any jump slot is, and X takes A's spot when there is no jump.
			if (KonfigurujJoysticky.shield || KonfigurujJoysticky.gamepad) {
				if (jeTamSpecial) {
					ninjaSystem.ikonkaX.SetActive (true);
				} else {
					ninjaSystem.ikonkaX.SetActive (false);
				}
				if (jeTamJump) {
					ninjaSystem.ikonkaA.SetActive (true);
				} else {
					ninjaSystem.ikonkaA.SetActive (false);
				}
				if (jeTamSpecial && !jeTamJump) {
					ninjaSystem.ikonkaX.transform.position = ninjaSystem.placeholder7A.transform.position;
				} else {
					ninjaSystem.ikonkaX.transform.position = ninjaSystem.placeholder6X.transform.position;
				}
				ninjaSystem.ikonkaA.transform.position = ninjaSystem.placeholder7A.transform.position;
			} else {
				konkretniTlacitko.SetActive(true);
			}
			// For keyboard control or the web player, left and right are hidden and any other
			// chosen button is shown, even after the gamepad branch.
			if (KonfigurujJoysticky.klavesoveOvladani || Application.isWebPlayer) {
				if (konkretniTlacitko == ninjaSystem.buttonSmerLevy || konkretniTlacitko == ninjaSystem.buttonSmerPravy) {
					konkretniTlacitko.SetActive(false);
				} else {
					konkretniTlacitko.SetActive(true);
				}
			}
			konkretniTlacitko.transform.position = placeholder.transform.position;
		}
	}


}
