/*
 * Represents one medaroid, player or enemy, as a 2D physics body. SetPlayerMedaroid or SetMedaroid
 * copies a Medaroid's stats, maps star ratings to balance values and sets the collider size,
 * sprite, mass and drag. A move is a single impulse whose strength is the clamped input speed
 * times the speed stat and a balance rate. On death the body is flung away, deactivated after half
 * a second, and then either signals game over (player) or is destroyed (enemy). The first Select
 * creates a highlighter child, and later calls toggle it.
 */
using System;
using System.Collections;
using UnityEngine;
using Assets;

public class MedaroidGameObject : MonoBehaviour
{
	public int size = 5;

	public float weight = 3f;

	public float speed = 12f;

	public int score;

	public int money;

	public float force = 5f;

	public Rigidbody2D controller;

	private GameObject hightlighter;

	public GameObject hightlighterPrefab;

	public AnimationController appearance;

	private void Start()
	{
		this.controller = base.GetComponent<Rigidbody2D>();
	}

	/// <summary>
	/// Maps a star rating to a balance value: below 1 gives 0, 1 up to under 6 indexes starsValue
	/// by the whole part minus one (3.7 reads starsValue[2]), and 6 or more passes through
	/// unchanged.
	/// </summary>
	private float normlizeValue(float value)
	{
		if (value < 1f)
		{
			return 0f;
		}
		if (value < 6f)
		{
			Debug.Log(value + "__" + GameBalancerController.Instance.starsValue[(int)value - 1]);
			return GameBalancerController.Instance.starsValue[(int)value - 1];
		}
		return value;
	}

	private void normalize()
	{
		this.weight = this.normlizeValue(this.weight);
		this.speed = this.normlizeValue(this.speed);
	}

	public void SetPlayerMedaroid(Medaroid medaroid)
	{
		this.size = medaroid.size;
		this.weight = medaroid.weight;
		this.speed = medaroid.speed;
		this.money = medaroid.money;
		this.score = medaroid.score;
		this.normalize();
		// The collider grows 0.05 per size point from 0.35, so size 5 gives a radius of 0.6.
		base.GetComponent<CircleCollider2D>().radius = 0.35f + this.size * 0.05f;
		base.GetComponent<SpriteRenderer>().sprite = MedaroidLoader.GetSprite(medaroid.name);
		// Player and enemy setup differ only in the weight rate and drag taken from
		// GameBalancerController.
		base.GetComponent<Rigidbody2D>().mass = this.weight * GameBalancerController.Instance.playerWeightRate;
		base.GetComponent<Rigidbody2D>().drag = GameBalancerController.Instance.playerLinearDrag;
	}

	public void SetMedaroid(Medaroid medaroid)
	{
		this.size = medaroid.size;
		this.weight = medaroid.weight;
		this.speed = medaroid.speed;
		this.money = medaroid.money;
		this.score = medaroid.score;
		this.normalize();
		base.GetComponent<CircleCollider2D>().radius = 0.35f + this.size * 0.05f;
		base.GetComponent<SpriteRenderer>().sprite = MedaroidLoader.GetSprite(medaroid.name);
		base.GetComponent<Rigidbody2D>().mass = this.weight * GameBalancerController.Instance.enemyWeightRate;
		base.GetComponent<Rigidbody2D>().drag = GameBalancerController.Instance.enemyLinearDrag;
	}

	public void MoveTo(Vector2 target, float moveSpeed)
	{
		this.MoveTo(target, moveSpeed, 0f);
	}

	/// <summary>
	/// The angle rotates the aim counterclockwise in degrees; the speed is clamped to the enemy
	/// minimum and maximum, then multiplied by the speed stat and enemySpeedRate to give one
	/// impulse.
	/// </summary>
	public void MoveTo(Vector2 target, float mspeed, float angle)
	{
		Debug.Log("enemy speed " + mspeed);
		Vector2 relative = target - (Vector2)base.transform.position;
		Vector2 normal = relative / relative.magnitude;
		Vector2 direction = this.rotate(normal, angle);
		if (mspeed < GameBalancerController.Instance.enemyMinSpeed)
		{
			mspeed = GameBalancerController.Instance.enemyMinSpeed;
		}
		if (mspeed > GameBalancerController.Instance.enemyMaxSpeed)
		{
			mspeed = GameBalancerController.Instance.enemyMaxSpeed;
		}
		Debug.Log("enemy speed " + mspeed);
		float impulse = mspeed * this.speed * GameBalancerController.Instance.enemySpeedRate;
		this.controller.AddForce(direction * impulse, ForceMode2D.Impulse);
	}

	public void MoveDirection(Vector2 direction, float mspeed)
	{
		Debug.Log("player speed " + mspeed);
		if (mspeed < GameBalancerController.Instance.playerMinSpeed)
		{
			mspeed = GameBalancerController.Instance.playerMinSpeed;
		}
		if (mspeed > GameBalancerController.Instance.playerMaxSpeed)
		{
			mspeed = GameBalancerController.Instance.playerMaxSpeed;
		}
		Debug.Log("player speed " + mspeed);
		float impulse = mspeed * this.speed * GameBalancerController.Instance.playerSpeedRate;
		// The direction is normalized here, so only its angle matters; the clamped mspeed, the
		// speed stat and playerSpeedRate set the impulse size.
		this.controller.AddForce(direction / direction.magnitude * impulse, ForceMode2D.Impulse);
	}

	public void ShowDeathEffect(FXType type)
	{
		EffectManager.instance.Create(type, base.transform.position, this.controller.velocity.normalized);
		// Setting the speed to 1000 along the current heading throws the body away while the
		// effect plays.
		this.controller.velocity = this.controller.velocity.normalized * 1000f;
		base.StartCoroutine(this.Dead(0.5f));
	}

	private IEnumerator Dead(float time)
	{
		yield return new WaitForSeconds(time);
		base.gameObject.SetActive(false);
		// An object whose name contains "Player" is only deactivated and switches the game to
		// GAMEOVER; any other medaroid is destroyed.
		if (base.name.Contains("Player"))
		{
			GameManager.instance.state = GameState.GAMEOVER;
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	/// <summary>
	/// Standard 2D rotation by angle degrees, counterclockwise: (1, 0) rotated by 90 becomes (0,
	/// 1).
	/// </summary>
	public Vector2 rotate(Vector2 direction, float angle)
	{
		angle *= Mathf.Deg2Rad;
		return new Vector2
		{
			x = Mathf.Cos(angle) * direction.x - Mathf.Sin(angle) * direction.y,
			y = Mathf.Cos(angle) * direction.y + Mathf.Sin(angle) * direction.x
		};
	}

	public void AddHightlighter()
	{
		if (this.hightlighter == null)
		{
			this.hightlighter = UnityEngine.Object.Instantiate(this.hightlighterPrefab);
			this.hightlighter.transform.SetParent(base.transform);
			// Sets the world position to the origin; MedaroidHightlight.Start later moves it onto
			// the parent.
			this.hightlighter.transform.position = Vector3.zero;
		}
	}

	public void Select()
	{
		if (this.hightlighter != null)
		{
			this.hightlighter.SetActive(true);
		}
		else
		{
			// The first Select creates the highlighter instead of activating one.
			this.AddHightlighter();
		}
	}

	public void Deselect()
	{
		if (this.hightlighter != null)
		{
			this.hightlighter.SetActive(false);
		}
	}

	private void OnCollisionEnter2D(Collision2D col)
	{
		// Each collision spawns an effect halfway between the two bodies; when both bodies carry
		// this script, one hit can create two effects.
		EffectManager.instance.Create(FXType.COLLISION, (base.transform.position + col.transform.position) / 2f);
	}
}
