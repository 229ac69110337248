/*
 * Keeps this object active unless the named PlayerPrefs integer equals one.
 */
using UnityEngine;

public class GUIzobrazPopisekJednou : MonoBehaviour
{
    public string jmenoPlayerPrefs;

    void Awake()
    {
        gameObject.SetActive(PlayerPrefs.GetInt(jmenoPlayerPrefs) != 1);
    }
}
