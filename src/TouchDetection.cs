/*
 * Turns a swipe of the first touch into a player shot. A circle cast along the finger's path
 * detects when the swipe crosses this object. The shot direction is the whole swipe, and the force
 * is the speed of the last finger step. Only the first crossing in a touch fires.
 */
using UnityEngine;

public class TouchDetection : MonoBehaviour
{
	public static TouchDetection instance;

	private Vector2 startPosition;

	private Vector2 endPosition;

	private Vector2 previousPosition;

	private Vector2 currentPosition;

	private bool isTouch;

	private float startTime;

	private LayerMask layer;

	private float swipeTime;

	private float swipeRange;

	private void Awake()
	{
		TouchDetection.instance = this;
	}

	private void Start()
	{
		// A mask holding just the Player layer, so the cast ignores other bodies.
		this.layer = 1 << LayerMask.NameToLayer("Player");
	}

	public void CheckMouseInput()
	{
	}

	public void CheckTouchInput()
	{
		if (Input.touchCount <= 0)
		{
			return;
		}
		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began)
		{
			this.startPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			this.startTime = Time.time;
			this.isTouch = true;
			this.currentPosition = this.startPosition;
		}
		if (touch.phase == TouchPhase.Moved)
		{
			this.previousPosition = this.currentPosition;
			this.currentPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// The ray starts at the touch start and points along the latest movement step; its
			// length is the whole distance from start to current.
			Ray2D ray2D = new Ray2D(this.startPosition, this.currentPosition - this.previousPosition);
			float distance = Vector2.Distance(this.startPosition, this.currentPosition);
			RaycastHit2D raycastHit2D = Physics2D.CircleCast(ray2D.origin, 0.5f, ray2D.direction, distance, this.layer);
			// The hit counts only if it is this GameObject and the touch has not already fired.
			if (raycastHit2D.collider != null && raycastHit2D.collider.name == base.gameObject.name && this.isTouch)
			{
				this.endPosition = this.currentPosition;
				this.isTouch = false;
				this.OnTouchPlayer();
			}
			Debug.DrawRay(ray2D.origin, ray2D.direction * distance, Color.red);
		}
		if (touch.phase == TouchPhase.Canceled)
		{
			this.isTouch = false;
		}
	}

	private void OnTouchPlayer()
	{
		Vector2 direction = this.GetDirection();
		float touchForce = this.GetTouchForce();
		if (touchForce == 0f)
		{
			return;
		}
		GameManager.instance.waitForInput = false;
		GameManager.instance.player.MoveDirection(direction, touchForce);
	}

	private Vector2 GetDirection()
	{
		Vector2 swipe = this.endPosition - this.startPosition;
		return swipe + this.AssistanceVector(swipe);
	}

	private Vector2 AssistanceVector(Vector2 direction)
	{
		if (direction.magnitude < 0.01)
		{
			return Vector2.zero;
		}
		// Extends the swipe by playerAssistance along its own direction: a swipe of (3, 4) with
		// assistance 1 becomes (3.6, 4.8).
		return GameBalancerController.Instance.playerAssistance / direction.magnitude * direction;
	}

	private float GetTouchForce()
	{
		// World units per second of the final step, so 0.2 over a 0.02 s frame gives 10; a
		// zero-length step returns 0, and OnTouchPlayer then ignores the touch.
		return (this.currentPosition - this.previousPosition).magnitude / Time.deltaTime;
	}
}
