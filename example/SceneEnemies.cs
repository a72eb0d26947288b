// The enemies' part of the scene: the enemy list with one wrap of each kind (named as
// EnemyTypeList's table where it names the kind), the FX and sound managers' parts, the light's
// detect area, the cautions, the play panel and the music.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    private static void BuildEnemies(GamePlayCtrl gamePlayCtrl, Transform canvas)
    {
        // Colliders for the light sector, the player and the bullet template, alongside the
        // light's detect area.
        gamePlayCtrl.LightSector.gameObject.AddComponent<Collider2D>();
        gamePlayCtrl.LightSector.gameObject.AddComponent<LightDetectArea>();
        gamePlayCtrl.Player.gameObject.AddComponent<Collider2D>();
        // The path is the one Pools made: the folder, then BulletPool, then its Bullet template.
        gamePlayCtrl.PlayObjMgr.transform.Find(GamePlayObjMgr.BULLETS_POOLS_DIR + "/BulletPool/Bullet").gameObject.AddComponent<Collider2D>();
        BuildEnemyList(gamePlayCtrl.EnemyList.transform);

        // The canvas passed in holds the UICanvas. Its PanelGamePlay and CautionsCtrl exist
        // because Wire(uiCanvas) has run.
        UICanvas uiCanvas = canvas.GetComponent<UICanvas>();
        uiCanvas.PanelGamePlay.OnCurseEffect.gameObject.SetActive(false);
        // Each caution tip, inactive, with its OK button (DelayToShow) that closes it appearing a
        // second after it opens.
        foreach (string name in new[] { "YeChui", "Shapeless", "BossPunk_Drill", "BossPunk_LaserProtect" })
        {
            GameObject go = Child(uiCanvas.CautionsCtrl.transform, name);
            go.SetActive(false);
            UICautionTips tip = go.AddComponent<UICautionTips>();
            // Each tip's text shows its own name.
            Child(go.transform, "Text").AddComponent<Text>().text = name;
            tip.DelayToShow = Child(go.transform, "BtnOK");
            // The OK button's click calls the tip's ClosePanel.
            tip.DelayToShow.AddComponent<Button>().onClick.AddListener(tip.ClosePanel);
            // The button's label is the localized text for word_ok.
            Child(tip.DelayToShow.transform, "Text").AddComponent<Text>().text = JsonLocalization.GetLanText("word_ok");
            tip.DelayShowSec = 1f;
        }
    }

    private static void BuildEnemyList(Transform list)
    {
        // Each line gives the wrap name, the enemy kind, its HP, its movement and its looping
        // animations. The jumpers share JumpMovement with Jump and Stand.
        Wrap(list, "Enemy001_wrap", typeof(Enemy), 100, typeof(LinarMovement), "Move");
        Wrap(list, "Enemy004_wrap_Boomer", typeof(EnemyBoomer), 100, typeof(LinarMovement), "Move");
        Wrap(list, "Enemy006_wrap_JumpWolf", typeof(EnemyJumper), 150, typeof(JumpMovement), "Jump", "Stand");
        Wrap(list, "Enemy007_wrap_JumpPink", typeof(EnemyJumpPink), 150, typeof(JumpMovement), "Jump", "Stand");
        Wrap(list, "Enemy008_wrap_SkullJelly", typeof(EnemyJumperJellyEX), 200, typeof(JumpMovement), "Jump", "Stand");
        Wrap(list, "Enemy_wrap_JumperEX", typeof(EnemyJumperEX), 200, typeof(JumpMovement), "Jump", "Stand");
        ((EnemyJumpDefencer)Wrap(list, "Enemy_wrap_JumpDefencer", typeof(EnemyJumpDefencer), 150, typeof(JumpMovement), "Jump", "Stand"))
            .Shell.gameObject.AddComponent<Collider2D>();
        ((EnemyJumpDefencerEX)Wrap(list, "Enemy_wrap_JumpDefencerEX", typeof(EnemyJumpDefencerEX), 200, typeof(JumpMovement), "Jump", "Stand"))
            .Shell.gameObject.AddComponent<Collider2D>();
        Wrap(list, "Enemy027_wrap_Gorilla", typeof(EnemyGorilla), 1000, typeof(JumpMovement), "Jump", "Stand", "Injured");
        Wrap(list, "Enemy_wrap_GorillaEX", typeof(EnemyGorillaEX), 1200, typeof(JumpMovement), "Jump", "Stand", "StandFast", "Injured");
        ((EnemyLightSensitive)Wrap(list, "Enemy019_wrap_EyeMonster", typeof(EnemyLightSensitive), 200, typeof(LinarMovement), "Move", "InTheLight"))
            .PowerUpDisp.gameObject.SetActive(false);
        EnemyLightSensitiveEX lightEX = (EnemyLightSensitiveEX)Wrap(list, "Enemy020_wrap_DarkHidden", typeof(EnemyLightSensitiveEX), 250, typeof(LinarMovement), "Move", "InTheLight");
        lightEX.PowerUpDisp.gameObject.SetActive(false);
        // The laser's animations are replaced by one non-looping Boom that sends OnLaserShootEnd
        // when it ends.
        lightEX.Laser.AnimDefList = new List<Simple2DAnimDef> { Anim("Boom", false, "OnLaserShootEnd") };
        // This EnemyBullet is made after NewEnemy's collider pass, so its collider is added here.
        Child(lightEX.Laser.transform, "EnemyBullet").AddComponent<EnemyBullet>().gameObject.AddComponent<Collider2D>();
        lightEX.Laser.gameObject.SetActive(false);
        Wrap(list, "Enemy_wrap_LightSensitiveDead", typeof(EnemyLightSensitiveDead), 200, typeof(LinarMovement), "Move");
        Wrap(list, "Enemy047_wrap_Shapeless", typeof(EnemyLightSensitiveReverse), 300, typeof(LinarMovement), "Move", "ComeOut")
            .gameObject.layer = 15;
        Wrap(list, "Enemy033_wrap_CursedHeart", typeof(EnemyMandra), 200, typeof(LinarMovement), "Move");
        // No movement is given, so BodyMovement stays null.
        EnemyLaserBoy laserBoy = (EnemyLaserBoy)Wrap(list, "Enemy_wrap_LaserBoy", typeof(EnemyLaserBoy), 300, null);
        laserBoy.LaserFocusGO.SetActive(false);
        laserBoy.LaserGO.SetActive(false);
        // The bullet moves under the laser object, keeping its local values, and is hidden with
        // it.
        laserBoy.BulletGO.transform.SetParent(laserBoy.LaserGO.transform, false);
        laserBoy.BulletGO.gameObject.SetActive(false);
        Wrap(list, "Enemy021_wrap_StarAward", typeof(EnemyMoneyStar), 60, typeof(LinarMovement), "Move");
        Wrap(list, "Enemy022_wrap_Invisible", typeof(EnemyInvisible), 150, typeof(LinarMovement), "Move");
        // The moth's Rotater turns its wrap, so it circles the player as it comes.
        EnemyMoth moth = (EnemyMoth)Wrap(list, "Enemy023_wrap_Moth", typeof(EnemyMoth), 150, typeof(LinarMovement), "Move");
        // Rt was kept out of NewEnemy's wiring. The Rotater goes on the wrap, which is the enemy's
        // parent.
        moth.Rt = moth.transform.parent.gameObject.AddComponent<Rotater>();
        Wrap(list, "Enemy042_wrap_Pumpkin", typeof(EnemyPumpkin), 200, typeof(LinarMovement), "Move");
        // The bubble starts at 0.3 of its size in x and y.
        Wrap(list, "Enemy030_wrap_BubbleBig", typeof(EnemySizeChanger), 100, typeof(LinarMovement), "Move")
            .transform.localScale = new Vector3(0.3f, 0.3f, 1f);
        Wrap(list, "Enemy029_wrap_BubbleSuperBig", typeof(EnemySizeChangerEX), 100, typeof(LinarMovement), "Move");
        Wrap(list, "Enemy028_wrap_Spore", typeof(EnemySpore), 100, typeof(LinarMovement), "Move", "CanNotMove");
        // The zombie's list starts with Under at index 0 and Walk at index 1, both looping.
        EnemyZombie zombie = (EnemyZombie)Wrap(list, "Enemy037_wrap_Zombie", typeof(EnemyZombie), 500, typeof(LinarMovement), "Under", "Walk");
        // The surfaced zombie thinks again when its Stand or Walk ends, as its animation events do.
        zombie.SAnimator.AnimDefList.Add(Anim("Stand", false, "StandToThinkNext"));
        // Walk at index 1 is replaced, and Stand is added at index 2. Neither loops, and both send
        // StandToThinkNext when they end.
        zombie.SAnimator.AnimDefList[1] = Anim("Walk", false, "StandToThinkNext");

        EnemyMotherAndChildren mother = (EnemyMotherAndChildren)Wrap(list, "Enemy012_wrap_WormBig", typeof(EnemyMotherAndChildren), 300, typeof(LinarMovement), "Move");
        mother.BornStyle = EnemyMotherAndChildren.EBornStyle.OnDead;
        // Two children of 50 HP each, inactive under the mother until they are born.
        mother.Children = new Enemy[] { ChildEnemy(mother.transform, "Worm1", 50), ChildEnemy(mother.transform, "Worm2", 50) };
        mother.ChildrenBornDeltaPoints = new[] { Child(mother.transform, "BornLeft").transform, Child(mother.transform, "BornRight").transform };
        // The two born points sit half a unit to the left and to the right of the mother.
        mother.ChildrenBornDeltaPoints[0].localPosition = new Vector3(-0.5f, 0f, 0f);
        mother.ChildrenBornDeltaPoints[1].localPosition = new Vector3(0.5f, 0f, 0f);

        EnemySnake snake = (EnemySnake)Wrap(list, "Enemy024_wrap_Snake", typeof(EnemySnake), 600, null, "Move", "Attack");
        // The snake's child has 30 HP; Snake sets up its cloning and the body.
        Snake(snake, ChildEnemy(snake.transform, "SnakeChild", 30));
        EnemySnakeEX snakeEX = (EnemySnakeEX)Wrap(list, "Enemy015_wrap_UndergroundBugBig", typeof(EnemySnakeEX), 800, null, "Move", "Attack");
        Snake(snakeEX, ChildEnemy(snakeEX.transform, "BugChild", 30));
        // These parts, made by Wire, start hidden.
        snakeEX.FocusGO.SetActive(false);
        snakeEX.ShootBullet.SetActive(false);
        snakeEX.EB.gameObject.SetActive(false);

        EnemyGroundHole hole = (EnemyGroundHole)Wrap(list, "Enemy041_wrap_GroundHole", typeof(EnemyGroundHole), 300, null);
        // Two spawners: Spawner0 releases Enemy001_wrap and Spawner1 releases
        // Enemy006_wrap_JumpWolf. Both stay inactive.
        hole.SpawnerTypes = new EnemySpawnerStyle04[2];
        for (int i = 0; i < hole.SpawnerTypes.Length; i++)
        {
            hole.SpawnerTypes[i] = Child(hole.transform, "Spawner" + i).AddComponent<EnemySpawnerStyle04>();
            hole.SpawnerTypes[i].WrapNames = new[] { i == 0 ? "Enemy001_wrap" : "Enemy006_wrap_JumpWolf" };
            hole.SpawnerTypes[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// An inactive wrap under the list holding one enemy of the kind, 6 units out.
    /// </summary>
    private static Enemy Wrap(Transform list, string wrapName, Type kind, int hp, Type movement, params string[] anims)
    {
        EnemyWrapBase wrap = Child(list, wrapName).AddComponent<EnemyWrapBase>();
        wrap.TheEnemy = NewEnemy(wrap.transform, "Enemy", kind, hp, movement, anims);
        // The enemy sits 6 units above its wrap's origin.
        wrap.TheEnemy.transform.localPosition = new Vector3(0f, 6f, 0f);
        // The enemy, not the wrap, is returned, so callers cast it to the kind they passed.
        return wrap.TheEnemy;
    }

    /// <summary>
    /// An enemy of the kind: its sprite, its animator with the named animations (looping), its
    /// trigger, body and movement, its death smoke, and the parts its fields name.
    /// </summary>
    private static Enemy NewEnemy(Transform parent, string name, Type kind, int hp, Type movement, params string[] anims)
    {
        GameObject go = Child(parent, name);
        // kind must derive from Enemy, or this cast throws.
        Enemy enemy = (Enemy)go.AddComponent(kind);
        enemy.HPMax = hp;
        // The death FX names the EnemyDeadSmoke pool that BuildPools made, joined with a dot.
        enemy.FXNameOnDead = GamePlayObjMgr.FX_ENEMY_DEAD_POOLS_DIR + ".EnemyDeadSmoke";
        enemy.SR = go.AddComponent<SpriteRenderer>();
        enemy.SAnimator = go.AddComponent<Simple2DAnimator>();
        enemy.SAnimator.SR = enemy.SR;
        enemy.SAnimator.AnimDefList = new List<Simple2DAnimDef>();
        foreach (string anim in anims)
        {
            // Every named animation loops, with four frames each.
            enemy.SAnimator.AnimDefList.Add(Anim(anim, true, ""));
        }
        go.AddComponent<Collider2D>();
        go.AddComponent<Rigidbody2D>();
        if (movement != null)
        {
            // movement must derive from EnemyMovement, or this cast throws.
            enemy.BodyMovement = (EnemyMovement)go.AddComponent(movement);
        }
        // Wire fills the kind's other parts. These five fields get no child, so BodyMovement stays
        // null when no movement was given.
        Wire(enemy, "BodyMovement", "JumpMovement", "TheWrap", "SourceWrap", "Rt");
        // This search includes inactive children, so every EnemyBullet that Wire just made gets a
        // collider. Bullets added later need their own.
        foreach (EnemyBullet hurting in go.GetComponentsInChildren<EnemyBullet>(true))
        {
            hurting.gameObject.AddComponent<Collider2D>();
        }
        return enemy;
    }

    /// <summary>An inactive child that its mother spawns.</summary>
    private static Enemy ChildEnemy(Transform mother, string name, int hp)
    {
        // A plain Enemy with linear movement and a looping Move animation.
        Enemy child = NewEnemy(mother, name, typeof(Enemy), hp, typeof(LinarMovement), "Move");
        child.gameObject.SetActive(false);
        return child;
    }

    /// <summary>
    /// A snake clones its child on each attack, and two segments follow it round its wrap.
    /// </summary>
    private static void Snake(EnemyMotherAndChildren snake, Enemy child)
    {
        // The single child is cloned for each attack rather than used once.
        snake.Children = new[] { child };
        snake.UseCloneChildren = true;
        // The SnakeMovement goes on the wrap, which is the snake's parent.
        SnakeMovement body = snake.transform.parent.gameObject.AddComponent<SnakeMovement>();
        Transform previous = snake.transform;
        for (int i = 0; i < 3; i++)
        {
            // Pass 0 uses the snake itself as the first part. Passes 1 and 2 add Body1 and Body2
            // under the wrap.
            Transform part = i == 0 ? previous : Child(snake.transform.parent, "Body" + i).transform;
            // Each part sits half a unit above the previous one: the snake moves from y 6 to 6.5,
            // Body1 goes to 7 and Body2 to 7.5.
            part.localPosition = previous.localPosition + new Vector3(0f, 0.5f, 0f);
            SnakeBodyPart bodyPart = part.gameObject.AddComponent<SnakeBodyPart>();
            // Each part's follow point sits half a unit above it.
            bodyPart.ToFollowPoint = Child(part, "FollowPoint").transform;
            bodyPart.ToFollowPoint.localPosition = new Vector3(0f, 0.5f, 0f);
            // BodyParts receives the snake first, then Body1 and Body2.
            body.BodyParts.Add(bodyPart);
            previous = part;
        }
    }

    private static Simple2DAnimDef Anim(string name, bool loop, string messageOnEnd)
    {
        // Four frames of 0.1 seconds each, so one run lasts 0.4 seconds. Frames loads them from
        // Sprites/FX, the same as the FX pools.
        return new Simple2DAnimDef { Name = name, Frames = Frames(name, 4), FrameTime = 0.1f, Loop = loop, MessageOnEnd = messageOnEnd };
    }
}
