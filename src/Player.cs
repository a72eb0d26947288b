using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Player : MonoBehaviour
{
    public GunPackage GunPackage = new GunPackage();

    public Gun CurrGun;

    public ObscuredInt MaxHP = 3;

    public ObscuredInt CurrentHP = 3;

    /// <summary>
    /// An enemy that reaches the player hurts it and dies there; an enemy's bullet hurts it.
    /// </summary>
    protected void OnTriggerEnter2D(Collider2D collision)
    {
        Enemy enemy = collision.GetComponent<Enemy>();
        if (enemy != null && !enemy.HasDead())
        {
            OnHit(enemy, dieEffect: true);
            return;
        }
        EnemyBullet enemyBullet = collision.GetComponent<EnemyBullet>();
        if (enemyBullet != null)
        {
            OnHit(enemyBullet.GetComponentInParent<Enemy>(), dieEffect: false);
        }
    }

    /// <summary>
    /// The player loses one HP and the run counts an injury. With dieEffect the enemy that hurt
    /// it dies by it, if it is still alive.
    /// </summary>
    public void OnHit(Enemy enemy, bool dieEffect)
    {
        if (CurrentHP > 0)
        {
            CurrentHP = CurrentHP - 1;
        }
        RuntimeStatistic runtimeStat = MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat;
        if (runtimeStat != null)
        {
            runtimeStat.AddToCache(GameStatistic.EItem.InjuredCnt);
        }
        if (dieEffect && enemy != null && !enemy.HasDead())
        {
            enemy.OnDead(null);
        }
    }
}
