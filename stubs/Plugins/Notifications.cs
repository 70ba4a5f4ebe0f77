// Stand-in for the Android local notifications plug-in: only the members the game's scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidNotificationBuilder
{
	public int Id { get; }
	public string Title { get; }
	public string Message { get; }
	public int Time { get; }
	public string IconName { get; private set; }
	public string SoundName { get; private set; }
	public bool Vibration { get; private set; }

	public AndroidNotificationBuilder(int id, string title, string message, int seconds)
	{
		Id = id; Title = title; Message = message; Time = seconds;
		Debug.Log("[Notifications] built " + id + ": " + title + " / " + message + " in " + seconds + " s");
	}

	public void SetIconName(string name) { IconName = name; Debug.Log("[Notifications] " + Id + " icon: " + name); }
	public void SetSoundName(string name) { SoundName = name; Debug.Log("[Notifications] " + Id + " sound: " + name); }
	public void SetVibration(bool on) { Vibration = on; Debug.Log("[Notifications] " + Id + " vibration: " + on); }
}

public class AndroidNotificationManager
{
	static AndroidNotificationManager instance;
	public static AndroidNotificationManager Instance => instance ??= new AndroidNotificationManager();

	public event Action<int> OnNotificationIdLoaded;
	public readonly List<AndroidNotificationBuilder> Scheduled = new List<AndroidNotificationBuilder>();

	public void ScheduleLocalNotification(AndroidNotificationBuilder b)
	{
		// The builder is only listed; nothing is shown on the device.
		Scheduled.Add(b);
		Debug.Log("[Notifications] scheduled " + b.Id + ": " + b.Title + " / " + b.Message + " in " + b.Time + " s");
	}

	public void CancelAllLocalNotifications()
	{
		Debug.Log("[Notifications] cancelled all (" + Scheduled.Count + ")");
		Scheduled.Clear();
	}

	// The app counts as launched from the notification whose id LAUNCH_NOTIFICATION_ID gives; unset, nothing is raised.
	public void LocadAppLaunchNotificationId()
	{
		// The plug-in takes this id from the Android intent that launched the app; this stub reads
		// an environment variable instead.
		if (!int.TryParse(Environment.GetEnvironmentVariable("LAUNCH_NOTIFICATION_ID"), out int id))
		{
			Debug.Log("[Notifications] not launched from a notification");
			return;
		}
		Debug.Log("[Notifications] launched from notification " + id);
		OnNotificationIdLoaded?.Invoke(id);
	}
}
