/*
 * Plays the game through Hra's typed commands and checks the results in the log text and the live
 * scene: level order, HUD, control buttons, tutorials, countdown, death and continue screens,
 * hell, game over, records, pause, achievements and panel switching. Each test runs inside a using
 * block, so Hra's Dispose deletes the data folder and fails the test if any exception was counted
 * during play. Most tests reach gameplay with "click MenuSystem.Play" and a short wait, either
 * directly or through DoLevelu, and then steer the ninja with key and axis commands. Where the
 * outcome of a death depends on a random draw, UnityEngine.Random.seed is set just before the
 * fatal run.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class HraTest
{
	/// <summary>
	/// Each value is written to UnityEngine.Random.seed right before DoBodaku, so the draw made
	/// when the last life is lost picks the branch.
	/// </summary>
	const int BezPekla = 0, Peklo = 10; // seeds for a death in Level 1: the continue screen, hell (Peklo 1)

	// Level 1: walk left into the spikes, then `dal`.
	static string DoBodaku(Hra hra, string dal)
	{
		// Presses LeftArrow and holds the Horizontal axis at -1 for two seconds, then releases
		// both. The `dal` lines are appended, so the returned log covers the fall and whatever
		// follows.
		return hra.Hraj("key LeftArrow\naxis Horizontal -1\nwait 2\naxis Horizontal 0\nkey LeftArrow up\n" + dal);
	}

	static string Srdce(string jmeno)
	{
		// Reads the heart list of the named GUIzivoty and drops entries that test false. It strips
		// "(Clone)" so that instantiated hearts compare by prefab name, e.g. "srdceAnimovane
		// srdceAnimovane srdceSede".
		return string.Join(" ", GameObject.Find(jmeno).GetComponent<GUIzivoty>().zivoty.Where(z => z).Select(z => z.name.Replace("(Clone)", "")));
	}

	// Puts the slot placeholders at x 1, 2, ... and starts the level again.
	static void Presun(Hra hra, params GameObject[] mista)
	{
		// Slot i gets x = i + 1, so after the reload each button's x shows which slot it was
		// placed in.
		for (int i = 0; i < mista.Length; i++) mista[i].transform.position = new Vector3(i + 1, 0, 0);
		Application.LoadLevel(Application.loadedLevel);
		hra.Hraj("wait 0.1");
	}

	static void PoSobe(string vypis, params string[] casti)
	{
		// The escaped parts are joined with [\s\S]*, which also matches newlines, so the assertion
		// holds only if every part appears in the log in the given order; e.g. "a", "b" becomes
		// a[\s\S]*b.
		Assert.Matches(string.Join("[\\s\\S]*", casti.Select(Regex.Escape)), vypis);
	}

	[Fact]
	public void PlayVedeDoPrvnihoLeveluAVychodZvysiSkore()
	{
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.5");
			Assert.Equal("1", Hra.Text("levelLabel"));
			Assert.StartsWith("0\n", Hra.Text("scoreIngameLabel"));
			// Holding right for five seconds carries the ninja to the Level 1 exit, which loads
			// Level 2 and adds to the score.
			string vypis = hra.Hraj("axis Horizontal 1\nwait 5");
			Assert.Contains("scene: Level 2", vypis);
			Assert.Equal("2", Hra.Text("levelLabel"));
			Assert.True(Hra.System.score > 5);
		}
	}

	[Fact]
	public void SeznamLeveluMaBossyZaBalikyAKonecNaKonci()
	{
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.2");
			// This exact order follows from the seed 7 that Znovu sets before start; the last
			// entry must be the final scene of the build.
			Assert.Equal(new[] { 4, 5, 14, 6, 15, 7, 8, 16, 9, 10, 17, 11, 18, 19 }, Hra.System.seznamIndexuLevelu);
			Assert.Equal(Application.levelCount - 1, Hra.System.seznamIndexuLevelu.Last());
		}
	}

	[Fact]
	public void BalikySeZamichajiAKazdyIndexJeJednou()
	{
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.2");
			NinjaSystem s = Hra.System;
			int[] starty = { 4, 7, 9, 10, 11, 12, 13, 14 };
			// Sets balik1StartIndex to balik8StartIndex through reflection, so the expected list
			// below follows from these numbers and not from the build. Package 1 spans 4 to 6
			// because package 2 starts at 7, so 4, 5 and 6 form the first shuffled block. Boss
			// indices count up from 20, and pekloStartIndex 16 ends the last package at 15.
			for (int i = 0; i < 8; i++) typeof(NinjaSystem).GetField("balik" + (i + 1) + "StartIndex").SetValue(s, starty[i]);
			s.pekloStartIndex = 16;
			s.bossStartIndex = 20;
			var poradi = new System.Collections.Generic.HashSet<string>();
			for (int seed = 0; seed < 10; seed++)
			{
				UnityEngine.Random.seed = seed;
				s.ResetParametru();
				int[] l = s.seznamIndexuLevelu.ToArray();
				Assert.Equal(new[] { 4, 5, 6 }, l.Take(3).OrderBy(x => x));
				Assert.Equal(new[] { 7, 8 }, l.Skip(3).Take(2).OrderBy(x => x));
				// The middle part is fixed: bosses 20 to 23 come after packages 2, 3, 5 and 7, and
				// the one-level packages 9 and 10 keep their place.
				Assert.Equal(new[] { 20, 9, 21, 10, 11, 22, 12, 13, 23 }, l.Skip(5).Take(9));
				Assert.Equal(new[] { 14, 15 }, l.Skip(14).Take(2).OrderBy(x => x));
				Assert.Equal(new[] { 24, Application.levelCount - 1 }, l.Skip(16));
				poradi.Add(string.Join(",", l.Take(3)));
			}
			// Ten seeds must give at least three different first blocks, which shows that the
			// shuffle follows the seed.
			Assert.True(poradi.Count > 2);
		}
	}

	[Fact]
	public void LevelUkazeHudABonusUbyvaAzPoStartu()
	{
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Play\nwait 1.5");
			NinjaSystem s = Hra.System;
			Assert.Equal("1", s.levelLabel.text);
			// The in-game score label holds two lines: the score, then the level bonus in red.
			Assert.Equal("0\n<color=#e6322d>+10</color>", s.scoreIngameLabel.text);
			Assert.Equal(1f, s.progresScoreNaLevel.fillAmount);
			hra.Hraj("axis Horizontal 1\nwait 1.5");
			// The bonus stays at +10 through the first 1.5 s of waiting and starts to drop only
			// after the ninja moves: 1.5 s of running leaves +9 and the fill at about 0.9.
			Assert.Equal("0\n<color=#e6322d>+9</color>", s.scoreIngameLabel.text);
			Assert.InRange(s.progresScoreNaLevel.fillAmount, 0.9f, 0.93f);
		}
	}

	[Fact]
	public void TlacitkaPodleDotykuKlavesniceAGamepadu()
	{
		using (Hra hra = new Hra(RuntimePlatform.Android))
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.2");
			NinjaSystem s = Hra.System;
			// On Android without a gamepad, the touch buttons for left, right and jump take slots
			// 1 to 3, and the star, double-jump and gamepad icons stay hidden.
			Presun(hra, s.placeholder1, s.placeholder2, s.placeholder3);
			GameObject[] tlacitka = { s.buttonSmerLevy, s.buttonSmerPravy, s.buttonSkok };
			Assert.All(tlacitka, t => Assert.True(t.activeSelf));
			Assert.Equal(new float[] { 1, 2, 3 }, tlacitka.Select(t => t.transform.position.x));
			Assert.False(s.buttonHvezdice.activeSelf || s.buttonSkokDvojity.activeSelf || s.ikonkaA.activeSelf || s.ikonkaX.activeSelf);
		}
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.2");
			NinjaSystem s = Hra.System;
			// On the Linux player the direction buttons are hidden but jump still shows.
			Assert.False(s.buttonSmerLevy.activeSelf || s.buttonSmerPravy.activeSelf || s.ikonkaA.activeSelf);
			Assert.True(s.buttonSkok.activeSelf);
		}
		using (Hra hra = new Hra(RuntimePlatform.Android, "Xbox 360 Controller"))
		{
			// This is the third list entry. With a gamepad connected, all touch buttons are hidden
			// and the X and A icons take the placeholder slots.
			hra.DoLevelu(2);
			NinjaSystem s = Hra.System;
			Presun(hra, s.placeholder6X, s.placeholder7A);
			Assert.False(s.buttonSmerLevy.activeSelf || s.buttonSmerPravy.activeSelf || s.buttonSkok.activeSelf || s.buttonHvezdice.activeSelf);
			Assert.True(s.ikonkaA.activeSelf && s.ikonkaX.activeSelf);
			Assert.Equal(new float[] { 1, 2 }, new[] { s.ikonkaX, s.ikonkaA }.Select(t => t.transform.position.x));
		}
	}

	[Fact]
	public void TutorialSkokuDvojitehoJenPoprveIPoNovemSpusteni()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(3);
			// The double-jump tutorial shows on the fourth entry of a fresh save. After a restart
			// on the same data folder it stays hidden even on a later entry, where the star
			// tutorial shows instead.
			Assert.True(Hra.Vidim("tutorialSkokDvojityPanel"));
			hra.Znovu();
			hra.DoLevelu(12);
			Assert.False(Hra.Vidim("tutorialSkokDvojityPanel"));
			Assert.True(Hra.Vidim("tutorialHvezdaPanel"));
		}
	}

	[Fact]
	public void OdpocetDvaJednaPakNinjaVybehne()
	{
		using (Hra hra = new Hra())
		{
			string vypis = hra.DoLevelu(10);
			Transform ninja = GameObject.FindWithTag("Player").transform;
			vypis += hra.Hraj("wait 1.6");
			// At 1.6 s the label reads 1 and the ninja is still at x 0. About 0.7 s later the
			// label is empty and the ninja has run 0.3 to 0.5 units.
			Assert.Equal("1", Hra.Text("labelOdpocet"));
			Assert.InRange(ninja.position.x, -0.01f, 0.01f);
			vypis += hra.Hraj("wait 0.7");
			PoSobe(vypis, "labelOdpocet: 2\n", "labelOdpocet: 1\n", "labelOdpocet: \n");
			Assert.InRange(ninja.position.x, 0.3f, 0.5f);
		}
	}

	[Fact]
	public void KlavesaZavreTutorialAHraZacne()
	{
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(11);
			Ovladani ninja = GameObject.FindWithTag("Player").GetComponent<Ovladani>();
			hra.Hraj("wait 3");
			// The gravity tutorial holds the level: after three seconds the countdown label is
			// empty and startHry is still false.
			Assert.True(Hra.Vidim("tutorialGravitacePanel"));
			Assert.Equal("", Hra.Text("labelOdpocet"));
			Assert.False(ninja.startHry);
			// A Space press closes the tutorial and brings back inGamePanel; the countdown then
			// needs about two seconds before startHry turns true.
			hra.Hraj("key Space\nkey Space up");
			Assert.False(Hra.Vidim("tutorialGravitacePanel"));
			Assert.True(Hra.Vidim("inGamePanel"));
			hra.Hraj("wait 2.1");
			Assert.True(ninja.startHry);
		}
	}

	[Fact]
	public void SmrtUkazeDiePanelSeSrdciAZnovuNactiLevel()
	{
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.7");
			// With three lives, the first death opens diePanel with score 0 and three animated
			// hearts, while pocetZivotu has already dropped to 2.
			Assert.Contains("panel: diePanel", DoBodaku(hra, "wait 1.7"));
			Assert.Equal("0", Hra.Text("scoreDieLabel"));
			Assert.Equal(2, Hra.System.pocetZivotu);
			Assert.Equal("srdceAnimovane srdceAnimovane srdceAnimovane", Srdce("ukazateleZivotyDie"));
			// The level reloads about 1.2 s after the death; the 0.6 s wait lets it start before
			// the next run.
			Assert.Contains("scene: Level 1", hra.Hraj("wait 1.2"));
			hra.Hraj("wait 0.6");
			DoBodaku(hra, "wait 1.7");
			// After the second death one heart is grey and one life remains.
			Assert.Equal("srdceAnimovane srdceAnimovane srdceSede", Srdce("ukazateleZivotyDie"));
			Assert.Equal(1, Hra.System.pocetZivotu);
		}
	}

	[Fact]
	public void BezZivotuJednouZaHruDoPeklaAVychodDaZivot()
	{
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.7");
			// With one life, this death leaves none. Seed Peklo sends the player through
			// doPeklaPanel to Peklo 1, and running right out of hell returns to Level 1 with one
			// life and jakyLevelHraju 0.
			Hra.System.pocetZivotu = 1;
			UnityEngine.Random.seed = Peklo;
			string vypis = DoBodaku(hra, "wait 4.5");
			PoSobe(vypis, "panel: doPeklaPanel", "text Do Pekla Text: GO TO HELL!", "scene: Peklo 1");
			Assert.Contains("scene: Level 1", hra.Hraj("axis Horizontal 1\nwait 2.5\naxis Horizontal 0"));
			Assert.Equal(1, Hra.System.pocetZivotu);
			Assert.Equal(0, Hra.System.jakyLevelHraju);
			hra.Hraj("wait 0.6");
			UnityEngine.Random.seed = Peklo;
			vypis = DoBodaku(hra, "wait 4.5");
			// The same seed now gives insertCoinPanel and no doPeklaPanel, because hell is offered
			// once per game.
			Assert.Contains("panel: insertCoinPanel", vypis);
			Assert.DoesNotContain("doPeklaPanel", vypis);
		}
	}

	[Fact]
	public void BezZivotuPokracovaniOdpocitaDesetPakGameOver()
	{
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.7");
			Hra.System.pocetZivotu = 1;
			UnityEngine.Random.seed = BezPekla;
			string vypis = DoBodaku(hra, "wait 2.5");
			Assert.True(Hra.Vidim("insertCoinPanel"));
			Assert.Equal("1", Hra.Text("labelPocetCoinu"));
			// Seed BezPekla gives the continue screen with one coin and the best score, 0.
			Assert.Equal("BEST: 0", Hra.Text("highscoreGameoverLabel"));
			vypis += hra.Hraj("wait 10.5");
			Assert.False(Hra.Vidim("gameoverPanel"));
			vypis += hra.Hraj("wait 1");
			// odpocetLabel counts from 10 down to 0, one step a second; there is no game over at
			// 10.5 s, and gameoverPanel follows within the next second.
			PoSobe(vypis, Enumerable.Range(0, 11).Select(i => "text odpocetLabel: " + (10 - i) + "\n").Concat(new[] { "panel: gameoverPanel" }).ToArray());
		}
	}

	[Fact]
	public void InsertCoinSRefillemPokracujeBezNejNicNedaAZrusitKonci()
	{
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.7");
			NinjaSystem s = Hra.System;
			s.pocetZivotu = 1;
			UnityEngine.Random.seed = BezPekla;
			DoBodaku(hra, "wait 2.5");
			string vypis = hra.Hraj("click ControlConnect.InsertCoin\nwait 2");
			// The first continue spends the only coin, 1 to 0, restores three lives and counts the
			// score up from 1 to the +20 bonus before Level 1 reloads.
			Assert.Equal(0, EncryptedPlayerPrefs.GetInt("refillSrdce"));
			Assert.Equal(3, s.pocetZivotu);
			Assert.Equal(20f, s.score);
			Assert.Equal("0", s.labelPocetCoinu.text);
			PoSobe(vypis, "scoreOdpocetLabel: 1<", "scoreOdpocetLabel: 20<", "scene: Level 1");
			hra.Hraj("wait 0.6");
			s.pocetZivotu = 1;
			UnityEngine.Random.seed = BezPekla;
			DoBodaku(hra, "wait 2.5");
			vypis = hra.Hraj("click ControlConnect.InsertCoin\nwait 2");
			// With no coins left, InsertCoin goes to the store purchase, which is logged as not
			// paid. Nothing reloads and lives stay at 0, and cancelling then shows game over with
			// score 20.
			Assert.Contains("store: com.brarozo.ninja.continue not paid", vypis);
			Assert.DoesNotContain("scene:", vypis);
			Assert.Equal(0, s.pocetZivotu);
			Assert.Equal(0, EncryptedPlayerPrefs.GetInt("refillSrdce"));
			hra.Hraj("click ControlConnect.InsertCoinCancel");
			Assert.True(Hra.Vidim("gameoverPanel"));
			Assert.Equal("20", Hra.Text("scoreGameoverLabel"));
		}
	}

	[Fact]
	public void BonusZaPokracovaniPodlePouzitychRefilu()
	{
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.2");
			NinjaSystem s = Hra.System;
			// The index is pocetRefilu: no refill gives +20, one gives +0, two −20, three −50,
			// four and five −100. The label shows the bonus in green, plain or red, and
			// scoreBonusLerp is the target score, e.g. 100 + (−50) = 50 for three refills.
			int[] bonusy = { 20, 0, -20, -50, -100, -100 };
			for (int i = 0; i < bonusy.Length; i++)
			{
				s.pocetZivotu = 0;
				s.score = 100;
				s.pocetRefilu = i;
				UnityEngine.Random.seed = 1; // first draw 0.25: no hell
				hra.Hraj("click NinjaSystem.ObrazovkaPoUbraniZivotuStart\nwait 3.1\nclick NinjaSystem.ObrazovkaPoUbraniZivotuStop");
				string b = i == 0 ? "<color=#008000ff><size=30>(+20)</size></color>" : i == 1 ? "<size=30>(+0)</size>"
					: "<color=#ff0000ff><size=30>(" + bonusy[i] + ")</size></color>";
				Assert.Equal("100" + b, s.scoreOdpocetLabel.text);
				Assert.Equal(100 + bonusy[i], s.scoreBonusLerp);
			}
		}
	}

	[Fact]
	public void GameOverTextyRekordReklamaAHrajZnovu()
	{
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.7");
			NinjaSystem s = Hra.System;
			s.pocetZivotu = 1;
			s.score = 30;
			UnityEngine.Random.seed = BezPekla;
			DoBodaku(hra, "wait 2.5");
			// The first game over makes no ad request. The highscore is already saved as 30, while
			// the label still shows the earlier best, 0.
			Assert.DoesNotContain("ads:", hra.Hraj("click ControlConnect.InsertCoinCancel"));
			Assert.True(Hra.Vidim("gameoverPanel"));
			Assert.Equal("30", Hra.Text("scoreGameoverLabel"));
			Assert.Equal("BEST: 0", Hra.Text("highscoreGameoverLabel2"));
			Assert.Equal(30f, EncryptedPlayerPrefs.GetFloat("highscore"));
			// PlayPoHre resets score and lives and reloads Level 1.
			Assert.Contains("scene: Level 1", hra.Hraj("click ControlConnect.PlayPoHre\nwait 0.7"));
			Assert.Equal(0f, s.score);
			Assert.Equal(3, s.pocetZivotu);
			Assert.True(Hra.Vidim("inGamePanel"));
			s.pocetZivotu = 1;
			UnityEngine.Random.seed = BezPekla;
			DoBodaku(hra, "wait 2.5");
			// The second game over logs an ad request and shows BEST 30; score 0 falls short of
			// the record, hence "LOSER :(". shareText is one of two texts.
			Assert.Contains("ads: no interstitial available", hra.Hraj("click ControlConnect.InsertCoinCancel"));
			Assert.Equal("BEST: 30", Hra.Text("highscoreGameoverLabel2"));
			Assert.Equal("LOSER :(", Hra.Text("highscoreLabel"));
			Assert.True(Hra.Text("shareText") == "SET YOUR\nFRIENDS ON THE\nNINJA PATH" || Hra.Text("shareText").StartsWith("SHARE NINJA\n"));
		}
	}

	[Fact]
	public void ReklamaSeNepocitaSGamepademANiBezReklam()
	{
		using (Hra hra = new Hra(gamepad: "Xbox 360 Controller"))
		{
			string vypis = hra.Hraj("click MenuSystem.Play\nwait 0.2\nclick NinjaSystem.ObrazovkaGameOver\nclick NinjaSystem.ObrazovkaGameOver");
			// With a gamepad, two game-over screens make no ad request. After removeAds is saved
			// before start they make none either, and the death counter stays at 0.
			Assert.DoesNotContain("ads:", vypis);
			hra.Znovu(predStartem: () => EncryptedPlayerPrefs.SetInt("inAPP_removeAds", 1));
			vypis = hra.Hraj("click MenuSystem.Play\nwait 0.2\nclick NinjaSystem.ObrazovkaGameOver\nclick NinjaSystem.ObrazovkaGameOver");
			Assert.DoesNotContain("ads:", vypis);
			Assert.Equal(0, FyberUnity.Instance.deathCounter);
		}
	}

	[Fact]
	public void TestRekorduHlidaStropDrivejsiRekordAOdehranouHru()
	{
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.2");
			NinjaSystem s = Hra.System;
			// The saved highscore starts at 0. Score 50 is saved, but the call returns false.
			PlayerPrefs.SetInt("hralJsemVicekrat", 1);
			s.score = 50;
			Assert.False(s.TestRekordu());
			Assert.Equal(50f, EncryptedPlayerPrefs.GetFloat("highscore"));
			// With hralJsemVicekrat at 0, a higher score is saved and the call still returns
			// false.
			PlayerPrefs.SetInt("hralJsemVicekrat", 0);
			s.score = 60;
			Assert.False(s.TestRekordu());
			Assert.Equal(60f, EncryptedPlayerPrefs.GetFloat("highscore"));
			PlayerPrefs.SetInt("hralJsemVicekrat", 1);
			// 195 is refused and not saved, while 194 is accepted and returns true.
			s.score = 13 * 15;
			Assert.False(s.TestRekordu());
			Assert.Equal(60f, EncryptedPlayerPrefs.GetFloat("highscore"));
			s.score = 13 * 15 - 1;
			Assert.True(s.TestRekordu());
			Assert.Equal(194f, EncryptedPlayerPrefs.GetFloat("highscore"));
			// Once a record has fallen, the call returns true for any score until ResetParametru
			// starts a new game.
			s.score = 10;
			Assert.True(s.TestRekordu());
			s.ResetParametru();
			Assert.False(s.TestRekordu());
		}
	}

	[Fact]
	public void VychodPridaBodyAPadlyRekordUkazeJednouZaHru()
	{
		// With a saved best of 5 and hralJsemVicekrat set, finishing Level 1 with 13 points breaks
		// the record: the PadlRekord scene plays the record music before Level 2.
		using (Hra hra = new Hra(predStartem: () => { EncryptedPlayerPrefs.SetFloat("highscore", 5); PlayerPrefs.SetInt("hralJsemVicekrat", 1); }))
		{
			string vypis = hra.Hraj("click MenuSystem.Play\nwait 0.5\naxis Horizontal 1\nwait 3");
			Assert.Contains("scene: PadlRekord", vypis);
			Assert.Contains("music: hudba rekord", vypis);
			Assert.Equal(13f, Hra.System.score);
			Assert.Equal(13f, EncryptedPlayerPrefs.GetFloat("highscore"));
			Assert.Contains("scene: Level 2", hra.Hraj("click PadlRekord.PokracujVeHrani\nwait 0.2"));
			Assert.Equal("2", Hra.Text("levelLabel"));
			// The next exit leads to Boss 1 without PadlRekord, because the record screen shows
			// once per game.
			vypis = hra.Hraj("wait 8");
			Assert.Contains("scene: Boss 1", vypis);
			Assert.DoesNotContain("PadlRekord", vypis);
		}
	}

	[Fact]
	public void PauzaRestartAHlavniMenu()
	{
		using (Hra hra = new Hra())
		{
			// Escape pauses with timeScale 0, and the Pauza button resumes at 1.
			hra.Hraj("click MenuSystem.Play\nwait 0.7\nkey Escape\nkey Escape up");
			Assert.True(Hra.Vidim("pausePanel"));
			Assert.False(Hra.Vidim("inGamePanel"));
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal("srdceAnimovane srdceAnimovane srdceAnimovane", Srdce("ukazateleZivotyPauza"));
			hra.Hraj("press Pauza\nrelease Pauza");
			Assert.True(Hra.Vidim("inGamePanel"));
			Assert.Equal(1f, Time.timeScale);
			// Restart reloads Level 1 with time running. DoHlavnihoMenu loads Menu and removes the
			// NINJA SYSTEM and Canvas Ingame objects, which until then outlive level loads.
			Assert.Contains("scene: Level 1", hra.Hraj("key Escape\nkey Escape up\nclick ControlConnect.Restart\nwait 0.1"));
			Assert.Equal(1f, Time.timeScale);
			Assert.True(Hra.Vidim("inGamePanel"));
			string vypis = hra.Hraj("wait 0.6\nkey Escape\nkey Escape up\nclick ControlConnect.DoHlavnihoMenu\nwait 0.2");
			Assert.Contains("scene: Menu", vypis);
			Assert.False(Hra.Vidim("NINJA SYSTEM") || Hra.Vidim("Canvas Ingame"));
			Assert.True(Hra.Vidim("panelHlavni"));
		}
	}

	[Fact]
	public void PataSmrtOdemkneInfantryManJednou()
	{
		// Four saved deaths make this death the fifth, which unlocks INFANTRY MAN. The saved
		// infantryMan_Splneno keeps it from being announced after a restart.
		using (Hra hra = new Hra(predStartem: () => PlayerPrefs.SetInt("pocetSmrti", 4)))
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.7");
			string vypis = DoBodaku(hra, "wait 0.5");
			Assert.Contains("text textAchievment: INFANTRY MAN", vypis);
			Assert.Contains("sound: achievment", vypis);
			Assert.Equal(5, PlayerPrefs.GetInt("pocetSmrti"));
			Assert.Equal(1, PlayerPrefs.GetInt("infantryMan_Splneno"));
			hra.Znovu();
			vypis = hra.Hraj("click MenuSystem.Play\nwait 1.5");
			Assert.DoesNotContain("INFANTRY MAN", vypis);
			Assert.DoesNotContain("sound: achievment", vypis);
		}
	}

	[Fact]
	public void AchZabitPocitaZiveNepratelePakHvezdiciDoHrace()
	{
		using (Hra hra = new Hra(predStartem: () => PlayerPrefs.SetInt("tutorialHvezda", 1)))
		{
			hra.DoLevelu(2);
			Enemy enemy = GameObject.FindWithTag("Enemy").GetComponent<Enemy>();
			// An enemy already marked smrt is not counted when the ninja runs past it. Once
			// revived, running into it counts one kill and unlocks SISSY BOY.
			enemy.smrt = true;
			hra.Hraj("axis Horizontal 1\nwait 2\naxis Horizontal -1\nwait 1.2");
			Assert.Equal(0, PlayerPrefs.GetInt("zabitEnemy"));
			enemy.smrt = false;
			string vypis = hra.Hraj("axis Horizontal 1\nwait 1.2\naxis Horizontal 0\nwait 1");
			Assert.Equal(1, PlayerPrefs.GetInt("zabitEnemy"));
			Assert.Contains("text textAchievment: SISSY BOY", vypis);
			// In Peklo 2 a star hits the player within four seconds, which sets zabitHvezdici and
			// unlocks OH NOOO!.
			Application.LoadLevel("Peklo 2");
			vypis = hra.Hraj("wait 4");
			Assert.Equal(1, PlayerPrefs.GetInt("zabitHvezdici"));
			Assert.Contains("text textAchievment: OH NOOO!", vypis);
		}
	}

	[Fact]
	public void AchObecneHraniceLeveluSkoreCasuASmrti()
	{
		// The saved play time and death count start just below their thresholds.
		using (Hra hra = new Hra(predStartem: () => { PlayerPrefs.SetFloat("jakDlouhoHraju", 1790); PlayerPrefs.SetInt("pocetSmrti", 49); }))
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.7");
			NinjaSystem s = Hra.System;
			AchObecne o = s.GetComponent<AchObecne>();
			AchievmentyZasobnik a = s.GetComponent<AchievmentyZasobnik>();
			s.jakyLevelHraju = 3;
			s.score = 25;
			// pioneer and poorMan stay off at level 3 with score 25 and both turn on at level 4
			// with 25.5.
			o.ZavolejNaZacatku();
			Assert.False(a.pioneer || a.poorMan);
			s.jakyLevelHraju = 4;
			s.score = 25.5f;
			o.ZavolejNaZacatku();
			Assert.True(a.pioneer && a.poorMan);
			hra.Hraj("key Space\nkey Space up\nwait 8");
			// welcome turns on between 8 and 28 s of further play, ronin 3.5 s later, and
			// firstLine with the 50th death.
			Assert.False(a.welcome);
			hra.Hraj("wait 20");
			Assert.True(a.welcome);
			Assert.False(a.ronin);
			hra.Hraj("wait 3.5");
			Assert.True(a.ronin);
			DoBodaku(hra, "wait 0.1");
			Assert.True(a.firstLine);
		}
	}

	[Fact]
	public void AchievmentSeUloziAOhlasiJednou()
	{
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.7");
			AchievmentyZasobnik a = Hra.System.GetComponent<AchievmentyZasobnik>();
			// Picks every public bool flag except the _Splneno ones. Setting them all makes the
			// game announce each flag once, with one sound each, leave CHOSEN ONE in the label,
			// and save a _Splneno pref per flag.
			FieldInfo[] priznaky = typeof(AchievmentyZasobnik).GetFields().Where(f => f.FieldType == typeof(bool) && !f.Name.EndsWith("_Splneno")).ToArray();
			foreach (FieldInfo f in priznaky) f.SetValue(a, true);
			string vypis = hra.Hraj("wait 1.5");
			Assert.Equal(priznaky.Length, Regex.Matches(vypis, "sound: achievment").Count);
			Assert.Equal("CHOSEN ONE", Hra.Text("textAchievment"));
			Assert.All(priznaky, f => Assert.Equal(1, PlayerPrefs.GetInt(f.Name + "_Splneno")));
			hra.Znovu();
			// After a restart nothing is announced, and every flag loads back as true.
			Assert.DoesNotContain("sound: achievment", hra.Hraj("click MenuSystem.Play\nwait 1.5"));
			a = Hra.System.GetComponent<AchievmentyZasobnik>();
			Assert.All(priznaky, f => Assert.True((bool)f.GetValue(a)));
		}
	}

	[Fact]
	public void ZapniPanelSchovaOstatniANastaviVyber()
	{
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.2");
			NinjaSystem s = Hra.System;
			GameObject[] panely = { s.inGamePanel, s.diePanel, s.gameoverPanel, s.tutorialPanel, s.dohranoPanel, s.pausePanel, s.insertCoinPanel, s.doPeklaPanel, s.leaveCommentPanel, s.loadingPanel, s.tutorialHvezdaPanel };
			GameObject[] vyber = { null, null, s.ActiveButtonPanelGameOver, s.sendButton, null, s.ActiveButtonPanelPause, s.ActiveButtonPanelInsertcoin, null, s.ActiveButtonPanelComment, null, s.sendButton };
			for (int i = 0; i < panely.Length; i++)
			{
				// Each pass turns all panels on and selects sendButton before ZapniPanel runs.
				foreach (GameObject p in panely) p.SetActive(true);
				EventSystem.current.SetSelectedGameObject(s.sendButton);
				s.ZapniPanel(panely[i]);
				// Only the chosen panel stays on, except tutorialHvezdaPanel, which is on after
				// every call. The selection moves to the panel's default button, or null where it
				// has none.
				Assert.Equal(panely.Select(p => p == panely[i] || p == s.tutorialHvezdaPanel), panely.Select(p => p.activeSelf));
				Assert.Same(vyber[i], EventSystem.current.currentSelectedGameObject);
			}
		}
	}
}
