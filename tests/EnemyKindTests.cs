/*
 * Checks each enemy kind's own behaviour in an Arcade run. The constructor clears the first level
 * and every wrap, so EnemyParent's child count covers only the enemy a test spawns and whatever
 * that enemy spawns. Each test steps time with Engine.Run in spans ending just before and just
 * after a change of state, so a shift in any timing fails the nearest assert.
 */
using UnityEngine;
using Xunit;

/// <summary>Each kind of enemy doing what its file says, in play.</summary>
public class EnemyKindTests : EnemyPlay
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this cleanup runs before every one.
    /// </summary>
    public EnemyKindTests()
    {
        Host.Execute("click GamePlayCtrl StartGame Arcade");
        // The run's first level goes with its wave, so each test meets only the enemies it spawns.
        Object.DestroyImmediate(GamePlayCtrl.Instance.ArcadeLevelMode.CurrentLevelCtrl.gameObject);
        // Inactive wraps are included, and DestroyImmediate removes them at once, so child counts
        // start at zero in the same frame.
        foreach (EnemyWrapBase wrap in GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<EnemyWrapBase>(true))
        {
            Object.DestroyImmediate(wrap.gameObject);
        }
    }

    [Fact]
    public void TheLaserBoyFliesInChargesFiresFliesOutAndRemovesItself()
    {
        EnemyLaserBoy boy = (EnemyLaserBoy)Spawn("Enemy_wrap_LaserBoy");
        // After 2.6 s it is charging, at a height between 2 and 3.
        Engine.Run(2.6f);
        Assert.Equal(EnemyLaserBoy.EActions.LaserFocus, boy.Action);
        Assert.InRange(boy.transform.localPosition.y, 2f, 3f);
        Engine.Run(3.1f);
        Assert.Equal(EnemyLaserBoy.EActions.LaserAttack, boy.Action);
        Assert.True(boy.LaserGO.activeSelf);
        // Touching the player with its bullet while firing costs the player HP, down to 2, without
        // harming the boy.
        Touch(GamePlayCtrl.Instance.Player, boy.BulletGO);
        Assert.Equal(2, (int)GamePlayCtrl.Instance.Player.CurrentHP);
        Assert.False(boy.HasDead());
        Engine.Run(3.1f);
        Assert.Equal(EnemyLaserBoy.EActions.FlyOut, boy.Action);
        // The same touch while flying out leaves HP at 2.
        Touch(GamePlayCtrl.Instance.Player, boy.BulletGO);
        Assert.Equal(2, (int)GamePlayCtrl.Instance.Player.CurrentHP);
        // Unity's overloaded == reports a destroyed object as null, which is how removal is
        // checked here and in later tests.
        Assert.True(boy != null);
        Engine.Run(0.4f);
        Assert.True(boy == null);
    }

    [Fact]
    public void TheZombieSurfacesWithMoreHPAndThinksAgainAfterStanding()
    {
        EnemyZombie zombie = (EnemyZombie)Spawn("Enemy037_wrap_Zombie");
        Engine.Run(2.9f);
        // At 2.9 s it is still underground, and a hit takes no HP.
        Hit(zombie);
        Assert.Equal(0f, zombie.GetLoseHPPercent());

        // By 3.1 s it has surfaced with 2000 HP and full opacity, and a 10-point hit is 10 / 2000
        // lost.
        Engine.Run(0.2f);
        Assert.Equal(2000, zombie.HPMax);
        Assert.Equal(1f, zombie.SR.color.a);
        Hit(zombie);
        Assert.Equal(10f / 2000f, zombie.GetLoseHPPercent(), 4);
        // Standing ends on Stand3, and 0.4 s later it has chosen to stand or walk again.
        Engine.Run(0.35f);
        Assert.Equal("Sprites/FX/Stand3", zombie.SR.sprite.name);
        Engine.Run(0.4f);
        Assert.Contains(zombie.SR.sprite.name, new[] { "Sprites/FX/Stand0", "Sprites/FX/Stand1", "Sprites/FX/Walk0", "Sprites/FX/Walk1" });
    }

    [Fact]
    public void TheSporeStopsAt70PercentLostAndDies10SecondsLater()
    {
        EnemySpore spore = (EnemySpore)Spawn("Enemy028_wrap_Spore");
        // Six hits leave it moving, and the seventh stops it.
        Hit(spore, 6);
        Assert.Equal(EnemySpore.ESporeState.Move, spore.SporeState);
        Hit(spore);
        Assert.Equal(EnemySpore.ESporeState.CanNotMove, spore.SporeState);
        float y = spore.transform.localPosition.y;
        // It stays put for 9.9 s and is removed by 10.1 s, counted as one kill.
        Engine.Run(9.9f);
        Assert.Equal(y, spore.transform.localPosition.y);
        Assert.False(spore.HasDead());
        Engine.Run(0.2f);
        Assert.True(spore == null);
        Assert.Equal(1, KillsInRun);
    }

    [Fact]
    public void TheSizeChangerGrowsAsItLosesHP()
    {
        Enemy bubble = Spawn("Enemy030_wrap_BubbleBig");
        // Three hits give a scale of 0.6, and eight give a scale of 1.
        Hit(bubble, 3);
        Assert.Equal(0.6f, bubble.transform.localScale.x, 3);
        Hit(bubble, 5);
        Assert.Equal(1f, bubble.transform.localScale.x, 3);
    }

    [Fact]
    public void TheMotherPutsItsChildrenIntoNewWrapsWhenItDies()
    {
        Enemy mother = Spawn("Enemy012_wrap_WormBig");
        Transform parent = GamePlayCtrl.Instance.EnemyParent.transform;
        // Thirty hits kill it. Indices 1 and 2 then hold one new wrap per child, each parenting a
        // live, active enemy.
        Hit(mother, 30);
        Assert.True(mother.HasDead());
        Assert.Equal(3, parent.childCount);
        for (int i = 1; i < 3; i++)
        {
            EnemyWrapBase wrap = parent.GetChild(i).GetComponent<EnemyWrapBase>();
            Assert.StartsWith("SpawnWrapBy_Enemy012_wrap_WormBig", wrap.name);
            Assert.Same(wrap.transform, wrap.TheEnemy.transform.parent);
            Assert.True(wrap.TheEnemy.gameObject.activeInHierarchy);
            Assert.False(wrap.TheEnemy.HasDead());
        }
        // A tick later the mother is gone, while the child count stays at 3.
        Engine.Tick(1f / 60f);
        Assert.True(mother == null);
        Assert.Equal(3, parent.childCount);
    }

    [Fact]
    public void TheReverseOneIgnoresOrdinaryBulletsWhileHiddenAndComesOutInTheLight()
    {
        EnemyLightSensitiveReverse shapeless = (EnemyLightSensitiveReverse)Spawn("Enemy047_wrap_Shapeless");
        // While hidden, an ordinary hit takes no HP.
        Hit(shapeless);
        Assert.Equal(0f, shapeless.GetLoseHPPercent());

        // Lit for 2.1 s, it comes out on layer 11 and then loses 10 / 300 per hit.
        Touch(shapeless, GamePlayCtrl.Instance.LightSector);
        Engine.Run(2.1f);
        Assert.Equal(EnemyLightSensitiveReverse.EMoveState.ComeOut, shapeless.MoveState);
        Assert.Equal(11, shapeless.gameObject.layer);
        Hit(shapeless);
        Assert.Equal(10f / 300f, shapeless.GetLoseHPPercent(), 4);
    }

    [Fact]
    public void TheSnakeSurfacesAttacksWithChildrenAndHides()
    {
        EnemySnake snake = (EnemySnake)Spawn("Enemy024_wrap_Snake");
        // At 2.05 s it attacks, with one more child under EnemyParent.
        Engine.Run(2.05f);
        Assert.Equal(EnemySnake.EActState.Attack, snake.ActState);
        Assert.Equal(2, GamePlayCtrl.Instance.EnemyParent.transform.childCount);

        // 5.45 s later it hides at y 99 with four children under EnemyParent, and 4.95 s after
        // that it is back between y 2 and 3.8.
        Engine.Run(5.45f);
        Assert.Equal(EnemySnake.EActState.Hidden, snake.ActState);
        Assert.Equal(99f, snake.transform.localPosition.y);
        Assert.Equal(4, GamePlayCtrl.Instance.EnemyParent.transform.childCount);

        Engine.Run(4.95f);
        Assert.NotEqual(EnemySnake.EActState.Hidden, snake.ActState);
        Assert.InRange(snake.transform.localPosition.y, 2f, 3.8f);
    }

    [Fact]
    public void TheGorillaStopsInjuredForTwoSecondsAfterEach30PercentLost()
    {
        EnemyGorilla gorilla = (EnemyGorilla)Spawn("Enemy027_wrap_Gorilla");
        // The 4.5 s lets it walk in before the hits.
        Engine.Run(4.5f);
        // 29 hits leave it moving, and the 30th makes it injured.
        Hit(gorilla, 29);
        Assert.Equal(EnemyGorilla.EGorillaMoveState.Move, gorilla.GorillaMoveState);
        Hit(gorilla);
        Assert.Equal(EnemyGorilla.EGorillaMoveState.Injured, gorilla.GorillaMoveState);
        Vector3 at = gorilla.transform.localPosition;
        // It holds its position through 1.9 s and is moving again by 2.1 s.
        Engine.Run(1.9f);
        Assert.Equal(at, gorilla.transform.localPosition);
        Engine.Run(0.2f);
        Assert.Equal(EnemyGorilla.EGorillaMoveState.Move, gorilla.GorillaMoveState);
        Engine.Run(1.6f);
        Assert.NotEqual(at, gorilla.transform.localPosition);
    }

    [Fact]
    public void AJumperStandsJumpsAndLands()
    {
        EnemyJumper jumper = (EnemyJumper)Spawn("Enemy006_wrap_JumpWolf");
        // It stands at 0.9 s, is airborne by 1.1 s, and lands by 1.7 s at y 5.
        Engine.Run(0.9f);
        Assert.Equal(JumpMovement.EState.Stand, jumper.JumpMovement.State);
        Engine.Run(0.2f);
        Assert.Equal(JumpMovement.EState.Fly, jumper.JumpMovement.State);
        Assert.StartsWith("Sprites/FX/Jump", jumper.SR.sprite.name);
        Engine.Run(0.6f);
        Assert.Equal(JumpMovement.EState.Stand, jumper.JumpMovement.State);
        Assert.StartsWith("Sprites/FX/Stand", jumper.SR.sprite.name);
        Assert.Equal(5f, jumper.transform.localPosition.y, 3);
    }

    [Fact]
    public void TheDefencerHidesInItsShellOnLandingAndTheShellTakesTheBullets()
    {
        EnemyJumpDefencer defencer = (EnemyJumpDefencer)Spawn("Enemy_wrap_JumpDefencer");
        // At 1.1 s a hit counts against 150 HP. By 1.7 s the shell is up, and hits on the body or
        // the shell take nothing, only showing the shell's hit effect.
        Engine.Run(1.1f);
        Hit(defencer);
        Assert.Equal(10f / 150f, defencer.GetLoseHPPercent(), 4);
        Engine.Run(0.6f);
        Assert.True(defencer.Shell.gameObject.activeSelf);
        Hit(defencer);
        Hit(defencer.Shell);
        Assert.Equal(10f / 150f, defencer.GetLoseHPPercent(), 4);
        Assert.NotNull(FXParent.Find("BodyShellOnHit2"));
    }

    [Fact]
    public void TheInvisibleOneFadesOutAndInForEver()
    {
        Enemy ghost = Spawn("Enemy022_wrap_Invisible");
        // Alpha is 0 at 1.55 s, 1 at 3.75 s, and 0 again at 5.3 s.
        Engine.Run(1.55f);
        Assert.Equal(0f, ghost.SR.color.a, 2);
        Engine.Run(2.2f);
        Assert.Equal(1f, ghost.SR.color.a, 2);
        Engine.Run(1.55f);
        Assert.Equal(0f, ghost.SR.color.a, 2);
    }

    [Fact]
    public void ThePumpkinSpeedsUpToFiveTimes()
    {
        Enemy pumpkin = Spawn("Enemy042_wrap_Pumpkin");
        // The multiplier is 2 to 2.5 after 1 s and 5 to 5.02 after 4 s.
        Engine.Run(1f);
        Assert.InRange(pumpkin.BodyMovement.GetMoveSpeedMulti(), 2f, 2.5f);
        Engine.Run(3f);
        Assert.InRange(pumpkin.BodyMovement.GetMoveSpeedMulti(), 5f, 5.02f);
    }

    [Fact]
    public void TheGroundHoleSpawnsFromItsPlaceThroughOneSpawnerAndDiesBy6AndAHalfSeconds()
    {
        EnemyGroundHole hole = (EnemyGroundHole)Spawn("Enemy041_wrap_GroundHole");
        // The wrap is turned 90 degrees before the hole's world position is recorded, and the
        // spawn must then land within 0.2 of that position.
        hole.transform.parent.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
        Vector3 at = hole.transform.position;
        Transform parent = GamePlayCtrl.Instance.EnemyParent.transform;
        // There is only the hole until 2.9 s, then one spawn by 3.1 s, made through a single
        // active spawner.
        Engine.Run(2.9f);
        Assert.Equal(1, parent.childCount);
        Engine.Run(0.2f);
        Assert.Equal(2, parent.childCount);
        Enemy spawned = parent.GetChild(1).GetComponent<EnemyWrapBase>().TheEnemy;
        Assert.True((spawned.transform.position - at).magnitude < 0.2f);
        Assert.Single(System.Array.FindAll(hole.SpawnerTypes, s => s.gameObject.activeSelf));
        // After 3.5 s more, 6.6 s in all, the hole is gone.
        Engine.Run(3.5f);
        Assert.True(hole == null);
    }
}
