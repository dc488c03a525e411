/*
 * Ends the game when the player's body leaves the play area or GameOver is called.
 */
using UnityEngine;

public class PlayerController : MedaroidGameObject
{
	public bool isDead;

	private bool isOver;

	public void GameOver()
	{
		this.isDead = true;
		base.ShowDeathEffect(FXType.PLAYER_DEATH);
	}

	private void Update()
	{
		// The play area is x strictly between -3 and 3 and y strictly between -5.5 and 5.5; the
		// flags make the death fire once.
		if (base.transform.position.x >= 3f || base.transform.position.x <= -3f || base.transform.position.y >= 5.5f || base.transform.position.y <= -5.5f)
		{
			if (!this.isOver && !this.isDead)
			{
				this.isDead = true;
				this.isOver = true;
				this.GameOver();
			}
		}
	}
}
