using UnityEngine;

/// <summary>
/// A shield on a boss: the bullets that strike it are spent on it.
/// </summary>
public class ShieldBodyPart : EnemyBodyPart
{
    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        base.OnTriggerEnter2D(collision);
        Bullet bullet = collision.GetComponent<Bullet>();
        if (bullet != null && !bullet.HasDead() && bullet.CanDamage)
        {
            bullet.OnBeHit(gameObject, 1, 0);
        }
    }
}
