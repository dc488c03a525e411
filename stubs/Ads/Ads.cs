// Stand-ins for the ad SDKs: AdColony (AdColonyController: no video ad is ever available), Ad
// Generation (ADGNativeAndroid, AdgBannerShow, AdgenerationController: banner calls print) and
// AdtechStudio's tracker (AdtechStudioPlugin: its calls print).
using System;
using UnityEngine;

public class AdColonyController
{
	public static readonly AdColonyController instance = new AdColonyController();

	public bool IsHaveAds() { return false; }

	public void Play(Action onFinished) { Debug.Log("AdColony: no video ad to play"); }
}

public class ADGNativeAndroid
{
	public static readonly ADGNativeAndroid instance = new ADGNativeAndroid();

	public void HideBanner() { Debug.Log("ADG: hide banner"); }

	public void CloseBanners() { Debug.Log("ADG: close banners"); }
}

public class AdgBannerShow
{
	public enum LocalScene { Medaroid, Gachan, Setting }

	public static readonly AdgBannerShow instance = new AdgBannerShow();

	public void StartIDResult() { Debug.Log("ADG: result banner"); }

	public void StartIDWithoutResult(LocalScene scene) { Debug.Log("ADG: banner for " + scene); }
}

public class AdgenerationController { }

public static class AdtechStudioPlugin
{
	public static void initialize() { Debug.Log("AdtechStudio: initialize"); }

	public static void setObject(string key, string value) { Debug.Log("AdtechStudio: " + key + " = " + value); }

	public static void launchIfNeeded() { Debug.Log("AdtechStudio: launch"); }
}
