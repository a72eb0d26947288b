using UnityEngine;

/// <summary>
/// A pooled bullet. Damage is what one hit takes from an enemy; a bullet that has hit is dead
/// and goes back to its pool.
/// </summary>
public class Bullet : MonoBehaviour, IPoolItem
{
    public enum EBulletCategory
    {
        Normal,
        Plasma
    }

    public int Idx;

    public int Damage = 10;

    public EBulletCategory BulletCategory;

    public bool CanDamage = true;

    public bool CanPenetrateArmor;

    public bool IsCritical;

    public string OnHitParticalEffect = "";

    public BulletForce BForce;

    protected bool _dead;

    public void ReuseReset()
    {
        _dead = false;
    }

    public bool HasDead()
    {
        return _dead;
    }

    /// <summary>
    /// The bullet hit target, taking dmg in hitNum hits: it is spent.
    /// </summary>
    public void OnBeHit(GameObject target, int hitNum, int dmg)
    {
        _dead = true;
        MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.RecycleBullet(gameObject);
    }
}
