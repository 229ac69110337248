/*
 * Rebuilds a row of shot icons under this transform, one per shot allowed by the Engine-tagged
 * object's pocetStrel, using the star template if the player can shoot stars and otherwise the
 * spear template.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIpocetStrel : MonoBehaviour
{
    public Transform hvezdice;
    public Transform ostep;

    public List<GameObject> strely = new List<GameObject>();

    public void VyplnStrely()
    {
        foreach (GameObject obj in strely)
        {
            Destroy(obj);
        }
        strely.Clear();

        Ovladani ovladani = GameObject.FindGameObjectWithTag("Player").GetComponent<Ovladani>();
        int maxPocetStrel = GameObject.FindGameObjectWithTag("Engine").GetComponent<Engine>().pocetStrel;
        GameObject vzorStrely = null;
        // Star takes priority over spear; if neither is allowed, the row stays empty after
        // clearing.
        if (ovladani.muzeStriletHvezdici)
        {
            vzorStrely = hvezdice.gameObject;
        }
        else if (ovladani.muzeStriletOstep)
        {
            vzorStrely = ostep.gameObject;
        }

        if (vzorStrely != null)
        {
            GameObject tempStrela;
            // A pocetStrel of zero or less yields no icons.
            for (int i = 0; i < maxPocetStrel; i++)
            {
                tempStrela = Instantiate(vzorStrely) as GameObject;
                tempStrela.transform.SetParent(transform);
                strely.Add(tempStrela);
            }
        }
    }
}
