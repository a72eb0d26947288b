/*
 * Lights enemies by touching them with the player's LightSector and checks how each one reacts,
 * then checks the caution tips and the enemy table. Each run test starts its own mode with the
 * StartGame command, while the caution and table tests read UICanvas and GamePlayCtrl without
 * starting one.
 */
using UnityEngine;
using Xunit;

/// <summary>Enemies that react to the player's light, the cautions they start, and the enemy table.</summary>
public class EnemyLightTests : EnemyPlay
{
    /// <summary>
    /// The trigger an enemy touches to count as lit.
    /// </summary>
    private static Component Light
    {
        get { return GamePlayCtrl.Instance.LightSector; }
    }

    [Fact]
    public void TheLitMandraEscapesAndAddsToTheEndlessScore()
    {
        Host.Execute("click GamePlayCtrl StartGame Endless");
        Enemy mandra = Spawn("Enemy033_wrap_CursedHeart");
        // Lit, it slows to 0.2 speed and is gone by 5.1 s, adding 50 to the endless bonus and the
        // run score with no kill counted.
        Touch(mandra, Light);
        Assert.Equal(0.2f, mandra.BodyMovement.GetMoveSpeedMulti());
        Engine.Run(5.1f);
        Assert.True(mandra == null);
        Assert.Equal(50, (int)GamePlayCtrl.Instance.EndlessLevelMode.BonusScoreThisLevel);
        Assert.Equal(50, (int)GamePlayCtrl.Instance.EndlessLevelMode.ScoreGotInRuntime);
        Assert.Equal(0, KillsInRun);
    }

    [Fact]
    public void TheMandraCursesEachHitAndKilledByABulletHurtsThePlayer()
    {
        Host.Execute("click GamePlayCtrl StartGame Arcade");
        Enemy mandra = Spawn("Enemy033_wrap_CursedHeart");
        // The first hit shows the curse effect. Twenty hits in all kill it, and that bullet kill
        // costs the player HP, down to 2, counted as one injury.
        Hit(mandra);
        Assert.True(UICanvas.Instance.PanelGamePlay.OnCurseEffect.gameObject.activeSelf);
        Hit(mandra, 19);
        Assert.True(mandra.HasDead());
        Assert.Equal(2, (int)GamePlayCtrl.Instance.Player.CurrentHP);
        Assert.Equal(1, GamePlayCtrl.Instance.RuntimeStat.GetInCache(GameStatistic.EItem.InjuredCnt));
    }

    [Fact]
    public void AnEnemyReachingThePlayerHurtsItAndVanishesUncounted()
    {
        Host.Execute("click GamePlayCtrl StartGame Arcade");
        Enemy enemy = Spawn("Enemy001_wrap");
        // Reaching the player removes the enemy at once, not a tick later as a kill does, leaving
        // smoke, one injury and no kill.
        Touch(GamePlayCtrl.Instance.Player, enemy);
        Assert.True(enemy == null);
        Assert.NotNull(FXParent.Find("EnemyDeadSmoke"));
        Assert.Equal(0, KillsInRun);
        Assert.Equal(2, (int)GamePlayCtrl.Instance.Player.CurrentHP);
        Assert.Equal(1, GamePlayCtrl.Instance.RuntimeStat.GetInCache(GameStatistic.EItem.InjuredCnt));
    }

    [Fact]
    public void TheLitLightSensitiveDeadShowsYeChuiOnceStoppingTheJoysticksTillClosedThenEscapes()
    {
        Host.Execute("click GamePlayCtrl StartGame Arcade");
        GameObject tip = UICanvas.Instance.CautionsCtrl.transform.Find("YeChui").gameObject;
        Joystick joystick = UICanvas.Instance.GetComponentInChildren<Joystick>();
        Enemy first = Spawn("Enemy_wrap_LightSensitiveDead");
        Touch(first, Light);
        // The tip opens between 0.2 and 0.35 s after lighting and stops the joystick, and its OK
        // button appears 1 s later.
        Engine.Run(0.2f);
        Assert.False(tip.activeSelf);
        Engine.Run(0.15f);
        Assert.True(tip.activeSelf);
        Assert.False(joystick.enabled);
        Assert.False(tip.transform.Find("BtnOK").gameObject.activeSelf);
        Engine.Run(1f);
        Assert.True(tip.transform.Find("BtnOK").gameObject.activeSelf);

        // Closing the tip restores the joystick, and the enemy escapes within 2.2 s without a
        // kill.
        Host.Execute("click UICanvas/CautionsCtrl/YeChui/BtnOK OnPointerClick");
        Assert.False(tip.activeSelf);
        Assert.True(joystick.enabled);
        Engine.Run(2.2f);
        Assert.True(first == null);
        Assert.Equal(0, KillsInRun);

        Enemy second = Spawn("Enemy_wrap_LightSensitiveDead");
        Touch(second, Light);
        // A second enemy lit the same way does not reopen the tip.
        Engine.Run(0.5f);
        Assert.False(tip.activeSelf);
    }

    [Fact]
    public void TheLightSensitiveEXFiresItsLaserAfterTwoLitSecondsAndTheLaserStopsWhenItsAnimationEnds()
    {
        Host.Execute("click GamePlayCtrl StartGame Arcade");
        EnemyLightSensitiveEX enemy = (EnemyLightSensitiveEX)Spawn("Enemy020_wrap_DarkHidden");
        Touch(enemy, Light);
        // There is no laser before 2 s of light; by 2.1 s it rampages with a bullet inside the
        // laser.
        Engine.Run(1.9f);
        Assert.False(enemy.Laser.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.Equal(EnemyLightSensitiveEX.EMoveState.Rampage, enemy.MoveState);
        Assert.True(enemy.Laser.GetComponentInChildren<EnemyBullet>() != null);

        // 0.4 s later the laser is off, it is back in the dark, and its speed is 1 again.
        Engine.Run(0.4f);
        Assert.False(enemy.Laser.gameObject.activeSelf);
        Assert.Equal(EnemyLightSensitiveEX.EMoveState.InTheDark, enemy.MoveState);
        Assert.Equal(1f, enemy.BodyMovement.GetMoveSpeedMulti());
    }

    [Fact]
    public void ACautionShowsOnlyWhileItsSaveKeyIsZero()
    {
        UICautionsCtrl cautions = UICanvas.Instance.CautionsCtrl;
        // Any nonzero save value hides a caution, while the drill caution has no key yet, reads 0,
        // and opens.
        GameSave.SetInt("CAUTION_Shapeless", 2);
        cautions.CheckAndShowTip("Shapeless");
        Assert.False(cautions.transform.Find("Shapeless").gameObject.activeSelf);

        cautions.CheckAndShowTip("BossPunk_Drill");
        Assert.True(cautions.transform.Find("BossPunk_Drill").gameObject.activeSelf);
        // Never-show writes 1 to the caution's key.
        UICautionsCtrl.SetCautionNeverShow("BossPunk_Drill");
        Assert.Equal(1, GameSave.GetInt("CAUTION_BossPunk_Drill", 0));
    }

    [Fact]
    public void TheEnemyTableAnswersFromTheWraps()
    {
        EnemyTypeList list = GamePlayCtrl.Instance.EnemyList;
        // Enemy002 reads 0 HP, id 2 finds no wrap, and LaserBoy has no runtime data, so callers
        // get 0 or null rather than an exception.
        Assert.Equal(100, list.GetHPByEnemyInWrap("Enemy001_wrap"));
        Assert.Equal(0, list.GetHPByEnemyInWrap("Enemy002_wrap"));
        EnemyTypeList.EnemyRuntimeData zombie = list.GetRuntimeDataByWrapName("Enemy037_wrap_Zombie");
        Assert.Equal(500, zombie.HP);
        // With 1f passed, the death duration is HP plus DifficultyParam, which is 500 +
        // DifficultyParam for the zombie.
        Assert.Equal(500 + zombie.DifficultyParam, zombie.GetDeathDuration(1f));
        Assert.Equal(60, list.GetRuntimeDataByWrapName("Enemy021_wrap_StarAward").HP);
        Assert.Null(list.GetRuntimeDataByWrapName("Enemy_wrap_LaserBoy"));
        Assert.Equal("Enemy001_wrap", list.GetEnemyWrapGOByID(1).name);
        Assert.Null(list.GetEnemyWrapGOByID(2));
    }
}
