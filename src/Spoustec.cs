/*
 * A one-shot trigger: when a living player enters, spust latches true for scripts such as Kladivo
 * to read, and the sprite turns from white to red within 0.1 seconds.
 */
using UnityEngine;

[RequireComponent (typeof (BoxCollider2D))]
public class Spoustec : MonoBehaviour {

	public bool spust;
	private SpriteRenderer sprite;
	private float fazeBarvy;
	private Ovladani ovladani;

	void Awake () {
		sprite = GetComponent<SpriteRenderer> ();
	}

	void Start () {
		ovladani = GameObject.FindGameObjectWithTag ("Player").GetComponent<Ovladani> ();
	}

	void Update () {
		if (spust) {
			fazeBarvy += Time.deltaTime * 10;
			fazeBarvy = Mathf.Clamp01 (fazeBarvy);
			sprite.color = Color.Lerp (Color.white, Color.red, fazeBarvy);
		} 
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Player" && !ovladani.smrt) {
			spust = true;
		}
	}
}
