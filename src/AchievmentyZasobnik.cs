/*
 * Keeps every achievement as two flags: a public one that other scripts set when a condition is
 * met, and a private _Splneno one recording that it has been unlocked and saved. Awake restores
 * both from PlayerPrefs keys named after the field plus _Splneno. In gameplay scenes
 * UkladejAchievmenty runs every half second and, for each newly raised flag, saves it and shows a
 * panel, name and sound. In the Menu scene a coroutine instead waits for platform sign-in and
 * reports every unlocked achievement as complete.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// The public flags act as requests: setting one to true is enough, and the next UkladejAchievmenty
/// pass unlocks it.
/// </summary>
public class AchievmentyZasobnik : MonoBehaviour {
	///pokud stojis, vykoumping
	public bool ronin, samurai, monk, legend;
	///pokud postoupis,level vykouping
	public bool pioneer, scout, pathfinder, seeker, explorer, spy, professorIndy;
	///pokud hrajes celkem dlouho
	public bool welcome, really, uHaveNoLife;
	///pokud prekonas hranici skore, score
	public bool poorMan, collector, uAreRich, skilled, professional, devilsSon;
	///pokud zemres, kolikrat
	public bool infantryMan, firstLine, zombie, hellraiser;
	///sebrani klicu, keymaster
	public bool keymaster;
	///pokud sebehnes ze stesti, zemresh
	public bool ohNooo,again, magnetic;
	/// pokud zabijes enemaka, nazabiti
	public bool sissyBoy, noPainNoGain, fighter, killer, assassin, slayer;

	/// pokud zabijes vse, vykuping
	public bool  thug, thatFeeling, unstoppable;
	///levelove cisla pokud vse vykoupis v levelu
	public bool chosenOne;

	///bool splneni Achievmentu-unlocknuti pokud nebyl v minulosti splnen
	private bool ronin_Splneno, samurai_Splneno, monk_Splneno,  pioneer_Splneno, scout_Splneno, pathfinder_Splneno, seeker_Splneno, explorer_Splneno,
	spy_Splneno, professorIndy_Splneno, welcome_Splneno, really_Splneno, uHaveNoLife_Splneno, poorMan_Splneno, collector_Splneno, uAreRich_Splneno, skilled_Splneno,
	professional_Splneno, devilsSon_Splneno, infantryMan_Splneno, firstLine_Splneno, zombie_Splneno, hellraiser_Splneno, 
	keymaster_Splneno, ohNooo_Splneno, again_Splneno, magnetic_Splneno, sissyBoy_Splneno, noPainNoGain_Splneno, fighter_Splneno,
	killer_Splneno, assassin_Splneno, slayer_Splneno,
	 thug_Splneno, thatFeeling_Splneno, unstoppable_Splneno, chosenOne_Splneno;
	/// <summary>
	/// legend_Splneno is public, though hidden in the Inspector, because AchObecne reads it in
	/// Awake to decide whether to start its timer; the other latches are private.
	/// </summary>
	[HideInInspector] public bool legend_Splneno;



	/// <summary>
	/// These UI and audio references are optional; UlozAchievment skips each one that is
	/// unassigned.
	/// </summary>
	public Animator achievmentPanelAnimator;
	public Text textAchievment;
	private AudioSource au;
	public AudioClip zvukAchievmentu;
	/// <summary>
	/// Inside UlozAchievment a parameter with the same name hides this array, so that method plays
	/// the clip passed in, not an element of this array.
	/// </summary>
	public AudioClip[] hlasAchievmentu;

	void Awake()
	{
		// Setting both flags for a saved achievement means UlozAchievment finds it already
		// unlocked and does not announce it again. A key that differs from the one
		// UkladejAchievmenty writes would make it reappear each session.
		if (PlayerPrefs.GetInt("ronin_Splneno") == 1)
		{
			ronin = true;ronin_Splneno = true;
		}
		if (PlayerPrefs.GetInt("samurai_Splneno") == 1)
		{
			samurai = true;samurai_Splneno = true;
		}
		if (PlayerPrefs.GetInt("monk_Splneno") == 1)
		{
			monk = true;monk_Splneno = true;
		}
		if (PlayerPrefs.GetInt("legend_Splneno") == 1)
		{
			legend = true;legend_Splneno = true;
		}
		if (PlayerPrefs.GetInt("pioneer_Splneno") == 1)
		{
			pioneer = true;pioneer_Splneno = true;
		}
		if (PlayerPrefs.GetInt("scout_Splneno") == 1)
		{
			scout = true;scout_Splneno = true;
		}
		if (PlayerPrefs.GetInt("pathfinder_Splneno") == 1)
		{
			pathfinder = true;pathfinder_Splneno = true;
		}
		if (PlayerPrefs.GetInt("seeker_Splneno") == 1)
		{
			seeker = true;seeker_Splneno = true;
		}
		if (PlayerPrefs.GetInt("explorer_Splneno") == 1)
		{
			explorer = true;explorer_Splneno = true;
		}
		if (PlayerPrefs.GetInt("spy_Splneno") == 1)
		{
			spy = true;spy_Splneno = true;
		}
		if (PlayerPrefs.GetInt("professorIndy_Splneno") == 1)
		{
			professorIndy = true;professorIndy_Splneno = true;
		}
		if (PlayerPrefs.GetInt("welcome_Splneno") == 1)
		{
			welcome = true;welcome_Splneno = true;
		}
		if (PlayerPrefs.GetInt("really_Splneno") == 1)
		{
			really = true; really_Splneno = true;
		}
		if (PlayerPrefs.GetInt("uHaveNoLife_Splneno") == 1)
		{
			uHaveNoLife = true;uHaveNoLife_Splneno = true;
		}
		if (PlayerPrefs.GetInt("poorMan_Splneno") == 1)
		{
			poorMan = true; poorMan_Splneno = true;
		}
		if (PlayerPrefs.GetInt("collector_Splneno") == 1)
		{
			collector = true;collector_Splneno = true;
		}
		if (PlayerPrefs.GetInt("uAreRich_Splneno") == 1)
		{
			uAreRich = true;uAreRich_Splneno = true;
		}
		if (PlayerPrefs.GetInt("skilled_Splneno") == 1)
		{
			skilled = true;skilled_Splneno = true;
		}
		if (PlayerPrefs.GetInt("professional_Splneno") == 1)
		{
			professional = true;professional_Splneno = true;
		}
		if (PlayerPrefs.GetInt("devilsSon_Splneno") == 1)
		{
			devilsSon = true;devilsSon_Splneno = true;
		}
		if (PlayerPrefs.GetInt("infantryMan_Splneno") == 1)
		{
			infantryMan = true;infantryMan_Splneno = true;
		}
		if (PlayerPrefs.GetInt("firstLine_Splneno") == 1)
		{
			firstLine = true;firstLine_Splneno = true;
		}
		if (PlayerPrefs.GetInt("zombie_Splneno") == 1)
		{
			zombie = true;zombie_Splneno = true;
		}
		if (PlayerPrefs.GetInt("hellraiser_Splneno") == 1)
		{
			hellraiser = true;hellraiser_Splneno = true;
		}
		if (PlayerPrefs.GetInt("keymaster_Splneno") == 1)
		{
			keymaster = true;keymaster_Splneno = true;
		}
		if (PlayerPrefs.GetInt("ohNooo_Splneno") == 1)
		{
			ohNooo = true;ohNooo_Splneno = true;
		}
		if (PlayerPrefs.GetInt("again_Splneno") == 1)
		{
			again = true;again_Splneno = true;
		}
		if (PlayerPrefs.GetInt("magnetic_Splneno") == 1)
		{
			magnetic = true;magnetic_Splneno = true;
		}
		if (PlayerPrefs.GetInt("sissyBoy_Splneno") == 1)
		{
			sissyBoy = true;sissyBoy_Splneno = true;
		}
		if (PlayerPrefs.GetInt("noPainNoGain_Splneno") == 1)
		{
			noPainNoGain = true;noPainNoGain_Splneno = true;
		}
		if (PlayerPrefs.GetInt("fighter_Splneno") == 1)
		{
			fighter = true;fighter_Splneno = true;
		}
		if (PlayerPrefs.GetInt("killer_Splneno") == 1)
		{
			killer = true;killer_Splneno = true;
		}
		if (PlayerPrefs.GetInt("assassin_Splneno") == 1)
		{
			assassin = true;assassin_Splneno = true;
		}
		if (PlayerPrefs.GetInt("slayer_Splneno") == 1)
		{
			slayer = true;slayer_Splneno = true;
		}
		if (PlayerPrefs.GetInt("thug_Splneno") == 1)
		{
			thug = true;thug_Splneno = true;
		}
		if (PlayerPrefs.GetInt("thatFeeling_Splneno") == 1)
		{
			thatFeeling = true;thatFeeling_Splneno = true;
		}

		if (PlayerPrefs.GetInt("unstoppable_Splneno") == 1)
		{
			unstoppable = true;unstoppable_Splneno = true;
		}
		if (PlayerPrefs.GetInt("chosenOne_Splneno") == 1)
		{
			chosenOne = true;chosenOne_Splneno = true;
		}
	}

	void Start()
	{	
		// au is assigned here, before the repeating pass first fires 0.5 s later, and
		// UlozAchievment uses it to play sounds.
		au = GetComponent<AudioSource>();
		/////pokud jsme v Menu, pockej na prihlaseni, pak spust posilani
		if (Application.loadedLevelName == "Menu")
		{
			StartCoroutine(PosliAchievmenty());
		}
		else
		{
			// Because it first fires after 0.5 s and repeats every 0.5 s, a flag raised by
			// gameplay is announced within about half a second.
			InvokeRepeating("UkladejAchievmenty", 0.5f,0.5f);
		}
	}



	void UkladejAchievmenty()
	{
		// Each line pairs a public flag with its latch, the PlayerPrefs key that Awake reads back
		// and the text shown on the panel. The latch is passed by ref so that UlozAchievment can
		// set it.
		UlozAchievment(ronin,ref ronin_Splneno, "ronin_Splneno","RONIN",null);
		UlozAchievment(samurai,ref samurai_Splneno, "samurai_Splneno","SAMURAI",null);
		UlozAchievment(monk,ref monk_Splneno, "monk_Splneno","MONK",null);
		UlozAchievment(legend,ref legend_Splneno, "legend_Splneno","LEGEND",null);
		UlozAchievment(pioneer,ref pioneer_Splneno, "pioneer_Splneno","PIONEER",null);
		UlozAchievment(scout,ref scout_Splneno, "scout_Splneno","SCOUT",null);
		UlozAchievment(pathfinder,ref pathfinder_Splneno, "pathfinder_Splneno","PATHFINDER",null);
		UlozAchievment(seeker,ref seeker_Splneno, "seeker_Splneno","SEEKER",null);
		UlozAchievment(explorer,ref explorer_Splneno, "explorer_Splneno","EXPLORER",null);
		UlozAchievment(spy,ref spy_Splneno, "spy_Splneno","SPY",null);
		UlozAchievment(professorIndy,ref professorIndy_Splneno, "professorIndy_Splneno","PROFESSOR INDY",null);
		UlozAchievment(welcome,ref welcome_Splneno, "welcome_Splneno","WELCOME",null);
		UlozAchievment(really,ref really_Splneno, "really_Splneno","REALLY?",null);
		UlozAchievment(uHaveNoLife,ref uHaveNoLife_Splneno, "uHaveNoLife_Splneno","U HAVE NO LIFE",null);
		UlozAchievment(poorMan,ref poorMan_Splneno, "poorMan_Splneno","POOR MAN",null);
		UlozAchievment(collector,ref collector_Splneno, "collector_Splneno","COLLECTOR",null);
		UlozAchievment(uAreRich,ref uAreRich_Splneno, "uAreRich_Splneno","U ARE RICH",null);
		UlozAchievment(skilled,ref skilled_Splneno, "skilled_Splneno","SKILLED",null);
		UlozAchievment(professional,ref professional_Splneno, "professional_Splneno","PROFESSIONAL",null);
		UlozAchievment(devilsSon,ref devilsSon_Splneno, "devilsSon_Splneno","DEVIL`S SON",null);
		UlozAchievment(infantryMan,ref infantryMan_Splneno, "infantryMan_Splneno","INFANTRY MAN",null);
		UlozAchievment(firstLine,ref firstLine_Splneno, "firstLine_Splneno","FIRST LINE",null);
		UlozAchievment(zombie,ref zombie_Splneno, "zombie_Splneno","ZOMBIE",null);
		UlozAchievment(hellraiser,ref hellraiser_Splneno, "hellraiser_Splneno","HELLRAISER",null);
		UlozAchievment(keymaster,ref keymaster_Splneno, "keymaster_Splneno","KEYMASTER",null);
		UlozAchievment(ohNooo,ref ohNooo_Splneno, "ohNooo_Splneno","OH NOOO!",null);
		UlozAchievment(again,ref again_Splneno, "again_Splneno","AGAIN?",null);
		UlozAchievment(magnetic,ref magnetic_Splneno, "magnetic_Splneno","MAGNETIC",null);
		UlozAchievment(sissyBoy,ref sissyBoy_Splneno, "sissyBoy_Splneno","SISSY BOY",null);
		UlozAchievment(noPainNoGain,ref noPainNoGain_Splneno, "noPainNoGain_Splneno","NO PAIN NO GAIN",null);
		UlozAchievment(fighter,ref fighter_Splneno, "fighter_Splneno","FIGHTER",null);
		UlozAchievment(killer,ref killer_Splneno, "killer_Splneno","KILLER",null);
		UlozAchievment(assassin,ref assassin_Splneno, "assassin_Splneno","ASSASSIN",null);
		UlozAchievment(slayer,ref slayer_Splneno, "slayer_Splneno","SLAYER",null);
		UlozAchievment(thug,ref thug_Splneno, "thug_Splneno","THUG",null);
		UlozAchievment(thatFeeling,ref thatFeeling_Splneno, "thatFeeling_Splneno","THAT FEELING",null);
		UlozAchievment(unstoppable,ref unstoppable_Splneno, "unstoppable_Splneno","UNSTOPPABLE",null);
		UlozAchievment(chosenOne,ref chosenOne_Splneno, "chosenOne_Splneno","CHOSEN ONE",null);
	}

	void UlozAchievment(bool ach, ref bool ach_splnen, string ach_Promenna, string ach_Nazev, AudioClip hlasAchievmentu)
	{
		// An achievement fires only once: when its flag is true and its latch is still false. The
		// latch is set and the key written as 1 before any UI work, so later passes skip it.
		if (ach)
		{
			if (ach_splnen == false)
			{
				ach_splnen = true;
				PlayerPrefs.SetInt(ach_Promenna,1);
				if(achievmentPanelAnimator != null)
				{
					achievmentPanelAnimator.SetTrigger("Achievment");
				}
				// When several achievements unlock in the same pass, each one overwrites the text,
				// so the panel shows the name of the last in UkladejAchievmenty's order.
				if (textAchievment != null)
				{
					textAchievment.text = ach_Nazev;
				}
				if (zvukAchievmentu != null)
				{
					au.PlayOneShot(zvukAchievmentu);
				}
				// Every call from UkladejAchievmenty passes null here, so no voice clip plays from
				// that path.
				if (hlasAchievmentu != null)
				{
					au.PlayOneShot(hlasAchievmentu);
				}
				//zvuk taky spust pokud neni null
			}
		}
	}
		
	/// <summary>
	/// Porovna, jestli se to vubec pokousela zjistit.
	/// pokud ano, vem achievmenty a posli vskutku na server
	/// </summary>
	/// <returns>The achievmenty.</returns>
	IEnumerator PosliAchievmenty()
	{

		// Polls the platform's sign-in flag every half second with no time limit. On platforms
		// other than iOS and Android the reports below run at once.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			while (GameCenter_moje.prihlasen == false)
			{
				yield return new WaitForSeconds(0.5f);
			}
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			while(GPlay_moje.prihlasen == false)
			{
				yield return new WaitForSeconds(0.5f);
			}
		}
		// Reports every unlocked achievement on each Menu load, including ones already sent; iOS
		// uses the number and Android the string id given on each line.
		PosliAchievmentNaServer(ref ronin_Splneno,1,"ANDROID_ACH_ID_RONIN");
		PosliAchievmentNaServer(ref samurai_Splneno,2,"ANDROID_ACH_ID_SAMURAI");
		PosliAchievmentNaServer(ref monk_Splneno,3,"ANDROID_ACH_ID_MONK");
		PosliAchievmentNaServer(ref legend_Splneno,4,"ANDROID_ACH_ID_LEGEND");
		PosliAchievmentNaServer(ref pioneer_Splneno,5,"ANDROID_ACH_ID_PIONEER");
		PosliAchievmentNaServer(ref scout_Splneno,6,"ANDROID_ACH_ID_SCOUT");
		PosliAchievmentNaServer(ref pathfinder_Splneno,7,"ANDROID_ACH_ID_PATHFINDER");
		PosliAchievmentNaServer(ref seeker_Splneno,8,"ANDROID_ACH_ID_SEEKER");
		PosliAchievmentNaServer(ref explorer_Splneno,9,"ANDROID_ACH_ID_EXPLORER");
		PosliAchievmentNaServer(ref spy_Splneno,10,"ANDROID_ACH_ID_SPY");
		PosliAchievmentNaServer(ref professorIndy_Splneno,11,"ANDROID_ACH_ID_PROFESSOR_INDY");
		PosliAchievmentNaServer(ref welcome_Splneno,12,"ANDROID_ACH_ID_WELCOME");
		PosliAchievmentNaServer(ref really_Splneno,13,"ANDROID_ACH_ID_REALLY");
		PosliAchievmentNaServer(ref uHaveNoLife_Splneno,14,"ANDROID_ACH_ID_U_HAVE_NO_LIFE");
		PosliAchievmentNaServer(ref poorMan_Splneno,15,"ANDROID_ACH_ID_POOR_MAN");
		PosliAchievmentNaServer(ref collector_Splneno,16,"ANDROID_ACH_ID_COLLECTOR");
		PosliAchievmentNaServer(ref uAreRich_Splneno,17,"ANDROID_ACH_ID_U_ARE_RICH");
		PosliAchievmentNaServer(ref skilled_Splneno,18,"ANDROID_ACH_ID_SKILLED");
		PosliAchievmentNaServer(ref professional_Splneno,19,"ANDROID_ACH_ID_PROFESSIONAL");
		PosliAchievmentNaServer(ref devilsSon_Splneno,21,"ANDROID_ACH_ID_DEVILS_SON");
		PosliAchievmentNaServer(ref infantryMan_Splneno,22,"ANDROID_ACH_ID_INFANTRY_MAN");
		PosliAchievmentNaServer(ref firstLine_Splneno,23,"ANDROID_ACH_ID_FIRST_LINE");
		PosliAchievmentNaServer(ref zombie_Splneno,24,"ANDROID_ACH_ID_ZOMBIE");
		PosliAchievmentNaServer(ref hellraiser_Splneno,25,"ANDROID_ACH_ID_HELLRAISER");
		PosliAchievmentNaServer(ref keymaster_Splneno,26,"ANDROID_ACH_ID_KEYMASTER");
		PosliAchievmentNaServer(ref ohNooo_Splneno,27,"ANDROID_ACH_ID_OH_NOOO");
		PosliAchievmentNaServer(ref again_Splneno,28,"ANDROID_ACH_ID_AGAIN");
		PosliAchievmentNaServer(ref magnetic_Splneno,29,"ANDROID_ACH_ID_MAGNETIC");
		PosliAchievmentNaServer(ref sissyBoy_Splneno,30,"ANDROID_ACH_ID_SISSY_BOY");
		PosliAchievmentNaServer(ref noPainNoGain_Splneno,31,"ANDROID_ACH_ID_NO_PAIN_NO_GAIN");
		PosliAchievmentNaServer(ref fighter_Splneno,32,"ANDROID_ACH_ID_FIGHTER");
		PosliAchievmentNaServer(ref killer_Splneno,33,"ANDROID_ACH_ID_KILLER");
		PosliAchievmentNaServer(ref assassin_Splneno,34,"ANDROID_ACH_ID_ASSASSIN");
		PosliAchievmentNaServer(ref slayer_Splneno,35,"ANDROID_ACH_ID_SLAYER");
		PosliAchievmentNaServer(ref thug_Splneno,36,"ANDROID_ACH_ID_THUG");
		PosliAchievmentNaServer(ref thatFeeling_Splneno,37,"ANDROID_ACH_ID_THAT_FEELING");
		PosliAchievmentNaServer(ref unstoppable_Splneno,38,"ANDROID_ACH_ID_UNSTOPPABLE");
		PosliAchievmentNaServer(ref chosenOne_Splneno,39,"ANDROID_ACH_ID_CHOSEN_ONE");
	}

	void PosliAchievmentNaServer(ref bool ach_splnen, int idAchApple, string idAchAndroid)
	{
		// Only unlocked achievements are sent, always at 100 percent progress, so each report
		// marks the whole achievement complete.
		if (ach_splnen == true)
		{
			//if iOS, pouzij idAchApple
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				// The iOS id is a fixed prefix with the number appended. The callback ignores
				// success, so a failed report is only sent again on a later Menu load.
				Social.ReportProgress("com.brarozo.ninja.ach_"+idAchApple,100.0f,(bool success) => {
				});
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				// Android uses the string id unchanged; platforms other than iOS and Android send
				// nothing.
				Social.ReportProgress(idAchAndroid,100.0f,(bool success) => {
		});
			}
		}
	}
}
