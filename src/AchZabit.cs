/*
 * Counts this object's first trigger contact with a star prop or a living enemy in PlayerPrefs,
 * and sets an achievement flag when a count reaches an exact milestone. The zabit latch limits
 * each instance to one count in its lifetime.
 */
using UnityEngine;

public class AchZabit : MonoBehaviour {
	private AchievmentyZasobnik achievmentyZasobnik;
	private bool zabit;
	void Start () {
		achievmentyZasobnik = GameObject.FindWithTag("NinjaSystem").GetComponent<AchievmentyZasobnik>();
	}
	void OnTriggerEnter2D (Collider2D other)
	{
		if (zabit == false)
		{
			if (other.tag == "HvezdiceProps")
			{
				int zabitHvezdici;
				zabitHvezdici = PlayerPrefs.GetInt("zabitHvezdici") + 1;
				PlayerPrefs.SetInt("zabitHvezdici", zabitHvezdici);
				switch (zabitHvezdici)
				{
				case 1:
					achievmentyZasobnik.ohNooo = true;
					break;
				case 5:
					achievmentyZasobnik.again = true;
					break;
				case 50:
					achievmentyZasobnik.magnetic = true;
					break;
				}
				zabit = true;
			}
			if (other.tag == "Enemy")
			{
				// Enemies already marked dead are ignored and leave the latch open.
				if (other.gameObject.GetComponent<Enemy>().smrt == false)
				{
					int zabitEnemy;
					zabitEnemy = PlayerPrefs.GetInt("zabitEnemy") + 1;
					PlayerPrefs.SetInt("zabitEnemy", zabitEnemy);
					switch (zabitEnemy)
					{
					case 1:
						achievmentyZasobnik.sissyBoy = true;
						break;
					case 10:
						achievmentyZasobnik.noPainNoGain = true;
						break;
					case 50:
						achievmentyZasobnik.fighter = true;
						break;
					}
					zabit = true;
				}
			}
		}

	}
		
}
