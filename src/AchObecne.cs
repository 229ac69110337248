/*
 * Turns gameplay statistics into achievement flags on the AchievmentyZasobnik beside it, which
 * saves and announces them. Update times play and counts deaths, a one-second timer checks time
 * thresholds, and ZavolejNaZacatku checks level and score and saves play time. ZavolejNaZacatku
 * must run first, because it finds the player, engine and level objects that Update reads.
 */
using UnityEngine;

public class AchObecne : MonoBehaviour {
	private Ovladani ovladani;
	private AchievmentyZasobnik achZasobnik;
	private NinjaSystem ninjaSystem;
	private DalsiLevel dalsiLevel;
	private Engine engine;
	/// <summary>
	/// celkovyCas is the saved total at the last flush, jakDlouhoHraju is play time since then, and
	/// pocitadloHrani is time since the last death.
	/// </summary>
	private float celkovyCas,pocitadloHrani,jakDlouhoHraju;
	private bool smrtPrehrana, prezilPekloVolano;
	void Awake()
	{
		achZasobnik = GetComponent<AchievmentyZasobnik>();
		
		if (achZasobnik.legend_Splneno == false || achZasobnik.uHaveNoLife == false)
			{InvokeRepeating("TestujPravidelne",1.0f,1.0f);} //pokud nakona a nestal se legendou, zacni kontrolovat
	}
	void TestujPravidelne()
	{
		// These tiers need uninterrupted survival, since a death zeroes pocitadloHrani; 65 s of
		// play gives ronin and samurai.
		if (pocitadloHrani > 30.0f)
		{
			achZasobnik.ronin = true;
		}
		if (pocitadloHrani > 60.0f)
		{
			achZasobnik.samurai = true;
		}
		if (pocitadloHrani > 90.0f)
		{
			achZasobnik.monk = true;
		}
		if (pocitadloHrani > 120.0f)
		{
			achZasobnik.legend = true;
		}

		////total time
		if ((celkovyCas + jakDlouhoHraju) > 1800.0f)
		{
			achZasobnik.welcome = true;
		}
		if ((celkovyCas + jakDlouhoHraju) > 3600.0f)
		{
			achZasobnik.really = true;
		}
		if ((celkovyCas + jakDlouhoHraju) > 7200.0f)
		{
			achZasobnik.uHaveNoLife = true;
		}
	}
	void Update()
	{
		//ted zjistim jestli nezemrel, nedoslo k dokonceni level
		if (ovladani.smrt == true)
		{
			pocitadloHrani = 0;
			// smrt stays true over many frames, so this latch counts each death once until
			// ZavolejNaZacatku clears it.
			if (smrtPrehrana == false)
			{
				smrtPrehrana = true;
				int pocetSmrti;
				pocetSmrti = PlayerPrefs.GetInt("pocetSmrti") + 1;
				PlayerPrefs.SetInt("pocetSmrti", pocetSmrti);
				// These are exact matches, so each death achievement is set only when the stored
				// count reaches that number.
				switch (pocetSmrti)
				{
				case 5:
					achZasobnik.infantryMan = true;
					break;
				case 50:
					achZasobnik.firstLine = true;
					break;
				case 100:
					achZasobnik.zombie = true;
					break;
				}
			}
		}
		else
		{
			if (ovladani.startHry == true)
			{
				pocitadloHrani = pocitadloHrani + Time.deltaTime;
				jakDlouhoHraju = jakDlouhoHraju + Time.deltaTime;
				////pokud je peklo a prave dohranel - splnen
				if (engine.pekelnyLevel == true)
				{
					if (dalsiLevel.levelDohran == true&& prezilPekloVolano == false)
					{
						prezilPekloVolano = true;
						achZasobnik.hellraiser = true;
						
					}
				}
			}
		}
	}
	public void ZavolejNaZacatku()
	{
		if (Application.loadedLevelName != "Init")
		{
			dalsiLevel = GameObject.FindWithTag("DalsiLevel").GetComponent<DalsiLevel>();
		}
		engine = GameObject.FindWithTag("Engine").GetComponent<Engine>();
		ovladani = GameObject.FindWithTag("Player").GetComponent<Ovladani>();
		ninjaSystem = GetComponent<NinjaSystem>();

		//levelove
		int jakyLevelHraju;
		// The index is shifted by one, so jakyLevelHraju 9 counts as level 10 and sets scout.
		jakyLevelHraju = ninjaSystem.jakyLevelHraju + 1;
		switch (jakyLevelHraju)
		{
		case 5:
			achZasobnik.pioneer = true;
			break;
		case 10:
			achZasobnik.scout = true;
			break;
		case 20:
			achZasobnik.pathfinder = true;
			break;
		case 30:
			achZasobnik.seeker = true;
			break;
		case 40:
			achZasobnik.explorer = true;
			break;
		case 50:
			achZasobnik.spy = true;
			break;
		case 60:
			achZasobnik.professorIndy = true;
			break;
		}

		///celkovy cas
		celkovyCas = PlayerPrefs.GetFloat("jakDlouhoHraju") + jakDlouhoHraju;
		PlayerPrefs.SetFloat("jakDlouhoHraju",celkovyCas);
		//vynuluj hrani
		jakDlouhoHraju = 0.0f;

		//score
		
		if (ninjaSystem.score > 25.0f)
		
		{
			achZasobnik.poorMan = true;
		}
		if (ninjaSystem.score > 50.0f)
		{
			achZasobnik.collector = true;
		}
		if (ninjaSystem.score > 100.0f)
		{
			achZasobnik.uAreRich = true;
		}
		if (ninjaSystem.score > 250.0f)
		{
			achZasobnik.skilled = true;
		}
		if (ninjaSystem.score > 400.0f)
		{
			achZasobnik.professional = true;
		}
		if (ninjaSystem.score > 666.0f)
		{
			achZasobnik.devilsSon = true;
		}
		//vynulovani bool prehrano
		smrtPrehrana = false;
	}
	public void PocitaniKlicu()
	{
		int pocetKlicu;
		// keymaster is set only when the stored count reaches exactly 50.
		pocetKlicu = PlayerPrefs.GetInt("pocetKlicu") + 1;
		PlayerPrefs.SetInt("pocetKlicu", pocetKlicu);
		if (pocetKlicu == 50)
		{
			achZasobnik.keymaster = true;
		}
	}
}
