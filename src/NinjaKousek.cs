/*
 * Applies one random push when the object starts: sideways between -20 and 20, upward between 0
 * and 100.
 */
using UnityEngine;

public class NinjaKousek : MonoBehaviour {
    private Rigidbody2D rb;

    private void Awake() {
        // Fetched in Awake, which Unity runs before Start, so the body is ready for the push.
        rb = GetComponent<Rigidbody2D> ();
    }

    void Start () {
        // Random push
        float randomX = Random.Range(-20f, 20f);
        float randomY = Random.Range(0f, 100f);

        rb.AddForce(new Vector2 (randomX, randomY));
    }
}
