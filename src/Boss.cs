using UnityEngine;

//znacka bosse, Engine podle ni zobrazi ukazatel bosse
public class Boss : MonoBehaviour {
}
