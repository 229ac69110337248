// Stand-in of the ad network's rewarded-video controller: no video is ever there, so nothing is granted.
using System;
using UnityEngine;

public class VideoRewardsController : MonoBehaviour
{
	public static VideoRewardsController Instance;

	// UTC time of the next reward; none is ever scheduled here.
	public DateTime nextRewardDateTime;

	// The free-coins button, hidden because no video can be watched.
	public GameObject freeButton;

	void Awake()
	{
		Instance = this;
	}

	public void SetFreeButton()
	{
		if (freeButton != null)
		{
			freeButton.SetActive(false);
		}
	}

	public void PressDown()
	{
	}

	public void PressUp()
	{
	}

	public void getFree()
	{
		Debug.Log("ads: no reward video, nothing granted");
	}
}
