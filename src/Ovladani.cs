/*
 * Drives the player. Update reads input into flags gated by the muze* permissions, and FixedUpdate
 * consumes each flag once, applying velocity, jumps, shots, gravity flips and facing, then
 * clearing it. Update also runs the ground check that the jumps depend on, and starts the game on
 * the first accepted input. Death is handled once in FixedUpdate via smrtPrehrana: it knocks the
 * body loose, disables colliders, costs a life and notifies NinjaSystem. Other components read its
 * public flags, such as smrt, startHry, chytilSe and naPlatforme.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ovladani : MonoBehaviour {

	/// <summary>
	/// Shot indicator objects taken from NinjaSystem's GUIpocetStrel; they are hidden from the end
	/// as shots are spent.
	/// </summary>
	private List<GameObject> ukazateleStrely;
	private Rigidbody2D rb;
	private Transform tr;

	public AudioClip audioSkok;
	public AudioClip audioDoubleSkok;
	public AudioClip[] audioSmrt;
	public AudioClip audioSmrtHudba;
	public AudioClip[] audioVystrel;

	public float smer;
	public bool dovolSmer = true;
	public bool drep;
	public bool skok;
	public bool vystrelHvezdici;
	public bool vystrelOstep;
	public bool chytilSe;
	public bool gravitace;
	public bool dovolSkok;
	public Transform hvezdice;
	public Transform ostep;
	public bool smrt;
	private bool smrtPrehrana;
	public PhysicsMaterial2D smrtMaterial;
	public GameObject krevSplash;
	private GameObject krevSplashInstance;
	public GameObject dieKousky;
	private Animator ninjaAnimator;
	/// <summary>
	/// Facing flag, kept in step with the sign of localScale.x by Otoc.
	/// </summary>
	private bool otocenyDoprava = true;
	private bool naZemi;
	/// <summary>
	/// Platform colliders under the feet, refreshed each Update; ParentniNinju parents the player
	/// to them.
	/// </summary>
	[HideInInspector] public Collider2D[] naPlatforme;
	private bool jsemVeVyskoku;
	public BoxCollider2D vrchniKolider;
	public CircleCollider2D spodniKolider;
	private NinjaSystem ninjaSystem;
	private ControlConnect controlConnect;

	[HideInInspector] public bool vynutOdpocet;
	[HideInInspector] public bool autorun;
	[HideInInspector] public bool autorunProvaden = true;
	[HideInInspector] public bool muzeDoleva;
	[HideInInspector] public bool muzeDoprava;
	[HideInInspector] public bool muzeDrepnout;
	[HideInInspector] public bool muzeSkakat;
	[HideInInspector] public bool muzeSkakatDvojte;
	[HideInInspector] public bool muzeGravitace;
	public int pocetStrel;
	public bool nekonecnoStrel;
	/// <summary>
	/// Shots spent so far, used to pick which indicator to hide.
	/// </summary>
	private int kolikratVystreleno;
	[HideInInspector] public bool muzeStriletHvezdici;
	[HideInInspector] public bool muzeStriletOstep;
	[HideInInspector] public bool muzeChytat;

	private bool mackalJsemHorizontal;
	[HideInInspector] public bool startHry;

	/// <summary>
	/// Time since this component started, used to ignore key presses in the first half second.
	/// </summary>
	private float pocitaniProStisk;
	[HideInInspector] public bool zmacknulJsemTouch;

	void Start () {
		ninjaAnimator = GetComponent<Animator>();
		ninjaSystem = GameObject.FindWithTag("NinjaSystem").GetComponent<NinjaSystem> ();
		controlConnect = GameObject.FindWithTag("NinjaSystem").GetComponent<ControlConnect> ();
		ukazateleStrely = ninjaSystem.ukazateleStrely.GetComponent<GUIpocetStrel> ().strely;
		rb = GetComponent<Rigidbody2D> ();
		tr = transform;
	}

	void FixedUpdate () {
		if (startHry) {

			if (dovolSmer) {
				// Horizontal speed is set directly from smer each step, while vertical velocity is
				// left to gravity.
				rb.velocity = new Vector2 (smer, rb.velocity.y);
				ninjaAnimator.SetFloat ("Walk", Mathf.Abs (smer));
			}

			if (drep) {
				VrchniKolider (0);
				ninjaAnimator.SetTrigger ("Crouch");
			}
			// Input flags are cleared after each physics step so one press acts once.
			drep = false;


			// dovolSkok permits a jump away from the ground, e.g. right after letting go of a
			// Lano.
			if (skok && (naZemi || dovolSkok)) {
				if (!chytilSe) {
					// Jump speed scales with gravityScale so it points away from the floor after a
					// gravity flip: with scale 1 it is 2.1 upward, with -1 it is 2.1 downward.
					rb.velocity = new Vector2 (rb.velocity.x, 2.1f * rb.gravityScale);
					jsemVeVyskoku = true;

					ninjaAnimator.SetTrigger ("Jump");
					ninjaSystem.PrehrejZvuk (audioSkok);
				}
			} else if (muzeSkakatDvojte && skok && !naZemi && jsemVeVyskoku && !chytilSe) {
				jsemVeVyskoku = false;
				rb.velocity = new Vector2 (rb.velocity.x, 2.4f * rb.gravityScale);
				ninjaAnimator.SetTrigger ("DoubleJump");
				VrchniKolider (0);
				ninjaSystem.PrehrejZvuk (audioDoubleSkok);
			}
			skok = false;


			if (vystrelHvezdici || vystrelOstep) {
				if (pocetStrel > 0 || nekonecnoStrel) {
					Transform instance = null;
					if (vystrelHvezdici) {
						instance = Instantiate (hvezdice, tr.position, Quaternion.identity) as Transform;
					} else if (vystrelOstep) {
						instance = Instantiate (ostep, tr.position, Quaternion.identity) as Transform;
					}

					// Projectiles keep their prefab direction unless the player faces left; Doleva
					// is set here, before the instance's Start reads it.
					if (!otocenyDoprava) {
						instance.GetComponent<LetStrely> ().smerStrely = Strileni.SmerStrely.Doleva;
					}

					if (!nekonecnoStrel) {
						pocetStrel -= 1;
						kolikratVystreleno += 1;
						// Indicators are hidden from the end, so with 5 indicators the first shot
						// hides index 4 and the second hides index 3; this needs no more shots
						// than indicators.
						ukazateleStrely [ukazateleStrely.Count - kolikratVystreleno].SetActive (false);
					}

					ninjaSystem.PrehrejZvuk (audioVystrel);
				}
			}
			vystrelHvezdici = false;
			vystrelOstep = false;


			// Flips only on the ground; inverting gravityScale also inverts the jump direction and
			// the ground probe box.
			if (gravitace && naZemi) {
				rb.gravityScale *= -1;
				Vector3 scale = tr.localScale;
				scale.y *= -1;
				tr.localScale = scale;
				ninjaAnimator.SetTrigger ("Gravity");
				ninjaSystem.guiGravitace.PrehodGravitaci ();
			}
			gravitace = false;


			// A dead zone of 0.1 avoids turning on tiny smer values, such as during the death
			// slowdown.
			if (smer > 0.1f && !otocenyDoprava) {
				Otoc ();
			} else if (smer < -0.1f && otocenyDoprava) {
				Otoc ();
			}
		}


		// smrtPrehrana makes this block run once per death, even though smrt stays true.
		if (smrt && !smrtPrehrana) {
		
			if(Random.value>0.5f) ninjaSystem.InstancujBublinku (tr, Bublinka.TypBublinky.SmrtHrace, 0.2f);

			if (rb.gravityScale < 0) {
				rb.gravityScale *= -1;
			}
			smrtPrehrana = true;
			// Unlocks rotation and lowers gravity so the random push and torque tumble the body
			// once vrchniKolider and spodniKolider are disabled.
			rb.fixedAngle = false;
			rb.gravityScale = 0.5f;
			rb.AddForce (new Vector2 (Random.Range (-150f, 150f), 50f));
			rb.velocity = new Vector2 (Mathf.Clamp (rb.velocity.x, -100, 100), Mathf.Clamp (rb.velocity.y, -100, 100));
			rb.AddForce (Vector2.up * 50);
			rb.AddTorque (1000f);
			vrchniKolider.enabled = false;
			spodniKolider.sharedMaterial = smrtMaterial;
			spodniKolider.enabled = false;

			if (ninjaSystem.krevZapnuta) {
				krevSplashInstance = Instantiate (krevSplash, tr.position, Quaternion.identity) as GameObject;
			}

			// One life is taken here, and pausing later requires pocetZivotu above zero.
			ninjaSystem.pocetZivotu -= 1;
			ninjaSystem.ObrazovkaPoUbraniZivotuStart ();
			GAController.Instance.logDeathEvent(Application.loadedLevelName, ninjaSystem.jakyLevelHraju+1, 0);

			ninjaSystem.PrehrejZvuk (audioSmrt);
			ninjaSystem.PrehrejZvuk (audioSmrtHudba);
		}
	}

	void Update () {
		pocitaniProStisk += Time.deltaTime;

		// A key press after half a second, a rightward axis over 0.2 or the touch flag starts
		// play, unless autorun, vynutOdpocet or the tutorial holds it back.
		if ((Input.anyKeyDown && pocitaniProStisk>0.5f) || Input.GetAxis("Horizontal") > 0.2f || zmacknulJsemTouch) {
			if (!autorun && !vynutOdpocet && !ninjaSystem.zobrazujiTutorial) {
				startHry = true;
			}
		}

		if (startHry) {
			if (smrt) {
				// While dead, smer eases 5% toward zero each frame, e.g. from 1 to 0.95 after one
				// frame, so the body slows gradually.
				smer = Mathf.Lerp (smer, 0, 0.05f);
				chytilSe = false;
				if(krevSplashInstance!=null) krevSplashInstance.transform.position = tr.position - new Vector3(0, 0.05f, 0);
			} else {
				// smer follows the raw axis while it is held and is zeroed once on release, after
				// which values set from outside persist until the axis is used again.
				if (Input.GetAxisRaw ("Horizontal") != 0) {
					smer = Input.GetAxisRaw ("Horizontal");
					mackalJsemHorizontal = true;
				} else if (Input.GetAxisRaw ("Horizontal") == 0 && mackalJsemHorizontal) {
					smer = 0;
					mackalJsemHorizontal = false;
				}


				// Autorun forces smer to 1; with muzeDoleva, holding left or clearing
				// autorunProvaden stops it at 0.
				if (autorun) {
					if (muzeDoleva) {
						if (autorunProvaden && Input.GetAxisRaw ("Horizontal") >= 0) {
							smer = 1;
						} else {
							smer = 0;
						}
					} else {
						smer = 1;
					}
				} else {
					// When only one direction is permitted, movement the other way is clamped to
					// zero; if neither is permitted, smer is left as is.
					if (!muzeDoprava || !muzeDoleva) {
						if (muzeDoprava) {
							if (smer < 0)
								smer = 0;
						} else if (muzeDoleva && smer > 0) {
							smer = 0;
						}
					}
				}

				if (muzeDrepnout) {
					if (Input.GetButtonDown ("Crouch"))
						drep = true;
				}

				// Each flag is only set while false, so a press made between physics steps
				// survives until FixedUpdate consumes it.
				if (muzeSkakat || muzeSkakatDvojte) {
					if (!skok)
						skok = Input.GetButtonDown ("Jump");
				}

				// Special drives gravity, both shot types and grabbing; the muze* permissions
				// decide which of them respond.
				if (muzeGravitace) {
					if (!gravitace)
						gravitace = Input.GetButtonDown ("Special");
				}

				if (muzeStriletHvezdici) {
					if (!vystrelHvezdici)
						vystrelHvezdici = Input.GetButtonDown ("Special");
				}

				if (muzeStriletOstep) {
					if (!vystrelOstep)
						vystrelOstep = Input.GetButtonDown ("Special");
				}

				// Grabbing lasts only while Special is held; Lano reads chytilSe to attach and
				// release.
				if (muzeChytat) {
					if (Input.GetButtonDown ("Special"))
						chytilSe = true;
					if (Input.GetButtonUp ("Special"))
						chytilSe = false;
				}
			}


			// The ground probe spans 0.05 left to 0.05 right and down to 0.11 below the origin,
			// scaled by gravityScale; with scale -1 it reaches 0.11 above.
			Vector3 left = tr.position + new Vector3 (-0.05f, 0, 0) * rb.gravityScale;
			Vector3 right = tr.position + new Vector3 (0.05f, -0.11f, 0) * rb.gravityScale;
			naZemi = Physics2D.OverlapArea (left, right, 1 << LayerMask.NameToLayer ("Zeme"));
			naPlatforme = Physics2D.OverlapAreaAll (left, right, 1 << LayerMask.NameToLayer ("Platforma"));
			// Standing on a Platforma layer collider counts as ground for jumping and gravity
			// flips.
			if (naPlatforme.Length > 0) naZemi = true;
		} else if (ninjaSystem.zobrazujiTutorial && Input.anyKeyDown && pocitaniProStisk>0.5f) {
			GameObject.FindGameObjectWithTag ("NinjaSystem").GetComponent<ControlConnect> ().TutorialVypni ();
		}


		// PAUZA
		if (Input.GetButtonDown ("Pauza") || Input.GetKeyDown (KeyCode.Escape)) {
			// Pausing is refused once no lives remain.
			if (ninjaSystem.pocetZivotu > 0) {
				controlConnect.Pauza ();
			}
		}
	}

	private void Otoc () {
		otocenyDoprava =! otocenyDoprava;
		Vector3 scale = tr.localScale;
		scale.x *= -1;
		tr.localScale = scale;
	}

	/// <summary>
	/// Passing 1 enables the upper collider; any other value disables it.
	/// </summary>
	private void VrchniKolider (int stav) {
		vrchniKolider.enabled = stav==1;
	}

	public void DieNinjaKousky () {

	}
}
