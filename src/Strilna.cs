/*
 * Fires projectiles on a timer. Start takes the prefab for typStrely from NinjaSystem and a
 * half-unit offset opposite the firing direction, then calls Strilej first after prvniVystrel
 * seconds and then every jakCastoStrili seconds. Each shot hands this launcher's direction and
 * speed to the new projectile.
 */
using UnityEngine;

public class Strilna: Strileni {

	public enum TypStrely {
		Hvezdice,
		Ostep,
		HvezdiceOdraziva
	}
	private NinjaSystem ninjaSystem;

	public TypStrely typStrely;
	public float prvniVystrel;
	public float jakCastoStrili;
	private Transform strela;
	private Transform strelaInstance;
	private Vector3 startOffset = Vector3.zero;

	void Start () {
		ninjaSystem = GameObject.FindGameObjectWithTag ("NinjaSystem").GetComponent<NinjaSystem>();
		switch (typStrely) {
			case TypStrely.Hvezdice:
				strela = ninjaSystem.Hvezdice;
				break;
			case TypStrely.HvezdiceOdraziva:
				strela = ninjaSystem.HvezdiceOdraziva;
				break;
			case TypStrely.Ostep:
				strela = ninjaSystem.Ostep;
				break;
		}
		switch (smerStrely) {
			case SmerStrely.Nahoru:
				startOffset = new Vector3 (0f, -0.5f, 0f);
				break;
			case SmerStrely.Dolu:
				startOffset = new Vector3 (0f, 0.5f, 0f);
				break;
			case SmerStrely.Doprava:
				startOffset = new Vector3 (-0.5f, 0f, 0f);
				break;
			case SmerStrely.Doleva:
				startOffset = new Vector3 (0.5f, 0f, 0f);
				break;
		}
		InvokeRepeating ("Strilej", prvniVystrel, jakCastoStrili);
	}

	void Strilej () {
		if (typStrely == TypStrely.HvezdiceOdraziva) {
			// HvezdiceOdraziva spawns at the launcher's own position, without the offset.
			strelaInstance = (Instantiate (strela, transform.position, Quaternion.identity)) as Transform;
		} else {
			strelaInstance = (Instantiate (strela, transform.position + startOffset, Quaternion.identity)) as Transform; 
		}
		// The prefab must carry a Strileni component, or these lines throw.
		strelaInstance.GetComponent<Strileni> ().smerStrely = smerStrely;
		strelaInstance.GetComponent<Strileni> ().rychlostStrely = rychlostStrely;
	}
}
