using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds an analytics reference filled in from the scene.
/// </summary>
public class GachaView : MonoBehaviour {


	public GoogleAnalyticsV3 googleAnalytics;
	// Use this for initialization
	void Start () {
	}
}
