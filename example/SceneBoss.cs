// Boss Punk's part of the scene: the boss wave "Punk" holding the BossPunk wrap with its parts (the
// missile tubes, the laser cannon and its protect groups, the drill, the heads, the summoners), and
// the pool of its missiles.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scene
{
    private const string MissilePoolDir = "EnemyMissilePools";

    private static void BuildBoss(GamePlayCtrl gamePlayCtrl)
    {
        MissilePool(gamePlayCtrl.PlayObjMgr.transform);

        WaveCategory category = gamePlayCtrl.WaveCategory;
        WaveCtrl wave = Child(category.transform, ArcadeLevelCtrl.BOSS_KEY).AddComponent<WaveCtrl>();
        GameObject spawner = Child(wave.transform, "Spawner");
        BossPunkWrap(spawner.transform);
        wave.Steps = new[] { new WaveStep { Spawner = spawner } };
        wave.gameObject.SetActive(false);
        for (int i = 0; i < category.BossWaveTemplates.Length; i++)
        {
            if (category.BossWaveTemplates[i].name == ArcadeLevelCtrl.BOSS_KEY && category.BossWaveTemplates[i] != wave)
            {
                Object.DestroyImmediate(category.BossWaveTemplates[i].gameObject);
                category.BossWaveTemplates[i] = wave;
            }
        }
    }

    // The missile: a small metal enemy that comes straight at the player; one that misses is gone
    // after 8 s.
    private static void MissilePool(Transform playObjMgr)
    {
        GamePlayObjPool pool = Child(Child(playObjMgr, MissilePoolDir).transform, "BossPunkMissilePool").AddComponent<GamePlayObjPool>();
        pool.Name = "";
        Enemy missile = NewEnemy(pool.transform, "BossPunkMissile", typeof(Enemy), 30, typeof(LinarMovement), "Move");
        missile.SkinType = Enemy.ESkinType.Metal;
        ((LinarMovement)missile.BodyMovement).Mov.VelocityValue = 2f;
        missile.gameObject.AddComponent<SelfDestruct>().selfdestruct_in = 8f;
        pool.Template = missile.gameObject;
        pool.Template.SetActive(false);
    }

    private static void BossPunkWrap(Transform parent)
    {
        EnemyWrapBoss wrap = Child(parent, "BossPunk_wrap").AddComponent<EnemyWrapBoss>();
        BossPunk boss = (BossPunk)NewEnemy(wrap.transform, "BossPunk", typeof(BossPunk), 10000, null);
        wrap.TheEnemy = boss;
        boss.HitEffectSRs = new SpriteRenderer[0];
        boss.RT.State = Rotater.EState.Idle;
        boss.HeadUp.AddComponent<Rigidbody2D>();
        boss.HeadUp.AddComponent<Collider2D>();
        boss.HeadDown.AddComponent<SpriteRenderer>();
        boss.DrillGO.AddComponent<EnemyBullet>();
        boss.DrillGO.AddComponent<Collider2D>();
        foreach (GameObject part in new[] { boss.ProtecterGO, boss.BadDamageGO, boss.StateChangeGO, boss.DrillGO, boss.LaserCannonGun,
            boss.LaserPreparePEGO, boss.LaserProtectOnHitPEGO, boss.LaserCannonBullet.gameObject, boss.LaserS2D.gameObject,
            boss.ShieldBody.gameObject })
        {
            part.SetActive(false);
        }
        boss.ShieldBody.gameObject.AddComponent<Collider2D>();

        // The laser's Boom plays the Over that follows it, and the end of Over rolls the cannon
        // back, as their animation events do.
        boss.LaserS2D.AnimDefList = new List<Simple2DAnimDef>
        {
            new Simple2DAnimDef { Name = "Boom", Frames = Frames("BossPunkLaserBoom", 10), FrameTime = 0.1f, MessageOnEnd = "PlayLaserCannonOverAnim" },
            new Simple2DAnimDef { Name = "Over", Frames = Frames("BossPunkLaserOver", 4), FrameTime = 0.1f, MessageOnEnd = "LaserCannonRollBackSuccess" },
        };

        // The hit flash on the protect group hides itself at its end, and the stage change's show
        // ends in ActionStateChange, as their animation events do.
        ShownAnim(boss.LaserProtectOnHitPEGO, "OnHit", 8, "HideProtectOnHitPEGO");
        ShownAnim(boss.StateChangeGO, "StateChange", 10, "ActionStateChange");

        boss.MissileLauchLeftPoints = LaunchPoints(boss.MissileGuns.transform, "Left", -1f);
        boss.MissileLauchRightPoints = LaunchPoints(boss.MissileGuns.transform, "Right", 1f);

        boss.LaserCannonProtect1Grps = new[] { ProtectGroup(boss.transform, "Protect1Grp0"), ProtectGroup(boss.transform, "Protect1Grp1") };
        boss.LaserCannonProtect2Grps = new[] { ProtectGroup(boss.transform, "Protect2Grp0") };
        boss.LaserCannonProtect3Grps = new[] { ProtectGroup(boss.transform, "Protect3Grp0") };
        boss.LaserCannonProtect2HardGrps = new[] { ProtectGroup(boss.transform, "Protect2HardGrp0") };
        boss.LaserCannonProtect3HardGrps = new[] { ProtectGroup(boss.transform, "Protect3HardGrp0") };

        Summoner(boss.SummonS1, 5f);
        Summoner(boss.SummonS2, 4f);
        Summoner(boss.SummonS3, 3f);
        // An angry summon is a burst of four laser boys round the player, half a second apart.
        Summoner(boss.AngrySpawner, 0.5f);
        boss.AngrySpawner.SpawnStartDelay = 0f;
        boss.AngrySpawner.gameObject.AddComponent<SelfDestruct>().selfdestruct_in = 1.9f;
    }

    // An animation that plays each time its object is shown, sending its message at its end.
    private static void ShownAnim(GameObject go, string name, int frames, string messageOnEnd)
    {
        Simple2DAnimator animator = go.AddComponent<Simple2DAnimator>();
        animator.SR = go.AddComponent<SpriteRenderer>();
        animator.PlayOnEnable = true;
        animator.AnimDefList = new List<Simple2DAnimDef>
        {
            new Simple2DAnimDef { Name = name, Frames = Frames("BossPunk" + name, frames), FrameTime = 0.1f, MessageOnEnd = messageOnEnd },
        };
    }

    // Three tubes on one side of the missile guns, each sending missiles of the boss's pool.
    private static BossPunkMissileLaunchPoint[] LaunchPoints(Transform guns, string side, float x)
    {
        BossPunkMissileLaunchPoint[] points = new BossPunkMissileLaunchPoint[3];
        for (int i = 0; i < points.Length; i++)
        {
            points[i] = Child(guns, side + i).AddComponent<BossPunkMissileLaunchPoint>();
            points[i].transform.localPosition = new Vector3(x * (1f + 0.4f * i), -0.5f, 0f);
            points[i].MissileFullName = MissilePoolDir + ".BossPunkMissile";
        }
        return points;
    }

    // A protect group, inactive until the cannon charges: it turns round the boss and takes bullets.
    private static BossPunkLaserProtectGroup ProtectGroup(Transform boss, string name)
    {
        BossPunkLaserProtectGroup group = Child(boss, name).AddComponent<BossPunkLaserProtectGroup>();
        group.RT = group.gameObject.AddComponent<Rotater>();
        group.RT.Speed = 60f;
        group.gameObject.AddComponent<Collider2D>();
        group.gameObject.SetActive(false);
        return group;
    }

    // An inactive summoner template: laser boys round the player, one every interval.
    private static void Summoner(EnemySpawnerStyle02 spawner, float interval)
    {
        spawner.WrapNames = new[] { "Enemy_wrap_LaserBoy" };
        spawner.SpawnStartDelay = 1f;
        spawner.SpawnInterval = interval;
        spawner.SpawnDistance = 5f;
        spawner.SpawnCount = 4;
        spawner.gameObject.SetActive(false);
    }
}
