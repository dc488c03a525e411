/*
 * Opens a game community page on Android: the current activity's package manager is asked for a
 * launch intent of a specific app. If one exists, a VIEW intent with a custom-scheme URI is
 * started; otherwise a web URL opens in the browser. OpenLobiCommunity simply forwards to this
 * routine.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;

public class LobiCommunity {

	private static void OpenOfficialCommunity_android(){

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
		{
			using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity"))
			{
				using (var packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager"))
				{
					AndroidJavaObject intent = null;
					// A lookup failure is only logged, leaving intent null so the browser fallback
					// runs.
					try{
						intent = packageManager.Call<AndroidJavaObject> ("getLaunchIntentForPackage", "com.kayac.nakamap");
					}catch (Exception e){
						Debug.Log (e.ToString());
					}

					if (intent == null) {
						Application.OpenURL ("http://web.lobi.co/game/YOUR_LOBI_GAME_ID?backScheme=medaroido:");
					} else {
						// The launch intent only shows the app is installed, so it is released and
						// a separate VIEW intent is built.
						intent.Dispose ();
						using (var intentObject = new AndroidJavaObject ("android.content.Intent")) 
						{
							using (var uriClass = new AndroidJavaClass ("android.net.Uri")) 
							{
								intentObject.Call<AndroidJavaObject> ("setAction", "android.intent.action.VIEW");
								intentObject.Call<AndroidJavaObject> ("setData", uriClass.CallStatic<AndroidJavaObject> ("parse", "lobi://game_community?gameId=YOUR_LOBI_GAME_ID&backScheme=medaroido:"));
								currentActivity.Call ("startActivity", intentObject);
							}
						}
					}
				}
			}
		}
	}

	public static void OpenLobiCommunity(){
		OpenOfficialCommunity_android ();
	}
}
