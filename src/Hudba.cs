using UnityEngine;

public class Hudba : MonoBehaviour {

	public AudioClip[] skladby;
	public int jakaSkladba;

	private AudioSource zdroj;
	private int hrajiciSkladba = -1;

	void Awake () {
		zdroj = GetComponent<AudioSource> ();
	}

	void OnEnable () {
		// After the music toggle turns it back on, the current track starts again.
		hrajiciSkladba = -1;
	}

	void Update () {
		// A stopped source (MenuSystem.Start stops it) also gets its track started again.
		if (zdroj.enabled && (jakaSkladba != hrajiciSkladba || !zdroj.isPlaying)) {
			hrajiciSkladba = jakaSkladba;
			zdroj.clip = skladby[jakaSkladba];
			zdroj.Play ();
		}
	}
}
