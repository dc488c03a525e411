/*
 * Drives a Rigidbody2D by setting its velocity directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class MedaroidController : MonoBehaviour {
	Rigidbody2D controller;
	public int size = 5;
	public int weight = 3;
	public int speed = 12;
	public float force = 5.0f;
	void Start(){
		controller = GetComponent<Rigidbody2D>();
	}
	public void Move(Vector2 direction, float force){
		controller.velocity = direction * force;
	}

	/// <summary>
	/// The speed parameter hides the speed field; the velocity points at target with length speed,
	/// so target (3,4) from the origin at speed 10 gives (6,8).
	/// </summary>
	public void MoveTo(Vector2 target, float speed){
		var direction = target - (Vector2)transform.position ;
		var normalize = direction / direction.magnitude;
		controller.velocity = normalize * speed ;
	}
}
