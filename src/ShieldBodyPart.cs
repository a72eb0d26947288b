using UnityEngine;

/// <summary>
/// A shield on a boss: the bullets that strike it are spent on it, and Boss Punk is told their
/// damage.
/// </summary>
public class ShieldBodyPart : EnemyBodyPart
{
    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        base.OnTriggerEnter2D(collision);
        Bullet bullet = collision.GetComponent<Bullet>();
        if (bullet != null && !bullet.HasDead() && bullet.CanDamage)
        {
            BossPunk boss = GetComponentInParent<BossPunk>();
            if (boss != null)
            {
                boss.ShieldOnHit(bullet.Damage);
            }
            bullet.OnBeHit(gameObject, 1, 0);
        }
    }
}
