/*
 * Enemy medaroid that, on its turn, moves toward the player with a push scaled by distance, and
 * knocks itself out once it leaves the arena bounds, crediting score, money and a kill to
 * GameManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemy : MedaroidGameObject
{
    public LinkedListNode<Enemy> node;

    public bool isMoved = false;

    public bool isDead = false;

    public void Move()
    {
        if (!GameManager.isGameOver && !GameManager.instance.player.isDead)
        {
            Vector2 playerPosition = GameManager.instance.player.transform.position;
            // The push grows with distance: distance 2, weight 1 and a balancer factor of 1.5 give
            // 3.
            float balanceWeight = DistanceToPlayer()*weight * Random.Range(GameBalancerController.Instance.minSpeedRangeEnemy, GameBalancerController.Instance.maxSpeedRangleEnemy);
            float angle = GameBalancerController.Instance.moveAngle;
            // Random offset within plus or minus moveAngle.
            float range = Random.Range(angle, -angle);
            MoveTo(playerPosition, balanceWeight, range);
        }
    }

    void Update()
    {
        if (transform.position.x >= 3f || transform.position.x <= -3f || transform.position.y >= 5.5f || transform.position.y <= -5.5f)
        {
            if (!isDead)
                KnockOut();
        }
    }

    /// <summary>
    /// The isDead guard makes this run once, so rewards are never counted twice.
    /// </summary>
    public void KnockOut()
    {
        if (isDead)
        {
            return;
        }
        isDead = true;
        // The cursor is moved on before Remove, since a removed LinkedListNode's Next is null.
        if (node == GameManager.instance.currentEnemyNode)
        {
            GameManager.instance.currentEnemyNode = GameManager.instance.currentEnemyNode.Next;
        }
        GameManager.instance.score += score;
        GameManager.instance.money += money;
        GameManager.instance.kill++;
        GamePlayUIController.instance.SetTextScore(GameManager.instance.score);
        GamePlayUIController.instance.SetTextMoney(GameManager.instance.money);
        GamePlayUIController.instance.SetTextKill(GameManager.instance.kill);

        GameManager.instance.enemies.Remove(node);
        ShowDeathEffect(FXType.ENEMY_DEATH);
    }

    private float DistanceToPlayer()
    {
        return Vector2.Distance(transform.position, GameManager.instance.player.transform.position);
    }
}
