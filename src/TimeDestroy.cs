using UnityEngine;

public class TimeDestroy : MonoBehaviour {

    public float time;

	// Use this for initialization
	void Start () {
        // time is in seconds from Start. A value of 0 destroys the object at the end of the frame.
        Destroy(gameObject, time);
    }
}
