using UnityEngine;

/// <summary>
/// A ring of shields that Boss Punk shows round its laser cannon while it charges, turned by its
/// Rotater. The bullets that strike it are spent on it, and the boss is told their damage: once
/// the group has taken enough, the cannon fires early.
/// </summary>
public class BossPunkLaserProtectGroup : MonoBehaviour
{
    public Rotater RT;

    protected void OnTriggerEnter2D(Collider2D collision)
    {
        Bullet bullet = collision.GetComponent<Bullet>();
        if (bullet == null || bullet.HasDead() || !bullet.CanDamage)
        {
            return;
        }
        bullet.OnBeHit(gameObject, 1, bullet.Damage);
        BossPunk boss = GetComponentInParent<BossPunk>();
        if (boss != null)
        {
            boss.OnLaserCannonProtectDamaged(bullet.Damage);
        }
    }
}
