// Stand-in of the analytics plug-in: events are only written to the log.
using UnityEngine;

public class GAController : MonoBehaviour
{
	public static GAController Instance;

	void Awake()
	{
		Instance = this;
	}

	public void logDeathEvent(string level, int number, int finished)
	{
		Debug.Log("analytics: death level=" + level + " number=" + number + " finished=" + finished);
	}
}
