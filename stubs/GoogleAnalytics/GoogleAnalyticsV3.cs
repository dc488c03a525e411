// Stand-in for Google Analytics (GoogleAnalyticsV3): each event prints.
using UnityEngine;

public class GoogleAnalyticsV3
{
	private static readonly GoogleAnalyticsV3 instance = new GoogleAnalyticsV3();

	public static GoogleAnalyticsV3 getInstance() { return instance; }

	public void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log("GA: " + category + " / " + action + " / " + label + value);
	}
}
