/*
 * Plays whole levels through the game and checks gameplay rules by their visible effects. Each
 * test opens a Hra in a using block, picks a level with DoLevelu or loads a scene directly, then
 * passes Hra.Hraj newline-separated commands such as axis, press, release, key, wait, click and
 * screen. Hraj returns the text printed while the script ran, so tests look for lines like "sound:
 * skok" or "scene: Boss 1" in it. Between scripts they read positions, scales and component fields
 * from live scene objects, using ranges or rounding because positions after a wait are
 * approximate. The static helpers find objects by their exact scene name, so renaming a prefab or
 * scene object breaks the tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class UrovneTest
{
	// After half a second a key press dismisses the level's first-time tutorial.
	const string Tutorial = "wait 0.4\nkey Return\nkey Return up";
	/// <summary>
	/// Looks the player up again on every access instead of caching it, so it reaches whichever
	/// clone exists at that moment; if none exists, GameObject.Find returns null and reading
	/// transform throws.
	/// </summary>
	static Transform Ninja { get { return GameObject.Find("Ninja(Clone)").transform; } }
	/// <summary>
	/// Finds the object by name and returns its component of type T, or null if it has none.
	/// </summary>
	static T Najdi<T>(string jmeno) where T : Component { return GameObject.Find(jmeno).GetComponent<T>(); }
	/// <summary>
	/// Counts live objects whose name matches exactly, so "Hvezdice(Clone)" counts only star clones
	/// and not other objects.
	/// </summary>
	static int Pocet(string jmeno) { return Simulation.AllObjects().Count(g => g.name == jmeno); }

	[Fact]
	public void ChuzeOtaciNinjuASkokJenZeZeme()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(0);
			// Holding right for 0.3 s puts the ninja near x 0.3, about one unit per second, and a
			// positive scale means it faces right.
			hra.Hraj("axis Horizontal 1\nwait 0.3");
			Assert.InRange(Ninja.position.x, 0.25f, 0.35f);
			Assert.True(Ninja.localScale.x > 0);
			// Holding left for 0.2 s moves it back to about x 0.1, and the scale turns negative to
			// mirror it.
			hra.Hraj("axis Horizontal -1\nwait 0.2");
			Assert.InRange(Ninja.position.x, 0.05f, 0.15f);
			Assert.True(Ninja.localScale.x < 0);
			Assert.Contains("sound: skok", hra.Hraj("axis Horizontal 0\npress Jump\nrelease Jump\nwait 0.1"));
			Assert.True(Ninja.position.y > 0.2f);
			// Only 0.1 s after the first jump the ninja is still airborne, so this press plays no
			// sound at all.
			Assert.DoesNotContain("sound:", hra.Hraj("press Jump\nrelease Jump\nwait 0.1"));
		}
	}

	[Fact]
	public void AutorunBeziPoOdpoctuADolevaZastavi()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(10);
			// The autorun icon shows before anything moves, and the ninja stays at x 0 while the
			// countdown label is still showing 1.
			Assert.True(Hra.Vidim("autorunIkona"));
			Assert.Contains("text labelOdpocet: 1", hra.Hraj("wait 1.2"));
			Assert.Equal(0, Ninja.position.x, 3);
			hra.Hraj("wait 1");
			Assert.True(Ninja.position.x > 0.2f);
			// Holding left stops the autorun: x matches to three decimals over the next 0.5 s.
			hra.Hraj("axis Horizontal -1\nwait 0.1");
			float x = Ninja.position.x;
			hra.Hraj("wait 0.5");
			Assert.Equal(x, Ninja.position.x, 3);
		}
	}

	[Fact]
	public void SpinacPustiKladivoADvojitySkokJenJednou()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(3);
			Rigidbody2D kladivo = Najdi<Rigidbody2D>("Kladivo");
			ZabijNaDotek zabij = kladivo.GetComponent<ZabijNaDotek>();
			// Tutorial goes first so its key press closes the tutorial before any walking starts.
			hra.Hraj(Tutorial + "\naxis Horizontal 1\nwait 0.3");
			// After 0.3 s of walking the switch has not been reached yet, so the hammer still
			// hangs as a kinematic body and cannot kill.
			Assert.True(kladivo.isKinematic);
			Assert.False(zabij.muzeZabijet);
			hra.Hraj("wait 0.25");
			// At 0.55 s the switch fires and turns red, and the hammer starts falling and becomes
			// lethal.
			Assert.True(Najdi<Spoustec>("Spoustec").spust);
			Assert.Equal(Color.red, Najdi<SpriteRenderer>("Spoustec").color);
			Assert.False(kladivo.isKinematic);
			Assert.True(kladivo.velocity.y < 0 && zabij.muzeZabijet);
			hra.Hraj("wait 0.6");
			// Once the hammer rests on the ground at about y 0.075, it can no longer kill.
			Assert.Equal(0.075f, kladivo.transform.position.y, 2);
			Assert.False(zabij.muzeZabijet);
			Assert.Contains("sound: skok", hra.Hraj("press Jump\nrelease Jump\nwait 0.1"));
			Ovladani ov = Ninja.GetComponent<Ovladani>();
			Assert.True(ov.vrchniKolider.enabled);
			// The double jump plays its own sound and turns off vrchniKolider, and a third press
			// afterwards plays nothing.
			Assert.Contains("sound: dvojity skok", hra.Hraj("press Jump\nrelease Jump\nwait 0.05"));
			Assert.False(ov.vrchniKolider.enabled);
			Assert.DoesNotContain("sound:", hra.Hraj("wait 0.1\npress Jump\nrelease Jump\nwait 0.1"));
			Assert.DoesNotContain("sound: smrt", hra.Hraj("wait 1.5"));
		}
	}

	[Fact]
	public void DrepAzPoStartuAStrelaZeStrilnyZpomalenaZabije()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(4);
			// Crouch pressed while the level is still starting is ignored, so the upper collider
			// stays enabled.
			hra.Hraj("press Crouch\nrelease Crouch\naxis Horizontal 1\naxis Horizontal 0\nwait 1");
			Assert.True(Ninja.GetComponent<Ovladani>().vrchniKolider.enabled);
			// A spear shot leftwards by the launcher has speed 1.5 and an x scale of -1.
			LetStrely strela = Najdi<LetStrely>("OstepProps(Clone)");
			Assert.Equal(Strileni.SmerStrely.Doleva, strela.smerStrely);
			Assert.Equal(1.5f, strela.rychlostStrely);
			Assert.Equal(-1, strela.transform.localScale.x);
			hra.Hraj("wait 1.5");
			// After 1.5 s the spear is inside the slowing zone and moves at 0.05.
			Assert.Equal(0.05f, strela.rychlostStrely);
			// a slower spear entering meanwhile leaves the first one's saved speed as it was
			((Transform)Object.Instantiate(Hra.System.Ostep, new Vector3(1.9f, 0.17f, 0), Quaternion.identity)).GetComponent<LetStrely>().rychlostStrely = 1;
			// Gives spears the launcher fires later a speed of 1 as well.
			Object.FindObjectOfType<Strilna>().rychlostStrely = 1;
			// each of the spear's two colliders slows it once
			hra.Hraj("wait 2");
			// Once it leaves the zone, the first spear returns to its own saved speed of 1.5 and
			// not to 1.
			Assert.Equal(1.5f, strela.rychlostStrely);
			Assert.Contains("sound: smrt", hra.Hraj("wait 1"));
			Assert.Contains("scene: Boss 2", hra.Hraj("wait 3"));
			// After the scene change, crouch now works and turns the upper collider off, and the
			// crouched ninja survives the next 6 s.
			hra.Hraj("wait 0.5\npress Crouch\nrelease Crouch");
			Assert.False(Ninja.GetComponent<Ovladani>().vrchniKolider.enabled);
			Assert.DoesNotContain("sound: smrt", hra.Hraj("wait 6"));
		}
	}

	[Fact]
	public void HvezdiceUbiraIkonyARozbijeBednu()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(8);
			hra.Hraj(Tutorial);
			// Level 8 starts with two star icons.
			GUIpocetStrel ikony = Hra.System.ukazateleStrely.GetComponent<GUIpocetStrel>();
			Assert.Equal(new[] { "ikonaHvezdice(Clone)", "ikonaHvezdice(Clone)" }, ikony.strely.Select(s => s.name));
			Assert.Contains("sound: vystrel", hra.Hraj("press Special\nrelease Special\nwait 0.1"));
			// One shot hides the last icon first, so the icons read true, false.
			Assert.Equal(new[] { true, false }, ikony.strely.Select(s => s.activeSelf));
			Assert.Equal(1, Pocet("Hvezdice(Clone)"));
			hra.Hraj("wait 0.3");
			// Within 0.3 s the star is gone and has broken the crate: the crate becomes
			// non-kinematic, is marked destroyed, and Prekazka is hidden.
			Assert.Equal(0, Pocet("Hvezdice(Clone)"));
			Assert.False(Najdi<Rigidbody2D>("Bedna").isKinematic);
			Assert.True(Najdi<ZnicitelnaVec>("Bedna").jeZnicena);
			Assert.False(Hra.Vidim("Prekazka"));
			hra.Hraj("wait 0.5");
			// The bubble fades: after 0.5 s its alpha is about half, and after another 0.5 s it is
			// gone.
			Assert.InRange(Najdi<SpriteRenderer>("Bublinka(Clone)").color.a, 0.3f, 0.7f);
			hra.Hraj("wait 0.5");
			Assert.False(Hra.Vidim("Bublinka(Clone)"));
			// a crate that woke with no NinjaSystem object breaks all the same
			Hra.System.tag = "Untagged";
			ZnicitelnaVec druha = ((GameObject)Object.Instantiate(GameObject.Find("Bedna"), new Vector3(1, 0.1f, 0), Quaternion.identity)).GetComponent<ZnicitelnaVec>();
			// Puts the tag back so later lookups by tag find the system again.
			Hra.System.tag = "NinjaSystem";
			// Resets the copy so it starts whole and at rest, even though it was made from the
			// crate that is already broken.
			druha.jeZnicena = false;
			druha.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			// The second shot uses up the last icon, and a third press plays no shot and adds no
			// star.
			Assert.Contains("sound: vystrel", hra.Hraj("press Special\nrelease Special\nwait 0.1"));
			Assert.DoesNotContain(ikony.strely, s => s.activeSelf);
			Assert.DoesNotContain("sound: vystrel", hra.Hraj("press Special\nrelease Special\nwait 0.1"));
			Assert.Equal(1, Pocet("Hvezdice(Clone)"));
			hra.Hraj("wait 0.2");
			Assert.True(druha.jeZnicena);
		}
	}

	[Fact]
	public void NekonecnoStrelStrileBezIkon()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(12);
			hra.Hraj(Tutorial);
			// Level 12 shows no icons, yet both shots fire while pocetStrel stays at 0.
			Assert.Empty(Hra.System.ukazateleStrely.GetComponent<GUIpocetStrel>().strely);
			hra.Hraj("press Special\nrelease Special\nwait 0.1\npress Special\nrelease Special\nwait 0.1");
			Assert.Equal(2, Pocet("Hvezdice(Clone)"));
			Assert.Equal(0, Ninja.GetComponent<Ovladani>().pocetStrel);
		}
	}

	[Fact]
	public void OstepVChytaciZtuhneAZpomalenaPilaNezabiji()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(9);
			hra.Hraj(Tutorial);
			// Level 9 offers exactly one spear icon.
			Assert.Equal("ikonaOstep(Clone)", Hra.System.ukazateleStrely.GetComponent<GUIpocetStrel>().strely.Single().name);
			PosunVeci pila = Najdi<PosunVeci>("Pila");
			// a second, faster saw enters the slowing zone while the first one is slowed
			PosunVeci druha = ((GameObject)Object.Instantiate(pila.gameObject, new Vector3(0, 1.5f, 0), Quaternion.identity)).GetComponent<PosunVeci>();
			druha.faze = 0;
			druha.rychlostPosunu = 0.6f;
			druha.zacatekPosunu = 0.5f;
			hra.Hraj("wait 0.7");
			// At 0.7 s the first saw still runs at its normal 0.3, and by 1 s it is slowed to 0.05
			// and harmless.
			Assert.Equal(0.3f, pila.rychlostPosunu);
			hra.Hraj("wait 0.3");
			Assert.Equal(0.05f, pila.rychlostPosunu);
			Assert.False(pila.GetComponent<ZabijNaDotek>().muzeZabijet);
			hra.Hraj("wait 1");
			// After leaving the zone the first saw is back to 0.3 and lethal, while the second saw
			// is still slowed; the first one leaving does not restore the second.
			Assert.Equal(0.3f, pila.rychlostPosunu);
			Assert.True(pila.GetComponent<ZabijNaDotek>().muzeZabijet);
			Assert.Equal(0.05f, druha.rychlostPosunu);
			Assert.False(druha.GetComponent<ZabijNaDotek>().muzeZabijet);
			// Walks right, jumps, and throws the spear in mid-air toward the catcher.
			hra.Hraj("axis Horizontal 1\nwait 0.6\npress Jump\nwait 0.2\npress Special\nwait 0.6");
			GameObject ostep = GameObject.Find("Ostep(Clone)");
			Vector3 kde = ostep.transform.position;
			// A spear stuck in the catcher stops flying, moves to the Zeme layer, and turns its
			// colliders solid so it can be stood on.
			Assert.InRange(kde.x, 1.35f, 1.5f);
			Assert.False(ostep.GetComponent<LetStrely>().enabled);
			Assert.Equal(LayerMask.NameToLayer("Zeme"), ostep.layer);
			Assert.All(ostep.GetComponents<CircleCollider2D>(), c => Assert.False(c.isTrigger));
			hra.Hraj("wait 0.5");
			Assert.Equal(kde, ostep.transform.position);
		}
	}

	[Fact]
	public void GravitaceSePrehodiJenZeZemeAVlevoOrizneDoprava()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(11);
			// The extra 2.2 s give the ninja time to land before gravity is flipped.
			hra.Hraj(Tutorial + "\nwait 2.2");
			Rigidbody2D rb = Ninja.GetComponent<Rigidbody2D>();
			Transform tlacitko = Hra.System.buttonGravitace.transform;
			// Flipping sets gravityScale to -1 and mirrors the ninja and the on-screen button
			// upside down.
			hra.Hraj("press Special\nrelease Special\nwait 0.1");
			Assert.Equal(-1, rb.gravityScale);
			Assert.Equal(-1, Ninja.localScale.y);
			Assert.Equal(-1, tlacitko.localScale.y);
			// The second press comes while the ninja is still in the air, so it changes nothing,
			// and the ninja settles on the ceiling at y 0.5.
			hra.Hraj("press Special\nrelease Special\nwait 0.5");
			Assert.Equal(-1, rb.gravityScale);
			Assert.Equal(0.5f, Ninja.position.y, 2);
			// While upside down, right input leaves smer at 0 and the ninja does not move.
			hra.Hraj("axis Horizontal 1\nwait 0.3");
			Assert.Equal(0, Ninja.GetComponent<Ovladani>().smer);
			Assert.Equal(0, Ninja.position.x, 3);
			// Flipping back from the ceiling restores normal gravity, the button's scale, and the
			// floor height of 0.1.
			hra.Hraj("axis Horizontal 0\npress Special\nrelease Special\nwait 0.5");
			Assert.Equal(1, rb.gravityScale);
			Assert.Equal(1, tlacitko.localScale.y);
			Assert.Equal(0.1f, Ninja.position.y, 2);
		}
	}

	[Fact]
	public void PropadlisteSpadneALanoDrziAPustenimDovoliSkok()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(6);
			hra.Hraj(Tutorial + "\naxis Horizontal 1\nwait 1.5");
			Rigidbody2D propadliste = Najdi<Rigidbody2D>("Propadliste");
			// The trapdoor stays kinematic for 1.5 s of walking, and within 0.6 s more it falls
			// below its resting height.
			Assert.True(propadliste.isKinematic);
			hra.Hraj("wait 0.6");
			Assert.False(propadliste.isKinematic);
			Assert.True(propadliste.transform.position.y < -0.06f);
			// With Jump held, Special grabs the rope: the ninja becomes a child of Lano and
			// kinematic.
			hra.Hraj("wait 0.1\npress Jump\nwait 0.1\npress Special\nwait 0.1");
			Assert.Equal("Lano", Ninja.parent.name);
			Assert.True(Ninja.GetComponent<Rigidbody2D>().isKinematic);
			// Letting go detaches the ninja and turns physics back on while it is still above 0.3.
			hra.Hraj("release Jump\nrelease Special\naxis Horizontal 0");
			Assert.Null(Ninja.parent);
			Assert.False(Ninja.GetComponent<Rigidbody2D>().isKinematic);
			Assert.True(Ninja.position.y > 0.3f);
			// Letting go of the rope allows a fresh jump with upward speed above 1.
			Assert.Contains("sound: skok", hra.Hraj("press Jump\nwait 0.05"));
			Assert.True(Ninja.GetComponent<Rigidbody2D>().velocity.y > 1);
		}
	}

	[Fact]
	public void KliceOtevirajiDvereAVychodVedeDal()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(1);
			Transform kolo = GameObject.Find("Kolo").transform, dvere = GameObject.Find("Dvere").transform;
			BoxCollider2D vychod = Najdi<BoxCollider2D>("dalsi level");
			float z = kolo.eulerAngles.z;
			string vypis = hra.Hraj("axis Horizontal 1\nwait 2.5");
			// 2.5 s of walking turns the wheel by 225 to 230 degrees.
			Assert.InRange(kolo.eulerAngles.z - z, 225, 230);
			// The output is split into lines so that each of the two key pickups is counted.
			Assert.Equal(2, vypis.Split('\n').Count(r => r == "sound: klic"));
			Assert.Equal(2, Najdi<Engine>("Engine").pocetSebranychKlicu);
			Assert.False(Hra.Vidim("Klic"));
			// The exit collider stays off even after both keys are taken, until the door has
			// opened.
			Assert.False(vychod.enabled);
			Assert.Contains("sound: dvere", hra.Hraj("wait 1"));
			vypis = hra.Hraj("wait 2.5");
			// The ninja walks past x 3.4 and the door has risen, but no scene change happens for
			// another 2.5 s.
			Assert.DoesNotContain("scene:", vypis);
			Assert.True(Ninja.position.x > 3.4f);
			Assert.True(dvere.position.y > 0.25f);
			Assert.Contains("scene: Boss 1", hra.Hraj("wait 1"));
		}
	}

	[Fact]
	public void SpinacZvedneBranuAPlosinaVezeNinju()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(5);
			PosunVeci brana = Najdi<PosunVeci>("Brana");
			Transform plosina = GameObject.Find("Plosina").transform;
			// The gate starts disabled at y 0.5.
			Assert.False(brana.enabled);
			Assert.Equal(0.5f, brana.transform.position.y);
			hra.Hraj("axis Horizontal 1\nwait 0.8");
			// Stepping on the switch enables the gate, and it rises above 1.2.
			Assert.True(brana.enabled);
			Assert.True(brana.transform.position.y > 1.2f);
			hra.Hraj("wait 0.4");
			// While riding the platform, the ninja is its child; after getting off it is detached
			// and the platform keeps moving.
			Assert.Equal(plosina, Ninja.parent);
			float x = plosina.position.x;
			hra.Hraj("wait 0.6");
			Assert.Null(Ninja.parent);
			Assert.True(plosina.position.x > x);
			hra.Hraj("wait 0.5");
			// The platform comes back below 1.34, and the scene change follows within a second.
			Assert.True(plosina.position.x < 1.34f);
			Assert.Contains("scene: Level 5", hra.Hraj("wait 1"));
		}
	}

	[Fact]
	public void OdrazivaHvezdiceZustavaVKomore()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(7);
			hra.Hraj("wait 0.5");
			Rigidbody2D hvezdice = Najdi<Rigidbody2D>("HvezdiceOdraziva(Clone)");
			// The bouncing star starts moving diagonally at (-1, 1).
			Assert.Equal(new Vector2(-1, 1), hvezdice.velocity);
			float[] x = new float[50], y = new float[50];
			// Takes 50 samples 0.1 s apart, 5 s in total, to find the area the star covers.
			for (int i = 0; i < 50; i++)
			{
				hra.Hraj("wait 0.1");
				x[i] = hvezdice.transform.position.x;
				y[i] = hvezdice.transform.position.y;
			}
			// The samples stay inside the chamber walls on both axes.
			Assert.InRange(x.Min(), 0.5f, 0.6f);
			Assert.InRange(x.Max(), 2.4f, 2.5f);
			Assert.InRange(y.Min(), 1.5f, 1.6f);
			Assert.InRange(y.Max(), 2.4f, 2.5f);
			// After bouncing, the speed is still √2 ≈ 1.414, so bounces change direction but not
			// speed.
			Assert.Equal(1.414f, hvezdice.velocity.magnitude, 3);
		}
	}

	[Fact]
	public void SrdceVPekleSebraneZmizi()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(0);
			// Loads the scene by name after a level has been set up; the 0.2 s wait lets the new
			// scene start.
			Application.LoadLevel("Peklo 1");
			hra.Hraj("wait 0.2");
			Assert.True(Hra.Vidim("Srdce"));
			Assert.Contains("sound: srdce", hra.Hraj("axis Horizontal 1\nwait 1.3"));
			Assert.False(Hra.Vidim("Srdce"));
		}
	}

	[Fact]
	public void Level1ZnackaDekoraceKouskyKrevASrdce()
	{
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Play");
			while (!Hra.Vidim("Ninja Kousky(Clone)")) hra.Hraj("wait 0");
			Transform[] kousky = GameObject.Find("Ninja Kousky(Clone)").transform.Cast<Transform>().ToArray();
			float y = kousky[0].position.y;
			hra.Hraj("wait 0.1");
			// Every piece has risen above the first piece's starting height within 0.1 s.
			Assert.All(kousky, k => Assert.True(k.position.y > y));
			Assert.Contains(Najdi<SpriteRenderer>("Dekorace").sprite.name, new[] { "strom", "ker", "kamen" });
			Assert.Equal("Player", Najdi<Renderer>("Napis").sortingLayerName);
			SpriteRenderer znacka = Najdi<SpriteRenderer>("Misto Zachrany");
			// The marker is hidden at 1.5 s, still hidden 0.9 s after a brief right input, shown
			// 0.2 s later, and hidden again after 2 s.
			hra.Hraj("wait 1.5");
			Assert.False(znacka.enabled);
			hra.Hraj("axis Horizontal 1\naxis Horizontal 0\nwait 0.9");
			Assert.False(znacka.enabled);
			hra.Hraj("wait 0.2");
			Assert.True(znacka.enabled);
			hra.Hraj("wait 2");
			Assert.False(znacka.enabled);
			// The click selects buttonSkok as the current UI object.
			hra.Hraj("click GUIZmenVybrane.ZmenVybranyObjekt buttonSkok");
			Assert.Equal("buttonSkok", EventSystem.current.currentSelectedGameObject.name);
			Assert.Contains("sound: smrt", hra.Hraj("axis Horizontal -1\nwait 1.3"));
			// The blood splash draws on the Player layer at order 10.
			Renderer krev = Najdi<Renderer>("Krev Splash(Clone)");
			Assert.Equal("Player", krev.sortingLayerName);
			Assert.Equal(10, krev.sortingOrder);
			// The death screen shows three animated hearts.
			Assert.Contains("hearts ukazateleZivotyDie: srdceAnimovane srdceAnimovane srdceAnimovane\n", hra.Hraj("wait 2\nscreen"));
			// After pausing with Escape, one heart is grey, showing that one life has been used.
			hra.Hraj("wait 1.5\naxis Horizontal 1\nkey Escape");
			Assert.Contains("hearts ukazateleZivotyPauza: srdceAnimovane srdceAnimovane srdceSede\n", hra.Hraj("screen"));
		}
	}

	[Fact]
	public void PravidlaStrelbyHvezdiceVyhrajeAVlevoSeZrcadli()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(2);
			// Facing left and then firing gives a star that is mirrored and more than 0.3 to the
			// left of the ninja.
			hra.Hraj(Tutorial + "\naxis Horizontal 1\naxis Horizontal -1\nwait 0.1\naxis Horizontal 0\npress Special\nrelease Special\nwait 0.2");
			Transform hvezdice = GameObject.Find("Hvezdice(Clone)").transform;
			Assert.Equal(-1, hvezdice.localScale.x);
			Assert.True(hvezdice.position.x < Ninja.position.x - 0.3f);
			ControlConnect dotyk = Hra.System.GetComponent<ControlConnect>();
			// Calling both shots directly fires only a second star: no spear appears, and one shot
			// is left.
			dotyk.VystrelOstep();
			dotyk.VystrelHvezdici();
			hra.Hraj("wait 0.1");
			Assert.Equal(2, Pocet("Hvezdice(Clone)"));
			Assert.Equal(0, Pocet("Ostep(Clone)"));
			Assert.Equal(1, Ninja.GetComponent<Ovladani>().pocetStrel);
		}
	}

	[Fact]
	public void PravidlaPohybuJenDopravaAPouzeDopredu()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(1);
			// Pressing right and then left in the same script leaves smer at 0 and the ninja close
			// to x 0.
			hra.Hraj("axis Horizontal 1\naxis Horizontal -1\nwait 0.3");
			Assert.Equal(0, Ninja.GetComponent<Ovladani>().smer);
			Assert.InRange(Ninja.position.x, 0, 0.05f);
			Application.LoadLevel("Level 4");
			hra.Hraj("wait 0.1");
			PosunVeci plosina = Najdi<PosunVeci>("Plosina");
			// With pouzeDopredu set, the platform passes x 1.33 within 2 s and is below 1.27 only
			// 0.2 s later.
			plosina.pouzeDopredu = true;
			hra.Hraj("wait 1.9");
			Assert.True(plosina.transform.position.x > 1.33f);
			hra.Hraj("wait 0.2");
			Assert.True(plosina.transform.position.x < 1.27f);
		}
	}
}
