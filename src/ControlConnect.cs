using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class ControlConnect : MonoBehaviour
{
    private Ovladani ovladani;
    private NinjaSystem ninjaSystem;

    float pocitadloTinyLoot;
    bool jduDoMenu;
    bool muzuTinyStop = true;

    void Awake()
    {
        ninjaSystem = GetComponent<NinjaSystem>();
    }

    void Update()
    {
        if (!KonfigurujJoysticky.aTV)
        {
            if (Input.touchCount == 0)
            {
                pocitadloTinyLoot += Time.deltaTime;
            }
            else
            {
                pocitadloTinyLoot = 0;
                if (!muzuTinyStop)
                {
                    muzuTinyStop = true;
                }
            }

            if (pocitadloTinyLoot > 10
                && !jduDoMenu
                && Time.timeScale == 1
                && muzuTinyStop)
            {
                muzuTinyStop = false;
            }
        }
    }

    public void NajdiNinju()
    {
        ovladani = GameObject.FindWithTag("Player").GetComponent<Ovladani>();
    }

    #region Touch
    public void SmerLevy()
    {
        ovladani.zmacknulJsemTouch = true;
        if (!ovladani.smrt)
        {
            ovladani.smer = -1;
            ovladani.autorunProvaden = false;
        }
    }
    public void SmerLevyVypni()
    {
        if (!ovladani.smrt)
        {
            ovladani.smer = 0;
            ovladani.autorunProvaden = true;
        }
    }
    public void SmerPravy()
    {
        ovladani.zmacknulJsemTouch = true;
        if (!ovladani.smrt)
        {
            ovladani.smer = 1;
        }
    }
    public void SmerPravyVypni()
    {
        if (!ovladani.smrt)
        {
            ovladani.smer = 0;
        }
    }
    public void Skok()
    {
        ovladani.zmacknulJsemTouch = true;
        if (!ovladani.smrt)
        {
            ovladani.skok = true;
        }
    }
    public void Drep()
    {
        ovladani.zmacknulJsemTouch = true;
        if (!ovladani.smrt)
        {
            ovladani.drep = true;
        }
    }
    public void VystrelHvezdici()
    {
        ovladani.zmacknulJsemTouch = true;
        if (!ovladani.smrt)
        {
            ovladani.vystrelHvezdici = true;
        }
    }
    public void VystrelOstep()
    {
        ovladani.zmacknulJsemTouch = true;
        if (!ovladani.smrt)
        {
            ovladani.vystrelOstep = true;
        }
    }
    public void ChytilSe()
    {
        ovladani.zmacknulJsemTouch = true;
        if (!ovladani.smrt)
        {
            ovladani.chytilSe = true;
        }
    }
    public void ChytilSeVypni()
    {
        if (!ovladani.smrt)
        {
            ovladani.chytilSe = false;
        }
    }
    public void Gravitace()
    {
        ovladani.zmacknulJsemTouch = true;
        if (!ovladani.smrt)
        {
            ovladani.gravitace = !ovladani.gravitace;
        }
    }
    #endregion

    #region PausePanel
    public void Pauza()
    {
        if (Time.timeScale == 1)
        {
            ninjaSystem.ZapniPanel(ninjaSystem.pausePanel);
            Time.timeScale = 0;
            ninjaSystem.NastavPausePanel();
            if (!KonfigurujJoysticky.aTV)
            {

            }
        }
        else
        {
            ninjaSystem.ZapniPanel(ninjaSystem.inGamePanel);
            Time.timeScale = 1;
            if (!KonfigurujJoysticky.aTV)
            {

            }
        }
    }
    public void Rate()
    {
        MenuSystem.ZobrazRateWeb();
    }
    public void TutorialVypni()
    {
        ninjaSystem.tutorialSkokDvojityPanel.SetActive(false);
        ninjaSystem.tutorialHvezdaPanel.SetActive(false);
        ninjaSystem.tutorialChytaniPanel.SetActive(false);
        ninjaSystem.tutorialOstepPanel.SetActive(false);
        ninjaSystem.tutorialGravitacePanel.SetActive(false);
        ninjaSystem.ZapniPanel(ninjaSystem.inGamePanel);
        ninjaSystem.zobrazujiTutorial = false;
    }

    public void ZobrazIos()
    {
        Application.ExternalEval("window.open('https://itunes.apple.com/us/app/ninja-madness/id1091335445','_top');");
    }
    public void ZobrazAndroid()
    {
    }
    public void DoHlavnihoMenu()
    {
        jduDoMenu = true;
        if (!KonfigurujJoysticky.aTV)
        {

        }
        Application.LoadLevel("Menu");
        Destroy(GameObject.Find("EventSystem Ingame"));
        Destroy(GameObject.Find("NINJA SYSTEM"));
        Destroy(GameObject.Find("ZOBRAZ OBJEKT INGAME"));
    }
    public void Restart()
    {
        Pauza();
        if (ninjaSystem.pocetZivotu > 0)
        {
            ninjaSystem.ObrazovkaPoUbraniZivotuStop();
            Application.LoadLevel(Application.loadedLevel);
        }
    }
    public void PlayPoHre()
    {
        ninjaSystem.ResetParametru();
        ninjaSystem.jakyLevelHraju = 0;
        Application.LoadLevel(ninjaSystem.seznamIndexuLevelu[ninjaSystem.jakyLevelHraju]);
        ninjaSystem.ZapniPanel(ninjaSystem.inGamePanel);
    }
    #endregion

    #region GameOverPanel
    public void ShareButton()
    {
        string volanejText = "";
        if (ninjaSystem.score == EncryptedPlayerPrefs.GetFloat("highscore"))
        {
            volanejText = "I’m a ninja, stretching my skills to the limit. My new best score is " + ninjaSystem.score + ". Get on my level. #NinjaMadness";
        }
        else
        {
            volanejText = "Just reached " + ninjaSystem.score + " level of Ninja Madness. My personal best is " + EncryptedPlayerPrefs.GetFloat("highscore") + ". #NinjaMadness";
        }
        #if UNITY_ANDROID
        GameObject obj = GameObject.Find("Diffusion");
        if (obj)
        {
            Diffusion diffusion = obj.GetComponent<Diffusion>();
            if (diffusion)
            {
                AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
                AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
                intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
                AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
                AndroidJavaObject uriObject = uriClass.CallStatic <AndroidJavaObject>("parse", volanejText);
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), volanejText);
                AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
                currentActivity.Call("startActivity", intentObject);
            }
        }
        #endif
    }
    public void SdilejVideo()
    {
	}
    #endregion

    #region InsertCoinPanel
    IEnumerator IncreaseBonus()
    {
        if (ninjaSystem.scoreBonus < -20) // kdyby bonus se cetl nesmyslne moc
        {
            while (ninjaSystem.scoreBonusLerp != ninjaSystem.score)
            {
                ninjaSystem.score = Mathf.MoveTowards(ninjaSystem.score, ninjaSystem.scoreBonusLerp, 2);
                ninjaSystem.scoreBonus = Mathf.MoveTowards(ninjaSystem.scoreBonus, 0, 2);
                ninjaSystem.UpdateInsertCoinScreen();
                if (ninjaSystem.score < 0)
                {
                    ninjaSystem.score = 0;
                    break;
                }
                yield return new WaitForSeconds(0.04f);
            }
        }
        else
        {
            while (ninjaSystem.scoreBonusLerp != ninjaSystem.score)
            {
                ninjaSystem.score = Mathf.MoveTowards(ninjaSystem.score, ninjaSystem.scoreBonusLerp, 1);
                ninjaSystem.scoreBonus = Mathf.MoveTowards(ninjaSystem.scoreBonus, 0, 1);
                ninjaSystem.UpdateInsertCoinScreen();
                if (ninjaSystem.score < 0)
                {
                    ninjaSystem.score = 0;
                    break;
                }
                yield return new WaitForSeconds(0.04f);
            }
        }
        yield return new WaitForSeconds(1);
        // hraj level
        ninjaSystem.ZapniPanel(ninjaSystem.inGamePanel);
        Application.LoadLevel(ninjaSystem.seznamIndexuLevelu[ninjaSystem.jakyLevelHraju]);
    }
    public void InsertCoin()
    {
        ninjaSystem.ObrazovkaPoUbraniZivotuStop();
        int tempPocetRefillu = EncryptedPlayerPrefs.GetInt("refillSrdce");
        if (tempPocetRefillu > 0)
        {
            EncryptedPlayerPrefs.SetInt("refillSrdce", tempPocetRefillu - 1);
            ninjaSystem.labelPocetCoinu.text = EncryptedPlayerPrefs.GetInt("refillSrdce").ToString();
            ninjaSystem.pocetZivotu = EncryptedPlayerPrefs.GetInt("pocetZivotuNaZacatku");
            ninjaSystem.pocetRefilu++;
            if (PlayerPrefs.GetInt("debugMode") == 1)
            {
                ninjaSystem.jakyLevelHraju = 0;
            }
            StartCoroutine(IncreaseBonus());
        }
        else
        {
            Brarozo.InAppPurchase.PurchaseController tempPurchaseController = GameObject.Find("BrarozoInAppPurchaseController").GetComponent<Brarozo.InAppPurchase.PurchaseController>();
            if (tempPurchaseController.GetPurchaseByID("com.brarozo.ninja.continue") != null)
            {
                tempPurchaseController.GetPurchaseByID("com.brarozo.ninja.continue").Buy();
            }
        }
        if (PlayerPrefs.GetInt("debugMode") == 1)
        {
            ninjaSystem.jakyLevelHraju = 0;
        }
    }
    public void InsertCoinCancel()
    {
        ninjaSystem.ObrazovkaPoUbraniZivotuStop();
        ninjaSystem.ObrazovkaGameOver();
    }
    #endregion

    #region LeaveCommentPanel
    public void PreskocKonec()
    {
        GameObject.Find("KONEC").GetComponent<HraDohrana>().StopniAutomatickyPreskokNaKomentar();
        ninjaSystem.ZapniPanel(ninjaSystem.leaveCommentPanel);
    }
    public void SendComment()
    {
        StartCoroutine("SendCommentCoroutine");
    }

    private IEnumerator SendCommentCoroutine()
    {
        string nick = MenuSystem.SmazDiakritiku(ninjaSystem.labelNick.text);
        string message = MenuSystem.SmazDiakritiku(ninjaSystem.labelMessage.text);
        if (message == "LEGENDARY MESSAGE GOES HERE")
        {
            ninjaSystem.labelSendButton.text = "Put some message";
        }
        else
        {
            string datum = System.DateTime.Now.ToString();
            string score = ninjaSystem.score.ToString();
            string hash = EncryptedPlayerPrefs.Md5(nick + score + message + datum + "HASH_SALT_PLACEHOLDER");
            string volanaAdresa = "http://halloffame.example/halloffame/?nick=" + WWW.EscapeURL(nick) +
                                            "&text=" + WWW.EscapeURL(message) +
                                            "&date=" + WWW.EscapeURL(datum) +
                                            "&score=" + score + // already in systemovy format
                                            "&hash=" + hash;
            if (ninjaSystem.debugPodpis)
            {
                yield return 0;
            }
            else
            {
                WWW www = new WWW(volanaAdresa);
                yield return www;
                if (www.error != null)
                {
                    EncryptedPlayerPrefs.SetString("ulozenaWall", volanaAdresa);
                }
            }
            ninjaSystem.sendButton.SetActive(false);
            EventSystem.current.SetSelectedGameObject(ninjaSystem.ActiveButtonPanelCommentAfterSend);
        }
    }
    #endregion
}
