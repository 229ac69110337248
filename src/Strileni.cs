/*
 * Holds a projectile speed, one of four directions and a znicPoCase flag.
 */
using UnityEngine;

public class Strileni: MonoBehaviour {

	public enum SmerStrely {
		Doleva = 0,
		Doprava = 1,
		Nahoru = 2,
		Dolu = 3
	}

	public float rychlostStrely;
	public SmerStrely smerStrely;
	public bool znicPoCase = true;

}
