/*
 * Holds the run-wide state of one play session: a shuffled list of build scene indices, the lives,
 * score and death count, and which UI panel is showing. Awake resets everything and builds the
 * level list. Start then loads the first listed scene unless the debugMode pref is set. After a
 * death, the ObrazovkaPoUbraniZivotu coroutine shows the die panel and then takes one of three
 * routes: reload the current scene, make a one-time detour to a random "peklo" scene, or run an
 * insert-coin countdown that ends in ObrazovkaGameOver. ZapniPanel keeps one managed panel visible
 * at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;


public class NinjaSystem : MonoBehaviour {

	public bool debugPodpis;
	/// <summary>
	/// Each pack is the half-open range [balikN, balikN+1) of build scene indices, so the start
	/// indices must rise in order through pekloStartIndex and bossStartIndex.
	/// </summary>
	public int balik1StartIndex;
	public int balik2StartIndex;
	public int balik3StartIndex;
	public int balik4StartIndex;
    public int balik5StartIndex;
    public int balik6StartIndex;
    public int balik7StartIndex;
    public int balik8StartIndex;
    public int pekloStartIndex;
	public int bossStartIndex;
	
	public List<int> seznamIndexuLevelu = new List<int>();

	/// <summary>
	/// Starts at -1 so that the increment in Start lands on entry 0 of seznamIndexuLevelu.
	/// </summary>
	public int jakyLevelHraju = -1;

 	public Transform Ninja;
 	public Transform Enemy;
	public Transform Hvezdice;
	public Transform HvezdiceOdraziva;
	public Transform  Ostep;
	public Transform Bublinka;

	[HideInInspector] public int pocetZivotu;
	[HideInInspector] public int pocetZivotuNaZacatku; 

	[HideInInspector] public float score;
	[HideInInspector] public int pocetSmrti;
		
	public GameObject uiRoot;
	public GameObject inGamePanel;
	public Text scoreIngameLabel;
	public Image progresScoreNaLevel;
	public Text levelLabel;
	public GUIGravitace guiGravitace;
	public GameObject dabelPostavicka;
	public GameObject autorunIkona;
	public GameObject progresBossPanel;
	public Image progresBoss;
	public Text labelOdpocet;
	public GameObject diePanel;
	public Text scoreDieLabel;
	public GameObject gameoverPanel;
	public Text scoreGameoverLabel;
	public Text highscoreGameoverLabel2;
	public Text highscoreLabel;
	public GameObject ActiveButtonPanelGameOver;
	public Button shareVideoCollider;
	public Text shareText;
	public GameObject tutorialPanel;
	public GameObject tutorialSkokDvojityPanel;
	public GameObject tutorialHvezdaPanel;
	public GameObject tutorialChytaniPanel;
	public GameObject tutorialOstepPanel;
	public GameObject tutorialGravitacePanel;
	public GameObject dohranoPanel;
	public GameObject pausePanel;
	public Text scorePauseLabel;
	public GameObject ActiveButtonPanelPause;
	public GameObject insertCoinPanel;
	public Text odpocetLabel;
	public Text scoreOdpocetLabel;
	public Text labelPocetCoinu;
	public GameObject ActiveButtonPanelInsertcoin;
	public Text scoreBonusOdpocetLabel;
	public float scoreBonus;
	public float scoreBonusLerp;
	public int pocetRefilu = 0;
	public Text highscoreGameoverLabel;
	public RectTransform contentReposition;
	public GameObject doPeklaPanel;
	public GameObject leaveCommentPanel;
	public Text labelNick;
	public Text labelMessage;
	public Text labelSendButton;
	public GameObject sendButton;
	public GameObject ActiveButtonPanelComment;
	public GameObject ActiveButtonPanelCommentAfterSend;
	
	public GameObject loadingPanel;

	public GameObject buttonSmerLevy;
	public GameObject buttonSmerPravy;
	public GameObject buttonSkok;
	public GameObject buttonSkokDvojity;
	public GameObject buttonDrep;
	public GameObject buttonHvezdice;
	public GameObject buttonOstep;
	public GameObject buttonChytit;
	public GameObject buttonGravitace;

	public GameObject placeholder1;
	public GameObject placeholder2;
	public GameObject placeholder3;
	public GameObject placeholder4;
	public GameObject placeholder5;
	public GameObject placeholder6X;
	public GameObject placeholder7A;

	public GameObject ikonkaX;
	public GameObject ikonkaA;

	public GameObject ukazateleStrely;
	public GameObject ukazateleZivotyDie;
	public GameObject ukazateleZivotyPauza;

	[HideInInspector] public bool krevZapnuta;
	[HideInInspector] public bool maleOvladani;
	[HideInInspector] public bool zobrazujiTutorial = false;
	[HideInInspector] public bool everyPlayZapnuto;

	/// <summary>
	/// Set to the list count minus one and used by TestRekordu as a cap on believable scores.
	/// </summary>
	private int pocetLevelu;
	/// <summary>
	/// Allows the peklo detour only once per run; ResetParametru clears it.
	/// </summary>
	private bool bylJsemVpekle;
	public bool pokracujPoReklame;
	[HideInInspector] public bool padlRekordPrehran;
	private bool padlRekord;



	void Awake()
	{
		debugPodpis = false;//false

		ResetParametru();

		// PlayerPrefs.GetInt returns 0 for a missing key, so both toggles start off.
		krevZapnuta = PlayerPrefs.GetInt("bloodToggle")==1;
		maleOvladani = PlayerPrefs.GetInt("smallControlToggle")==1;
	}


	void Start()
	{
		// A debugMode of 0, or a missing key, runs the normal flow; any other value leaves the
		// current scene loaded.
		if(PlayerPrefs.GetInt("debugMode")==0)
		{
			jakyLevelHraju++;
			Application.LoadLevel(seznamIndexuLevelu[jakyLevelHraju]);
		}
	}
	

	/// <summary>
	/// Builds the run order: packs 1 and 2, boss 0, pack 3, boss 1, packs 4 and 5, boss 2, packs 6
	/// and 7, boss 3, pack 8, boss 4, then the last scene in the build. With five scenes per pack
	/// this gives 40 + 5 + 1 = 46 entries and pocetLevelu = 45.
	/// </summary>
	void NovySeznamLevelu()
	{
		seznamIndexuLevelu.Clear();
		
		if(debugPodpis)
		{
			seznamIndexuLevelu.Add(77);
		}

		GenerujBaliky(balik1StartIndex, balik2StartIndex);
		GenerujBaliky(balik2StartIndex, balik3StartIndex);
		
		seznamIndexuLevelu.Add(bossStartIndex);

		GenerujBaliky(balik3StartIndex, balik4StartIndex);

		seznamIndexuLevelu.Add(bossStartIndex+1);

		GenerujBaliky(balik4StartIndex, balik5StartIndex);
		GenerujBaliky(balik5StartIndex, balik6StartIndex);
		
		seznamIndexuLevelu.Add(bossStartIndex+2);

		GenerujBaliky(balik6StartIndex, balik7StartIndex);
		GenerujBaliky(balik7StartIndex, balik8StartIndex);
		
		seznamIndexuLevelu.Add(bossStartIndex+3);
		
		GenerujBaliky(balik8StartIndex, pekloStartIndex);

		seznamIndexuLevelu.Add(bossStartIndex+4);
		
		seznamIndexuLevelu.Add(Application.levelCount-1);


		pocetLevelu = seznamIndexuLevelu.Count-1;
	}
	
	
	


	/// <summary>
	/// Adds every index in [soucasnyBalik, dalsiBalik) in random order by rejection sampling. On a
	/// duplicate draw, i-- repeats the same slot. For a range of 3..6, the draws 4, 4, 3, 5 add 4,
	/// 3, 5. Contains checks the whole list, not just this pack. An empty or reversed range adds
	/// nothing.
	/// </summary>
	void GenerujBaliky(int soucasnyBalik, int dalsiBalik)
	{
		int pocetPokusu = 0;
		for (int i = soucasnyBalik; i < dalsiBalik; i++) 
		{
			pocetPokusu++;
			// Caps the total number of draws at 10000; if the cap is reached, the pack can be left
			// incomplete.
			if(pocetPokusu>10000)
			{
				break;
			}
			int vygenerovaneCislo = UnityEngine.Random.Range(soucasnyBalik, dalsiBalik);
			if(!seznamIndexuLevelu.Contains(vygenerovaneCislo))
			{
				seznamIndexuLevelu.Add(vygenerovaneCislo);
			} else
			{
				i--;
			}
		}
	}


    /// <summary>
    /// Runs in order: wait 2 s, show the die panel, move the player and any blood splash to
    /// (0,-100,0), wait 1 s, then branch on lives and chance.
    /// </summary>
    public IEnumerator ObrazovkaPoUbraniZivotu()
    {
		pokracujPoReklame = false;

		pocetSmrti++;

		float cekej = 2.0f;

        yield return new WaitForSeconds(cekej);

		ZapniPanel(diePanel);

		NastavDiePanel();

		GameObject.FindWithTag("Player").transform.position = new Vector3(0,-100,0);

		if(GameObject.Find("Krev Splash(Clone)")!=null)
		{
			GameObject.Find("Krev Splash(Clone)").transform.position = new Vector3(0, -100, 0);
		}
    
		yield return new WaitForSeconds(cekej*0.5f);

		if(pocetZivotu>0)
		{

			Application.LoadLevel(Application.loadedLevel);
		}else if(UnityEngine.Random.value>0.666f && !bylJsemVpekle)
		{
			bylJsemVpekle = true;
			ZapniPanel(doPeklaPanel);
			
			yield return new WaitForSeconds(cekej);

			Application.LoadLevel(UnityEngine.Random.Range(pekloStartIndex, bossStartIndex));
		}else
		{
			// The score bonus shrinks as refills increase: 0 refills gives +20, 1 gives 0, 2 gives
			// -20, 3 gives -50, and 4 or more gives -100. scoreBonusLerp holds the target score,
			// e.g. 100 with 2 refills gives 80.
			if(pocetRefilu==0)
			{
				scoreBonus = +20;
				scoreBonusLerp = score+20;
				scoreOdpocetLabel.text = score.ToString()+"<color=#008000ff><size=30>(+"+scoreBonus+")</size></color>";
			}else if(pocetRefilu==1)
			{
				scoreBonus = 0;
				scoreBonusLerp = score;
				scoreOdpocetLabel.text = score.ToString()+"<size=30>(+"+scoreBonus+")</size>";
			}else if (pocetRefilu==2)
			{
				scoreBonus = -20;
				scoreBonusLerp = score-20;
				scoreOdpocetLabel.text = score.ToString()+"<color=#ff0000ff><size=30>("+scoreBonus+")</size></color>";
			}
			else if(pocetRefilu==3)
			{
				scoreBonus = -50;
				scoreBonusLerp = score-50;
				scoreOdpocetLabel.text = score.ToString()+"<color=#ff0000ff><size=30>("+scoreBonus+")</size></color>";
			}else
			{
				scoreBonus = -100;
				scoreBonusLerp = score-100;
				scoreOdpocetLabel.text = score.ToString()+"<color=#ff0000ff><size=30>("+scoreBonus+")</size></color>";
			}


			int pocetKoupenychCoinu = EncryptedPlayerPrefs.GetInt("refillSrdce");
			labelPocetCoinu.text = pocetKoupenychCoinu.ToString();


     		ZapniPanel(insertCoinPanel);

			highscoreGameoverLabel.text = "BEST: "+EncryptedPlayerPrefs.GetFloat("highscore");
			
			// Counts 10 down to 0 at one-second steps, so game over comes about 11 s later unless
			// the coroutine is stopped first.
			for (int i = 10; i >= 0 ; i--) 
			{
				odpocetLabel.text = i.ToString();
				yield return new WaitForSeconds(1.0f);
			}
			

			ObrazovkaGameOver();
		}
		
    }

	/// <summary>
	/// The coroutine is started by name because StopCoroutine with a string only stops coroutines
	/// that were started with the same string.
	/// </summary>
	public void ObrazovkaPoUbraniZivotuStart()
	{
		StartCoroutine("ObrazovkaPoUbraniZivotu");
	}
	
	public void ObrazovkaPoUbraniZivotuStop()
	{
		StopCoroutine("ObrazovkaPoUbraniZivotu");
	}


	public void ObrazovkaGameOver()
	{
		
		if(KonfigurujJoysticky.gamepad == false)
		{
			// With no gamepad and ads not removed, every second game over shows an interstitial,
			// and then the counter goes back to 0.
			if(EncryptedPlayerPrefs.GetInt("inAPP_removeAds") != 1)
			{
				FyberUnity.Instance.deathCounter += 1;
				if(FyberUnity.Instance.deathCounter == 2)
				{
					FyberUnity.Instance.ShowInterstitials();
					FyberUnity.Instance.deathCounter = 0;
				}
			}
		}


		if(everyPlayZapnuto == false)
		{
			shareVideoCollider.interactable = false;
		}
		
		ZapniPanel(gameoverPanel);
		scoreGameoverLabel.text = score.ToString();
		highscoreGameoverLabel2.text = "BEST: "+EncryptedPlayerPrefs.GetFloat("highscore");

		// Read before TestRekordu saves a new value, so the "RECORD" text shows the best score
		// from before this run.
		float loadedHighscore = EncryptedPlayerPrefs.GetFloat("highscore");

		// TestRekordu is not just a check: it may also write the new highscore.
		if(TestRekordu())
		{
			highscoreLabel.text = "OUU YEAH\nNEW RECORD!\nWANNA RATE?";
		}else if(score == 0)
		{
			highscoreLabel.text = "LOSER :(";
		}else if(PlayerPrefs.GetInt("hralJsemVicekrat") == 0)
		{

			// Uses two separate draws: 30% get the first text, 0.7 × 0.6 = 42% get the second, and
			// the remaining 28% get the third.
			if(UnityEngine.Random.value < 0.3f)
			{
				highscoreLabel.text = "WANNA RATE?";
			}else if(UnityEngine.Random.value < 0.6f)
			{
				highscoreLabel.text = "YOU’RE\nGETTING THE\nHANG OF IT!";
			}else
			{
				highscoreLabel.text = "RATE YOUR\nNINJA\nEXPERIENCE";
			}

		}else
		{
			highscoreLabel.text = "RECORD\n"+loadedHighscore.ToString();
		}

		if(UnityEngine.Random.value > 0.5f)
		{
			shareText.text = "SET YOUR\nFRIENDS ON THE\nNINJA PATH";
		}else
		{
			shareText.text = "SHARE NINJA\nMADNESS";
		}

		// After the first game over, later calls of TestRekordu can report a record.
		PlayerPrefs.SetInt("hralJsemVicekrat", 1);
	}
	

	/// <summary>
	/// Saves the score as the new highscore only if it beats the stored one and is below
	/// pocetLevelu*15; for example, 45 levels give a cap of 675. It returns the padlRekord flag,
	/// which stays true until ResetParametru, even when this call saves nothing.
	/// </summary>
	public bool TestRekordu()
    {
		float loadedHighscore = EncryptedPlayerPrefs.GetFloat("highscore");
		if(score>loadedHighscore && pocetLevelu*15>score)
        {
			if(PlayerPrefs.GetInt("hralJsemVicekrat")==1 && loadedHighscore>0)
			{
				padlRekord = true;
			}
			EncryptedPlayerPrefs.SetFloat("highscore",score);
		}
		return padlRekord;
	
    }

	public void NastavDiePanel()
	{
		ukazateleZivotyDie.GetComponent<GUIzivoty>().VyplnZivoty(true);
		scoreDieLabel.text = score.ToString();
	}

	public void NastavPausePanel()
	{
		ukazateleZivotyPauza.GetComponent<GUIzivoty>().VyplnZivoty(false);
		scorePauseLabel.text = score.ToString();
	}

	/// <summary>
	/// Shows the given panel and hides every other managed panel. For the target panel it sets the
	/// EventSystem selection either to its default button or to null, for controller navigation. A
	/// panel that is not in this list is shown while every managed panel is hidden.
	/// </summary>
	public void ZapniPanel(GameObject jakyPanel)
	{
		jakyPanel.SetActive(true);
		
		if(jakyPanel!=inGamePanel)
		{
			inGamePanel.SetActive(false);
		} else
		{
			EventSystem.current.SetSelectedGameObject(null);
		}


		if(jakyPanel != diePanel)
		{
			diePanel.SetActive(false);
		} else
		{
			EventSystem.current.SetSelectedGameObject(null);
		}

		if(jakyPanel != gameoverPanel)
		{
			gameoverPanel.SetActive(false);
		} else
		{
			EventSystem.current.SetSelectedGameObject(ActiveButtonPanelGameOver);
		}

		if(jakyPanel != tutorialPanel)
		{
			tutorialPanel.SetActive(false);
		}

		if(jakyPanel != dohranoPanel)
		{
			dohranoPanel.SetActive(false);
		}else
		{
			EventSystem.current.SetSelectedGameObject(null);
		}
		
		if(jakyPanel != pausePanel)
		{
			pausePanel.SetActive(false);
		} else
		{
			EventSystem.current.SetSelectedGameObject(ActiveButtonPanelPause);
		}

		if(jakyPanel != insertCoinPanel)
		{
			insertCoinPanel.SetActive(false);
		}
		else
		{
			EventSystem.current.SetSelectedGameObject(ActiveButtonPanelInsertcoin);
		}

		if(jakyPanel != doPeklaPanel)
		{
			doPeklaPanel.SetActive(false);
		} else
		{
			EventSystem.current.SetSelectedGameObject(null);
		}

		if(jakyPanel != leaveCommentPanel)
		{
			leaveCommentPanel.SetActive(false);
		} else
		{
			EventSystem.current.SetSelectedGameObject(ActiveButtonPanelComment);
		}
		
		if(jakyPanel != loadingPanel)
		{
			loadingPanel.SetActive(false);
		} else
		{
			EventSystem.current.SetSelectedGameObject(null);
		}
	}
	
	/// <summary>
	/// Rebuilds the level list and resets lives, score, deaths and the record and detour flags;
	/// jakyLevelHraju and pocetRefilu are left unchanged. The starting lives come from the
	/// encrypted pref pocetZivotuNaZacatku.
	/// </summary>
	public void ResetParametru()
	{
		NovySeznamLevelu();
		
		bylJsemVpekle = false;

		pocetZivotuNaZacatku = EncryptedPlayerPrefs.GetInt("pocetZivotuNaZacatku");
		pocetZivotu = pocetZivotuNaZacatku;
		
		score = 0;

		pocetSmrti = 0;
		
		padlRekord = false;
	}


	

	public void InstancujBublinku(Transform pozice, Bublinka.TypBublinky typBublinky, float vyskovyOffset)
	{
		// Spawns the bubble at pozice raised by vyskovyOffset on the Y axis and sets its type.
		Transform bublinka = Instantiate(Bublinka, pozice.position+new Vector3(0,vyskovyOffset,0), Quaternion.identity) as Transform;
		bublinka.GetComponent<Bublinka>().bublinka = typBublinky;
	}


	public void PrehrejZvuk(AudioClip zvuk)
	{
		GetComponent<AudioSource>().PlayOneShot(zvuk);
	}


	public void PrehrejZvuk(AudioClip[] zvuk)
	{
		// The integer Random.Range excludes the upper bound, so any clip can be picked; the array
		// needs at least one element.
		PrehrejZvuk(zvuk[UnityEngine.Random.Range(0, zvuk.Length)]);
	}


	/// <summary>
	/// Maps pocetRefilu to label styles shifted by one against the coroutine: 1 gives the green
	/// plus, 2 the plain plus, and any other value red.
	/// </summary>
	public void UpdateInsertCoinScreen()
	{
		
		if(pocetRefilu==1)
		{
			scoreOdpocetLabel.text = score.ToString()+"<color=#008000ff><size=30>(+"+scoreBonus+")</size></color>";
		}else if(pocetRefilu==2)
		{
			scoreOdpocetLabel.text = score.ToString()+"<size=30>(+"+scoreBonus+")</size>";
		}else if (pocetRefilu==3)
		{
			scoreOdpocetLabel.text = score.ToString()+"<color=#ff0000ff><size=30>("+scoreBonus+")</size></color>";
		}else if(pocetRefilu==4)
		{
			scoreOdpocetLabel.text = score.ToString()+"<color=#ff0000ff><size=30>("+scoreBonus+")</size></color>";
		}else
		{
			scoreOdpocetLabel.text = score.ToString()+"<color=#ff0000ff><size=30>("+scoreBonus+")</size></color>";
		}


     		
	}
	

	/// <summary>
	/// Moves the content 5 units down on press; InsertCoinPressUp undoes this, so the two calls
	/// must pair up or the offset builds up.
	/// </summary>
	public void InsertCoinPressDown()
	{
		contentReposition.localPosition = new Vector3(contentReposition.localPosition.x, contentReposition.localPosition.y-5, contentReposition.localPosition.z);
	}

	public void InsertCoinPressUp()
	{
		contentReposition.localPosition = new Vector3(contentReposition.localPosition.x, contentReposition.localPosition.y+5, contentReposition.localPosition.z);
	}
}
