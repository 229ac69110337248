/*
 * In Start, puts this object's renderer on the "Player" sorting layer.
 */
using UnityEngine;

    public class SortText : MonoBehaviour {

    void Start()
    {
        GetComponent<Renderer>().sortingLayerName = "Player";
    }
    void Update()
    {
    }
    }
