/*
 * On start, hides every listed trial object when Attributes reports trial state 0.
 */
using UnityEngine;


public class TrialMenu : MonoBehaviour {
	public GameObject[] trialObjects;

	// Use this for initialization
	void Start () {

		Debug.Log("Trials:" + Attributes.GetTrialState());
		if (Attributes.GetTrialState() == 0) {

			for( int i = 0; i < trialObjects.Length; i++)
				trialObjects[i].SetActive(false);
		}

	}

}
