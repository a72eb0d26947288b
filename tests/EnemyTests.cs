/*
 * Gives the enemy test classes their helpers. Spawn runs the spawn command and returns the enemy
 * of the newest wrap, Hit and Touch address objects by the full hierarchy path that PathOf builds,
 * and FXParent and KillsInRun expose the effects played and the run's kill count. The hit tests
 * then check damage, kill counting, effects and removal.
 */
using UnityEngine;
using Xunit;

/// <summary>Enemies spawned, hit and touched through the example's commands.</summary>
public abstract class EnemyPlay : Play
{
    protected static Enemy Spawn(string wrapName)
    {
        Host.Execute("spawn " + wrapName);
        Transform parent = GamePlayCtrl.Instance.EnemyParent.transform;
        // The new wrap is taken to be EnemyParent's last child, which holds as long as each spawn
        // appends its wrap at the end.
        return parent.GetChild(parent.childCount - 1).GetComponent<EnemyWrapBase>().TheEnemy;
    }

    protected static void Hit(Component target, int times = 1)
    {
        // Sends one command per hit, and each hit takes 10 HP in these tests.
        for (int i = 0; i < times; i++)
        {
            Host.Execute("hit " + PathOf(target.transform));
        }
    }

    protected static void Touch(Component target, Component other, string phase = "enter")
    {
        Host.Execute("touch " + PathOf(target.transform) + " " + PathOf(other.transform) + " " + phase);
    }

    protected static string PathOf(Transform t)
    {
        // Joins names from the root down with "/", so a child B of root A gives "A/B", and a root
        // alone gives its own name.
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    protected static Transform FXParent
    {
        get { return GamePlayCtrl.Instance.FXCtrlObj.FXPlayParent; }
    }

    protected static int KillsInRun
    {
        // Read from the run's statistics cache, so it counts this run only.
        get { return GamePlayCtrl.Instance.RuntimeStat.GetInCache(GameStatistic.EItem.KillNum); }
    }
}

public class EnemyHitTests : EnemyPlay
{
    [Fact]
    public void AHitLowersHPAndTheKillingHitCountsTheKillShowsTheDeathAndRemovesIt()
    {
        // The saved kill total is set so that the one kill in this test earns AchKillLv1.
        GameSave.SetInt("STAT_KillNum", 2999);
        Host.Execute("click GamePlayCtrl StartGame Arcade");
        Enemy enemy = Spawn("Enemy001_wrap");

        Hit(enemy);
        // One hit takes 10 of 100 HP and shows hit effects but no death smoke.
        Assert.Equal(0.1f, enemy.GetLoseHPPercent(), 3);
        Assert.NotNull(FXParent.Find("BloodStyle02"));
        Assert.NotNull(FXParent.Find("BodyOnHit2"));
        Assert.Null(FXParent.Find("EnemyDeadSmoke"));

        Hit(enemy, 9);
        Assert.True(enemy.HasDead());
        Assert.Equal(1, KillsInRun);
        Assert.True(new AchKillLv1().HasGotAch());
        Assert.Contains("Hunter", UICanvas.Instance.AchGotTipCtrl.GetComponentsInChildren<UnityEngine.UI.Text>()[0].text);
        Assert.NotNull(FXParent.Find("BloodStyle01"));
        Assert.NotNull(FXParent.Find("EnemyDeadSmoke"));

        // The dead enemy stays in the scene until the next frame.
        Engine.Tick(1f / 60f);
        Assert.True(enemy == null);
    }

    [Fact]
    public void OneBulletHitsOnceAndADeadEnemyTakesNoHit()
    {
        Host.Execute("click GamePlayCtrl StartGame Arcade");
        Enemy enemy = Spawn("Enemy001_wrap");
        Bullet bullet = GamePlayCtrl.Instance.PlayObjMgr.GetBulletByName("Bullet", GamePlayCtrl.Instance.GamePlay.transform);
        bullet.Damage = 30;
        // An enter and then, after ReuseReset, a stay with the same bullet take the 30 only once.
        Engine.Send(enemy, "OnTriggerEnter2D", bullet.GetComponent<Collider2D>());
        bullet.ReuseReset();
        Engine.Send(enemy, "OnTriggerStay2D", bullet.GetComponent<Collider2D>());
        Assert.Equal(0.3f, enemy.GetLoseHPPercent(), 3);

        // After death, a new bullet does no damage and is not used up.
        enemy.OnDead(null);
        Bullet next = GamePlayCtrl.Instance.PlayObjMgr.GetBulletByName("Bullet", GamePlayCtrl.Instance.GamePlay.transform);
        Engine.Send(enemy, "OnTriggerEnter2D", next.GetComponent<Collider2D>());
        Assert.Equal(0.3f, enemy.GetLoseHPPercent(), 3);
        Assert.False(next.HasDead());
        Assert.Equal(1, KillsInRun);
    }
}
