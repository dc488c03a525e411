/*
 * Schedules and cancels Android local notifications by calling a Java plugin singleton through
 * Unity's JNI bridge. The static constructor and each public method first call SetContext, which
 * fetches the current activity and the plugin instance, then gives the plugin the activity and the
 * player activity class name. Later calls reuse those cached objects. Each request is posted to
 * the activity's UI thread as a runnable, so it runs after the call returns.
 */
using System;
using UnityEngine;

class LocalNotification
{
	static string className = "com.unity3d.player.UnityPlayerActivity";
	static string controllerClassName = "vn.privito.localnotifications.UnityController";
	static AndroidJavaObject controllerClass;
	static AndroidJavaObject activityContext;
	static AndroidJavaRunnable bw;

	static LocalNotification()
	{
        SetContext ();
	}

	private static void SetContext() {
		// The cached plugin object is the guard. Once it is set, this does nothing; if the last
		// attempt left it null, the next call tries the whole lookup again.
		if (controllerClass == null) {
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				Debug.Log("Activity class found");
				activityContext = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			}

			using (var pluginClass = new AndroidJavaClass(controllerClassName))
			{
				if (pluginClass != null) {
					Debug.Log("Plugin class found");
					
					// The plugin is a singleton fetched with getInstance, and it is told which
					// activity and class to use before any notification call.
					controllerClass = pluginClass.CallStatic<AndroidJavaObject>("getInstance");
					controllerClass.Call("setActivity", activityContext);
					controllerClass.Call("setClassName", className);
				} else {
					Debug.Log("Local Notification Error: class not found!!!!!");
				}
			}
		}
	}

	public static void SendNotification(int id, TimeSpan delay, string title, string message)
	{
		// Fractional seconds are truncated by the cast, so a delay of 90.7 s becomes 90.
		SendNotification(id, (int) delay.TotalSeconds, title, message);
	}

	public static void SendNotification(int id, int delay, string title, string message)
	{
        SetContext ();

        // The lambda reads the static fields when it runs on the UI thread, not when it is posted.
        activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            controllerClass.Call("setNotification", id, delay, title, message);
        }));
	}

    /// <summary>
    /// The delay and timeout are passed as longs, matching the repeating call rather than the
    /// int-based single notification.
    /// </summary>
    public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message) {
        SetContext ();

        activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            controllerClass.Call("setRepeatingNotification", id, delay, timeout, title, message);
        }));
    }

	public static void CancelNotification(int id)
	{
        SetContext ();

        activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            controllerClass.Call("cancelNotification", id);
        }));
	}

	public static void CancelAllNotification () {
        SetContext ();

        activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            // Only ids 0 through 5 are cancelled, so a notification sent with any other id stays
            // scheduled.
            for (int i = 0; i < 6; i++) {
                controllerClass.Call("cancelNotification", i);
            }
        }));
	}
}
