// The host's part: builds in code the scene that Unity would load, with the root objects the
// scripts look for, their components, children named as the code finds them and the serialized
// references set. The tests build the same scene through this code.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// Builds every root and its parts in one pass between Engine.BeginScene and Engine.EndScene.
    /// The order of the steps matters, because later steps look up objects that earlier steps or
    /// Wire created.
    /// </summary>
    public static void Build()
    {
        Engine.BeginScene();

        // Player, LightSector and GamePlay are set by hand before Wire runs below, so Wire keeps
        // them and fills only the fields that are still null.
        GamePlayCtrl gamePlayCtrl = new GameObject("GamePlayCtrl").AddComponent<GamePlayCtrl>();
        GameObject gamePlay = Child(gamePlayCtrl.transform, "GamePlay");
        gamePlayCtrl.Player = Child(gamePlay.transform, "Character").AddComponent<Player>();
        // The gun and the light sector hang under the character, so they move with it.
        gamePlayCtrl.Player.CurrGun = Child(gamePlayCtrl.Player.transform, "MachineGun").AddComponent<Gun>();
        gamePlayCtrl.LightSector = Wire(Child(gamePlayCtrl.Player.transform, "LightSector").AddComponent<LightSector>());
        Child(gamePlay.transform, "Background").AddComponent<FollowMainCamera>();
        gamePlayCtrl.GamePlay = gamePlay;
        // ArcadeLevelMode is kept out of the wiring. Every other null object field, PlayObjMgr
        // among them, gets a child here, and BuildPools needs PlayObjMgr, so this call must come
        // first.
        Wire(gamePlayCtrl, "ArcadeLevelMode");
        BuildPools(gamePlayCtrl.PlayObjMgr.transform);

        new GameObject("GameMainCtrl").AddComponent<GameMainCtrl>();
        new GameObject("GameEventDealer").AddComponent<GameEventDealer>();
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraController>();

        GameObject canvas = new GameObject("UICanvas", typeof(RectTransform));
        UICanvas uiCanvas = canvas.AddComponent<UICanvas>();
        // The arcade and endless panels are built before Wire(uiCanvas), so their fields are no
        // longer null and Wire keeps them as built rather than adding plain children in their
        // place.
        BuildArcadeUI(uiCanvas);
        BuildEndlessUI(uiCanvas);
        Wire(uiCanvas);
        // TipTemplate and UnlockTips exist only once Wire has filled them on the line above, so
        // these deactivations must follow it.
        uiCanvas.AchGotTipCtrl.TipTemplate.gameObject.SetActive(false);
        uiCanvas.UnlockTips.gameObject.SetActive(false);
        BuildHUD(canvas.transform);
        BuildAds(uiCanvas);
        BuildPanels(uiCanvas);
        BuildTutorial(uiCanvas);
        // BuildEnemies fills the enemy list that BuildArcade copies wraps from, and BuildEndless
        // extends the boss wave array that BuildArcade sets, so these three keep this order.
        BuildEnemies(gamePlayCtrl, canvas.transform);
        BuildArcade(gamePlayCtrl, uiCanvas);
        BuildEndless(gamePlayCtrl, uiCanvas);
        BuildBoss(gamePlayCtrl);

        Engine.EndScene();
    }

    // The pool folders GamePlayObjMgr finds by path, each pool with an inactive template.
    private static void BuildPools(Transform playObjMgr)
    {
        // Each call makes one folder and one pool per name. The bullet call, for example, yields
        // BULLETS_POOLS_DIR/BulletPool/Bullet, the path BuildEnemies later finds.
        Pools(playObjMgr, GamePlayObjMgr.BULLETS_POOLS_DIR, typeof(Bullet), "Bullet");
        Pools(playObjMgr, "GunsPools", typeof(Gun), "MachineGun", "FlameGun", "RifleGun", "Crossbow", "TriCrossbow", "SuperHeavyMachinegun",
            "LandMine", "BazukaGun", "SniperGun", "ShotGun", "LaserMachineGun", "LaserGun", "DrillGun", "AssaultRifleGun");
        Pools(playObjMgr, GamePlayObjMgr.FX_BLOOD_POOLS_DIR, typeof(SimpleAnimFX), "BloodHX", "BloodStyle01", "BloodStyle02", "PlasmaHitFX");
        Pools(playObjMgr, GamePlayObjMgr.FX_ENEMY_DEAD_POOLS_DIR, typeof(SimpleAnimFX), "EnemyDeadSmoke");
        Pools(playObjMgr, "ParticleOnHitPools", typeof(SimpleParticleItem),
            "BodyMetalOnHit", "BodyShellOnHit2", "BodyGlassOnHit", "BodyOnHit2", "BodyOnHitHX", "OnCriticalHit");
        Pools(playObjMgr, "ParticleEnemyThingPools", typeof(SimpleParticleItem), "StoneSmoke", "RankScore");
    }

    private static void Pools(Transform playObjMgr, string dir, Type itemType, params string[] names)
    {
        // Calling this twice with the same dir makes a second folder of that name rather than
        // reusing the first.
        Transform folder = Child(playObjMgr, dir).transform;
        foreach (string name in names)
        {
            GamePlayObjPool pool = Child(folder, name + "Pool").AddComponent<GamePlayObjPool>();
            pool.Name = "";
            pool.Template = Child(pool.transform, name);
            // The item component goes on the template, not on the pool object.
            Component item = pool.Template.AddComponent(itemType);
            // Only SimpleAnimFX templates get an animator: one animation named after the template,
            // with six frames of 0.05 seconds each, so one run lasts 0.3 seconds.
            if (item is SimpleAnimFX fx)
            {
                fx.SAnimator = Wire(pool.Template.AddComponent<Simple2DAnimator>());
                fx.SAnimator.AnimDefList = new List<Simple2DAnimDef> { new Simple2DAnimDef { Name = name, Frames = Frames(name, 6), FrameTime = 0.05f } };
            }
        }
    }

    private static Sprite[] Frames(string name, int count)
    {
        // Frame i loads the sprite at Sprites/FX/ followed by name and i, so Frames("BloodHX", 6)
        // asks for BloodHX0 through BloodHX5.
        Sprite[] frames = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            frames[i] = Resources.Load<Sprite>("Sprites/FX/" + name + i);
        }
        return frames;
    }

    // What the player sees in play: tips, the big title, the buttons, the joystick and statistics.
    private static void BuildHUD(Transform canvas)
    {
        Wire(Child(canvas, "BigTitle").AddComponent<UIBigTitle>());

        NoTouchGamePlayArea area = Child(canvas, "GamePlayArea").AddComponent<NoTouchGamePlayArea>();
        GameObject switchBtn = Child(area.transform, "SwitchBtn");
        switchBtn.AddComponent<Button>();
        // The Button sits on SwitchBtn itself. TheButton is kept out so that Wire adds no child
        // for it.
        area.SwitchBtn = Wire(switchBtn.AddComponent<SwitchButton>(), "TheButton");
        // Runs after SwitchBtn is set, so Wire leaves that field as it is.
        Wire(area);

        GameObject joystick = Child(canvas, "Joystick");
        Wire(joystick.AddComponent<AdvancedFloatingJoystick>());
        // The background child is the one Wire made from the joystick's field of that name. It is
        // sized to 200 by 200 here.
        joystick.transform.Find("background").GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 200f);
        joystick.AddComponent<GameJoyStickCtrl>();

        Transform stats = Child(canvas, "Stats").transform;
        // One display per listed statistic, each named after its enum value, so the children are
        // PlayTimes and KillNum.
        foreach (GameStatistic.EItem item in new[] { GameStatistic.EItem.PlayTimes, GameStatistic.EItem.KillNum })
        {
            StatDispItem stat = Child(stats, item.ToString()).AddComponent<StatDispItem>();
            stat.DispItem = item;
            Wire(stat);
        }
    }

    /// <summary>
    /// Fills each null GameObject or component field of c with a child named after the field,
    /// wiring the components it adds in turn. Fields named in skip stay as they are.
    /// </summary>
    public static T Wire<T>(T c, params string[] skip) where T : Component
    {
        // Walks from the concrete type up to, but not including, MonoBehaviour. DeclaredOnly takes
        // each level's own fields, because private fields of a base type are not returned through
        // the derived type.
        for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // A field counts when Unity would serialize it: public, or marked SerializeField.
                // Array and list fields fail the isObject test, so they are never filled.
                bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                bool isObject = f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType);
                // Abstract field types are skipped because AddComponent cannot make them. Fields
                // that are already set, by hand or by an earlier call, are never replaced.
                if (!serialized || !isObject || f.FieldType.IsAbstract || Array.IndexOf(skip, f.Name) >= 0 || f.GetValue(c) != null)
                {
                    continue;
                }
                // The child takes the field's exact name. For example, a null Text field named
                // TxtTitle becomes a child TxtTitle holding a new Text.
                GameObject child = Child(c.transform, f.Name);
                if (f.FieldType == typeof(GameObject))
                {
                    f.SetValue(c, child);
                }
                else if (typeof(Transform).IsAssignableFrom(f.FieldType))
                {
                    // A Transform or RectTransform field gets the child's own transform instead of
                    // a new component.
                    f.SetValue(c, child.transform);
                }
                else
                {
                    Component added = child.AddComponent(f.FieldType);
                    // Each added MonoBehaviour is wired in turn, so one call can build a whole
                    // tree of nested children. Other components, such as Text, are left as they
                    // were added.
                    f.SetValue(c, added is MonoBehaviour ? Wire(added) : added);
                }
            }
        }
        return c;
    }

    /// <summary>A new child; under a UI object it is a UI object too.</summary>
    public static GameObject Child(Transform parent, string name)
    {
        // SetParent with false keeps the new object's local values, so the child sits at its
        // parent's local origin.
        GameObject child = parent is RectTransform ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        child.transform.SetParent(parent, false);
        return child;
    }
}
