// The build list of the game and the builders of its scenes. Each builder makes only what the
// scripts of that scene look up (names, tags, layers, components, inspector values), with blank
// placeholders for sprites and sounds.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Brarozo.InAppPurchase;
using B = Engine.Tlacitka;
using Smer = Strileni.SmerStrely;
using Typ = Strilna.TypStrely;

/// <summary>
/// Registers and builds every scene by code. Zaregistruj fills the layer table and adds the scenes
/// in build order, and each scene's builder creates that scene's objects from the helpers below.
/// The shared prefabs are made once by Prefaby, by whichever builder needs them first, and kept in
/// static fields. Level builders go through Uroven, which returns the Engine so that each level can
/// set its own options on it.
/// </summary>
public static class Sceny
{
	// Build indices: 0 Menu, 1 InitMenu, 2 Init, 3 PadlRekord, then these.
	public const int Baliky = 4, Peklo = 12, Bossove = 14, Konec = 19;

	/// <summary>
	/// Prefabs shared by all scene builders. Prefaby creates them, and a null ninja means they have
	/// not been made since the last Zaregistruj.
	/// </summary>
	static GameObject ninja, hvezdice, ostep, hvezdiceProps, ostepProps, odraziva, bublinka, krev, kousky;
	/// <summary>
	/// vychod always holds the exit made by the latest Uroven call, so that a level builder can
	/// attach things to it, as Level2 does with the door.
	/// </summary>
	static GameObject srdceAnim, srdceSede, srdceBarevne, ikonaHvezdice, ikonaOstep, vychod;

	/// <summary>Registers the build list and the layer table. Call after Simulation.Reset().</summary>
	public static void Zaregistruj()
	{
		// Layer numbers must agree with the go.layer assignments below: 8 is set in Zeme, 9 on the
		// moving platform of Level4 and 10 on the ninja.
		Simulation.Layers[8] = "Zeme";
		Simulation.Layers[9] = "Platforma";
		Simulation.Layers[10] = "Player";
		// Clearing ninja makes the next Prefaby call build the prefab set again, instead of
		// returning early on references from before this registration.
		ninja = null;
		// The level and boss builders are kept in arrays, so their position gives the scene name:
		// index 0 becomes "Level 1" and "Boss 1".
		Action[] levely = { Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8 };
		Simulation.AddScene("Menu", Menu);
		Simulation.AddScene("InitMenu", InitMenu);
		Simulation.AddScene("Init", Init);
		// PadlRekord and Konec need only a camera and one object carrying their script, so they
		// are built inline.
		Simulation.AddScene("PadlRekord", () => { Kamera(); O("PadlRekord").AddComponent<PadlRekord>(); });
		for (int i = 0; i < levely.Length; i++) Simulation.AddScene("Level " + (i + 1), levely[i]);
		Simulation.AddScene("Peklo 1", Peklo1);
		Simulation.AddScene("Peklo 2", Peklo2);
		Action[] bossove = { Boss1, Boss2, Boss3, Boss4, Boss5 };
		for (int i = 0; i < bossove.Length; i++) Simulation.AddScene("Boss " + (i + 1), bossove[i]);
		Simulation.AddScene("Konec", () => { Kamera(); O("KONEC").AddComponent<HraDohrana>(); });
	}

	// ---- helpers ----

	static GameObject O(string jmeno, float x = 0, float y = 0, Transform rodic = null, string tag = null)
	{
		// Parenting happens before the position is set, and with worldPositionStays false, so x
		// and y are always relative to the parent when one is given.
		GameObject go = new GameObject(jmeno);
		if (rodic != null) go.transform.SetParent(rodic, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null) go.tag = tag;
		return go;
	}

	static GameObject Ui(string jmeno, Transform rodic, bool aktivni = true)
	{
		// UI objects get a RectTransform when they are created, which Zivoty's casts of the heart
		// transforms rely on. An inactive object can still be built and filled; it just stays
		// hidden until a script activates it.
		GameObject go = new GameObject(jmeno, typeof(RectTransform));
		if (rodic != null) go.transform.SetParent(rodic, false);
		go.SetActive(aktivni);
		return go;
	}

	static Text Napis(string jmeno, Transform rodic, string text)
	{
		// The Text is added to an active UI object, so the label is visible unless its parent is
		// inactive.
		Text t = Ui(jmeno, rodic).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static GameObject Tlacitko(string jmeno, Transform rodic, bool aktivni = true)
	{
		// A button is a plain UI object with a Button component; Prikazy's screen command reports
		// it as a Selectable.
		GameObject go = Ui(jmeno, rodic, aktivni);
		go.AddComponent<Button>();
		return go;
	}

	/// <summary>A UI object named after a field of the script, put into that field.</summary>
	static GameObject P(Component skript, string pole, Transform rodic, bool aktivni = true, string text = "")
	{
		// pole must name a public instance field of the script's type, because the value is found
		// by reflection and written back by SetValue. The object takes the field's name, so names
		// that end in Panel or start with panel are what Prikazy reports as panels.
		FieldInfo f = skript.GetType().GetField(pole);
		GameObject go = Ui(pole, rodic, aktivni);
		object hodnota = go;
		// The stored value depends on the field type: a RectTransform field gets the object's
		// transform, a GameObject field gets the object itself, and any other type gets a new
		// component of exactly that type.
		if (f.FieldType == typeof(RectTransform)) hodnota = go.transform;
		else if (f.FieldType != typeof(GameObject)) hodnota = go.AddComponent(f.FieldType);
		// Only a Text component takes the text argument. Other component fields get a fresh
		// component with its defaults.
		if (hodnota is Text) ((Text)hodnota).text = text;
		f.SetValue(skript, hodnota);
		return go;
	}

	static BoxCollider2D Box(GameObject go, float w, float h, bool spoustec = false, float oy = 0)
	{
		BoxCollider2D b = go.AddComponent<BoxCollider2D>();
		// The box is centred on the object horizontally; only a vertical offset oy is supported,
		// as used for the ninja's upper collider.
		b.size = new Vector2(w, h);
		b.offset = new Vector2(0, oy);
		b.isTrigger = spoustec;
		return b;
	}

	static CircleCollider2D Kruh(GameObject go, float r, bool spoustec = false, float ox = 0, float oy = 0)
	{
		// Unlike Box, the circle takes both an x and a y offset, which Strela uses to place
		// several circles side by side.
		CircleCollider2D c = go.AddComponent<CircleCollider2D>();
		c.radius = r;
		c.offset = new Vector2(ox, oy);
		c.isTrigger = spoustec;
		return c;
	}

	static Rigidbody2D Telo(GameObject go, bool kinematicke, float gravitace = 1)
	{
		// Kinematic bodies are moved by scripts rather than by forces, while gravitace scales
		// gravity for the non-kinematic ones.
		Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
		rb.isKinematic = kinematicke;
		rb.gravityScale = gravitace;
		return rb;
	}

	static GameObject Kus(string jmeno, float x, float y)
	{
		// Every visible piece of scenery gets a SpriteRenderer with no sprite assigned.
		GameObject go = O(jmeno, x, y);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	/// <summary>A solid box on layer Zeme, the ground the ninja's probe looks for.</summary>
	static GameObject Zeme(string jmeno, float x, float y, float w, float h)
	{
		// The box is solid and sits on layer 8. A box w wide and h high centred at (x, y) spans x
		// ± w/2 and y ± h/2.
		GameObject go = Kus(jmeno, x, y);
		go.layer = 8;
		Box(go, w, h);
		return go;
	}

	static GameObject Zabij(string jmeno, float x, float y, float w, float h)
	{
		// The collider is a trigger, so the ninja passes into it and ZabijNaDotek handles the
		// touch; the spikes are not ground.
		GameObject go = Kus(jmeno, x, y);
		Box(go, w, h, true);
		go.AddComponent<ZabijNaDotek>();
		return go;
	}

	/// <summary>
	/// Clips and sprites are built from a name only, so each one carries no data beyond that name.
	/// </summary>
	static AudioClip Zvuk(string jmeno) { return new AudioClip(jmeno); }
	static Sprite Obr(string jmeno) { return new Sprite(jmeno); }

	static GUISchovejKdyz Schovej(GameObject go, string priznak, GUISchovejKdyz.AutoProvadeni kdy, params GameObject[] zobraz)
	{
		// zobraz lists the objects the component is given to show, such as Store Links for the
		// Rate button in Menu.
		GUISchovejKdyz s = go.AddComponent<GUISchovejKdyz>();
		s.autoProvadeni = kdy;
		s.zobrazGameObject = zobraz;
		// priznak must name a public bool field of GUISchovejKdyz; that one field is set to true
		// by reflection, and that field selects the condition the component checks.
		typeof(GUISchovejKdyz).GetField(priznak).SetValue(s, true);
		return s;
	}

	static GameObject Trvaly(string jmeno)
	{
		// Objects with DontDestroy are the ones InitMenu builds, such as the music and the
		// purchase controller.
		GameObject go = O(jmeno);
		go.AddComponent<DontDestroy>();
		return go;
	}

	static void Kamera()
	{
		// The tag MainCamera marks this as the scene's main camera.
		GameObject k = O("Main Camera", 0, 0, null, "MainCamera");
		k.AddComponent<Camera>();
		k.AddComponent<CameraSize>();
	}

	// ---- prefabs (assets: made once, by the first builder that needs them) ----

	static GameObject Prefab(GameObject go) { return Simulation.AsPrefab(go); }

	static GameObject Strela(string jmeno, string tag, bool hracova, float r, params float[] offsety)
	{
		// A projectile gets one trigger circle of radius r for each offset. For example, Ostep has
		// offsets -0.05 and 0.05, so it gets two 0.03 circles 0.1 apart, while Hvezdice gets a
		// single circle at the centre.
		GameObject go = Kus(jmeno, 0, 0);
		go.tag = tag;
		foreach (float ox in offsety) Kruh(go, r, true, ox);
		Telo(go, true);
		LetStrely l = go.AddComponent<LetStrely>();
		// Player projectiles fly right at 3 and carry AchZabit; hostile ones fly left at 1.5 and
		// kill the player on touch through ZabijNaDotek.
		l.rychlostStrely = hracova ? 3 : 1.5f;
		l.smerStrely = hracova ? Smer.Doprava : Smer.Doleva;
		if (hracova) go.AddComponent<AchZabit>();
		else go.AddComponent<ZabijNaDotek>();
		return Prefab(go);
	}

	static void Prefaby()
	{
		// Prefaby is called by Menu, Init and every level, and this check makes all calls after
		// the first return at once.
		if (ninja != null) return;
		hvezdice = Strela("Hvezdice", "Hvezdice", true, 0.03f, 0);
		ostep = Strela("Ostep", "Ostep", true, 0.03f, -0.05f, 0.05f);
		// The Props variants are the hostile projectiles; NinjaSystem gets these, while the
		// ninja's Ovladani gets the player variants.
		hvezdiceProps = Strela("HvezdiceProps", "HvezdiceProps", false, 0.02f, 0);
		ostepProps = Strela("OstepProps", "OstepProps", false, 0.02f, -0.05f, 0.05f);

		odraziva = Kus("HvezdiceOdraziva", 0, 0);
		// The bouncing star is dynamic but has zero gravity, so it keeps flying and can rebound.
		// Its solid 0.04 circle with bounciness 1 does the bouncing, and the larger 0.05 trigger
		// circle lets ZabijNaDotek react before the solid circle touches.
		Telo(odraziva, false, 0);
		Kruh(odraziva, 0.04f).sharedMaterial = new PhysicsMaterial2D("odrazivy") { bounciness = 1 };
		Kruh(odraziva, 0.05f, true);
		odraziva.AddComponent<LetStrelyOdrazive>().rychlostStrely = 1;
		odraziva.AddComponent<ZabijNaDotek>();
		Prefab(odraziva);

		bublinka = Kus("Bublinka", 0, 0);
		Bublinka bu = bublinka.AddComponent<Bublinka>();
		// The three bubble sprites and the two death sprites are blank placeholders named after
		// what each one shows.
		bu.bublinkaSprite = new[] { Obr("bublinka zniceni"), Obr("bublinka smrt enemy"), Obr("bublinka vystrel") };
		bu.bublinkaSpriteSmrt = new[] { Obr("bublinka smrt 1"), Obr("bublinka smrt 2") };
		Prefab(bublinka);

		krev = O("Krev Splash");
		krev.AddComponent<ParticleSystem>();
		krev.AddComponent<Renderer>();
		krev.AddComponent<SortCastice>();
		Prefab(krev);

		kousky = O("Ninja Kousky");
		// Each of the three pieces is a child of Ninja Kousky with its own dynamic body and
		// trigger box, so the pieces fall apart separately once an instance is made.
		foreach (string k in new[] { "hlava", "telo", "noha" })
		{
			GameObject kus = Kus(k, 0, 0);
			kus.transform.SetParent(kousky.transform, false);
			Box(kus, 0.04f, 0.04f, true);
			Telo(kus, false);
			kus.AddComponent<NinjaKousek>();
		}
		Prefab(kousky);

		ninja = O("Ninja", 0, 0, null, "Player");
		ninja.layer = 10;
		// The ninja is a dynamic body with fixedAngle set, so collisions move it without rotating
		// it.
		Telo(ninja, false).fixedAngle = true;
		ninja.AddComponent<SpriteRenderer>();
		ninja.AddComponent<Animator>();
		Ovladani ov = ninja.AddComponent<Ovladani>();
		// The upper box is shifted up by 0.05 and the lower circle down by 0.05, so together they
		// cover the whole body. Ovladani keeps both colliders in fields.
		ov.vrchniKolider = Box(ninja, 0.08f, 0.1f, false, 0.05f);
		ov.spodniKolider = Kruh(ninja, 0.05f, false, 0, -0.05f);
		ov.audioSkok = Zvuk("skok");
		ov.audioDoubleSkok = Zvuk("dvojity skok");
		ov.audioSmrt = new[] { Zvuk("smrt 1"), Zvuk("smrt 2") };
		ov.audioSmrtHudba = Zvuk("smrt hudba");
		ov.audioVystrel = new[] { Zvuk("vystrel") };
		ov.hvezdice = hvezdice.transform;
		ov.ostep = ostep.transform;
		ov.smrtMaterial = new PhysicsMaterial2D("smrt") { bounciness = 0.3f };
		ov.krevSplash = krev;
		ov.dieKousky = kousky;
		// naPlatforme starts as an empty array rather than null.
		ov.naPlatforme = new Collider2D[0];
		ninja.AddComponent<AchZabit>();
		Prefab(ninja);

		// The heart and ammo icons are UI objects with no parent. Once they are prefabs, Zivoty
		// and GUIpocetStrel receive their transforms.
		srdceAnim = Ui("srdceAnimovane", null);
		srdceAnim.AddComponent<Image>();
		srdceAnim.AddComponent<Animator>();
		srdceSede = Ui("srdceSede", null);
		srdceSede.AddComponent<Image>();
		srdceBarevne = Ui("srdceBarevne", null);
		srdceBarevne.AddComponent<Image>();
		ikonaHvezdice = Ui("ikonaHvezdice", null);
		ikonaHvezdice.AddComponent<Image>();
		ikonaOstep = Ui("ikonaOstep", null);
		ikonaOstep.AddComponent<Image>();
		foreach (GameObject go in new[] { srdceAnim, srdceSede, srdceBarevne, ikonaHvezdice, ikonaOstep }) Prefab(go);
	}

	// ---- Menu, InitMenu, Init ----

	static void Menu()
	{
		Prefaby();
		Kamera();
		O("EventSystem").AddComponent<EventSystem>();
		GameObject ach = O("ACHIEVMENTY");
		ach.AddComponent<AudioSource>();
		ach.AddComponent<AchievmentyZasobnik>().hlasAchievmentu = new AudioClip[0];

		GameObject canvas = Ui("Canvas Menu", null);
		MenuSystem m = canvas.AddComponent<MenuSystem>();
		Transform c = canvas.transform;
		m.krev = new[] { krev.GetComponent<ParticleSystem>() };
		P(m, "podkladGrafika", c, false);
		Transform h = P(m, "panelHlavni", c, false).transform;
		Transform q = P(m, "panelQuit", c, false).transform;
		Napis("Quit Text", q, "REALLY QUIT?");
		// The quit button hides on iPhone, and its check happens in Awake.
		Schovej(Tlacitko("Button Quit", q), "jeToIphone", GUISchovejKdyz.AutoProvadeni.Awake);
		Napis("Free Coin Text", P(m, "panelFreeCoin", c, false).transform, "FREE COIN!");
		Napis("Shop Ads Text", P(m, "panelShopAds", c, false).transform, "NO MORE ADS?");

		P(m, "infoBublinkaOptions", h).AddComponent<GUIzobrazPopisekJednou>().jmenoPlayerPrefs = "nastaveniZobrazeno";
		P(m, "labelHighscore", h);
		P(m, "labelCoiny", h);
		P(m, "wallText", h);
		GameObject zdarma = P(m, "vc_freeButton", h);
		zdarma.AddComponent<Button>();
		Schovej(zdarma, "deaktivujKdyzNeniInternet", GUISchovejKdyz.AutoProvadeni.Awake);
		P(m, "vc_TimeLabel", h);
		// Menu and InitMenu each check whether the other's singleton already exists. Whichever of
		// the two scenes is built second connects VideoRewardsController.freeButton to the menu
		// button.
		if (VideoRewardsController.Instance) VideoRewardsController.Instance.freeButton = m.vc_freeButton;
		for (int i = 1; i <= 5; i++)
		{
			GameObject b = P(m, "inapp" + i, h);
			b.AddComponent<Button>();
			Napis("Text Inapp " + i, b.transform, "...");
		}
		// These names are the targets of Prikazy's toggle command: "toggle Music" finds the
		// toggleMusic object and calls MenuSystem.MusicToggle.
		foreach (string t in new[] { "toggleMusic", "toggleBlood", "toggleEveryplay" }) P(m, t, h);

		// what GUISchovejKdyz hides or shows in the menu
		GameObject odkazy = Ui("Store Links", h, false);
		Tlacitko("Button iOS", odkazy.transform);
		Tlacitko("Button Android", odkazy.transform);
		Schovej(Tlacitko("Button Rate", h), "jeToWebPlayer", GUISchovejKdyz.AutoProvadeni.Awake, odkazy);
		Schovej(Tlacitko("Button Leaderboard", h), "jeToIphone", GUISchovejKdyz.AutoProvadeni.Awake);
		Schovej(Tlacitko("Button Achievements", h), "jeToIphone", GUISchovejKdyz.AutoProvadeni.Start);
		Schovej(Tlacitko("Button Restore", h), "jeToAndroid", GUISchovejKdyz.AutoProvadeni.Start);
		Schovej(Tlacitko("Button Wall", h), "neniInternet", GUISchovejKdyz.AutoProvadeni.Start);
		Schovej(Napis("Gamepad Hint", h, "PRESS A TO PLAY").gameObject, "nemamGamepad", GUISchovejKdyz.AutoProvadeni.Awake);
		// Each badge hides when a stored value is zero. The encrypted flag and the variable name
		// tell the component which stored value to read, and Highscore Star reads its value as a
		// float.
		GUISchovejKdyz s = Schovej(Ui("Coin Badge", h), "schovejKdyzJeNula", GUISchovejKdyz.AutoProvadeni.Start);
		s.encryptedPlayerPrefs = true;
		s.schovejKdyzJeNulaPromenna = "refillSrdce";
		s = Schovej(Ui("Highscore Star", h), "schovejKdyzJeNula", GUISchovejKdyz.AutoProvadeni.Start);
		s.encryptedPlayerPrefs = true;
		s.typPromenne = GUISchovejKdyz.TypPromenne.Float;
		s.schovejKdyzJeNulaPromenna = "highscore";
		Schovej(Ui("Everyplay Icon", h), "schovejKdyzNeniJedna", GUISchovejKdyz.AutoProvadeni.Start).schovejKdyzNeniJednaPromenna = "everyplayToggle";
		s = Schovej(Napis("Ads Hint", h, "REMOVE ADS").gameObject, "schovejKdyzJeJedna", GUISchovejKdyz.AutoProvadeni.Start);
		s.encryptedPlayerPrefs = true;
		s.schovejKdyzJeJednaPromenna = "inAPP_removeAds";
	}

	static void InitMenu()
	{
		GameObject hudba = Trvaly("HUDBA");
		hudba.AddComponent<AudioSource>();
		hudba.AddComponent<Hudba>().skladby = new[] { Zvuk("hudba menu"), Zvuk("hudba hra"), Zvuk("hudba rekord") };
		Trvaly("GOOGLEPLAY").AddComponent<GPlay_moje>();
		PurchaseController obchod = Trvaly("BrarozoInAppPurchaseController").AddComponent<PurchaseController>();
		// The entries come in pairs of a product suffix and a price string, and the loop steps by
		// 2, so five items are added and each id is a fixed prefix plus the first string of its
		// pair.
		string[] ceny = { "4hearts", "29,00 Kč", "5hearts", "59,00 Kč", "noads", "49,00 Kč", "continue", "25,00 Kč", "continuebig2", "99,00 Kč" };
		for (int i = 0; i < ceny.Length; i += 2) obchod.purchaseItems.Add(new PurchaseItem("com.brarozo.ninja." + ceny[i], ceny[i + 1]));
		Trvaly("KonfigurujJoysticky").AddComponent<KonfigurujJoysticky>();
		Trvaly("Screenshoty").AddComponent<Screenshoty>();
		Trvaly("Notifications").AddComponent<Notifications>();
		Trvaly("FyberUnity").AddComponent<FyberUnity>();
		VideoRewardsController video = Trvaly("VideoRewardsController").AddComponent<VideoRewardsController>();
		if (MenuSystem.Instance) video.freeButton = MenuSystem.Instance.vc_freeButton;
		Trvaly("GAController").AddComponent<GAController>();
	}

	static void Zivoty(GameObject go)
	{
		GUIzivoty z = go.AddComponent<GUIzivoty>();
		// The casts succeed because Ui made the heart prefabs with a RectTransform.
		z.srdceAnimovane = (RectTransform)srdceAnim.transform;
		z.srdceSede = (RectTransform)srdceSede.transform;
		z.srdceBarevne = (RectTransform)srdceBarevne.transform;
	}

	static void Init()
	{
		Prefaby();
		GameObject sys = O("NINJA SYSTEM", 0, 0, null, "NinjaSystem");
		NinjaSystem ns = sys.AddComponent<NinjaSystem>();
		sys.AddComponent<ControlConnect>();
		sys.AddComponent<AchObecne>();
		AchievmentyZasobnik ach = sys.AddComponent<AchievmentyZasobnik>();
		sys.AddComponent<AudioSource>();
		sys.AddComponent<DontDestroy>();
		// The fields balik1StartIndex to balik8StartIndex get Baliky + i - 1; for example, balik3
		// gets 4 + 3 - 1 = 6, the index of "Level 3".
		for (int i = 1; i <= 8; i++) typeof(NinjaSystem).GetField("balik" + i + "StartIndex").SetValue(ns, Baliky + i - 1);
		ns.pekloStartIndex = Peklo;
		ns.bossStartIndex = Bossove;
		ns.Ninja = ninja.transform;
		// NinjaSystem gets the hostile projectile prefabs, not the ones the ninja throws.
		ns.Hvezdice = hvezdiceProps.transform;
		ns.Ostep = ostepProps.transform;
		ns.HvezdiceOdraziva = odraziva.transform;
		ns.Bublinka = bublinka.transform;

		GameObject canvas = Ui("Canvas Ingame", null);
		// The in-game canvas carries DontDestroy, as does NINJA SYSTEM, and NinjaSystem keeps the
		// canvas as uiRoot.
		canvas.AddComponent<DontDestroy>();
		canvas.AddComponent<GUIZmenVybrane>();
		ns.uiRoot = canvas;
		Transform c = canvas.transform;

		Transform hra = P(ns, "inGamePanel", c).transform;
		P(ns, "scoreIngameLabel", hra);
		P(ns, "progresScoreNaLevel", hra);
		P(ns, "levelLabel", hra);
		P(ns, "labelOdpocet", hra);
		P(ns, "dabelPostavicka", hra, false);
		P(ns, "autorunIkona", hra, false);
		// The boss progress object is a child of progresBossPanel, which starts hidden, so it
		// shows only together with that panel.
		P(ns, "progresBoss", P(ns, "progresBossPanel", hra, false).transform);
		foreach (string b in "buttonSmerLevy buttonSmerPravy buttonSkok buttonSkokDvojity buttonDrep buttonHvezdice buttonOstep buttonChytit buttonGravitace ikonkaX ikonkaA".Split(' '))
			P(ns, b, hra).AddComponent<Button>();
		// buttonGravitace has just been filled by P, so it must be a GameObject field of
		// NinjaSystem for AddComponent to be called on it.
		ns.guiGravitace = ns.buttonGravitace.AddComponent<GUIGravitace>();
		foreach (string b in "placeholder1 placeholder2 placeholder3 placeholder4 placeholder5 placeholder6X placeholder7A".Split(' '))
			P(ns, b, hra);
		// The ammo indicator receives the two icon prefabs made in Prefaby.
		GUIpocetStrel strely = P(ns, "ukazateleStrely", hra).AddComponent<GUIpocetStrel>();
		strely.hvezdice = ikonaHvezdice.transform;
		strely.ostep = ikonaOstep.transform;
		Schovej(Tlacitko("Button Pauza", hra), "mamGamepad", GUISchovejKdyz.AutoProvadeni.Awake);

		Transform die = P(ns, "diePanel", c, false).transform;
		P(ns, "scoreDieLabel", die);
		// The die and pause panels each get their own hearts display, both linked to the same
		// heart prefabs.
		Zivoty(P(ns, "ukazateleZivotyDie", die));

		Transform konec = P(ns, "gameoverPanel", c, false).transform;
		P(ns, "scoreGameoverLabel", konec);
		P(ns, "highscoreGameoverLabel2", konec);
		P(ns, "highscoreLabel", konec);
		P(ns, "shareText", konec);
		P(ns, "shareVideoCollider", konec);
		// Each panel's ActiveButtonPanel object also gets a Button, so Prikazy's screen command
		// lists it as a button.
		P(ns, "ActiveButtonPanelGameOver", konec).AddComponent<Button>();
		Schovej(Tlacitko("Button Share", konec), "jeToWebPlayer", GUISchovejKdyz.AutoProvadeni.Awake);

		// The tutorial cards are not under tutorialPanel: Engine.Start hides that panel again at once.
		P(ns, "tutorialPanel", c, false);
		// All five tutorial cards are direct children of the canvas and start inactive.
		foreach (string t in "tutorialSkokDvojityPanel tutorialHvezdaPanel tutorialChytaniPanel tutorialOstepPanel tutorialGravitacePanel".Split(' '))
			P(ns, t, c, false);

		Napis("Dohrano Text", P(ns, "dohranoPanel", c, false).transform, "YOU ARE A TRUE NINJA");

		Transform pauza = P(ns, "pausePanel", c, false).transform;
		P(ns, "scorePauseLabel", pauza);
		P(ns, "ActiveButtonPanelPause", pauza).AddComponent<Button>();
		Zivoty(P(ns, "ukazateleZivotyPauza", pauza));
		Schovej(Napis("Gamepad Hint", pauza, "B TO RESUME").gameObject, "nemamGamepad", GUISchovejKdyz.AutoProvadeni.Awake);

		Transform coin = P(ns, "insertCoinPanel", c, false).transform;
		P(ns, "odpocetLabel", coin);
		Transform obsah = P(ns, "contentReposition", coin).transform;
		P(ns, "scoreOdpocetLabel", obsah);
		P(ns, "scoreBonusOdpocetLabel", obsah);
		P(ns, "labelPocetCoinu", obsah);
		P(ns, "highscoreGameoverLabel", obsah);
		P(ns, "ActiveButtonPanelInsertcoin", obsah).AddComponent<Button>();

		Napis("Do Pekla Text", P(ns, "doPeklaPanel", c, false).transform, "GO TO HELL!");

		Transform kom = P(ns, "leaveCommentPanel", c, false).transform;
		P(ns, "labelNick", kom, true, "PLAYER");
		P(ns, "labelMessage", kom, true, "LEGENDARY MESSAGE GOES HERE");
		// The send label is parented under the sendButton object, which P creates first as the
		// inner call. The Button is added on the next line, once the field holds that object.
		P(ns, "labelSendButton", P(ns, "sendButton", kom).transform, true, "SEND");
		ns.sendButton.AddComponent<Button>();
		P(ns, "ActiveButtonPanelComment", kom).AddComponent<Button>();
		P(ns, "ActiveButtonPanelCommentAfterSend", kom).AddComponent<Button>();
		Schovej(Napis("Keyboard Hint", kom, "TYPE ON THE KEYBOARD").gameObject, "jeToAndroidTV", GUISchovejKdyz.AutoProvadeni.Start);

		Napis("Loading Text", P(ns, "loadingPanel", c, false).transform, "LOADING");

		// P works with any component. Here it fills AchievmentyZasobnik's fields, with the text
		// placed inside the achievement panel.
		P(ach, "textAchievment", P(ach, "achievmentPanelAnimator", c).transform);
		ach.zvukAchievmentu = Zvuk("achievment");
		ach.hlasAchievmentu = new AudioClip[0];

		// AddComponent returns the EventSystem, and its gameObject leads back to the same object,
		// which then gets DontDestroy.
		O("EventSystem Ingame").AddComponent<EventSystem>().gameObject.AddComponent<DontDestroy>();
		Trvaly("ZOBRAZ OBJEKT INGAME");

		// Init spawns a ninja too, so AchObecne has an Engine and a player before the first level.
		Engine e = O("Engine", 0, 0, null, "Engine").AddComponent<Engine>();
		// Init's Engine has all five control slots empty and no keys.
		e.prvniTlacitko = e.druheTlacitko = e.tretiTlacitko = e.ctvrteTlacitko = e.pateTlacitko = B.Nic;
		e.klice = new GameObject[0];
		// Unlike a level's Respawn at y 0.12, this one sits at the origin.
		O("Respawn", 0, 0, null, "Respawn");
	}

	// ---- levels ----

	/// <summary>A level: camera, Engine with the five slots, Respawn at (0, 0.12), ground with its
	/// top at y 0 (a pit from x 1 to 1.6 if asked), a wall at each end and the exit at x cil
	/// (the wall beyond it stops the ninja inside the exit).</summary>
	static Engine Uroven(float cil, bool jama, params B[] sloty)
	{
		Prefaby();
		Kamera();
		Engine e = O("Engine", 0, 0, null, "Engine").AddComponent<Engine>();
		B[] s = new B[5];
		// The slots are padded to five with B.Nic; any given beyond the fifth are ignored.
		for (int i = 0; i < 5; i++) s[i] = i < sloty.Length ? sloty[i] : B.Nic;
		e.prvniTlacitko = s[0];
		e.druheTlacitko = s[1];
		e.tretiTlacitko = s[2];
		e.ctvrteTlacitko = s[3];
		e.pateTlacitko = s[4];
		e.klice = new GameObject[0];
		O("Respawn", 0, 0.12f, null, "Respawn");

		// The level spans at least -1.6 to 1.6 and reaches 0.15 past the exit. For cil 2.5, od is
		// min(-1.6, 2.35) = -1.6 and po is max(1.6, 2.65) = 2.65; for cil -2.5, od is -2.65 and po
		// is 1.6.
		float od = Math.Min(-1.6f, cil - 0.15f), po = Math.Max(1.6f, cil + 0.15f);
		if (jama)
		{
			// With a pit, the ground is split into one piece from od to 1 (centre (od + 1) / 2,
			// width 1 - od) and another from 1.6 to po. For cil 3, the pieces span -1.6 to 1 and
			// 1.6 to 3.15.
			Zeme("Zeme", (od + 1) / 2, -0.5f, 1 - od, 1);
			Zeme("Zeme", (po + 1.6f) / 2, -0.5f, po - 1.6f, 1);
		}
		else Zeme("Zeme", (od + po) / 2, -0.5f, po - od, 1);
		// The walls are 0.2 wide, so their inner faces lie at od and po. For cil 2.5 the exit box
		// spans 2.3 to 2.7 and the wall face at 2.65 falls inside it.
		Zeme("Zed", od - 0.1f, 1, 0.2f, 2);
		Zeme("Zed", po + 0.1f, 1, 0.2f, 2);

		vychod = Kus("dalsi level", cil, 0.25f);
		vychod.tag = "DalsiLevel";
		Box(vychod, 0.4f, 0.5f, true);
		// The exit is a trigger tagged DalsiLevel. Its hell texture is a blank sprite like all the
		// others.
		vychod.AddComponent<DalsiLevel>().pekelnaTextura = Obr("pekelny vychod");
		return e;
	}

	/// <summary>
	/// This overload is for a level without a pit.
	/// </summary>
	static Engine Uroven(float cil, params B[] sloty) { return Uroven(cil, false, sloty); }

	static Spoustec Spinac(float x)
	{
		GameObject go = Kus("Spoustec", x, 0.25f);
		// A switch is a trigger 0.5 high resting on the ground, because its centre at 0.25 puts
		// its bottom at y 0.
		Box(go, 0.2f, 0.5f, true);
		return go.AddComponent<Spoustec>();
	}

	static PosunVeci Posun(GameObject go, float x, float y, float rychlost)
	{
		PosunVeci p = go.AddComponent<PosunVeci>();
		p.cilovaPozice = new Vector2(x, y);
		p.rychlostPosunu = rychlost;
		return p;
	}

	/// <summary>
	/// Every shooter fires to the left. prvni and interval are stored as given, in the same units
	/// as the level comments' seconds.
	/// </summary>
	static void Strelec(float x, float y, Typ typ, float rychlost, float prvni, float interval)
	{
		Strilna s = Kus("Strilna", x, y).AddComponent<Strilna>();
		s.typStrely = typ;
		s.smerStrely = Smer.Doleva;
		s.rychlostStrely = rychlost;
		s.prvniVystrel = prvni;
		s.jakCastoStrili = interval;
	}

	static void Nepritel(float x)
	{
		GameObject go = Kus("Enemy", x, 0.15f);
		go.tag = "Enemy";
		// The enemy is a trigger tagged Enemy that stands on the ground, its 0.2 height centred at
		// 0.15.
		Box(go, 0.1f, 0.2f, true);
		go.AddComponent<Enemy>();
	}

	// Walk right to the exit. Spikes on the left with a ninja's remains, a safe-spot marker,
	// decorations.
	static void Level1()
	{
		Uroven(2.5f, B.SmerLevy, B.SmerPravy, B.Skok);
		Zabij("Bodaky", -1.2f, 0.05f, 0.2f, 0.1f);
		// This places a copy of the remains prefab on the left, near the spikes.
		UnityEngine.Object.Instantiate(kousky, new Vector3(-1.4f, 0.3f, 0), Quaternion.identity);
		MistoZachrany m = Kus("Misto Zachrany", 1.2f, 0.3f).AddComponent<MistoZachrany>();
		m.zobraziSe = 1;
		m.zmizi = 3;
		Kus("Dekorace", 0.5f, 1).AddComponent<NahodnySprite>().sprites = new[] { Obr("strom"), Obr("ker"), Obr("kamen") };
		GameObject napis = O("Napis", 0, 0.6f);
		napis.AddComponent<Renderer>();
		napis.AddComponent<SortText>();
	}

	// Two keys on the way; the door opens 3 s after the ninja reaches it with both.
	static void Level2()
	{
		Engine e = Uroven(3.5f, B.SmerPravy, B.Skok);
		// The key array is replaced with two slots and filled in the loop. Their keys sit at x 1
		// and x 2, both before the exit at 3.5.
		e.klice = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject k = Kus("Klic", 1 + i, 0.12f);
			Kruh(k, 0.05f, true);
			k.AddComponent<Klic>().audioKlic = Zvuk("klic");
			e.klice[i] = k;
		}
		GameObject dvere = Kus("Dvere", 0, 0);
		// The door is a child of the exit with no offset and the same 0.4 by 0.5 trigger, so it
		// covers the exit exactly.
		dvere.transform.SetParent(vychod.transform, false);
		Box(dvere, 0.4f, 0.5f, true);
		dvere.AddComponent<DalsiLevelDvere>().audioDvere = Zvuk("dvere");
		Kus("Kolo", 1.5f, 1.2f).AddComponent<Rotacka>().rychlostOtaceni = 90;
	}

	// Double jump over the spikes at x 1.5; the switch at 0.5 drops the hammer behind the ninja.
	static void Level3()
	{
		Uroven(2.5f, B.Nic, B.SmerPravy, B.SkokDvojity);
		Zabij("Bodaky", 1.5f, 0.05f, 0.2f, 0.1f);
		Spoustec s = Spinac(0.5f);
		GameObject k = Kus("Kladivo", 0.3f, 1.2f);
		Telo(k, true);
		// The hammer has a solid 0.15 box and a trigger 0.17 box, so the kill trigger reaches 0.01
		// past the solid collider on each side.
		Box(k, 0.15f, 0.15f);
		Box(k, 0.17f, 0.17f, true);
		k.AddComponent<ZabijNaDotek>();
		k.AddComponent<Kladivo>().spoustec = s;
	}

	// A moving platform (ridden) over the pit; the switch raises the gate at 2.2.
	static void Level4()
	{
		Uroven(3, true, B.SmerPravy, B.Skok);
		Spoustec s = Spinac(0.3f);
		// The gate is ground from y 0 to 1 at x 2.2. Its move targets y 1.3, one pass only, and
		// the PosunVeci starts disabled; Kladivo and SpoustecPosunuVeci are each given the switch.
		GameObject brana = Zeme("Brana", 2.2f, 0.5f, 0.2f, 1);
		PosunVeci p = Posun(brana, 2.2f, 1.3f, 2);
		p.pocetPosunu = 1;
		p.enabled = false;
		brana.AddComponent<SpoustecPosunuVeci>().spoustec = s;
		// The platform is on layer 9 and sits in the pit from 1 to 1.6: 0.7 wide centred at 1.25,
		// it spans 0.9 to 1.6, with its top at y 0. It moves toward x 1.35.
		GameObject plosina = Kus("Plosina", 1.25f, -0.05f);
		plosina.layer = 9;
		Box(plosina, 0.7f, 0.1f);
		Telo(plosina, true);
		plosina.AddComponent<ParentniNinju>();
		Posun(plosina, 1.35f, -0.05f, 0.5f);
	}

	// A falling platform over the pit (death below) and a rope to hang on.
	static void Level5()
	{
		Uroven(3.2f, true, B.SmerPravy, B.Skok, B.Chytit);
		// The falling floor is ground 0.58 wide at x 1.3, spanning 1.01 to 1.59 inside the pit.
		// The kill box at y -2 catches a fall.
		GameObject p = Zeme("Propadliste", 1.3f, -0.05f, 0.58f, 0.1f);
		Telo(p, true);
		p.AddComponent<Propadliste>().casDrzeni = 1;
		Zabij("Propast", 1.3f, -2, 1, 0.2f);
		GameObject lano = Kus("Lano", 2.4f, 0.5f);
		Box(lano, 0.1f, 1, true);
		lano.AddComponent<Animator>();
		lano.AddComponent<Lano>().rychlostLana = 1;
	}

	// A star breaks the crate, and with it gone the barrier at 1.8 hides.
	static void Level6()
	{
		// Because Uroven returns the Engine, the shot count is set directly on the result.
		Uroven(3, B.SmerPravy, B.Skok, B.Hvezdice).pocetStrel = 2;
		GameObject bedna = Kus("Bedna", 1.2f, 0.1f);
		Box(bedna, 0.15f, 0.15f, true);
		Telo(bedna, true);
		ZnicitelnaVec vec = bedna.AddComponent<ZnicitelnaVec>();
		// The barrier lists the crate's ZnicitelnaVec as the destructible object it reacts to.
		Zeme("Prekazka", 1.8f, 0.5f, 0.2f, 1).AddComponent<ReagujPoZniceni>().znicitelnaVec = new[] { vec };
	}

	// A spear thrown in a jump sticks in the catcher above the way and stays there as ground;
	// higher up, a saw is slowed down.
	static void Level7()
	{
		Uroven(3, B.SmerPravy, B.Skok, B.Ostep).pocetStrel = 1;
		GameObject chytac = O("Chytac Ostepu", 1.5f, 0.35f);
		Box(chytac, 0.1f, 0.3f, true);
		chytac.AddComponent<ChytacOstepu>();
		// The saw moves at y 1.5 from x 0 toward x 3 and crosses the slowing trigger at x 1.5.
		GameObject pila = Zabij("Pila", 0, 1.5f, 0.2f, 0.2f);
		Telo(pila, true);
		Posun(pila, 3, 1.5f, 0.3f);
		pila.AddComponent<Rotacka>().rychlostOtaceni = 360;
		GameObject zpomalovac = O("Zpomalovac Posunu", 1.5f, 1.5f);
		Box(zpomalovac, 0.3f, 0.3f, true);
		zpomalovac.AddComponent<ZpomalovacPosunuVeci>();
	}

	// Forced countdown, exit on the left (mirrored), a ceiling at 0.6 for the gravity flip.
	static void Level8()
	{
		Engine e = Uroven(-2.5f, B.SmerLevy, B.Gravitace);
		e.vynutOdpocet = true;
		e.dalsiLevelVlevo = true;
		// The ceiling spans x -2.75 to 1.75, and its bottom face sits at y 1.1 - 0.5 = 0.6.
		Zeme("Strop", -0.5f, 1.1f, 4.5f, 1);
	}

	// Hell: the exit gives a life back; a heart to pick up.
	static void Peklo1()
	{
		Uroven(2.5f, B.SmerPravy, B.Skok).pekelnyLevel = true;
		GameObject srdce = Kus("Srdce", 1.2f, 0.15f);
		Kruh(srdce, 0.05f, true);
		srdce.AddComponent<SrdcePeklo>().audioSrdce = Zvuk("srdce");
	}

	// Hell without the devil: stars at head height, crouch under them.
	static void Peklo2()
	{
		Engine e = Uroven(2.5f, B.SmerPravy, B.Drep);
		e.pekelnyLevel = true;
		e.zakazDabla = true;
		// The shooter stands at x 3.3, beyond the right wall at 2.75, and fires to the left at y
		// 0.17.
		Strelec(3.3f, 0.17f, Typ.Hvezdice, 1.5f, 1, 2);
	}

	static Engine BossLevel(float cil, params B[] sloty)
	{
		Engine e = Uroven(cil, sloty);
		// The boss is placed 0.5 before the exit and one unit up.
		Kus("Boss", cil - 0.5f, 1).AddComponent<Boss>();
		return e;
	}

	static void Boss1()
	{
		BossLevel(3, B.SmerLevy, B.SmerPravy, B.Skok, B.Hvezdice).pocetStrel = 3;
		Nepritel(1.5f);
	}

	// Spears at head height (crouch), slowed down in the middle.
	static void Boss2()
	{
		BossLevel(2.5f, B.SmerPravy, B.Drep);
		Strelec(3.3f, 0.17f, Typ.Ostep, 1.5f, 1, 2);
		GameObject z = O("Zpomalovac", 1.5f, 0.17f);
		Box(z, 0.2f, 0.3f, true);
		z.AddComponent<Zpomalovac>();
	}

	// A bouncing star shut in a box above the way.
	static void Boss3()
	{
		BossLevel(3, B.SmerPravy, B.Skok);
		// The four walls enclose x 0.5 to 2.5 and y 1.5 to 2.5. The bouncing star is fired from
		// the centre, first after 0.5 and then every 5.
		Zeme("Komora", 1.5f, 1.45f, 2, 0.1f);
		Zeme("Komora", 1.5f, 2.55f, 2, 0.1f);
		Zeme("Komora", 0.45f, 2, 0.1f, 1.2f);
		Zeme("Komora", 2.55f, 2, 0.1f, 1.2f);
		Strelec(1.5f, 2, Typ.HvezdiceOdraziva, 1, 0.5f, 5);
	}

	// Autorun; holding left stops it.
	static void Boss4()
	{
		// Slot two is left empty, so only left and jump are offered.
		BossLevel(3, B.SmerLevy, B.Nic, B.Skok).autorun = true;
	}

	static void Boss5()
	{
		// This boss level gets infinite shots instead of a set pocetStrel.
		BossLevel(3, B.SmerPravy, B.SkokDvojity, B.Hvezdice, B.Drep).nekonecnoStrel = true;
		Nepritel(1.5f);
	}
}
