/*
 * Starts TouchManager's shot when it overlaps a Player-tagged collider during a touch;
 * OnTouchPlayer clears isTouch, so it fires once.
 */
using UnityEngine;

public class TouchPoint : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "Player" && TouchManager.instance.isTouch)
		{
			TouchManager.instance.OnTouchPlayer();
		}
	}
}
