/*
 * Fires the player shot when a touch point reaches the player, as reported by TouchPoint. The
 * direction is currentPos minus startPos, and the force is that length divided by the time since
 * startTime.
 */
using UnityEngine;

public class TouchManager : MonoBehaviour
{
	public GameObject touchPointPrefab;

	public static TouchManager instance;

	public Rigidbody2D rb2D;

	private GameObject touchPoint;

	public bool isTouch;

	private Vector2 startPos;

	private Vector2 currentPos;

	private float startTime;

	private void Awake()
	{
		TouchManager.instance = this;
	}

	private void Start()
	{
		// Hides the text field Unity shows above the on-screen keyboard.
		TouchScreenKeyboard.hideInput = true;
	}

	public void CheckTouchInput()
	{
	}

	public void OnTouchPlayer()
	{
		this.isTouch = false;
		GameManager.instance.waitForInput = false;
		this.touchPoint.SetActive(false);
		GameManager.instance.player.MoveDirection(this.GetDirection(), this.GetTouchForce());
	}

	public Vector2 GetDirection()
	{
		return this.currentPos - this.startPos;
	}

	public float GetTouchForce()
	{
		float elapsed = Time.time - this.startTime;
		// A 2-unit drag over 0.5 seconds gives 4.
		return this.GetDirection().magnitude / elapsed;
	}
}
