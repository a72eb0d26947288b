// The endless mode's part of the scene: the option screen under PanelGuardSubMode with its pickers
// and the quick start, the level-complete panel, the chest tip and the ranking panel (inactive until
// shown), the pick and reward confs of the levels, and the computer and boss wave templates.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    // The panels that must not be wired blindly, made before the canvas is wired.
    private static void BuildEndlessUI(UICanvas uiCanvas)
    {
        // PanelGuardSubMode and PanelEndlessLevelComplete are made in BuildArcadeUI, so this must
        // run after it and before Wire(uiCanvas).
        uiCanvas.PanelGuardSubMode.EndlessModeCtrl = EndlessOptionScreen(uiCanvas.PanelGuardSubMode.transform);
        EndlessCompletePanel(uiCanvas.PanelEndlessLevelComplete);
        // The tip holds two switch panels, each wired through SwitchPanel before the tip itself is
        // wired.
        UIForceReplaceTip tip = Child(uiCanvas.transform, "ForceReplaceTip").AddComponent<UIForceReplaceTip>();
        tip.ChestChooseItemGunSwitch = SwitchPanel<UIChestChooseItemGunSwitch>(tip.transform, "ChestChooseItemGunSwitch");
        tip.ChestChooseItemSkillSwitch = SwitchPanel<UIChestChooseItemSkillSwitch>(tip.transform, "ChestChooseItemSkillSwitch");
        // The tip is wired before it is turned off, so its children exist when it is hidden.
        uiCanvas.ForceReplaceTip = Wire(tip);
        tip.gameObject.SetActive(false);
    }

    // The sub-mode, illumination and character pickers, the star texts and the quick start.
    private static UIEndlessModeCtrl EndlessOptionScreen(Transform parent)
    {
        UIEndlessModeCtrl option = Child(parent, "EndlessModeCtrl").AddComponent<UIEndlessModeCtrl>();
        // The option screen's hot-key dealer is usable from the start.
        option.gameObject.AddComponent<UIHotKeyDealer>().IsHotKeyUsable = true;
        option.SubmodeFocus = Focus(option.transform, "SubmodeFocus");
        foreach (EndlessLevelModeCtrl.ESubMode subMode in Enum.GetValues(typeof(EndlessLevelModeCtrl.ESubMode)))
        {
            // Sub-mode entries are bare named children with no option component.
            Child(option.SubmodeFocus.Content, subMode.ToString());
        }
        option.IlluminationFocus = Focus(option.transform, "IlluminationFocus");
        foreach (EndlessLevelModeCtrl.EIllumination illumination in Enum.GetValues(typeof(EndlessLevelModeCtrl.EIllumination)))
        {
            // One entry per illumination value, named by its ToString and told which value it
            // stands for.
            Child(option.IlluminationFocus.Content, illumination.ToString()).AddComponent<UIIlluminationOption>().Illumination = illumination;
        }
        option.CharactorFocus = Focus(option.transform, "CharactorFocus");
        foreach (ArcadeLevelModeCtrl.ECharactor charactor in Enum.GetValues(typeof(ArcadeLevelModeCtrl.ECharactor)))
        {
            Child(option.CharactorFocus.Content, charactor.ToString()).AddComponent<UICharactorOption>().Charactor = charactor;
        }
        option.CostInPlay = Child(option.transform, "CostInPlay");
        option.CostStarNumber = Child(option.CostInPlay.transform, "CostStarNumber").AddComponent<Text>();

        EndlessQuickStartCtrl quickStart = Child(option.transform, "QuickStartCtrl").AddComponent<EndlessQuickStartCtrl>();
        quickStart.GOQuickInfo = Child(quickStart.transform, "GOQuickInfo");
        // The three heads sit under GOQuickInfo, each a button with a wired UIItem.
        quickStart.GunItem = ItemHead(quickStart.GOQuickInfo.transform, "GunItem");
        quickStart.Skill0Item = ItemHead(quickStart.GOQuickInfo.transform, "Skill0Item");
        quickStart.Skill1Item = ItemHead(quickStart.GOQuickInfo.transform, "Skill1Item");
        // RewardConf is kept out so that Wire makes no child conf. BuildEndless later sets it to
        // the endless reward conf.
        option.QuickStartCtrl = Wire(quickStart, "RewardConf");
        return Wire(option);
    }

    private static UIItem ItemHead(Transform parent, string name)
    {
        GameObject head = Child(parent, name);
        head.AddComponent<Button>();
        // Like the UIItem prefab, ButtProp stays out and the Button is on the head itself.
        return Wire(head.AddComponent<UIItem>(), "ButtProp");
    }

    // The level-complete panel: the category buttons (each wired to its method), the offered heads
    // under ItemSelectArea, the re-pick, the backpack, the cards and the switch and upgrade panels.
    private static void EndlessCompletePanel(UIPanelEndlessLevelComplete panel)
    {
        // The panel already exists, inactive, from BuildArcadeUI. This method fills its fields
        // before Wire(uiCanvas) sees them.
        Transform t = panel.transform;
        panel.CategorySelectArea = Child(t, "CategorySelectArea");
        panel.CommBtnLayoutGrp = panel.CategorySelectArea.AddComponent<GridLayoutGroup>();
        panel.BtnSeqController = Child(t, "BtnSeqController").AddComponent<UISeqController>();
        panel.BtnSeqController.gameObject.AddComponent<UIHotKeyDealer>();
        panel.ItemSeqController = Child(t, "ItemSeqController").AddComponent<UISeqController>();
        panel.ItemSeqController.gameObject.AddComponent<UIHotKeyDealer>();
        Transform category = panel.CategorySelectArea.transform;
        // As in the arcade panel, these buttons join BtnSeqController's row in call order.
        panel.BtnGuns = Button(category, "BtnGuns", panel.ShowGunItems, panel.BtnSeqController);
        panel.BtnSkills = Button(category, "BtnSkills", panel.ShowSkillItems, panel.BtnSeqController);
        panel.BtnAbilities = Button(category, "BtnAbilities", panel.ShowAbilityItems, panel.BtnSeqController);
        panel.BtnGamble = Button(category, "BtnGamble", panel.ShowGamble, panel.BtnSeqController);
        panel.BtnRestoreHP = Button(category, "BtnRestoreHP", panel.RestorePlayerHP, panel.BtnSeqController);
        panel.RestoreHPTxt = Child(panel.BtnRestoreHP.transform, "RestoreHPTxt").AddComponent<Text>();
        panel.BtnGunUpgrade = Button(category, "BtnGunUpgrade", panel.ConfirmUseGunUpgrade, panel.BtnSeqController);
        // The endless panel has no boss, huge-wave or escape buttons. Overheat is the only one
        // that starts hidden.
        panel.BtnOverheat = Button(category, "BtnOverheat", panel.Overheat, panel.BtnSeqController);
        panel.BtnOverheat.SetActive(false);

        panel.ItemSelectArea = Child(t, "ItemSelectArea");
        Transform items = panel.ItemSelectArea.transform;
        UIItemChooseTabCtrl tabCtrl = panel.gameObject.AddComponent<UIItemChooseTabCtrl>();
        tabCtrl.HeadItemParent = Child(items, "HeadItemParent").transform;
        panel.TabCtrl = Wire(tabCtrl, "CurrentSelected");
        Button(items, "BtnConfirm", panel.ConfirmUseCurrentItem, null);
        // Unlike the arcade panel, the re-pick button sits straight under ItemSelectArea, with the
        // usable and invalid states as its two children.
        panel.BackToChooseAgainBtn = Button(items, "BackToChooseAgainBtn", panel.GoBackChooseAgain, null).GetComponent<Button>();
        Transform rechoose = panel.BackToChooseAgainBtn.transform;
        panel.ChooseAgainUsable = Child(rechoose, "ChooseAgainUsable");
        panel.TxtBackCost = Child(panel.ChooseAgainUsable.transform, "TxtBackCost").AddComponent<Text>();
        panel.TxtTotalStar = Child(panel.ChooseAgainUsable.transform, "TxtTotalStar").AddComponent<Text>();
        panel.ChooseAgainInvalid = Child(rechoose, "ChooseAgainInvalid");
        panel.TxtItemTitle = Child(items, "TxtItemTitle").AddComponent<Text>();
        panel.TxtItemDescribe = Child(items, "TxtItemDescribe").AddComponent<Text>();

        panel.PanelChooseItemGunSwitch = SwitchPanel<UIPanelChooseItemGunSwitch>(t, "PanelChooseItemGunSwitch");
        // Each sub-panel is marked for endless use after SwitchPanel has wired it.
        panel.PanelChooseItemGunSwitch.IsUseForEndless = true;
        panel.PanelChooseItemSkillSwitch = SwitchPanel<UIPanelChooseItemSkillSwitch>(t, "PanelChooseItemSkillSwitch");
        panel.PanelChooseItemSkillSwitch.IsUseForEndless = true;
        panel.PanelChooseItemGunUpgrade = SwitchPanel<UIPanelChooseItemGunUpgrade>(t, "PanelChooseItemGunUpgrade");
        panel.PanelChooseItemGunUpgrade.IsUseForEndless = true;

        // One card a run modifier, named as its flag, shown while the modifier holds.
        panel.CardCtrl = Child(t, "CardCtrl").AddComponent<CardsCtrl>();
        foreach (string card in new[] { "NextWaveWormDisaster", "NextWaveJumper", "NextWaveUnderground", "NextWaveSmoke",
            "NextWaveRacing", "NextWaveMothers", "NextLevelReduceEnemyRate", "NextLevelIncreaseEnemyRate" })
        {
            // Every card starts inactive.
            Child(panel.CardCtrl.transform, card).SetActive(false);
        }
        Wire(panel);
        // The backpack exists only once Wire(panel) has run, so this flag must be set after it.
        panel.Backpack.IsForEndless = true;
    }

    // GamePlayCtrl's part, once the enemy list and the wave category are built: the heart FX pool,
    // the Sekiro wrap, the pick confs by level band, the reward conf, the computer wave and the
    // boss waves.
    private static void BuildEndless(GamePlayCtrl gamePlayCtrl, UICanvas uiCanvas)
    {
        // PanelRankLeaderboard exists once Wire(uiCanvas) has run; it starts hidden.
        uiCanvas.PanelRankLeaderboard.gameObject.SetActive(false);
        GiftButton(uiCanvas.PanelGuardSubMode.EndlessModeCtrl.ADGiftButton);
        // Adds a new FXAbilityPools folder with a HeartFX pool beside the pools BuildPools made.
        Pools(gamePlayCtrl.PlayObjMgr.transform, "FXAbilityPools", typeof(SimpleAnimFX), "HeartFX");

        Transform confs = gamePlayCtrl.EndlessLevelConf.transform;
        Transform list = gamePlayCtrl.EnemyList.transform;
        // The mini boss that every sixth level releases beside its waves.
        Wrap(list, NotCalculateThingCtrl.SEKIRO_WRAP_NAME, typeof(Enemy), 500, typeof(LinarMovement), "Move");
        // Pick confs are grouped into one object per run style, each named by level band. The
        // arcade style has Level_0 to Level_3 plus Mid and High; the random run has only Mid and
        // High.
        Transform arcade = Child(confs, "EndlessArcadePickConf").transform;
        PickConf(arcade, "Level_0", list, "Enemy001_wrap");
        PickConf(arcade, "Level_1", list, "Enemy001_wrap", "Enemy006_wrap_JumpWolf");
        PickConf(arcade, "Level_2", list, "Enemy001_wrap", "Enemy006_wrap_JumpWolf", "Enemy007_wrap_JumpPink");
        PickConf(arcade, "Level_3", list, "Enemy006_wrap_JumpWolf", "Enemy007_wrap_JumpPink", "Enemy008_wrap_SkullJelly");
        PickConf(arcade, "Level_Mid", list, "Enemy027_wrap_Gorilla", "Enemy008_wrap_SkullJelly");
        PickConf(arcade, "Level_High", list, "Enemy027_wrap_Gorilla", "Enemy024_wrap_Snake");
        Transform randomRun = Child(confs, "EndlessRandomRunPickConf").transform;
        PickConf(randomRun, "Level_Mid", list, "Enemy027_wrap_Gorilla", "Enemy008_wrap_SkullJelly");
        PickConf(randomRun, "Level_High", list, "Enemy027_wrap_Gorilla", "Enemy024_wrap_Snake");
        // Compared with the arcade's Level_Reg, this conf adds WIBazukaGun to the guns and has
        // WaveRestore in place of DefenseBall among the abilities.
        ArcadeLevelRewardConf reward = RewardConf(Child(confs, "ArcadeLevelRewardConf").transform, "Level_Reg",
            new[] { "WIMachineGun", "WIFlameGun", "WIRifleGun", "WICrossbow", "WIShotGun", "WILaserGun", "WISniperGun", "WIBazukaGun" },
            new[] { "SIElectricFence", "SICircularSaw", "SIBackLight", "SIShadowGun", "SIFlashLight" },
            new[] { "MaxHP", "Vision", "SkillCD", "LightningStrike", "Milk", "WaveRestore" });
        // This fills the field that EndlessOptionScreen kept out of the wiring.
        uiCanvas.PanelGuardSubMode.EndlessModeCtrl.QuickStartCtrl.RewardConf = reward;

        WaveCategory category = gamePlayCtrl.WaveCategory;
        // The computer wave's one step is a computer-style spawner, made under the template that
        // BuildArcade hid.
        GameObject spawner = Child(category.ComputerWaveTemplate.transform, "Spawner");
        spawner.AddComponent<EnemySpawnerComputerStyle01>();
        category.ComputerWaveTemplate.Steps = new[] { new WaveStep { Spawner = spawner } };
        // The three new boss waves take slots 0 to 2, and the templates BuildArcade set move to
        // slot 3 onward. With its single BOSS_KEY wave, the array holds Lizard, WolfKing,
        // Millipede and then that wave.
        WaveCtrl[] bossWaves = new WaveCtrl[category.BossWaveTemplates.Length + 3];
        category.BossWaveTemplates.CopyTo(bossWaves, 3);
        string[] bossKeys = { "Lizard", "WolfKing", "Millipede" };
        for (int i = 0; i < bossKeys.Length; i++)
        {
            // Each pass builds a fresh BossWrap and destroys it at once, so the Find in
            // WaveTemplate always meets this pass's wrap.
            GameObject bossWrap = Child(category.transform, "BossWrap");
            bossWrap.AddComponent<EnemyWrapBoss>().TheEnemy = NewEnemy(bossWrap.transform, "Enemy", typeof(EnemyBoss), 100, typeof(LinarMovement), "Move");
            // The wave is named by its boss key.
            bossWaves[i] = WaveTemplate(category.transform, category.transform, bossKeys[i], "BossWrap");
            UnityEngine.Object.DestroyImmediate(bossWrap);
        }
        category.BossWaveTemplates = bossWaves;
    }

    // A band's pick conf: its pool of enemy kinds from the list, one to two of them a wave. The
    // guessed DPS is low so that the first levels bring a handful of these enemies.
    private static void PickConf(Transform parent, string name, Transform list, params string[] wrapNames)
    {
        ArcadeLevelPickConf conf = Child(parent, name).AddComponent<ArcadeLevelPickConf>();
        // Each name must be a wrap already under list. For a missing name Find returns null and
        // the GetComponent call throws.
        conf.EnemyPool = Array.ConvertAll(wrapNames, n => new ArcadeLevelPickConf.EnemyPickRow { EnemyWrap = list.Find(n).GetComponent<EnemyWrapBase>() });
        // Each wave picks one or two kinds from the pool.
        conf.PickMinTypes = 1;
        conf.PickMaxTypes = 2;
        conf.GuessDPS = 20f;
    }
}
