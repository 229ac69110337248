using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GUIZmenVybrane : MonoBehaviour
{
    public void ZmenVybranyObjekt(GameObject objekt)
    {
        #if !CONTROL_FREAK
        EventSystem.current.SetSelectedGameObject(objekt);
        #endif
    }
}
