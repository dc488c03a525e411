/*
 * Each physics step, eases the camera toward a goal built from the target's position, limited to
 * about ±1.5 on x and y and shifted by offset. A new goal is taken only while the game is waiting
 * or in a player or enemy turn. Otherwise the camera keeps easing toward the last goal it had.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

    public float interpVelocity;
    public float minDistance;
    public float followDistance;
    public GameObject target;
    public Vector3 offset;
    private Vector3 targetPos;

    private float movingSpeed = 10f;

    private Vector3 originPos;

    private float MAXX = 1.5f;
    private float MAXXY = 1.5f;

    // Use this for initialization
    void Start () {
        // Starting the goal at the camera's own position keeps it still until a target is
        // followed.
        targetPos = transform.position;
        originPos = transform.position;
    }
	
	void FixedUpdate () {
        if(GameManager.instance.state == GameState.WAITING || GameManager.instance.state == GameState.PLAYER_TURN || GameManager.instance.state == GameState.ENEMY_TURN)
        {
            movingSpeed = 10f;
            if (target)
            {
                Vector3 posNoZ = transform.position;
                posNoZ.z = target.transform.position.z;

                targetPos = target.transform.position;
                // The camera's depth is pinned at -10 whatever depth the target has, so only x and
                // y follow it.
                targetPos.z = -10;


                // Any coordinate past ±1 snaps out to ±1.5 rather than to ±1. A target at x = 1.2
                // gives 1.5, and one at x = 0.8 passes through unchanged, so the camera jumps
                // between a centre band and the two limits.
                if (targetPos.x > 1)
                {
                    targetPos.x = MAXX;
                }

                if (targetPos.x < -1) {
                    targetPos.x = -MAXX;
                }

                if (targetPos.y > 1)
                {
                    targetPos.y = MAXXY;
                }

                if (targetPos.y < -1)
                {
                    targetPos.y = -MAXXY;
                }
            }
        }
        // The blend factor is Time.deltaTime × 10. With a 0.02 s fixed step the camera covers 20%
        // of the remaining gap each step, so it slows as it nears the goal and never lands exactly
        // on it.
        transform.position = Vector3.Lerp(transform.position,  targetPos + offset, Time.deltaTime * movingSpeed);
    }
}
