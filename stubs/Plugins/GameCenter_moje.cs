// Stand-in of the iOS sign-in service: the player is never signed in.
using UnityEngine;

public class GameCenter_moje : MonoBehaviour
{
	public static bool prihlasen = false;
}
