/*
 * Shows a short-lived bubble sprite that is chosen by type, then drifts it upward and fades it
 * out. Start picks the sprite and schedules destruction, and Update animates it every frame.
 */
using UnityEngine;

public class Bublinka : MonoBehaviour {

    public enum TypBublinky
    {
        Zniceni,
        SmrtEnemy,
        Vystrel,
        SmrtHrace
    }

    private Transform tr;
    private SpriteRenderer spriteRenderer;
    public TypBublinky bublinka;
    public Sprite[] bublinkaSprite;
    public Sprite[] bublinkaSpriteSmrt;

    private float alfa = 1;

	void Start () {
        tr = transform;
        spriteRenderer = GetComponent<SpriteRenderer>();

        switch (bublinka)
        {
            case TypBublinky.Zniceni:
                spriteRenderer.sprite = bublinkaSprite[0];
                break;
            case TypBublinky.SmrtEnemy:
                spriteRenderer.sprite = bublinkaSprite[1];
                break;
            case TypBublinky.Vystrel:
                spriteRenderer.sprite = bublinkaSprite[2];
                break;
            case TypBublinky.SmrtHrace:
                // The integer Range excludes its maximum, so any index of the array can be picked.
                spriteRenderer.sprite = bublinkaSpriteSmrt[Random.Range(0, bublinkaSpriteSmrt.Length)];
                break;
            default:
                break;
        }
        // The one-second lifetime matches the fade, because alfa loses 1 per second and reaches 0
        // as the object goes.
        Destroy(gameObject, 1f);
	}

	void Update () {
        // The bubble rises 0.2 local units per second, independent of frame rate.
        tr.localPosition += new Vector3(0, 0.2f * Time.deltaTime, 0);
        alfa -= Time.deltaTime;
        spriteRenderer.color = new Vector4(1,1,1,alfa);
	}
}
