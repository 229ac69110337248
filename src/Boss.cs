using UnityEngine;

// Znacka bosse: Engine podle ni zobrazi ukazatel bosse.
public class Boss : MonoBehaviour {
}
