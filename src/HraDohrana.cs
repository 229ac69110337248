/*
 * Shows the finished-game panel through the NinjaSystem object on start, then switches to the
 * leave-a-comment panel after pauza seconds, unless StopniAutomatickyPreskokNaKomentar stops the
 * coroutine first.
 */
using UnityEngine;
using System.Collections;

public class HraDohrana : MonoBehaviour {

	public float pauza = 5f;

	private NinjaSystem ninjaSystem;

	void Start () {
		ninjaSystem = GameObject.FindWithTag("NinjaSystem").GetComponent<NinjaSystem> ();
		ninjaSystem.ZapniPanel (ninjaSystem.dohranoPanel);
		// Started by name so that StopCoroutine can stop it by name.
		StartCoroutine ("PreskokNaKomentar");
	}

	IEnumerator PreskokNaKomentar () {
		yield return new WaitForSeconds (pauza);
		ninjaSystem.ZapniPanel (ninjaSystem.leaveCommentPanel);
	}

	public void StopniAutomatickyPreskokNaKomentar () {
		StopCoroutine ("PreskokNaKomentar");
	}
}
