/*
 * Schedules local notifications. On start it cancels pending ones and, if notifications are on,
 * queues 6-, 12- and 24-hour reminders, each only when a Utils hour value is at least 8. On quit
 * it queues 48- and 72-hour reminders, or cancels all of them when notifications are off. The
 * object survives scene loads so that the quit hook still runs.
 */
using UnityEngine;

public class PNController : MonoBehaviour {
	void Start()
	{
		DontDestroyOnLoad(gameObject);
		LocalNotification.CancelAllNotification ();
		#region START PN
		if(Attributes.Notification==Attributes.ON)
		{
			//6h
			if(Utils.GetNextHours(6)>=8)
			{
				// The delays are in seconds: 21600 is 6 hours, 43200 is 12 and 86400 is 24.
				LocalNotification.SendNotification(1, 21600, Strings.APP_NAME, Strings.PN_START_06H);
			}
			//12h
			if(Utils.GetNextHours(12)>=8)
			{
				LocalNotification.SendNotification(2, 43200, Strings.APP_NAME, Strings.PN_START_12H);
			}
			//24h
			if(Utils.GetCurrentHour()>=8)
			{
				Debug.Log("LN: Set PN on: "+Utils.GetNextHours(24));
	            LocalNotification.SendNotification(3, 86400, Strings.APP_NAME, Strings.PN_START_24H);
			}
		}
		#endregion
	}

	void OnApplicationQuit()
	{
		if(Attributes.Notification==Attributes.ON)
		{
			// 172800 s = 48 h and 259200 s = 72 h.
			LocalNotification.SendNotification(4, 172800, Strings.APP_NAME, Strings.PN_END_48H);
			LocalNotification.SendNotification(5, 259200, Strings.APP_NAME, Strings.PN_END_72H);
		}
		else
			LocalNotification.CancelAllNotification ();
	}
}
