/*
 * Tests Boss Punk by building a boss room from a new arcade run, stepping simulated time and
 * sending bullets straight to its trigger. BossRoom clears level 1, chooses the boss room, leaves
 * through Guns and Give Up, and returns the boss that the next level spawns. HitFor deals exact
 * damage, so HP thresholds can be met to the point. The tests then read the boss's state, its
 * child objects, the caution panels and the statistics cache.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Boss Punk in the arcade boss room, driven through the example's commands.</summary>
public class BossTests : EnemyPlay
{
    // An arcade run of that difficulty whose first level is cleared, then the boss room.
    private static BossPunk BossRoom(string difficulty)
    {
        // The difficulty is set on the controller before StartGame, so the run uses it.
        Host.Execute("set GamePlayCtrl ArcadeDifficulty " + difficulty);
        Host.Execute("click GamePlayCtrl StartGame Arcade");
        foreach (Enemy enemy in GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<Enemy>())
        {
            // Full-HP hits kill each level-1 enemy, and the tick then lets the choice open.
            HitFor(enemy, enemy.HPMax);
        }
        Engine.Tick(1f / 60f);
        // Boss room first, then the gun list to reach Give Up, then leave; the next tick spawns
        // the boss.
        Host.Execute("click UICanvas/PanelChooseItem EnterBossRoom");
        Host.Execute("click UICanvas/PanelChooseItem ShowGunItems");
        Host.Execute("click UICanvas/PanelChooseItem GiveUp");
        Engine.Tick(1f / 60f);
        // Last rather than Single, so a test that builds a room twice still gets a boss even if
        // another is present.
        return GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<BossPunk>().Last();
    }

    // A bullet of that damage delivered to the boss's trigger.
    private static void HitFor(Enemy boss, int damage)
    {
        Bullet bullet = GamePlayCtrl.Instance.PlayObjMgr.GetBulletByName("Bullet", GamePlayCtrl.Instance.GamePlay.transform);
        bullet.Damage = damage;
        Engine.Send(boss, "OnTriggerEnter2D", bullet.GetComponent<Collider2D>());
    }

    private static bool CautionOpen(string name)
    {
        return UICanvas.Instance.CautionsCtrl.transform.Find(name).gameObject.activeSelf;
    }

    [Fact]
    public void TheBossRoomBringsPunkWhoseCannonAttackGoesOnAndWhoseDeathClearsTheLevel()
    {
        BossPunk boss = BossRoom("Normal");
        // Normal HP is 8800. After 4.5 s Punk has moved to its place near y 4 and launched a
        // missile.
        Assert.Equal(8800, boss.HPMax);
        Engine.Run(4.5f);
        Assert.InRange(boss.transform.localPosition.y, 3.85f, 4.05f);
        Assert.NotNull(GamePlayCtrl.Instance.EnemyParent.transform.Find("BossPunkMissile"));

        // Its entry volley's next action is dropped, so that only the cannon's end can bring one.
        Host.Execute("click " + PathOf(boss.transform) + " CancelInvoke");
        // Cannon timeline: the caution shows after 1.1 s, and a 12-damage hit on the one open
        // protect group shows the on-hit effect. 1.7 s later the bullet fires and the group
        // closes, and 1.7 s after that the gun is off while the state is still LaserCannon.
        Host.Execute("click " + PathOf(boss.transform) + " ActionLaserCannon");
        Engine.Run(1.1f);
        Assert.True(CautionOpen("BossPunk_LaserProtect"));
        BossPunkLaserProtectGroup group = boss.LaserCannonProtect1Grps.Single(g => g.gameObject.activeSelf);
        Hit(group, 12);
        Assert.True(boss.LaserProtectOnHitPEGO.activeSelf);
        Engine.Run(1.7f);
        Assert.False(boss.LaserProtectOnHitPEGO.activeSelf);
        Assert.True(boss.LaserCannonBullet.gameObject.activeSelf);
        Assert.False(group.gameObject.activeSelf);
        Engine.Run(1.7f);
        Assert.False(boss.LaserCannonGun.activeSelf);
        Assert.Equal(BossPunk.EActState.LaserCannon, boss.ActState);
        Engine.Run(2.5f);
        // After 2.5 s more, either the state has moved on or the gun is back; either one shows the
        // attack went on.
        Assert.True(boss.ActState != BossPunk.EActState.LaserCannon || boss.LaserCannonGun.activeSelf);

        Host.Execute("click " + PathOf(boss.transform) + " ActionLaserBoySummon");
        Engine.Run(1.5f);
        Assert.NotEmpty(GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<EnemyLaserBoy>());

        // 8800 is all its Normal HP: smoke and sound come at once, and the kill stat and the
        // choice panel follow within 10 s.
        HitFor(boss, 8800);
        Assert.True(boss.HasDead());
        Assert.NotNull(FXParent.Find("EnemyDeadSmoke"));
        Assert.Equal("Sounds/Common/BossPunkDead", GamePlayCtrl.Instance.SoundEffectOM.Source.clip.name);
        Engine.Run(10f);
        Assert.Equal(1, GameStatistic.GetStatNumber(GameStatistic.EItem.BossPunkNormalKillCnt));
        Assert.True(UICanvas.Instance.PanelChooseItem.gameObject.activeSelf);
    }

    [Fact]
    public void HPFollowsTheDifficultyAndTheSavedNormalKill()
    {
        // Hard gives 11500; with one Normal kill saved, Normal rises from 8800 to 10000.
        Assert.Equal(11500, BossRoom("Hard").HPMax);
        GameSave.SetInt("STAT_BossPunkNormalKillCnt", 1);
        Assert.Equal(10000, BossRoom("Normal").HPMax);

        // Endless: the second round of Punk (level 23) is raised as Hard is.
        Host.Execute("click GamePlayCtrl StartGame Endless");
        // Level 22 followed by GoNextLevel gives level 23.
        GamePlayCtrl.Instance.EndlessLevelMode.LevelNumber = 22;
        GamePlayCtrl.Instance.EndlessLevelMode.GoNextLevel();
        Engine.Tick(1f / 60f);
        Assert.Equal(11500, GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<BossPunk>().Single().HPMax);
    }

    [Fact]
    public void StagesChangeAt30And70PercentLostOnNormalAnd25OnHard()
    {
        BossPunk boss = BossRoom("Normal");
        // Worked thresholds on 8800 HP: 30% is 2640, so 2639 lost stays State1 and one more
        // reaches State2. 70% is 6160, so 2640 + 3519 = 6159 stays State2 and one more reaches
        // State3, where the rotater runs.
        HitFor(boss, 2639);
        Assert.Equal(BossPunk.EStateStyle.State1, boss.StateStyle);
        HitFor(boss, 1);
        Assert.Equal(BossPunk.EStateStyle.State2, boss.StateStyle);
        Assert.True(boss.StateChangeGO.activeSelf);
        HitFor(boss, 3519);
        Assert.Equal(BossPunk.EStateStyle.State2, boss.StateStyle);
        HitFor(boss, 1);
        Assert.Equal(BossPunk.EStateStyle.State3, boss.StateStyle);
        Assert.Equal(Rotater.EState.Running, boss.RT.State);

        BossPunk hard = BossRoom("Hard");
        // On Hard with 11500 HP, 25% is 2875, reached in one hit.
        HitFor(hard, 2875);
        Assert.Equal(BossPunk.EStateStyle.State2, hard.StateStyle);
    }

    [Fact]
    public void AKillCountsByDifficultyAndOnlyForAKindWithAStatistic()
    {
        BossPunk boss = BossRoom("Hard");
        // Killing a Hard Punk counts only the Hard kill.
        HitFor(boss, 11500);
        Assert.Equal(1, GamePlayCtrl.Instance.RuntimeStat.GetInCache(GameStatistic.EItem.BossPunkHardKillCnt));
        Assert.Equal(0, GamePlayCtrl.Instance.RuntimeStat.GetInCache(GameStatistic.EItem.BossPunkNormalKillCnt));

        // A Lizard boss wave spawns a boss that is not Punk. After it dies, the Boss-named stats
        // still sum to 1, so it added nothing.
        WaveCtrl lizard = GamePlayCtrl.Instance.WaveCategory.GetBossWaveCtrl(GamePlayCtrl.Instance.EnemyParent.transform, "Lizard");
        lizard.StartWave();
        Engine.Tick(1f / 60f);
        EnemyBoss plain = GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<EnemyBoss>().Single(b => !(b is BossPunk));
        HitFor(plain, 100);
        Assert.True(plain.HasDead());
        Assert.Equal(1, System.Enum.GetValues(typeof(GameStatistic.EItem)).Cast<GameStatistic.EItem>()
            .Where(item => item.ToString().StartsWith("Boss")).Sum(item => GamePlayCtrl.Instance.RuntimeStat.GetInCache(item)));
    }
}
