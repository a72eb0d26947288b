using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Player : MonoBehaviour
{
    public GunPackage GunPackage = new GunPackage();

    /// <summary>
    /// The gun in hand. The scene gives the player its own gun here; the package holds the backups.
    /// </summary>
    public Gun CurrGun;

    /// <summary>
    /// The player's own gun, the one CurrGun holds as the scene gives it.
    /// </summary>
    public Gun OwnGun { get; private set; }

    public SkillPackage SkillPackage = new SkillPackage();

    public AbilityPackage AbilityPacakge = new AbilityPackage();

    public ObscuredInt MaxHP = 3;

    public ObscuredInt CurrentHP = 3;

    /// <summary>
    /// The maximum HP a run starts with, before the character's perks.
    /// </summary>
    public int StartMaxHP = 3;

    protected void Awake()
    {
        OwnGun = CurrGun;
    }

    /// <summary>
    /// A run starts with empty packages, the own gun in hand at upgrade level 0 and full HP at
    /// StartMaxHP; the backup guns go back to their pool.
    /// </summary>
    public void ResetForRun()
    {
        if (GunPackage.Slot0Item != null)
        {
            GunPackage.TakeOffGun(GunPackage.Slot0Item);
        }
        if (GunPackage.Slot1Item != null)
        {
            GunPackage.TakeOffGun(GunPackage.Slot1Item);
        }
        CurrGun = OwnGun;
        CurrGun.UpgradeLevel = 0;
        SkillPackage = new SkillPackage();
        AbilityPacakge = new AbilityPackage();
        MaxHP = StartMaxHP;
        CurrentHP = StartMaxHP;
    }

    /// <summary>
    /// One more point of maximum HP, and of HP with it.
    /// </summary>
    public void MaxHPPlus()
    {
        MaxHP = MaxHP + 1;
        CurrentHP = CurrentHP + 1;
    }

    /// <summary>
    /// Heals by amt, never above the maximum.
    /// </summary>
    public void RestoreHP(int amt)
    {
        CurrentHP = CurrentHP + amt > MaxHP ? (int)MaxHP : CurrentHP + amt;
    }

    public void RestoreHPFull()
    {
        CurrentHP = MaxHP;
    }

    /// <summary>
    /// Firing is not driven from the player here: no fire input reaches it, so nothing is firing
    /// to be stopped.
    /// </summary>
    public void StopFire()
    {
    }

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
    /// it, if still alive, is spent on it: it vanishes in its death effect, with no kill counted.
    /// </summary>
    public void OnHit(Enemy enemy, bool dieEffect)
    {
        if (CurrentHP > 0)
        {
            CurrentHP = CurrentHP - 1;
        }
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshHPAsGameStart();
        RuntimeStatistic runtimeStat = MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat;
        if (runtimeStat != null)
        {
            runtimeStat.AddToCache(GameStatistic.EItem.InjuredCnt);
        }
        if (dieEffect && enemy != null && !enemy.HasDead())
        {
            enemy.State = Enemy.EState.Dead;
            enemy.PlayFXOnDead();
            enemy.DestroyMe();
        }
    }
}
