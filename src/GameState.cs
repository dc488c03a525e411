/// <summary>
/// The states of a match, which GameManager and the UI move it through.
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
