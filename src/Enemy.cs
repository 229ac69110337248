using UnityEngine;

public class Enemy : MonoBehaviour {

	// True once the enemy is dead, so AchZabit does not count it again.
	public bool smrt;
}
