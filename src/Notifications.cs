/*
 * When the app pauses, schedules one Android local notification through the Java class
 * UnityNotificationManager; the timing and text depend on the encrypted todayRewarded state. When
 * the app resumes, it asks FyberUnity for a video. Delays are given in minutes and converted to
 * milliseconds before the Java call.
 */
using System;
using UnityEngine;


    public class Notifications : MonoBehaviour
	{
		private static string fullClassName = "net.agasper.unitynotification.UnityNotificationManager";
		private static string unityClass ="com.unity3d.player.UnityPlayerNativeActivity";

		public void Start()
		{
		}

		private void OnApplicationPause(bool pauseStatus)
		{
			if(pauseStatus == true)
			{
				// Only values 0 to 3 schedule anything; any other value schedules nothing.
				int stavVideUnlocku = EncryptedPlayerPrefs.GetInt("todayRewarded");

				long casovyInterval;

				string text = string.Empty;

				// Two separate draws give 30%, 42% and 28% for the three texts.
				if(UnityEngine.Random.value < 0.3f)
				{
					text = "Continue Ninja Madness. Time to get some free coins.";
				}else if(UnityEngine.Random.value < 0.6f)
				{
					text = "Don’t be mad. Get more free coins.";
				}else
				{
					text = "Stash up free coins to beat the harder levels.";
				}

				if(stavVideUnlocku == 0)
				{
					// 1*24*60 = 1440 minutes, which is one day.
					ScheduleLocalNotificationAndroid(0, 1*24*60, "Ninja Madness", "New day. More training. More madness.", new Color32(1, 1, 1, 1));
				}
				else if(stavVideUnlocku == 1)
				{
					// Schedules only if the next reward time is still ahead; the cast truncates,
					// so 90.7 minutes becomes 90.
					if((VideoRewardsController.Instance.nextRewardDateTime-DateTime.UtcNow).TotalMinutes >= 0)
					{
						casovyInterval = (long)((VideoRewardsController.Instance.nextRewardDateTime-DateTime.UtcNow)).TotalMinutes;
						ScheduleLocalNotificationAndroid(0, casovyInterval, "Ninja Madness", text, new Color32(1, 1, 1, 1));
					}
				}
				else if(stavVideUnlocku == 2)
				{
					if((VideoRewardsController.Instance.nextRewardDateTime-DateTime.UtcNow).TotalMinutes >= 0)
					{
						casovyInterval = (long)((VideoRewardsController.Instance.nextRewardDateTime-DateTime.UtcNow)).TotalMinutes;
						ScheduleLocalNotificationAndroid(0, casovyInterval, "Ninja Madness", text, new Color32(1, 1, 1, 1));
					}			
				}
				else if(stavVideUnlocku == 3)
				{
					// 3*24*60 = 4320 minutes, which is three days.
					ScheduleLocalNotificationAndroid(0, 3*24*60, "Ninja Madness", "New day. More training. More madness.", new Color32(1, 1, 1, 1));

				}
			}else
			{
				FyberUnity.Instance.RequestVideo();
			}
		}

		public static void ClearLocalNotifications()
		{
			AndroidJavaClass cls_UnityNotificationManager = new AndroidJavaClass(fullClassName);
			if (cls_UnityNotificationManager != null) 
			{
				// Cancels ids 0 to 9; all scheduling here uses id 0.
				for(int i = 0; i < 10; i++)
				{
					cls_UnityNotificationManager.CallStatic("CancelNotification", i);
				}
			}
		}

		public static void ScheduleLocalNotificationIOS(float waitingTime, string text)
		{
		}
		
		public static void ScheduleLocalNotificationAndroid(int id, long delay, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
		{
			AndroidJavaClass cls_UnityNotificationManager = new AndroidJavaClass(fullClassName);
			if (cls_UnityNotificationManager != null) 
			{
				// Packs RGB into one int and drops alpha; Color32(1,1,1,1) gives 65536 + 256 + 1 =
				// 65793.
				int intColor = bgColor.r * 65536 + bgColor.g * 256 + bgColor.b;
				// The delay is converted from minutes to milliseconds, so 1440 becomes 86,400,000.
				// The bool flags are passed to Java as 1 or 0.
				cls_UnityNotificationManager.CallStatic("SetNotification",
				                                         id, unityClass, delay*1000*60, title, message, message,
				                                         (sound) ? 1 : 0, (vibrate) ? 1 : 0, (lights) ? 1 : 0, 
				                                         "ic_launcher",
				                                         "ic_notification",
				                                         intColor);
			}
			
		}
	}
