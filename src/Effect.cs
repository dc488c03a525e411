/*
 * Destroys its own game object when the collision animation ends.
 */
using UnityEngine;

public class Effect : MonoBehaviour {

	public  System.Action evtAnimationEnd;
	
	public void OnCollisionAnimationEnd()
	{
		Destroy(gameObject);	
	}
}
