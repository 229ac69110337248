// Stand-in of the Android sign-in service (leaderboards, achievements): the player is never signed in.
using UnityEngine;

public class GPlay_moje : MonoBehaviour
{
	public static bool prihlasen = false;

	public void ZobrazGooglePlay(string co)
	{
		Debug.Log("play services: not signed in, cannot show " + co);
	}
}
