/*
 * Starts gameplay music, ends the player or knocks out an enemy whose centre marker enters this
 * trigger, and picks random spawn points inside the board rectangle.
 */
using UnityEngine;

public class BoardController : MonoBehaviour
{

    public Rect board;

	// Use this for initialization
	void Start ()
	{
	    SoundManager.instance.PlayMusic(BGM.BGM_GAMEPLAY);
	}

    /// <summary>
    /// Only colliders named with CenterPoint count; the name of the parent MedaroidGameObject
    /// decides the outcome: Player ends the game, Enemy is knocked out.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name.Contains("CenterPoint"))
        {
            string medaroidName = other.gameObject.GetComponentInParent<MedaroidGameObject>().name;

            if (medaroidName.Contains("Player"))
            {
                other.gameObject.GetComponentInParent<PlayerController>().GameOver();
            }
            else if (medaroidName.Contains("Enemy"))
            {
                other.gameObject.GetComponentInParent<Enemy>().KnockOut();
            }
        }
    }

    /// <summary>
    /// Treats board.x and board.y as the rectangle's centre, e.g. x 0 and width 4 give -2 to 2, and
    /// draws again, by recursion, whenever the point lies within a collider radius plus 0.55 of any
    /// enemy or the player.
    /// </summary>
    public Vector2 GetFreeSpace()
    {
        float right = board.x + board.width/2;
        float up = board.y + board.height/2;
        float left = board.x - board.width/2;
        float down = board.y - board.height/2;

        Vector2 pos = new Vector2(Random.Range(left, right), Random.Range(down, up));

        // get other free space

        foreach (var enemy in GameManager.instance.enemies)
        {
            Vector2 relative = (Vector2) enemy.transform.position - pos;
            if (relative.magnitude < enemy.GetComponent<CircleCollider2D>().radius + 0.55f)
            {
                return GetFreeSpace();
            }
        }
        var relativePlayer = (Vector2) GameManager.instance.player.transform.position - pos;
        if (relativePlayer.magnitude < GameManager.instance.player.GetComponent<CircleCollider2D>().radius + 0.55f)
        {
            return GetFreeSpace();
        }
        return pos;
    }
}
