/// <summary>
/// The match's states, in the order GameManager moves through them.
/// </summary>
public enum GameState
{
	WAITING,
	START,
	TUTORIAL,
	PLAYER_TURN,
	ENEMY_TURN,
	GAMEOVER,
	RESULT
}
