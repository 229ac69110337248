// Stand-in of the ad network's Unity plug-in: no interstitial or video is ever available here.
using UnityEngine;

public class FyberUnity : MonoBehaviour
{
	public static FyberUnity Instance;

	public int deathCounter;

	void Awake()
	{
		Instance = this;
	}

	public void ShowInterstitials()
	{
		Debug.Log("ads: no interstitial available");
	}

	public void RequestVideo()
	{
		Debug.Log("ads: no video available");
	}
}
