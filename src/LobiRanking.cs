using UnityEngine;

/// <summary>
/// Empty placeholder. Both lifecycle methods do nothing yet.
/// </summary>
public class LobiRanking : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
