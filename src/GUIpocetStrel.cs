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
        GameObject vnuknyStrelu = null;
        if (ovladani.muzeStriletHvezdici)
        {
            vnuknyStrelu = hvezdice.gameObject;
        }
        else if (ovladani.muzeStriletOstep)
        {
            vnuknyStrelu = ostep.gameObject;
        }

        if (vnuknyStrelu != null)
        {
            GameObject tempSrdce;
            for (int i = 0; i < maxPocetStrel; i++)
            {
                tempSrdce = Instantiate(vnuknyStrelu) as GameObject;
                tempSrdce.transform.SetParent(transform);
                strely.Add(tempSrdce);
            }
        }
    }
}
