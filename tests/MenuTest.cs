/*
 * Checks the menu scene that Hra starts into: first-run defaults, settings toggles, Escape and
 * quit, the Ctrl+Alt+R reset, store prices and bought items, the hall-of-fame wall and end-of-game
 * comments over HTTP, rating links, sign-in, the daily free coin, screenshots, pause reminders,
 * and objects hidden by platform, gamepad, network or saved values. Hra.Znovu restarts on the same
 * data folder, so prefs written before it show what the next start makes of them. predStartem
 * writes them before scene 0 loads. Tests that use the wall call Hra.Sin, which routes HttpClient
 * through a local HallOfFameServer whose Count grows by one per stored entry.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTest
{
	[Fact]
	public void PrvniSpusteniNastaviVychoziHodnotyADalsiStartJeNecha()
	{
		using (Hra hra = new Hra())
		{
			// A fresh save gets 3 starting lives, 1 coin, music and blood on and Everyplay off; a
			// restart keeps changed values instead of resetting them.
			Assert.Equal(3, EncryptedPlayerPrefs.GetInt("pocetZivotuNaZacatku"));
			Assert.Equal(1, EncryptedPlayerPrefs.GetInt("refillSrdce"));
			Assert.True(MenuSystem.Instance.toggleMusic.isOn && MenuSystem.Instance.toggleBlood.isOn);
			Assert.False(MenuSystem.Instance.toggleEveryplay.isOn);
			EncryptedPlayerPrefs.SetInt("pocetZivotuNaZacatku", 5);
			EncryptedPlayerPrefs.SetInt("refillSrdce", 4);
			PlayerPrefs.SetInt("musicToggle", 0);
			hra.Znovu();
			Assert.Equal(5, EncryptedPlayerPrefs.GetInt("pocetZivotuNaZacatku"));
			Assert.Equal("4", Hra.Text("labelCoiny"));
			Assert.False(MenuSystem.Instance.toggleMusic.isOn);
		}
	}

	[Fact]
	public void MenuUkazeHighscoreAPocetCoinu()
	{
		using (Hra hra = new Hra())
		{
			Assert.Equal("HIGHSCORE\n0", Hra.Text("labelHighscore"));
			Assert.Equal("1", Hra.Text("labelCoiny"));
			EncryptedPlayerPrefs.SetFloat("highscore", 42);
			EncryptedPlayerPrefs.SetInt("refillSrdce", 3);
			hra.Znovu();
			Assert.Equal("HIGHSCORE\n42", Hra.Text("labelHighscore"));
			Assert.Equal("3", Hra.Text("labelCoiny"));
			// A negative saved highscore leaves the label empty.
			hra.Znovu(predStartem: () => EncryptedPlayerPrefs.SetFloat("highscore", -1));
			Assert.Equal("", Hra.Text("labelHighscore"));
		}
	}

	[Fact]
	public void PrepinaceVypnouHudbuKrevAUlozi()
	{
		using (Hra hra = new Hra())
		{
			// Each toggle flips and saves its pref. With blood off the first particle system is
			// capped at 100, and with blood on at 1000.
			hra.Hraj("toggle Music\ntoggle Blood\ntoggle Everyplay");
			GameObject hudba = GameObject.Find("HUDBA");
			Assert.False(hudba.GetComponent<AudioSource>().enabled || hudba.GetComponent<Hudba>().enabled);
			Assert.Equal(100, MenuSystem.Instance.krev[0].maxParticles);
			Assert.Equal(new[] { 0, 0, 1 }, new[] { PlayerPrefs.GetInt("musicToggle"), PlayerPrefs.GetInt("bloodToggle"), PlayerPrefs.GetInt("everyplayToggle") });
			// After a restart the saved off states apply again, and switching music back on logs
			// the menu track.
			hra.Znovu();
			hra.Hraj("wait 0.2");
			Assert.False(GameObject.Find("HUDBA").GetComponent<AudioSource>().enabled);
			Assert.Equal(100, MenuSystem.Instance.krev[0].maxParticles);
			Assert.True(MenuSystem.Instance.toggleEveryplay.isOn);
			Assert.Contains("music: hudba menu", hra.Hraj("toggle Music\ntoggle Blood\nwait 0.2"));
			Assert.Equal(1000, MenuSystem.Instance.krev[0].maxParticles);
		}
	}

	[Fact]
	public void EscapeUkazeQuitPanelJenBezGamepadu()
	{
		using (Hra hra = new Hra())
		{
			// Escape swaps panelHlavni and panelQuit both ways, but with a gamepad connected it
			// leaves the main panel in place.
			hra.Hraj("key Escape\nkey Escape up");
			Assert.False(Hra.Vidim("panelHlavni"));
			Assert.True(Hra.Vidim("panelQuit"));
			hra.Hraj("key Escape\nkey Escape up");
			Assert.True(Hra.Vidim("panelHlavni"));
			hra.Znovu(gamepad: "Xbox Controller");
			hra.Hraj("key Escape\nkey Escape up");
			Assert.True(Hra.Vidim("panelHlavni"));
			Assert.False(Hra.Vidim("panelQuit"));
		}
	}

	[Fact]
	public void CtrlAltRSmazeDataAMenuZacneZnovu()
	{
		using (Hra hra = new Hra())
		{
			EncryptedPlayerPrefs.SetFloat("highscore", 50);
			EncryptedPlayerPrefs.SetInt("pocetZivotuNaZacatku", 5);
			PlayerPrefs.SetInt("musicToggle", 0);
			// Holding Ctrl, Alt and R wipes the saved data and reloads Menu, which brings back
			// first-run values: highscore 0, 3 lives, music on.
			string vypis = hra.Hraj("key LeftControl\nkey LeftAlt\nkey R\nkey R up\nkey LeftAlt up\nkey LeftControl up\nwait 0.2");
			Assert.Contains("scene: Menu", vypis);
			Assert.Equal("HIGHSCORE\n0", Hra.Text("labelHighscore"));
			Assert.Equal(3, EncryptedPlayerPrefs.GetInt("pocetZivotuNaZacatku"));
			Assert.True(MenuSystem.Instance.toggleMusic.isOn);
		}
	}

	[Fact]
	public void VypniHruUkonciHru()
	{
		using (Hra hra = new Hra())
		{
			// VypniHru logs quit and sets both the platform's quit request and the command loop's
			// end flag.
			Assert.Contains("quit", hra.Hraj("click MenuSystem.VypniHru"));
			Assert.True(Simulation.QuitRequested && Prikazy.Konec);
		}
	}

	[Fact]
	public void ObchodUkazeCenyBezDiakritikyANicNeprodaNezaplacene()
	{
		using (Hra hra = new Hra())
		{
			// Prices are shown without diacritics ("Kč" becomes "Kc"). Each purchase is logged as
			// not paid, so lives, coins and price labels stay as they were.
			Assert.Equal(new[] { "29,00 Kc", "59,00 Kc", "25,00 Kc", "99,00 Kc", "49,00 Kc" }, new[] { 1, 2, 3, 4, 5 }.Select(i => Hra.Text("Text Inapp " + i)));
			string vypis = hra.Hraj("click MenuSystem.Shop_4srdce\nclick MenuSystem.Shop_5srdciNoAds\nclick MenuSystem.Shop_NoAds\nclick MenuSystem.Shop_Refill\nclick MenuSystem.Shop_RefillBig\nwait 0.2");
			foreach (string id in new[] { "4hearts", "5hearts", "noads", "continue", "continuebig2" })
				Assert.Contains("store: com.brarozo.ninja." + id + " not paid", vypis);
			Assert.Equal(3, EncryptedPlayerPrefs.GetInt("pocetZivotuNaZacatku"));
			Assert.Equal("1", Hra.Text("labelCoiny"));
			Assert.Equal("29,00 Kc", Hra.Text("Text Inapp 1"));
		}
	}

	[Fact]
	public void KoupeneInappyMajiBoughtANejdouZmacknout()
	{
		using (Hra hra = new Hra())
		{
			// Four starting lives and the removeAds flag make items 1 and 5 show Bought, with
			// their buttons disabled.
			hra.Znovu(predStartem: () => { EncryptedPlayerPrefs.SetInt("pocetZivotuNaZacatku", 4); EncryptedPlayerPrefs.SetInt("inAPP_removeAds", 1); });
			Assert.Equal(new[] { "Bought", "59,00 Kc", "Bought" }, new[] { 1, 2, 5 }.Select(i => Hra.Text("Text Inapp " + i)));
			Assert.False(MenuSystem.Instance.inapp1.GetComponent<Button>().interactable || MenuSystem.Instance.inapp5.GetComponent<Button>().interactable);
			Assert.True(MenuSystem.Instance.inapp2.GetComponent<Button>().interactable);
			// At five starting lives items 1 and 2 both count as bought, and item 3 does not.
			hra.Znovu(predStartem: () => EncryptedPlayerPrefs.SetInt("pocetZivotuNaZacatku", 5));
			Assert.Equal(new[] { "Bought", "Bought", "25,00 Kc" }, new[] { 1, 2, 3 }.Select(i => Hra.Text("Text Inapp " + i)));
			Assert.False(MenuSystem.Instance.inapp2.GetComponent<Button>().interactable);
		}
	}

	[Fact]
	public async Task ZedSlavyVypiseZaznamyServeru()
	{
		// An entry is posted straight to the server first; the proxy that Sin installs catches the
		// request's host name.
		HallOfFameServer sin = Hra.Sin();
		using (HttpClient http = new HttpClient())
			await http.GetStringAsync("http://halloffame.example/halloffame/?nick=Zed&score=12&text=Ahoj");
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Wall\nwait 0.5\nclick MenuSystem.Wall\nwait 0.5");
			// A wall entry is the nick coloured by characters 1 to 6 of its Md5 and numbered by
			// the server count, followed by its score, its text and a separator line. The entry
			// must appear once even though the wall was opened twice.
			string zaznam = "<color=#" + EncryptedPlayerPrefs.Md5("Zed").Substring(1, 6) + ">#" + sin.Count + " Zed</color>\n<size=12>SCORE: 12</size>\n<size=12>Ahoj</size>\n";
			Assert.EndsWith(zaznam + "--------------------------\n", Hra.Text("wallText"));
			Assert.Equal(1, Hra.Text("wallText").Split("#" + sin.Count + " Zed").Length - 1);
		}
	}

	[Fact]
	public void RateOtevreObchodPodlePlatformy()
	{
		using (Hra hra = new Hra(RuntimePlatform.Android))
		{
			// Rate opens the store page on Android and on iPhone and does nothing on other
			// players. The web buttons ZobrazIos and ZobrazAndroid open both pages through
			// window.open.
			Assert.Contains("url: https://play.google.com/store/apps/details?id=", hra.Hraj("click MenuSystem.Rate"));
			hra.Znovu(RuntimePlatform.IPhonePlayer);
			Assert.Contains("url: https://itunes.apple.com/us/app/", hra.Hraj("click MenuSystem.Rate"));
			hra.Znovu();
			Assert.DoesNotContain("url:", hra.Hraj("click MenuSystem.Rate"));
			string vypis = hra.Hraj("click MenuSystem.ZobrazIos\nclick MenuSystem.ZobrazAndroid");
			Assert.Contains("eval: window.open('https://itunes.apple.com/us/app/", vypis);
			Assert.Contains("eval: window.open('https://play.google.com/store/apps/details?id=", vypis);
		}
	}

	[Fact]
	public void ZebricekAAchievmentyChtejiPrihlaseni()
	{
		try
		{
			using (Hra hra = new Hra(RuntimePlatform.Android, null, () => PlayerPrefs.SetInt("ronin_Splneno", 1)))
			{
				// While signed out, the leaderboard and achievement requests are only logged, and
				// no achievement is reported.
				string vypis = hra.Hraj("click MenuSystem.Leadeboard\nclick MenuSystem.Achievmenty\nwait 1");
				Assert.Contains("play services: not signed in, cannot show Skore", vypis);
				Assert.Contains("play services: not signed in, cannot show Achievmenty", vypis);
				Assert.DoesNotContain("achievement", vypis);
				// Within 0.6 s of the Play sign-in flag turning on, the already unlocked ronin is
				// reported by its Android ID, and samurai is not.
				GPlay_moje.prihlasen = true;
				vypis = hra.Hraj("wait 0.6");
				Assert.Contains("achievement ANDROID_ACH_ID_RONIN not reported", vypis);
				Assert.DoesNotContain("ANDROID_ACH_ID_SAMURAI", vypis);
				GameCenter_moje.prihlasen = true;
				// On iPhone the same saved unlock is reported under its Game Center ID at start.
				hra.Znovu(RuntimePlatform.IPhonePlayer);
				Assert.Contains("achievement com.brarozo.ninja.ach_1 not reported", hra.Vypis);
			}
		}
		finally
		{
			// The sign-in flags are static and outlive Hra restarts, so they are cleared here for
			// the tests that follow.
			GPlay_moje.prihlasen = GameCenter_moje.prihlasen = false;
		}
	}

	[Fact]
	public void PoDnuBezCoinuPridaJedenZdarma()
	{
		using (Hra hra = new Hra())
		{
			EncryptedPlayerPrefs.SetInt("refillSrdce", 0);
			// With no coins and a saved time one minute beyond zaKolikMinut ago, a free coin
			// arrives about a second after start through panelFreeCoin, and the saved time is
			// cleared.
			EncryptedPlayerPrefs.SetString("posledniUlozenyCas", DateTime.Now.AddMinutes(-Notifikace.zaKolikMinut - 1).ToString());
			hra.Znovu();
			Assert.Equal("0", Hra.Text("labelCoiny"));
			Assert.Contains("panel: panelFreeCoin", hra.Hraj("wait 1.1"));
			Assert.Equal("1", MenuSystem.Instance.labelCoiny.text);
			Assert.Equal("", EncryptedPlayerPrefs.GetString("posledniUlozenyCas"));
			EncryptedPlayerPrefs.SetInt("refillSrdce", 0);
			// A time only zaKolikMinut − 5 minutes ago gives no coin and no panel.
			EncryptedPlayerPrefs.SetString("posledniUlozenyCas", DateTime.Now.AddMinutes(-Notifikace.zaKolikMinut + 5).ToString());
			hra.Znovu();
			hra.Hraj("wait 2");
			Assert.Equal("0", Hra.Text("labelCoiny"));
			Assert.False(Hra.Vidim("panelFreeCoin"));
		}
	}

	[Fact]
	public void KonecHryNabidneKomentarAOdesleHoNaZed()
	{
		HallOfFameServer sin = Hra.Sin();
		using (Hra hra = new Hra())
		{
			// List entry 13 is the Konec scene: dohranoPanel shows at once, and the comment panel
			// about five seconds later.
			Assert.Contains("scene: Konec", hra.DoLevelu(13));
			Assert.True(Hra.Vidim("dohranoPanel"));
			Assert.Contains("panel: leaveCommentPanel", hra.Hraj("wait 5.1"));
			int pocet = sin.Count;
			// Sending adds one entry, hides sendButton and selects the after-send button. The wall
			// then lists the comment with diacritics removed and score 0.
			hra.Hraj("type labelNick Jan Novák\ntype labelMessage Ahoj světe\nclick ControlConnect.SendComment\nwait 0.5");
			Assert.Equal(pocet + 1, sin.Count);
			Assert.False(Hra.Vidim("sendButton"));
			Assert.Same(Hra.System.ActiveButtonPanelCommentAfterSend, EventSystem.current.currentSelectedGameObject);
			hra.Hraj("click ControlConnect.DoHlavnihoMenu\nwait 0.2\nclick MenuSystem.Wall\nwait 0.5");
			Assert.EndsWith("#" + sin.Count + " Jan Novak</color>\n<size=12>SCORE: 0</size>\n<size=12>Ahoj svete</size>\n--------------------------\n", Hra.Text("wallText"));
		}
	}

	[Fact]
	public void PreskokHnedKomentarAPrazdnaZpravaSeNeodesle()
	{
		HallOfFameServer sin = Hra.Sin();
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(13);
			int pocet = sin.Count;
			// PreskocKonec skips straight to the comment panel. An empty message sends nothing and
			// turns the button text into a prompt.
			hra.Hraj("click ControlConnect.PreskocKonec\nclick ControlConnect.SendComment\nwait 0.3");
			Assert.False(Hra.Vidim("dohranoPanel"));
			Assert.Equal("Put some message", Hra.Text("labelSendButton"));
			Assert.Equal(pocet, sin.Count);
			Assert.True(Hra.Vidim("sendButton"));
			hra.Hraj("type labelMessage Ahoj\nclick ControlConnect.SendComment\nwait 5");
			Assert.Same(Hra.System.ActiveButtonPanelCommentAfterSend, EventSystem.current.currentSelectedGameObject);
		}
	}

	[Fact]
	public void NeodeslanyKomentarSeUloziAPosleZMenu()
	{
		HallOfFameServer sin = Hra.Sin();
		// The port is taken and then released, so the proxy points at a closed port and sends
		// through it fail.
		TcpListener zavreny = new TcpListener(IPAddress.Loopback, 0);
		zavreny.Start();
		WebProxy mimo = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)zavreny.LocalEndpoint).Port);
		zavreny.Stop();
		using (Hra hra = new Hra())
		{
			hra.DoLevelu(13);
			HttpClient.DefaultProxy = mimo;
			hra.Hraj("click ControlConnect.PreskocKonec\ntype labelMessage Ahoj\nclick ControlConnect.SendComment\nwait 0.5");
			// A comment that fails to send is kept in ulozenaWall. A restart with sending still
			// failing keeps it, and a restart routed through the server sends it from the menu and
			// clears it.
			Assert.Contains("text=Ahoj", EncryptedPlayerPrefs.GetString("ulozenaWall"));
			int pocet = sin.Count;
			hra.Znovu(predStartem: () => HttpClient.DefaultProxy = mimo);
			hra.Hraj("wait 0.5");
			Assert.Contains("text=Ahoj", EncryptedPlayerPrefs.GetString("ulozenaWall"));
			hra.Znovu(predStartem: () => Hra.Sin());
			hra.Hraj("wait 0.5");
			Assert.Equal(pocet + 1, sin.Count);
			Assert.Equal("", EncryptedPlayerPrefs.GetString("ulozenaWall"));
		}
	}

	[Fact]
	public void Keypad0UlozSnimekObrazovky()
	{
		using (Hra hra = new Hra())
		{
			// Keypad0 saves a numbered screenshot in the data path; the number goes on across
			// scenes, so Screen_0 is followed by Screen_1.
			hra.Hraj("key Keypad0\nkey Keypad0 up");
			Assert.True(File.Exists(Path.Combine(Application.dataPath, "Screen_0.png")));
			hra.DoLevelu(0);
			hra.Hraj("key Keypad0\nkey Keypad0 up");
			Assert.True(File.Exists(Path.Combine(Application.dataPath, "Screen_1.png")));
		}
	}

	[Fact]
	public void PauzaNaplanujePripominkuANavratChceVideo()
	{
		using (Hra hra = new Hra(RuntimePlatform.Android))
		{
			// Pausing on Android schedules a notification after 86400000 ms, one day. Resuming
			// asks for a video ad and logs that none is available.
			string pripominka = hra.Hraj("pause");
			Assert.Contains("android: net.agasper.unitynotification.UnityNotificationManager.SetNotification(0, com.unity3d.player.UnityPlayerNativeActivity, 86400000, ", pripominka);
			Assert.Contains(", New day. More training. More madness., New day. More training. More madness., 1, 1, 1, ic_launcher, ic_notification, 65793)", pripominka);
			Assert.Contains("ads: no video available", hra.Hraj("resume"));
		}
	}

	[Fact]
	public void PripominkaPodleStavuOdmenyZaVideo()
	{
		using (Hra hra = new Hra(RuntimePlatform.Android))
		{
			// The reminder delay follows the rewarded-video state. A count of 3 gives 259200000
			// ms, three days. A count of 1 with the next reward time already past schedules
			// nothing. A count of 2 with the next reward 90.5 minutes ahead logs 5400000 ms, 90
			// minutes.
			EncryptedPlayerPrefs.SetInt("todayRewarded", 3);
			Assert.Contains(", 259200000, ", hra.Hraj("pause"));
			EncryptedPlayerPrefs.SetInt("todayRewarded", 1);
			VideoRewardsController.Instance.nextRewardDateTime = DateTime.UtcNow.AddMinutes(-1);
			Assert.DoesNotContain("SetNotification", hra.Hraj("pause"));
			EncryptedPlayerPrefs.SetInt("todayRewarded", 2);
			VideoRewardsController.Instance.nextRewardDateTime = DateTime.UtcNow.AddMinutes(90.5);
			Assert.Contains(", 5400000, ", hra.Hraj("pause"));
		}
	}

	[Fact]
	public void SchovejKdyzPodlePlatformyGamepaduAInternetu()
	{
		using (Hra hra = new Hra())
		{
			// On the Linux player the leaderboard, wall and restore buttons show, and store links
			// and the gamepad hint stay hidden.
			Assert.True(Hra.Vidim("Button Leaderboard") && Hra.Vidim("Button Wall") && Hra.Vidim("Button Restore"));
			Assert.False(Hra.Vidim("Store Links") || Hra.Vidim("Gamepad Hint"));
			// On iPhone with a gamepad the leaderboard and achievement buttons hide and the
			// gamepad hint shows.
			hra.Znovu(RuntimePlatform.IPhonePlayer, "Xbox Controller");
			Assert.False(Hra.Vidim("Button Leaderboard") || Hra.Vidim("Button Achievements"));
			Assert.True(Hra.Vidim("Gamepad Hint") && Hra.Vidim("Button Restore"));
			// Without network, restore and wall hide and the free-video button is disabled; the
			// web player shows store links and Rate.
			hra.Znovu(RuntimePlatform.Android, null, () => Simulation.Reachability = NetworkReachability.NotReachable);
			Assert.False(Hra.Vidim("Button Restore") || Hra.Vidim("Button Wall"));
			Assert.False(MenuSystem.Instance.vc_freeButton.GetComponent<Button>().interactable);
			hra.Znovu(RuntimePlatform.WindowsWebPlayer);
			Assert.True(Hra.Vidim("Store Links") && Hra.Vidim("Button Rate"));
		}
	}

	[Fact]
	public void SchovejKdyzPodleUlozenychHodnot()
	{
		using (Hra hra = new Hra())
		{
			// On a fresh save the coin badge and ads hint show, and the highscore star and
			// Everyplay icon do not.
			Assert.True(Hra.Vidim("Coin Badge") && Hra.Vidim("Ads Hint"));
			Assert.False(Hra.Vidim("Highscore Star") || Hra.Vidim("Everyplay Icon"));
			// Everyplay on, a highscore and zero coins show the icon and star and hide the badge.
			// The ads hint still shows until removeAds is set through EncryptedPlayerPrefs.
			hra.Znovu(predStartem: () => { PlayerPrefs.SetInt("everyplayToggle", 1); PlayerPrefs.SetInt("inAPP_removeAds", 1); EncryptedPlayerPrefs.SetFloat("highscore", 42); EncryptedPlayerPrefs.SetInt("refillSrdce", 0); });
			Assert.True(Hra.Vidim("Everyplay Icon") && Hra.Vidim("Ads Hint") && Hra.Vidim("Highscore Star"));
			Assert.False(Hra.Vidim("Coin Badge"));
			hra.Znovu(predStartem: () => EncryptedPlayerPrefs.SetInt("inAPP_removeAds", 1));
			Assert.False(Hra.Vidim("Ads Hint"));
		}
	}

	[Fact]
	public void PopisekJednouVelikostKameryAHudbaPresNacteni()
	{
		using (Hra hra = new Hra())
		{
			Assert.True(Hra.Vidim("infoBublinkaOptions"));
			// Clicking Info hides the options bubble, and it stays hidden after a restart.
			hra.Hraj("click MenuSystem.Info");
			Assert.False(Hra.Vidim("infoBublinkaOptions"));
			// The expected size is 1920 / 1080 × 0.563 / 0.625 ≈ 1.6014, compared to 4 decimal
			// places.
			Assert.Equal(1920f / 1080f * 0.563f / 0.625f, Camera.main.orthographicSize, 4);
			GameObject hudba = GameObject.Find("HUDBA");
			// Loading a level switches to the game track but keeps the same HUDBA object.
			Assert.Contains("music: hudba hra", hra.DoLevelu(0));
			Assert.Same(hudba, GameObject.Find("HUDBA"));
			hra.Znovu();
			Assert.False(Hra.Vidim("infoBublinkaOptions"));
		}
	}

	[Fact]
	public void SmazDiakritikuOdstraniJenDiakritiku()
	{
		// Only diacritics are removed: letters, spaces, digits and commas stay. An empty string
		// gives an empty string, and null throws ArgumentNullException.
		Assert.Equal("Prilis zlutoucky kun upel 29,00 Kc", MenuSystem.SmazDiakritiku("Příliš žluťoučký kůň úpěl 29,00 Kč"));
		Assert.Equal("", MenuSystem.SmazDiakritiku(""));
		Assert.Throws<ArgumentNullException>(() => MenuSystem.SmazDiakritiku(null));
	}
}
