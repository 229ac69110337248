/*
 * Every half second, enables this object's PosunVeci only while spoustec.spust is true.
 */
using UnityEngine;

public class SpoustecPosunuVeci: MonoBehaviour {

	private PosunVeci posunVeci;
	public Spoustec spoustec;

	void Awake () {
		posunVeci = GetComponent <PosunVeci>();
		InvokeRepeating ("ZapniVypniPosunVeci",0, 0.5f);
	}

	void ZapniVypniPosunVeci () {
		if (spoustec.spust) {
			posunVeci.enabled = true;
		} else {
			posunVeci.enabled = false;
		}
	}
}
