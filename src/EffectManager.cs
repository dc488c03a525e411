/*
 * Spawns effect prefabs at a position through a static instance set in Awake. Collisions also play
 * a sound, and the velocity overload turns death effects to face opposite the motion and plays a
 * fall-out sound.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour
{

    public static EffectManager instance;

    public GameObject fxCollision;

    public GameObject fxPlayerDeath;

    public GameObject fxEnemyDeath;

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    public GameObject Create(FXType type, Vector2 position)
    {
        switch (type)
        {
            case FXType.COLLISION:
                SoundManager.instance.PlaySFX(SFX.COLLISTION);
                return Instantiate(fxCollision, position, Quaternion.identity) as GameObject;
            case FXType.PLAYER_DEATH:
                return Instantiate(fxPlayerDeath, position, Quaternion.identity) as GameObject;
            case FXType.ENEMY_DEATH:
                return Instantiate(fxEnemyDeath, position, Quaternion.identity) as GameObject;
        }
        // Any other type spawns nothing and returns null.
        return null;
    }

    public GameObject Create(FXType type, Vector2 position, Vector2 velocity)
    {
        Quaternion rotation = Quaternion.LookRotation(velocity, Vector3.forward);

        // Adding 180 points the effect against the velocity, e.g. velocity (1, 0) gives 0 + 180 =
        // 180 degrees; this z angle then replaces the LookRotation passed at spawn.
        float angle = Mathf.Atan2(velocity.y, velocity.x) * Mathf.Rad2Deg + 180;

        switch (type)
        {
            case FXType.PLAYER_DEATH:
                SoundManager.instance.PlaySFX(SFX.FALL_OUT);
                var player = Instantiate(fxPlayerDeath, position, rotation) as GameObject;
                player.transform.localEulerAngles = new Vector3(0,0,angle);
                return player;
            case FXType.ENEMY_DEATH:
                SoundManager.instance.PlaySFX(SFX.FALL_OUT);
                var enemy = Instantiate(fxEnemyDeath, position, rotation) as GameObject;
                enemy.transform.localEulerAngles = new Vector3(0, 0, angle);
                return enemy;
        }
        // COLLISION has no case in this overload, so it returns null for it.
        return null;
    }
}
