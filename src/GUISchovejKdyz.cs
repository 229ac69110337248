/*
 * Shows or hides interface objects according to platform, network reachability, gamepad flags and
 * stored preference values. Each enabled flag is its own test in Proved, checked in a fixed order,
 * and several tests can pass and act in the same call. For most tests, a pass deactivates this
 * object when zobrazGameObject is empty, and otherwise activates every listed object while leaving
 * this one as it is. Proved runs once from Awake or Start according to autoProvadeni, and other
 * code can also call it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GUISchovejKdyz : MonoBehaviour
{
    /// <summary>
    /// Vypnuto never runs Proved automatically; Awake and Start name the Unity callback that runs
    /// it once.
    /// </summary>
    public enum AutoProvadeni{ Vypnuto, Awake, Start };
    public AutoProvadeni autoProvadeni;
    /// <summary>
    /// Objects switched on when a test passes; when the array is empty, a passing test switches
    /// this object off instead.
    /// </summary>
    public GameObject[] zobrazGameObject;
    public bool neniInternet;
    public bool deaktivujKdyzNeniInternet;
    public bool jeToIphone;
    public bool jeToAndroid;
    public bool jeToWindowsPhone;
    public bool jeToWebGL;
    public bool jeToWebPlayer;
    public bool jeToAndroidTV;
    public bool mamGamepad;
    public bool nemamGamepad;

    public bool kdyzNeniPodporaEveryplay;
    public bool deaktivujKdyzNeniPodporaEveryplay;

    /// <summary>
    /// Only the schovejKdyzJeNula test reads this choice; the two tests on the value one always
    /// read integers.
    /// </summary>
    public enum TypPromenne { Int, Float };
    public TypPromenne typPromenne;

    /// <summary>
    /// Selects EncryptedPlayerPrefs instead of PlayerPrefs for all three stored-value tests.
    /// </summary>
    public bool encryptedPlayerPrefs;

    public bool schovejKdyzJeNula;
    public string schovejKdyzJeNulaPromenna;
    public bool schovejKdyzNeniJedna;
    public string schovejKdyzNeniJednaPromenna;
    public bool schovejKdyzJeJedna;
    public string schovejKdyzJeJednaPromenna;

    /// <summary>
    /// Set to true after the automatic run from Awake or Start; calling Proved directly leaves it
    /// unchanged.
    /// </summary>
    [HideInInspector] public bool provedeneno;

    void Awake()
    {
        // Gamepad and Android TV tests read static KonfigurujJoysticky flags, so an Awake request
        // is moved to Start, which Unity calls after the Awake calls of the objects loaded with
        // the scene.
        if (mamGamepad || nemamGamepad || jeToAndroidTV)
        {
            if (autoProvadeni == AutoProvadeni.Awake)
            {
                autoProvadeni = AutoProvadeni.Start;
            }
        }

        // Reached only when no gamepad or TV flag moved the request to Start.
        if (autoProvadeni == AutoProvadeni.Awake)
        {
		    Proved();
            provedeneno = true;
        }
    }

    void Start()
    {
        if (autoProvadeni == AutoProvadeni.Start)
        {
            Proved();
            provedeneno = true;
        }
    }

    /// <summary>
    /// Flags are read at call time, so changing them before a later call changes which tests run;
    /// nothing is undone when a test that passed earlier no longer passes.
    /// </summary>
    public void Proved()
    {
        if (neniInternet)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                // Example: offline with an empty array, this object is deactivated; offline with
                // two listed objects, both are activated and this one is left as it is.
                if (zobrazGameObject.Length == 0)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    foreach (GameObject obj in zobrazGameObject)
                    {
                        obj.SetActive(true);
                    }
                }
            }
        }

        if (deaktivujKdyzNeniInternet)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                if (zobrazGameObject.Length == 0)
                {
                    // Here the only result is that the attached Selectable stops accepting input,
                    // and only when no objects are listed; nothing is activated or hidden.
                    GetComponent<Selectable>().interactable = false;
                }
            }
        }

        if (jeToIphone)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if (zobrazGameObject.Length == 0)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    foreach (GameObject obj in zobrazGameObject)
                    {
                        obj.SetActive(true);
                    }
                }
            }
        }
        if (jeToAndroid)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (zobrazGameObject.Length == 0)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    foreach (GameObject obj in zobrazGameObject)
                    {
                        obj.SetActive(true);
                    }
                }
            }
        }
        if (jeToWindowsPhone)
        {
        }
        if (jeToWebGL)
        {
        }
        if (jeToWebPlayer)
        {
            // Either desktop web player platform counts as a match.
            if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
            {
                if (zobrazGameObject.Length == 0)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    foreach (GameObject obj in zobrazGameObject)
                    {
                        obj.SetActive(true);
                    }
                }
            }
        }

        // Unlike the platform tests above, this one reads the static Android TV flag instead of
        // Application.platform, and both conditions sit in one if.
        if (jeToAndroidTV && KonfigurujJoysticky.aTV)
        {
            if (zobrazGameObject.Length == 0)
            {
                gameObject.SetActive(false);
            }
            else
            {
                foreach (GameObject obj in zobrazGameObject)
                {
                    obj.SetActive(true);
                }
            }
        }
        if (mamGamepad)
        {
            // Either the generic gamepad flag or the Shield flag counts; nemamGamepad below passes
            // exactly when both are false.
            if (KonfigurujJoysticky.gamepad || KonfigurujJoysticky.shield)
            {
                if (zobrazGameObject.Length == 0)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    foreach (GameObject obj in zobrazGameObject)
                    {
                        obj.SetActive(true);
                    }
                }
            }
        }
        if (nemamGamepad)
        {
            if (KonfigurujJoysticky.gamepad || KonfigurujJoysticky.shield)
            {
                // nedelam nic
            }
            else
            {
                if (zobrazGameObject.Length == 0)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    foreach (GameObject obj in zobrazGameObject)
                    {
                        obj.SetActive(true);
                    }
                }
            }
        }

        if (kdyzNeniPodporaEveryplay)
        {
        }
        if (deaktivujKdyzNeniPodporaEveryplay)
        {
        }
        if (schovejKdyzJeNula)
        {
            #region PlayerPrefs
            if (encryptedPlayerPrefs)
            {
                if (typPromenne == TypPromenne.Int)
                {
                    if (EncryptedPlayerPrefs.GetInt(schovejKdyzJeNulaPromenna) == 0)
                    {
                        // Integer variant: only an exact stored zero triggers the action.
                        if (zobrazGameObject.Length == 0)
                        {
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            foreach (GameObject obj in zobrazGameObject)
                            {
                                obj.SetActive(true);
                            }
                        }
                    }
                }
                else
                {
                    // Mathf.Approximately treats values within float rounding of zero as zero, so
                    // a tiny stored float still triggers the action.
                    if (Mathf.Approximately(EncryptedPlayerPrefs.GetFloat(schovejKdyzJeNulaPromenna), 0))
                    {
                        if (zobrazGameObject.Length == 0)
                        {
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            foreach (GameObject obj in zobrazGameObject)
                            {
                                obj.SetActive(true);
                            }
                        }
                    }
                }
            }
            else
            {
                // PlayerPrefs returns zero for a missing key, so an unset preference triggers this
                // test just as a stored zero does.
                if (typPromenne == TypPromenne.Int)
                {
                    if (PlayerPrefs.GetInt(schovejKdyzJeNulaPromenna) == 0)
                    {
                        if (zobrazGameObject.Length == 0)
                        {
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            foreach (GameObject obj in zobrazGameObject)
                            {
                                obj.SetActive(true);
                            }
                        }
                    }
                }
                else
                {
                    if (Mathf.Approximately(PlayerPrefs.GetFloat(schovejKdyzJeNulaPromenna), 0))
                    {
                        if (zobrazGameObject.Length == 0)
                        {
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            foreach (GameObject obj in zobrazGameObject)
                            {
                                obj.SetActive(true);
                            }
                        }
                    }
                }
            }
            #endregion
        }
        if (schovejKdyzNeniJedna)
        {
            #region PlayerPrefs
            if (encryptedPlayerPrefs)
            {
                // This test and the next only hide this object and never activate listed objects,
                // so with a non-empty array they do nothing.
                if (EncryptedPlayerPrefs.GetInt(schovejKdyzNeniJednaPromenna) != 1)
                {
                    if (zobrazGameObject.Length == 0)
                    {
                        gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // A missing key reads as zero, which is not one, so an unset preference hides the
                // object.
                if (PlayerPrefs.GetInt(schovejKdyzNeniJednaPromenna) != 1)
                {
                    if (zobrazGameObject.Length == 0)
                    {
                        gameObject.SetActive(false);
                    }
                }
            }
            #endregion
        }
        if (schovejKdyzJeJedna)
        {
            #region PlayerPrefs
            if (encryptedPlayerPrefs)
            {
                if (EncryptedPlayerPrefs.GetInt(schovejKdyzJeJednaPromenna) == 1)
                {
                    if (zobrazGameObject.Length == 0)
                    {
                        gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // The reverse of the previous test: a stored one hides the object, while a missing
                // key, read as zero, leaves it visible.
                if (PlayerPrefs.GetInt(schovejKdyzJeJednaPromenna) == 1)
                {
                    if (zobrazGameObject.Length == 0)
                    {
                        gameObject.SetActive(false);
                    }
                }
            }
            #endregion
        }
    }
}
