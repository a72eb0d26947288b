// The arcade mode's part of the scene: the option screen, the reward choice between levels with its
// sub-panels, the UIItem prefab, and the wave templates and reward confs of the levels.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scene
{
    // The panels that must not be wired blindly (their tab controllers' CurrentSelected, the
    // inactive panels whose OnEnable would run at load), made before the canvas is wired.
    private static void BuildArcadeUI(UICanvas uiCanvas)
    {
        Transform canvas = uiCanvas.transform;
        // The guard screen holds the arcade option screen now; BuildEndlessUI later adds the
        // endless screen beside it.
        uiCanvas.PanelGuardSubMode = Child(canvas, "PanelGuardSubMode").AddComponent<UIPanelGuardSubMode>();
        uiCanvas.PanelGuardSubMode.ArcadeModeCtrl = OptionScreen(uiCanvas.PanelGuardSubMode.transform);
        // The screen is deactivated only after its option screen is built under it.
        uiCanvas.PanelGuardSubMode.gameObject.SetActive(false);

        uiCanvas.PanelChooseItem = ChoosePanel(canvas);
        uiCanvas.PanelChooseItem.gameObject.SetActive(false);

        // The object is turned off before the panel is added, so adding the component does not
        // enable it. EndlessCompletePanel fills the panel later.
        GameObject endlessComplete = Child(canvas, "PanelEndlessLevelComplete");
        endlessComplete.SetActive(false);
        uiCanvas.PanelEndlessLevelComplete = endlessComplete.AddComponent<UIPanelEndlessLevelComplete>();

        // The UIItem prefab has no parent. Its RectTransform makes every child that Wire adds a UI
        // object too.
        GameObject uiItem = new GameObject("UIItem", typeof(RectTransform));
        uiItem.AddComponent<Button>();
        uiItem.AddComponent<UISeqItem>();
        // ButtProp is kept out of the wiring; the Button sits on the prefab root itself.
        Wire(uiItem.AddComponent<UIItem>(), "ButtProp");
        // Registered under Prefabs/UI/UIItem, so code that asks Resources for that path gets this
        // object.
        Resources.Register("Prefabs/UI/UIItem", uiItem);
    }

    // The difficulty picker (Normal, and Hard behind its lock), the character picker with one entry
    // per character, and the cost texts under HasCostPlay.
    private static UIArcadeModeOptionCtrl OptionScreen(Transform parent)
    {
        UIArcadeModeOptionCtrl option = Child(parent, "ArcadeModeCtrl").AddComponent<UIArcadeModeOptionCtrl>();
        option.DifficultFocus = Focus(option.transform, "DifficultFocus");
        // One entry per difficulty value, named by its ToString, for example Normal and Hard. Only
        // Hard also gets a UILockArea.
        foreach (ArcadeLevelModeCtrl.EDifficulty difficulty in Enum.GetValues(typeof(ArcadeLevelModeCtrl.EDifficulty)))
        {
            GameObject entry = Child(option.DifficultFocus.Content, difficulty.ToString());
            entry.AddComponent<UIDifficultyOption>().Difficulty = difficulty;
            if (difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard)
            {
                entry.AddComponent<UILockArea>();
            }
        }
        option.CharactorFocus = Focus(option.transform, "CharactorFocus");
        foreach (ArcadeLevelModeCtrl.ECharactor charactor in Enum.GetValues(typeof(ArcadeLevelModeCtrl.ECharactor)))
        {
            // One entry per character value, named by its ToString and told which character it
            // stands for.
            Child(option.CharactorFocus.Content, charactor.ToString()).AddComponent<UICharactorOption>().Charactor = charactor;
        }
        option.HasCostPlay = Child(option.transform, "HasCostPlay");
        option.CostNumber = Child(option.HasCostPlay.transform, "CostNumber").AddComponent<Text>();
        // Wired last, so the focuses and cost texts set above stay and only the remaining null
        // fields are filled.
        return Wire(option);
    }

    private static UIScrollFocus Focus(Transform parent, string name)
    {
        UIScrollFocus focus = Child(parent, name).AddComponent<UIScrollFocus>();
        // The cast holds only because every parent from the canvas down carries a RectTransform,
        // so Child makes Content a UI object. Under a plain Transform this cast throws
        // InvalidCastException.
        focus.Content = (RectTransform)Child(focus.transform, "Content").transform;
        return focus;
    }

    // The reward choice: the category buttons (each wired to its method, as the inspector does),
    // the offered heads under ItemSelectArea, the backpack and the switch and upgrade panels.
    private static UIPanelChooseItem ChoosePanel(Transform canvas)
    {
        GameObject panelObj = Child(canvas, "PanelChooseItem");
        UIPanelChooseItem panel = panelObj.AddComponent<UIPanelChooseItem>();
        panel.CategorySelectArea = Child(panelObj.transform, "CategorySelectArea");
        // The grid layout sits on the category area itself, which is the parent of the category
        // buttons.
        panel.CommBtnLayoutGrp = panel.CategorySelectArea.AddComponent<GridLayoutGroup>();
        panel.BtnSeqController = Child(panelObj.transform, "BtnSeqController").AddComponent<UISeqController>();
        panel.BtnSeqController.gameObject.AddComponent<UIHotKeyDealer>();
        panel.ItemSeqController = Child(panelObj.transform, "ItemSeqController").AddComponent<UISeqController>();
        panel.ItemSeqController.gameObject.AddComponent<UIHotKeyDealer>();
        Transform category = panel.CategorySelectArea.transform;
        // Each button is appended to BtnSeqController's ItemList in call order, Guns first and
        // Overheat last. The three buttons hidden below stay in that list.
        panel.BtnGuns = Button(category, "BtnGuns", panel.ShowGunItems, panel.BtnSeqController);
        panel.BtnSkills = Button(category, "BtnSkills", panel.ShowSkillItems, panel.BtnSeqController);
        panel.BtnAbilities = Button(category, "BtnAbilities", panel.ShowAbilityItems, panel.BtnSeqController);
        panel.BtnGamble = Button(category, "BtnGamble", panel.ShowGamble, panel.BtnSeqController);
        panel.BtnRestoreHP = Button(category, "BtnRestoreHP", panel.RestorePlayerHP, panel.BtnSeqController);
        panel.RestoreHPTxt = Child(panel.BtnRestoreHP.transform, "RestoreHPTxt").AddComponent<Text>();
        panel.BtnGunUpgrade = Button(category, "BtnGunUpgrade", panel.ConfirmUseGunUpgrade, panel.BtnSeqController);
        panel.BtnBoss = Button(category, "BtnBoss", panel.EnterBossRoom, panel.BtnSeqController);
        panel.BtnHugeWave = Button(category, "BtnHugeWave", panel.FaceHugeWave, panel.BtnSeqController);
        panel.BtnEscape = Button(category, "BtnEscape", panel.DoEscape, panel.BtnSeqController);
        panel.BtnOverheat = Button(category, "BtnOverheat", panel.Overheat, panel.BtnSeqController);
        panel.BtnHugeWave.SetActive(false);
        panel.BtnEscape.SetActive(false);
        panel.BtnOverheat.SetActive(false);

        panel.ItemSelectArea = Child(panelObj.transform, "ItemSelectArea");
        Transform items = panel.ItemSelectArea.transform;
        // The tab controller sits on the panel object. CurrentSelected is kept out of the wiring
        // so that no child is made for it.
        UIItemChooseTabCtrl tabCtrl = panelObj.AddComponent<UIItemChooseTabCtrl>();
        tabCtrl.HeadItemParent = Child(items, "HeadItemParent").transform;
        panel.TabCtrl = Wire(tabCtrl, "CurrentSelected");
        // The confirm and give-up buttons get a null seq, so they stay outside the category row.
        // The confirm button is kept in no field.
        Button(items, "BtnConfirm", panel.ConfirmUseCurrentItem, null);
        panel.GiveUpBtn = Button(items, "GiveUpBtn", panel.GiveUp, null);
        panel.RechooseBtn = Child(items, "RechooseBtn");
        // The re-pick button sits inside RechooseBtn. Its ChooseAgainUsable child holds the
        // back-cost and star texts.
        panel.BackToChooseAgainBtn = Button(panel.RechooseBtn.transform, "BackToChooseAgainBtn", panel.GoBackChooseAgain, null).GetComponent<Button>();
        panel.ChooseAgainUsable = Child(panel.BackToChooseAgainBtn.transform, "ChooseAgainUsable");
        panel.TxtBackCost = Child(panel.ChooseAgainUsable.transform, "TxtBackCost").AddComponent<Text>();
        panel.TxtTotalStar = Child(panel.ChooseAgainUsable.transform, "TxtTotalStar").AddComponent<Text>();
        panel.TxtItemTitle = Child(items, "TxtItemTitle").AddComponent<Text>();
        panel.TxtItemDescribe = Child(items, "TxtItemDescribe").AddComponent<Text>();

        // Each sub-panel gets its own tab controller and wiring through SwitchPanel.
        panel.PanelChooseItemGunSwitch = SwitchPanel<UIPanelChooseItemGunSwitch>(panelObj.transform, "PanelChooseItemGunSwitch");
        panel.PanelChooseItemSkillSwitch = SwitchPanel<UIPanelChooseItemSkillSwitch>(panelObj.transform, "PanelChooseItemSkillSwitch");
        panel.PanelChooseItemGunUpgrade = SwitchPanel<UIPanelChooseItemGunUpgrade>(panelObj.transform, "PanelChooseItemGunUpgrade");
        panel.BossTip = Child(panelObj.transform, "BossTip");
        // BossTip and the upgraded area start hidden.
        panel.BossTip.SetActive(false);
        panel.GunBtnUpgradedArea = Child(panelObj.transform, "GunBtnUpgradedArea");
        panel.GunBtnUpgradedArea.SetActive(false);
        // Wired last, so every field set above is kept. The remaining null object fields, such as
        // the backpack, get children here.
        return Wire(panel);
    }

    // A button whose click calls the panel's method, with a UISeqItem in the row of seq.
    private static GameObject Button(Transform parent, string name, UnityAction onClick, UISeqController seq)
    {
        GameObject button = Child(parent, name);
        button.AddComponent<Button>().onClick.AddListener(onClick);
        // With a null seq the button gets no UISeqItem and joins no row.
        if (seq != null)
        {
            seq.ItemList.Add(button.AddComponent<UISeqItem>());
        }
        return button;
    }

    private static T SwitchPanel<T>(Transform parent, string name) where T : MonoBehaviour
    {
        T panel = Child(parent, name).AddComponent<T>();
        UITabCtrl tabCtrl = Child(panel.transform, "TabCtrl").AddComponent<UITabCtrl>();
        // T is known only as a MonoBehaviour, so its public TabCtrl field is set by reflection.
        // For a panel type with no public instance field of that name, GetField returns null and
        // this line throws.
        panel.GetType().GetField("TabCtrl").SetValue(panel, Wire(tabCtrl, "CurrentSelected"));
        // NewItem stays out of the wiring. TabCtrl is already set, so Wire keeps it.
        return Wire(panel, "NewItem");
    }

    // GamePlayCtrl's part: the wave templates and the reward confs of the levels.
    private static void BuildArcade(GamePlayCtrl gamePlayCtrl, UICanvas uiCanvas)
    {
        WaveCategory category = gamePlayCtrl.WaveCategory;
        // ComputerWaveTemplate exists once Wire has filled WaveCategory. It is kept inactive as a
        // template.
        category.ComputerWaveTemplate.gameObject.SetActive(false);
        // EnemyList must already hold the wraps from BuildEnemyList, because WaveTemplate copies
        // them by name.
        Transform list = gamePlayCtrl.EnemyList.transform;
        category.WaveTemplates = new[]
        {
            WaveTemplate(category.transform, list, "Wave_Worms", "Enemy001_wrap", "Enemy004_wrap_Boomer"),
            WaveTemplate(category.transform, list, "Wave_Wolves", "Enemy006_wrap_JumpWolf", "Enemy001_wrap"),
        };
        // A temporary wrap under the category holds a 100 HP boss, so WaveTemplate can find it by
        // name.
        GameObject bossWrap = Child(category.transform, "BossWrap");
        bossWrap.AddComponent<EnemyWrapBoss>().TheEnemy = NewEnemy(bossWrap.transform, "Enemy", typeof(EnemyBoss), 100, typeof(LinarMovement), "Move");
        // The boss wave takes its wrap from the category itself, where BossWrap sits.
        category.BossWaveTemplates = new[] { WaveTemplate(category.transform, category.transform, ArcadeLevelCtrl.BOSS_KEY, "BossWrap") };
        // DestroyImmediate removes the temporary wrap at once, leaving only its copy in the wave.
        // A deferred destroy would leave it in place to be found again by name when BuildEndless
        // makes its own BossWrap objects.
        UnityEngine.Object.DestroyImmediate(bossWrap);
        // One reward conf, Level_Reg, lists guns, skills and abilities by class name.
        category.LevelRewardConfs = new[]
        {
            RewardConf(category.transform, "Level_Reg",
                new[] { "WIMachineGun", "WIFlameGun", "WIRifleGun", "WICrossbow", "WIShotGun", "WILaserGun", "WISniperGun" },
                new[] { "SIElectricFence", "SICircularSaw", "SIBackLight", "SIShadowGun", "SIFlashLight" },
                new[] { "MaxHP", "Vision", "SkillCD", "LightningStrike", "DefenseBall", "Milk" }),
        };
    }

    // An inactive wave whose one step is a plain spawner holding a copy of each named wrap, its
    // enemy at 30 HP.
    private static WaveCtrl WaveTemplate(Transform parent, Transform wraps, string name, params string[] wrapNames)
    {
        WaveCtrl wave = Child(parent, name).AddComponent<WaveCtrl>();
        GameObject spawner = Child(wave.transform, "Spawner");
        foreach (string wrapName in wrapNames)
        {
            // Instantiate copies the wrap, with its enemy, under the spawner. A name missing from
            // wraps makes Find return null, and this line throws.
            GameObject wrap = UnityEngine.Object.Instantiate(wraps.Find(wrapName).gameObject, spawner.transform);
            // The name is set back to the wrap's own, so the copy does not carry Unity's clone
            // suffix.
            wrap.name = wrapName;
            // Only the copy drops to 30 HP. The list's wrap keeps its own value, such as 100 for
            // Enemy001_wrap.
            wrap.GetComponent<EnemyWrapBase>().TheEnemy.HPMax = 30;
        }
        // The wave has a single step, whose spawner holds every copied wrap.
        wave.Steps = new[] { new WaveStep { Spawner = spawner } };
        wave.gameObject.SetActive(false);
        return wave;
    }

    private static ArcadeLevelRewardConf RewardConf(Transform parent, string name, string[] guns, string[] skills, string[] abilities)
    {
        ArcadeLevelRewardConf conf = Child(parent, name).AddComponent<ArcadeLevelRewardConf>();
        // Every item gets the same RandomWeight of 1000, so no entry is weighted above another.
        conf.Guns = Array.ConvertAll(guns, n => new ArcadeLevelRewardConf.ItemRewardConf { ItemClassName = n, RandomWeight = 1000 });
        conf.Skills = Array.ConvertAll(skills, n => new ArcadeLevelRewardConf.ItemRewardConf { ItemClassName = n, RandomWeight = 1000 });
        conf.Abilities = Array.ConvertAll(abilities, n => new ArcadeLevelRewardConf.ItemRewardConf { ItemClassName = n, RandomWeight = 1000 });
        return conf;
    }
}
