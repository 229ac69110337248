using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;


public class MenuSystem : MonoBehaviour
{
	private static MenuSystem instance;

	public static string jmenoHrace=	"Player";

	public static MenuSystem Instance
	{
		get{ return instance;}
	}

	public ParticleSystem[] krev;

	public GameObject vc_freeButton;
	public Text vc_TimeLabel;

	public GameObject podkladGrafika;
	public GameObject panelHlavni;
	public GameObject panelQuit;
	public GameObject panelFreeCoin;
	public GameObject panelShopAds;
	public GameObject infoBublinkaOptions;
	public Text labelCoiny;
	public Text wallText;
	public Text labelHighscore;

	private DateTime posledniUlozenyCas;
	public GameObject inapp1;
	public GameObject inapp2;
	public GameObject inapp3;
	public GameObject inapp4;
	public GameObject inapp5;


	public Toggle toggleMusic;
	public Toggle toggleBlood;
	public Toggle toggleEveryplay;



	//v timhle listu budeme mit ulozeny vsechny smrty postav
	private List<String> seznamPoctuSmrti = new List<String>();

	void Awake()
	{
		// The last menu to run Awake becomes the shared instance.
		instance = this;

		//pokud je hudba ve scene null, nahrajeme si do nje novou KVULI TESTOVANI
		//TESTOVANI
		if(GameObject.Find("HUDBA")==null)
		{
			// When the menu scene starts without the music object, the init scene is added on top
			// so HUDBA exists.
			Application.LoadLevelAdditive("InitMenu");	
		}


		podkladGrafika.SetActive(true);

		PrvniSpusteni();
		NactiNastaveni();




		//pokud pri startu Menu je uz existuje canvas, znici se (muze se vytovrit pouze po zemrelu hrace)
		GameObject smaz=GameObject.Find("Canvas Ingame");
		// An in-game canvas left from the previous scene would otherwise stay on top of the menu.
		if(smaz!=null)
		{
			Destroy(smaz);
		}

	}
	
	IEnumerator WPnastavPodklad()
	{
		// The one-second wait lets the screen size settle before it is read.
		yield return new WaitForSeconds(1f);
		float ratio = (float) (Screen.height)/(float)(Screen.width);
		// Size scales with height/width. For 1920x1080 portrait the ratio is 1.778, giving
		// 1.778*0.563/0.625 = 1.60.
		Camera.main.orthographicSize = ratio*0.563f/0.625f;
	}

	void Start()
	{

		Application.targetFrameRate = 60;
		Time.timeScale=1;
		// Reset on every menu entry so the next level starts in the normal mode.
		PlayerPrefs.SetInt("debugMode",0);//nastavi na level bez soupera

		//nastavovani, co ma zrovna panel ukazovat
		if(PlayerPrefs.GetInt("infantryMan_Splneno")==1 && PlayerPrefs.GetInt("ShopAdsZobrazena")!=1)
		{
			panelShopAds.SetActive(true);
			PlayerPrefs.SetInt("ShopAdsZobrazena",1);
		}
		else
		{
			panelHlavni.SetActive(true);

			VideoRewardsController.Instance.SetFreeButton();
		}


		//nastavovani highscore
		float skore=EncryptedPlayerPrefs.GetFloat("highscore");
		// A negative stored highscore hides the label entirely.
		if(skore>=0)
		{
			labelHighscore.text="HIGHSCORE\n"+EncryptedPlayerPrefs.GetFloat("highscore").ToString();
		}
		else
		{
			labelHighscore.text=string.Empty;
		}
		

		//nastaveni inappu na infobubline
		NactiInAppyGUIsKontrolou();


		//nastaveni hudby na decko
		// Track 0 is used in the menu. Play switches it to 1 before loading the game. While the
		// InitMenu queued in Awake is not loaded yet, there is no HUDBA, and a new one starts on 0.
		GameObject hudba=GameObject.Find("HUDBA");
		if(hudba!=null)
		{
			hudba.GetComponent<AudioSource>().Stop();
			hudba.GetComponent<Hudba>().jakaSkladba=0;
		}



		NastavCoinLabel();

		//bez coinu se zacne odpocitavat cas do dalsiho refillu zdarma
		if(EncryptedPlayerPrefs.GetInt("refillSrdce")==0)
		{
			if(EncryptedPlayerPrefs.GetString("posledniUlozenyCas").Length==0)
			{
				EncryptedPlayerPrefs.SetString("posledniUlozenyCas",DateTime.Now.ToString());
			}
			posledniUlozenyCas=DateTime.Parse(EncryptedPlayerPrefs.GetString("posledniUlozenyCas"));
			InvokeRepeating("PridavaniCoinu",1f,1f);
		}


		//pokud je nejake skore k ulozeni na sit, ale poslani na internet selhalo, posle se skore a zprava zpet na internet
		if(EncryptedPlayerPrefs.GetString("ulozenaWall").Length>0)
		{
			StartCoroutine("SendCommentOpetovne");
		}
	}

	private void PrvniSpusteni()
	{
		//metoda se vola pouze, pokud je spuštena hra poprve nebo se smazaly data v aplikaci/hře

		if(EncryptedPlayerPrefs.GetInt("prvniSpusteni")==0)
		{
			EncryptedPlayerPrefs.SetInt("prvniSpusteni",1);
			EncryptedPlayerPrefs.SetInt("pocetZivotuNaZacatku",3);
			EncryptedPlayerPrefs.SetInt("inAPP_removeAds",0);

			//nastaveni linku na rate pro IOS a Android
			PlayerPrefs.SetString("rateAndroid","https://play.google.com/store/apps/details?id=com.brarozo.ninja");
			PlayerPrefs.SetString("rateIOS","https://itunes.apple.com/us/app/ninja-madness/id1091335445");

			//nastaveni prvotniho poctu refillu
			EncryptedPlayerPrefs.SetInt("refillSrdce",1);

		}

		// This uses a separate flag so that these toggle defaults are applied once independently
		// of the block above.
		if(EncryptedPlayerPrefs.GetInt("prvniSpusteni2")==0)
		{
			//hodnoty,ktere je nutne po instalaci/updatu hry ulozit. Po smazani souboru/dat v aplikaci ne.
			EncryptedPlayerPrefs.SetInt("prvniSpusteni2",1);
			PlayerPrefs.SetInt("musicToggle",1);
			PlayerPrefs.SetInt("bloodToggle",1);
			PlayerPrefs.SetInt("smallControlToggle",0);
			PlayerPrefs.SetInt("everyplayToggle",0);
		}

	}

	private void PridavaniCoinu()
	{
		// Compare returns -1 only when the saved time plus zaKolikMinut is earlier than now. The
		// refill is granted only while the main panel is visible.
		if(panelHlavni.activeSelf && DateTime.Compare(posledniUlozenyCas.AddMinutes(Notifikace.zaKolikMinut), DateTime.Now)==-1)
		{
			EncryptedPlayerPrefs.DeleteKey("posledniUlozenyCas");
			EncryptedPlayerPrefs.SetInt("refillSrdce",EncryptedPlayerPrefs.GetInt("refillSrdce")+1);
			NastavCoinLabel();
			// Stopping the invoke and deleting the saved time means each elapsed period grants
			// exactly one refill.
			CancelInvoke("PridavaniCoinu");

			//zobrazime GUI panel FreeRefilL
			panelFreeCoin.SetActive(true);
			// The free-refill panel replaces the main panel, which also keeps the condition above
			// false until the main panel is shown again.
			panelHlavni.SetActive(false);
		}
	}

	IEnumerator SendCommentOpetovne()
	{
		WWW www = new WWW(EncryptedPlayerPrefs.GetString("ulozenaWall"));
		yield return www;

		// On failure the key is kept, so the next Start of the menu sends the same saved request
		// again.
		if(www.error!=null)
		{
			//pokud se neco nezdari, nikam se nebude posilat - key se neumaze
		}
		else
		{
			//odeslano na sit, smaze se tento key
			EncryptedPlayerPrefs.DeleteKey("ulozenaWall");
		}
		
	}

	public void NastavCoinLabel()
	{
		labelCoiny.text=EncryptedPlayerPrefs.GetInt("refillSrdce").ToString();
	}

	void Update()
	{
		//DEBUG NA SMAZANI VSECH DAT V APLIKACI (levy control, levy alt, R)
		if(Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftAlt) && Input.GetKey (KeyCode.R))
		{
			PlayerPrefs.DeleteAll();
			Application.LoadLevel(Application.loadedLevel);
		}

		// Escape toggles the quit panel only when no gamepad is active.
		if(!KonfigurujJoysticky.gamepad)///pokud neni gamepad aktivovany
		{
			//MENU TLACITKO
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(panelHlavni.activeSelf==true)
				{
					panelHlavni.SetActive(false);
					panelQuit.SetActive(true);
				}
				else
				{
					// Reopening the main panel closes the quit, free-coin and shop panels and refreshes
					// the free-reward button state.
					panelHlavni.SetActive(true);
					panelQuit.SetActive(false);
					panelFreeCoin.SetActive(false);
					panelShopAds.SetActive(false);
					VideoRewardsController.Instance.SetFreeButton();
				}
			}
		}
	}

	public void Info()
	{
		PlayerPrefs.SetInt("nastaveniZobrazeno",1);
		infoBublinkaOptions.SetActive(false);
	}

	public void Play()
	{
		GameObject.Find("HUDBA").GetComponent<Hudba>().jakaSkladba=1;
		Application.LoadLevel("Init");
	}

	public void PlayDebug()
	{
		Application.LoadLevel(61);
	}

	public void Rate()
	{
		ZobrazRateWeb();
	}

	public void Leadeboard()
	{
		GameObject.Find("GOOGLEPLAY").GetComponent<GPlay_moje>().ZobrazGooglePlay("Skore");
	}

	public void Achievmenty()
	{
		GameObject.Find("GOOGLEPLAY").GetComponent<GPlay_moje>().ZobrazGooglePlay("Achievmenty");
	}

	public void FreeCoins()
	{
	}

	public void Wall()
	{
		StartCoroutine("NactiWall");
	}
	
	IEnumerator NactiWall()
	{
		// The text is cleared first so that repeated presses do not append the list twice.
		// seznamPoctuSmrti is not cleared, so it grows with each load.
		wallText.text=string.Empty;
		string urlText="http://halloffame.example/halloffame/messages.txt?t=";//DATE
		DateTime ted = DateTime.Now;
		// The current time is appended so that each request has a different URL and a cached copy
		// of the list is not returned.
		urlText+=ted.ToString();
		WWW data = new WWW(urlText);
		yield return data;

		// The file is read in blocks of three lines (name, score, message). cisloRadku is reset to
		// 0 on the third line and the increment below brings it back to 1, so six lines give
		// entries #1 and #2. A trailing partial block still prints its name or score.
		string[] radky = data.text.Split(new char[] {"\n"[0] });

		int cisloRadku=1;
		int rank=1;
		foreach(String radek in radky)
		{
			switch(cisloRadku)
			{
			case 1:
				// The colour tag takes six characters of the name's hash, so the same name always
				// gets the same colour on every load.
				wallText.text+="<color=#"+EncryptedPlayerPrefs.Md5(radek).Substring(1,6)+">#"+rank+" "+radek+"</color>\n";
				rank++;
				break;
			case 2:
				wallText.text+="<size=12>SCORE: "+radek+"</size>\n";
				seznamPoctuSmrti.Add(radek);
				break;
			case 3:
				wallText.text+="<size=12>"+radek+"</size>\n--------------------------\n";
				cisloRadku=0;
				break;
			}

			cisloRadku++;
		}
		yield return null;
	}

	public void VypniHru()
	{
		Application.Quit();
	}

	public static void ZobrazRateWeb()
	{
		if(Application.platform==RuntimePlatform.Android)
		{
		    Application.OpenURL(PlayerPrefs.GetString("rateAndroid"));
		}
		else if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
		    Application.OpenURL(PlayerPrefs.GetString("rateIOS"));        
		}
	}

	public void ZobrazIos()
	{
		Application.ExternalEval("window.open('https://itunes.apple.com/us/app/ninja-madness/id1091335445','_top');");
	}

	public void ZobrazAndroid()
	{
		Application.ExternalEval("window.open('https://play.google.com/store/apps/details?id=com.brarozo.ninja','_top');");
	}

	public void Shop_4srdce()
	{
		Brarozo.InAppPurchase.PurchaseController purchaseController=GameObject.Find("BrarozoInAppPurchaseController").GetComponent<Brarozo.InAppPurchase.PurchaseController>();
		// Buy is called only when the store knows this ID. An unknown ID does nothing.
		if(purchaseController.GetPurchaseByID("com.brarozo.ninja.4hearts")!=null)
		{
			purchaseController.GetPurchaseByID("com.brarozo.ninja.4hearts").Buy();
		}
		// Prices are reloaded after each purchase attempt so bought items switch to "Bought".
		NactiInAppyGUIsKontrolou();
	}

	public void Shop_5srdciNoAds()
	{
		Brarozo.InAppPurchase.PurchaseController purchaseController=GameObject.Find("BrarozoInAppPurchaseController").GetComponent<Brarozo.InAppPurchase.PurchaseController>();
		if(purchaseController.GetPurchaseByID("com.brarozo.ninja.5hearts")!=null)
		{
			purchaseController.GetPurchaseByID("com.brarozo.ninja.5hearts").Buy();
		}
		NactiInAppyGUIsKontrolou();
	}

	public void Shop_NoAds()
	{
		Brarozo.InAppPurchase.PurchaseController purchaseController=GameObject.Find("BrarozoInAppPurchaseController").GetComponent<Brarozo.InAppPurchase.PurchaseController>();
		if(purchaseController.GetPurchaseByID("com.brarozo.ninja.noads")!=null)
		{
			purchaseController.GetPurchaseByID("com.brarozo.ninja.noads").Buy();
		}
		NactiInAppyGUIsKontrolou();
	}

	public void Shop_Refill()
	{
		Brarozo.InAppPurchase.PurchaseController purchaseController=GameObject.Find("BrarozoInAppPurchaseController").GetComponent<Brarozo.InAppPurchase.PurchaseController>();
		if(purchaseController.GetPurchaseByID("com.brarozo.ninja.continue")!=null)
		{
			purchaseController.GetPurchaseByID("com.brarozo.ninja.continue").Buy();
		}
		NactiInAppyGUIsKontrolou();
	}

	public void Shop_RefillBig()
	{
		Brarozo.InAppPurchase.PurchaseController purchaseController=GameObject.Find("BrarozoInAppPurchaseController").GetComponent<Brarozo.InAppPurchase.PurchaseController>();
		string purID="com.brarozo.ninja.continueBig";

		//pokud se nepodari zakoupit consumable, je nutne tady staci proste zmenit ID consumable a appka v ios toto prebehne, pak se id opet vrati na 1
		//jinak totiz v ios appce selze load purchases a pak nejde nacist inappy vubec (purchase nemuze byt null)
		//popripade slo by to udelat i tak, ze by se consumable ID predavalo a aktualizovalo pri kazdem kliknuti na button inappu
		purID="com.brarozo.ninja.continuebig2";


		if(purchaseController.GetPurchaseByID(purID)!=null)
		{
			purchaseController.GetPurchaseByID(purID).Buy();
		}
		NactiInAppyGUIsKontrolou();
	}

	public void Shop_ObnovInappy()
	{
		Brarozo.InAppPurchase.PurchaseController purchaseController=GameObject.Find("BrarozoInAppPurchaseController").GetComponent<Brarozo.InAppPurchase.PurchaseController>();
		purchaseController.RestoreCompletedTransactions();
		NactiInAppyGUIsKontrolou();
	}

	public void NactiInAppyGUIsKontrolou()
	{
		StartCoroutine(NactiInAppyGUI());
	}

	IEnumerator NactiInAppyGUI()
	{
		Brarozo.InAppPurchase.PurchaseController purchaseController=GameObject.Find("BrarozoInAppPurchaseController").GetComponent<Brarozo.InAppPurchase.PurchaseController>();

		//pokud je hra spustena poprve, tak je pocetZivotuNaZacatku=3. Metoda se opakuje, dokud neni isLoadedPurchase true
		while(purchaseController.isLoadedPurchaseItems==false)
		{
			yield return new WaitForSeconds(0.5f);
		}

		//pokud nie ani jeden purchase
		if(purchaseController.GetPurchases().Count==0)
		{
			yield break;
		}

		int pocetZivotuNaZacatku=EncryptedPlayerPrefs.GetInt("pocetZivotuNaZacatku");

		// pocetZivotuNaZacatku is 3 until a heart pack is bought. 4 marks the first pack as
		// bought, and 5 marks both packs and the ad removal as bought.
		if(pocetZivotuNaZacatku==3)
		{
			inapp1.transform.FindChild("Text Inapp 1").GetComponent<Text>().text=SmazDiakritiku(purchaseController.GetPurchaseByID("com.brarozo.ninja.4hearts").formattedPrice);
			inapp2.transform.FindChild("Text Inapp 2").GetComponent<Text>().text=SmazDiakritiku(purchaseController.GetPurchaseByID("com.brarozo.ninja.5hearts").formattedPrice);
			inapp5.transform.FindChild("Text Inapp 5").GetComponent<Text>().text=SmazDiakritiku(purchaseController.GetPurchaseByID("com.brarozo.ninja.noads").formattedPrice);
		}
		else if(pocetZivotuNaZacatku==4)
		{
			inapp1.transform.FindChild("Text Inapp 1").GetComponent<Text>().text="Bought";
			inapp1.GetComponent<Button>().interactable=false;
			Text cena5srdci=inapp2.transform.FindChild("Text Inapp 2").GetComponent<Text>();
			//nastaveni ceny s hodnotou, pokud na labelu neni napsane "Bought" (tj. nebyla nastavene v provedene GooglePlayQuery - nemuselo se povest se pripojit k netu atd.)
			if(cena5srdci.text!="Bought")
			{
					cena5srdci.text=SmazDiakritiku(purchaseController.GetPurchaseByID("com.brarozo.ninja.5hearts").formattedPrice);	
			}
		}
		else if(pocetZivotuNaZacatku==5)
		{
			inapp1.transform.FindChild("Text Inapp 1").GetComponent<Text>().text="Bought";
			inapp1.GetComponent<Button>().interactable=false;
			inapp2.transform.FindChild("Text Inapp 2").GetComponent<Text>().text="Bought";
			inapp2.GetComponent<Button>().interactable=false;
			inapp5.transform.FindChild("Text Inapp 5").GetComponent<Text>().text="Bought";
			inapp5.GetComponent<Button>().interactable=false;
		}

		// This runs after the branches above so that a separate ad-removal purchase marks its
		// button as bought at any heart count.
		if(EncryptedPlayerPrefs.GetInt("inAPP_removeAds")==1)
		{
			inapp5.transform.FindChild("Text Inapp 5").GetComponent<Text>().text="Bought";
			inapp5.GetComponent<Button>().interactable=false;
		}

		// The two refill prices are set on every load because they are consumables and never show
		// "Bought".
		inapp3.transform.FindChild("Text Inapp 3").GetComponent<Text>().text=SmazDiakritiku(purchaseController.GetPurchaseByID("com.brarozo.ninja.continue").formattedPrice);
		string purID="com.brarozo.ninja.continueBig";
		purID="com.brarozo.ninja.continuebig2";
		inapp4.transform.FindChild("Text Inapp 4").GetComponent<Text>().text=SmazDiakritiku(purchaseController.GetPurchaseByID(purID).formattedPrice);

	}

	/// <summary>
	/// FormD splits accented letters into a base letter plus combining marks, and the loop drops
	/// those marks. For example "é" becomes "e" and "Kč" becomes "Kc". Null throws and an empty
	/// string is returned unchanged.
	/// </summary>
	public static String SmazDiakritiku(String text)
	{
		if(text==null)
		{
			throw new ArgumentNullException("text");
		}
		if(text.Length > 0)
		{
			text=text.Normalize(System.Text.NormalizationForm.FormD);
			char[] ret=new char[text.Length];
			int add=0;
			for(int i=0;i<text.Length;i++)
			{
				char c=text[i];
				if(System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c)!=System.Globalization.UnicodeCategory.NonSpacingMark)
				{
					ret[add++]=c;
				}
			}
			// FormC recombines anything left decomposed so the label gets composed characters.
			return new string(ret,0,add).Normalize(System.Text.NormalizationForm.FormC);
		}
		return text;
	}

	private void NactiNastaveni()
	{
		// Any stored value other than 1 counts as off.
		toggleMusic.isOn=PlayerPrefs.GetInt("musicToggle")==1;
		StartCoroutine(NastavHudbu());
				
		toggleBlood.isOn=PlayerPrefs.GetInt("bloodToggle")==1;
		NastavBlood();
		
		toggleEveryplay.isOn=PlayerPrefs.GetInt("everyplayToggle")==1;
	}

	public void MusicToggle()
	{
		PlayerPrefs.SetInt("musicToggle",toggleMusic.isOn?1:0);
		StartCoroutine(NastavHudbu());
	}

	IEnumerator NastavHudbu()
	{
		//kazdy level zacina verzi "_2" (nebo "_s2") FADE IN a hraje az do konce. Proto tato hudba nemusi hrat v ingame, protoze se tam vzdy zacne spoustet novy level.
		//popripade by se hudba museli pauznout/znovu spustit
		while(GameObject.Find("HUDBA")==null)
		{
			yield return new WaitForSeconds(0.1f);
		}
		GameObject hudba=GameObject.Find("HUDBA");

		if(PlayerPrefs.GetInt("musicToggle")==1)
		{
			hudba.GetComponent<AudioSource>().enabled=true;
			hudba.GetComponent<Hudba>().enabled=true;
		}
		else
		{
			hudba.GetComponent<AudioSource>().enabled=false;
			hudba.GetComponent<Hudba>().enabled=false;
		}
	}

	public void BloodToggle()
	{
		PlayerPrefs.SetInt("bloodToggle",toggleBlood.isOn?1:0);
		NastavBlood();
	}

	private void NastavBlood()
	{
		//nastaveni vetsiho mnozstvi particlu pri krveni
		bool bloodOn=PlayerPrefs.GetInt("bloodToggle")==1;
		foreach(ParticleSystem castice in krev)
		{
			if(bloodOn)
			{
				// With blood on, each listed system may hold 1000 particles instead of 100.
				castice.maxParticles=1000;
			}
			else
			{
				castice.maxParticles=100;
			}
		}
	}

	public void EveryplayToggle()
	{
		PlayerPrefs.SetInt("everyplayToggle",toggleEveryplay.isOn?1:0);
	}

	public void PressDown()
	{
		VideoRewardsController.Instance.PressDown();
	}

	public void PressUp()
	{
		VideoRewardsController.Instance.PressUp();
	}

	public void GetFree()
	{
		VideoRewardsController.Instance.getFree();
	}
}

//nahodny obrazek
public class NahodnySprite : MonoBehaviour
{
	public Sprite[] sprites;

	void Awake()
	{
		// The upper bound is exclusive for ints, so every sprite can be picked. An empty array
		// throws.
		GetComponent<SpriteRenderer>().sprite=sprites[UnityEngine.Random.Range(0,sprites.Length)];
	}
}
