/*
 * Redraws the heart row under this transform from the NinjaSystem-tagged object's current and
 * starting life counts: animated hearts for remaining lives, then grey hearts up to the starting
 * count.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIzivoty : MonoBehaviour
{
    public RectTransform srdceAnimovane;
    public RectTransform srdceSede;
    public RectTransform srdceBarevne;

    public List<GameObject> zivoty = new List<GameObject>();

    public void VyplnZivoty(bool animujPosledni)
    {
        foreach (GameObject obj in zivoty)
        {
            Destroy(obj);
        }
        zivoty.Clear();

        int barevneSrdce = GameObject.FindWithTag("NinjaSystem").GetComponent<NinjaSystem>().pocetZivotu;
        int maxSrdce = GameObject.FindWithTag("NinjaSystem").GetComponent<NinjaSystem>().pocetZivotuNaZacatku;
        int j = 0;
        GameObject tempSrdce = null;
        for (j = 0; j < barevneSrdce; j++)
        {
            tempSrdce = Instantiate(srdceAnimovane.gameObject) as GameObject;
            tempSrdce.transform.SetParent(transform);
            tempSrdce.transform.localScale = Vector3.one;
            zivoty.Add(tempSrdce);
        }
        if (animujPosledni)
        {
            // The extra heart is counted in j, so it replaces one grey heart; example: 2 lives of
            // 3 with animation gives 2 plain, 1 triggered, 0 grey, and without it 2 plain and 1
            // grey.
            j++;
            tempSrdce = Instantiate(srdceAnimovane.gameObject) as GameObject;
            tempSrdce.transform.SetParent(transform);
            tempSrdce.transform.localScale = Vector3.one;
            zivoty.Add(tempSrdce);
            tempSrdce.GetComponent<Animator>().SetTrigger("AnimujSrdce");
        }
        // If the hearts already drawn reach or exceed the starting count, no grey hearts are
        // added.
        for (; j < maxSrdce; j++)
        {
            tempSrdce = Instantiate(srdceSede.gameObject) as GameObject;
            tempSrdce.transform.SetParent(transform);
            tempSrdce.transform.localScale = Vector3.one;
            zivoty.Add(tempSrdce);
        }
    }
}
