/*
 * Launches a projectile once at start by rotating it, giving it a diagonal velocity and spin from
 * the inherited speed and direction, and optionally destroying it after 20 seconds.
 */
using UnityEngine;

public class LetStrelyOdrazive : Strileni {

	//Reference
	private Rigidbody2D rb;

	void Awake ()
	{
		// Awake runs before Start, so the body is ready when Start sets its velocity.
		rb = GetComponent<Rigidbody2D> ();
	}

	void Start ()
	{
		//Nastav rotaci 
		switch (smerStrely) {
		case SmerStrely.Doleva:
		case SmerStrely.Nahoru:
			transform.rotation = Quaternion.Euler (0, 0, 90);
			// With rychlostStrely 5 this gives velocity (-5, 5), up and to the left.
			rb.velocity = new Vector3 (-rychlostStrely, rychlostStrely, 0);
			rb.AddTorque (rychlostStrely);
			break;
		case SmerStrely.Doprava:
		case SmerStrely.Dolu:
			transform.rotation = Quaternion.Euler (0, 0, -90);
			// Both branches move left; this one goes down-left, for example (-5, -5).
			rb.velocity = new Vector3 (-rychlostStrely, -rychlostStrely, 0);
			rb.AddTorque (rychlostStrely);
			break;
			
		}

		//Znič střelu po čase, pokud je to zapnuté
		if (znicPoCase)
		{
			Destroy (gameObject, 20);
		}
	}
}
