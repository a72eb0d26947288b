/*
 * Drives endless mode end to end by sending UI commands through Host.Execute, stepping frames with
 * Engine, and then reading texts, save keys, star counts and mode fields. The helpers build on one
 * another. OpenOptions opens the sub-mode panel with a character focused, Play presses Play and
 * ticks once, and ClearLevel kills whatever LiveEnemies reports each frame until the
 * level-complete panel opens. Tests that skip ahead set Mode.LevelNumber and call GoNextLevel,
 * which moves on to the level after that number, so setting 20 builds level 21.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The endless mode through its option screen, its run and its panels.</summary>
public class EndlessTests : EnemyPlay
{
    /// <summary>
    /// Every option-screen click and text lookup here is appended to this path, so a change to that
    /// part of the hierarchy is made once, here.
    /// </summary>
    private const string Options = "UICanvas/PanelGuardSubMode/EndlessModeCtrl";

    private static EndlessLevelModeCtrl Mode
    {
        get { return GamePlayCtrl.Instance.EndlessLevelMode; }
    }

    private static UIPanelEndlessLevelComplete Panel
    {
        get { return UICanvas.Instance.PanelEndlessLevelComplete; }
    }

    /// <summary>
    /// Splits only at the first slash. The first segment goes to GameObject.Find and the rest to
    /// transform.Find below it, which also reaches inactive children: "UICanvas/TipAlert/TxtInfo"
    /// becomes Find("UICanvas") and then Find("TipAlert/TxtInfo"). A path with no slash fails on
    /// parts[1], and a missing object or Text throws instead of returning null.
    /// </summary>
    private static string TextAt(string path)
    {
        string[] parts = path.Split(new[] { '/' }, 2);
        return GameObject.Find(parts[0]).transform.Find(parts[1]).GetComponent<Text>().text;
    }

    // The option screen opened with the character focused, as a swipe leaves it.
    private static UIEndlessModeCtrl OpenOptions(ArcadeLevelModeCtrl.ECharactor charactor)
    {
        Host.Execute("click UICanvas/PanelGuardSubMode OpenPanel");
        // The enum's integer value is the command argument, so the focus follows the declaration
        // order of ECharactor.
        Host.Execute("click " + Options + "/CharactorFocus FocusTo " + (int)charactor);
        return UICanvas.Instance.PanelGuardSubMode.EndlessModeCtrl;
    }

    private static void Play(ArcadeLevelModeCtrl.ECharactor charactor = ArcadeLevelModeCtrl.ECharactor.Soldier)
    {
        OpenOptions(charactor);
        // No stars are added here, so the focused character must already be affordable; a refused
        // Play leaves the game in the main menu, as the first test shows.
        Host.Execute("click " + Options + " Play");
        // One frame lets the run begin before callers read the player or the level.
        Engine.Tick(1f / 60f);
    }

    private static Enemy[] LiveEnemies()
    {
        // Dead enemies stay under EnemyParent until a later frame, so they are filtered out to
        // keep ClearLevel from hitting them again.
        return GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<Enemy>().Where(e => !e.HasDead()).ToArray();
    }

    // Shoots every enemy of the level as it comes, until the level-complete panel opens.
    private static void ClearLevel()
    {
        // Capped at 6000 frames, 100 seconds at 60 per second, so a level that never completes
        // ends the loop and the panel asserts report it.
        for (int i = 0; i < 6000 && !Panel.gameObject.activeSelf; i++)
        {
            foreach (Enemy enemy in LiveEnemies())
            {
                // Each live enemy is hit until it dies within the same frame, before the next tick
                // moves anything.
                while (!enemy.HasDead())
                {
                    Hit(enemy);
                }
            }
            // The tick after each sweep lets new waves spawn and the level finish.
            Engine.Tick(1f / 60f);
        }
    }

    private static void EquipGuns(params string[] classNames)
    {
        foreach (string className in classNames)
        {
            // Each item's effect equips its gun, and two names fill slot 0 and slot 1. Guns stay
            // equipped until ResetForRun.
            DevCtrl.GetWeaponItemByNameString(className).RunEffect();
        }
    }

    [Fact]
    public void TheOptionScreenShowsTheStarsAndPlayPaysForTheCharacter()
    {
        // The saved best score is only displayed here, because this test never lets a run end.
        GameSave.SetInt("ENDLESS_MAX_RANK_SCORE", 1234);
        GameGlobalData.AddStars(500);
        // With 500 stars against the Gambler's 800, the cost text turns red and Play is refused
        // with a tip, leaving both the menu and the stars as they were.
        OpenOptions(ArcadeLevelModeCtrl.ECharactor.Gambler);
        Assert.Equal("500", TextAt(Options + "/OwnStarNumber"));
        Assert.Equal("800", TextAt(Options + "/CostInPlay/CostStarNumber"));
        Assert.Equal(Color.red, UICanvas.Instance.PanelGuardSubMode.EndlessModeCtrl.CostStarNumber.color);
        Assert.Equal("1234", TextAt(Options + "/TxtBestScore"));
        Host.Execute("click " + Options + " Play");
        Assert.Equal("Not enough stars", TextAt("UICanvas/TipAlert/TxtInfo"));
        Assert.Equal(GameMainCtrl.EMainState.MainMenu, GameMainCtrl.Instance.MainState);
        Assert.Equal(500, GameGlobalData.StarAmount);

        // With 1000 stars, Play charges 800 (1000 − 800 = 200), and the run starts as the Gambler
        // on level 1.
        GameGlobalData.AddStars(500);
        Host.Execute("click " + Options + " Play");
        Engine.Tick(1f / 60f);
        Assert.Equal(200, GameGlobalData.StarAmount);
        Assert.Equal(GameMainCtrl.EMainState.GamePlaying, GameMainCtrl.Instance.MainState);
        Assert.Equal(ArcadeLevelModeCtrl.ECharactor.Gambler, Mode.Charactor);
        Assert.Equal("Level 1", TextAt("UICanvas/TipLevelStart/LevelText"));
    }

    [Fact]
    public void TheQuickStartLoadoutIsBoughtAndTheNextRunStartsWithIt()
    {
        GameGlobalData.AddStars(5000);
        UIEndlessModeCtrl options = OpenOptions(ArcadeLevelModeCtrl.ECharactor.Soldier);
        // The quick start costs 4000 here, taking 5000 down to 1000, and writes a gun from the
        // reward conf and two different skills to save keys.
        Host.Execute("click " + Options + "/QuickStartCtrl BuyUseQuickStart");
        Assert.Equal(1000, GameGlobalData.StarAmount);
        string gun = GameSave.GetString("ENDLESS_QI_GUN", "");
        string skill0 = GameSave.GetString("ENDLESS_QI_SKILL0", "");
        string skill1 = GameSave.GetString("ENDLESS_QI_SKILL1", "");
        Assert.Contains(options.QuickStartCtrl.RewardConf.Guns, g => g.ItemClassName == gun);
        Assert.NotEqual(skill0, skill1);
        Assert.False(options.QuickStartCtrl.BtnQuickStart.gameObject.activeSelf);
        Assert.True(options.QuickStartCtrl.GOQuickInfo.activeSelf);
        // After buying, the button gives way to the loadout info and the refresh price shows 2000.
        Assert.Equal("2000", TextAt(Options + "/QuickStartCtrl/TxtRefreshCost"));
        Assert.Equal("1000", TextAt(Options + "/OwnStarNumber"));

        // No tick is needed, because the loadout is in the slots right after the Play click.
        Host.Execute("click " + Options + " Play");
        Player player = GamePlayCtrl.Instance.Player;
        Assert.Equal(gun, player.GunPackage.Slot0Item.GetType().Name);
        Assert.Equal(skill0, player.SkillPackage.Slot0Item.GetType().Name);
        Assert.Equal(skill1, player.SkillPackage.Slot1Item.GetType().Name);
        // Starting the run clears the saved gun, so a bought loadout serves one run only.
        Assert.Equal("", GameSave.GetString("ENDLESS_QI_GUN", ""));
    }

    [Fact]
    public void ALevelSpawnsItsPicksAndItsPanelLeadsToTheNextLevel()
    {
        Play();
        // Waits up to 3600 frames, 60 seconds, for the first wave to spawn.
        for (int i = 0; i < 3600 && LiveEnemies().Length == 0; i++)
        {
            Engine.Tick(1f / 60f);
        }
        ArcadeLevelPickConf conf = GamePlayCtrl.Instance.EndlessLevelConf.GetPickConf(1);
        Enemy[] spawned = GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<Enemy>();
        Assert.NotEmpty(spawned);
        // Spawned wraps are Unity clones, named after their prefab followed by "(Clone)", so each
        // name must start with a level-1 pool row's wrap name plus "(".
        Assert.All(spawned, e => Assert.Contains(conf.EnemyPool, row => e.transform.parent.name.StartsWith(row.EnemyWrap.name + "(")));
        // One hit before the clear breaks the no-damage combo, which is why the panel shows +0 and
        // a total of just the base 10.
        GamePlayCtrl.Instance.Player.OnHit(null, false);
        ClearLevel();

        Assert.True(Panel.gameObject.activeSelf);
        Assert.Equal("+10", Panel.ScoreBase.text);
        Assert.Equal("+0", Panel.ScoreNoDamageCombo.text);
        Assert.Equal("10", Panel.ScoreTotal.text);
        Assert.Equal("Restore HP (2/2)", Panel.RestoreHPTxt.text);
        Assert.True(Panel.BtnRestoreHP.GetComponent<Button>().interactable);
        // Restoring HP also closes the panel and starts level 2, leaving one of the two restores.
        Host.Execute("click UICanvas/PanelEndlessLevelComplete/CategorySelectArea/BtnRestoreHP OnPointerClick");
        Assert.Equal(GamePlayCtrl.Instance.Player.MaxHP, GamePlayCtrl.Instance.Player.CurrentHP);
        Assert.False(Panel.gameObject.activeSelf);
        Assert.Equal(2, (int)Mode.LevelNumber);
        Assert.Equal("Level 2", TextAt("UICanvas/TipLevelStart/LevelText"));
        Assert.Equal(1, Mode.GetCanRestoreCnt());
        // The waves are built on the shared pick conf, which keeps its guessed DPS.
        Assert.Equal(20f, conf.GuessDPS);
    }

    [Fact]
    public void AnOfferAGunUpgradeAndARepickWorkAsInTheArcade()
    {
        GameGlobalData.AddStars(1000);
        Play();
        ClearLevel();
        // Taking the gun upgrade raises the current gun to upgrade level 1 and starts level 2.
        Host.Execute("click UICanvas/PanelEndlessLevelComplete/CategorySelectArea/BtnGunUpgrade OnPointerClick");
        Assert.Equal(1, GamePlayCtrl.Instance.Player.CurrGun.UpgradeLevel);
        Assert.Equal(2, (int)Mode.LevelNumber);

        ClearLevel();
        Host.Execute("click UICanvas/PanelEndlessLevelComplete/CategorySelectArea/BtnGuns OnPointerClick");
        Engine.Tick(1f / 60f);
        // The gun offer lists two items here.
        UIItem[] heads = Panel.TabCtrl.HeadItemParent.GetComponentsInChildren<UIItem>();
        Assert.Equal(2, heads.Length);
        // Going back to re-pick costs 800 stars here, taking 1000 down to 200. It uses up the only
        // re-pick and returns to the category choice.
        Host.Execute("click UICanvas/PanelEndlessLevelComplete/ItemSelectArea/BackToChooseAgainBtn OnPointerClick");
        Assert.Equal(200, GameGlobalData.StarAmount);
        Assert.Equal(0, (int)Mode.ChooseAgainLeft);
        Assert.True(Panel.CategorySelectArea.activeSelf);
        // A re-pick that the run's stars only part pay spends them all and the rest of the saved.
        Mode.StarGotInRuntime = 700;
        Mode.ChooseAgainLeft = 1;
        Host.Execute("click UICanvas/PanelEndlessLevelComplete/CategorySelectArea/BtnGuns OnPointerClick");
        Engine.Tick(1f / 60f);
        Host.Execute("click UICanvas/PanelEndlessLevelComplete/ItemSelectArea/BackToChooseAgainBtn OnPointerClick");
        // Worked through: 700 from the run plus 100 of the saved 200 make the 800, leaving 100
        // saved and 0 from the run.
        Assert.Equal(100, GameGlobalData.StarAmount);
        Assert.Equal(0, (int)Mode.StarGotInRuntime);

        // A confirmed pick puts the very object that was offered into slot 0 and moves on to level
        // 3.
        Host.Execute("click UICanvas/PanelEndlessLevelComplete/CategorySelectArea/BtnGuns OnPointerClick");
        Engine.Tick(1f / 60f);
        UIItem offer = Panel.TabCtrl.HeadItemParent.GetComponentsInChildren<UIItem>()[0];
        offer.ButtProp.onClick.Invoke();
        Host.Execute("click UICanvas/PanelEndlessLevelComplete/ItemSelectArea/BtnConfirm OnPointerClick");
        Assert.Same(offer.theItem, GamePlayCtrl.Instance.Player.GunPackage.Slot0Item);
        Assert.Equal(3, (int)Mode.LevelNumber);
    }

    [Fact]
    public void TheChestItemReplacesTheChosenSlotWithItsBonusOrIsDeclined()
    {
        Play();
        // Two guns fill both slots, so the chest must replace only the one chosen.
        EquipGuns("WIMachineGun", "WIFlameGun");
        WeaponItem kept = GamePlayCtrl.Instance.Player.GunPackage.Slot1Item;
        // Setting the level and calling GoNextLevel opens the chest's replace tip without playing
        // a level.
        Mode.LevelNumber = 2;
        Mode.GoNextLevel();
        UIForceReplaceTip tip = UICanvas.Instance.ForceReplaceTip;
        Item chestItem = Mode.NotCalculateThingCtrl.ItemInChest;
        Assert.True(tip.gameObject.activeSelf);
        // The bonus falls between 24 and 45, and the label shows the same number.
        Assert.InRange(tip.Score, 8 * 3, 15 * 3);
        Assert.Equal("Bonus +" + tip.Score, tip.AdditionScoreVal1.text);
        UITabCtrl slots = tip.ChestChooseItemGunSwitch.TabCtrl;
        // Choosing tab 0 swaps the chest item into slot 0, credits the bonus to both the level
        // bonus and the run score, and closes the tip.
        slots.TabHeads[0].ButtProp.onClick.Invoke();
        Assert.Same(chestItem, GamePlayCtrl.Instance.Player.GunPackage.Slot0Item);
        Assert.Same(kept, GamePlayCtrl.Instance.Player.GunPackage.Slot1Item);
        Assert.Equal(tip.Score, (int)Mode.BonusScoreThisLevel);
        Assert.Equal(tip.Score, (int)Mode.ScoreGotInRuntime);
        Assert.False(tip.gameObject.activeSelf);

        Mode.LevelNumber = 5;
        Mode.GoNextLevel();
        Assert.True(tip.gameObject.activeSelf);
        // Declining keeps both slots as they were and gives the level no bonus.
        Host.Execute("click UICanvas/ForceReplaceTip GiveUpItem");
        Assert.Same(chestItem, GamePlayCtrl.Instance.Player.GunPackage.Slot0Item);
        Assert.Same(kept, GamePlayCtrl.Instance.Player.GunPackage.Slot1Item);
        Assert.Equal(0, (int)Mode.BonusScoreThisLevel);
        Assert.False(tip.gameObject.activeSelf);
    }

    [Fact]
    public void TheBestScoreIsSavedWhenTheRunEndsAndOnlyWhenBeaten()
    {
        Play();
        // Clearing level 1 untouched scores 10 base plus 5 no-damage combo, which is the 15 saved
        // as best.
        ClearLevel();
        Host.Execute("click UICanvas/PanelEndlessLevelComplete/CategorySelectArea/BtnRestoreHP OnPointerClick");
        // Three hits after a full restore end the run, which opens game over and saves the score.
        for (int i = 0; i < 3; i++)
        {
            GamePlayCtrl.Instance.Player.OnHit(null, false);
        }
        Engine.Tick(1f / 60f);
        Assert.True(UICanvas.Instance.PanelGameOver.gameObject.activeSelf);
        Assert.Equal(15, EndlessLevelModeCtrl.GetMaxRankScore());
        OpenOptions(ArcadeLevelModeCtrl.ECharactor.Soldier);
        Assert.Equal("15", TextAt(Options + "/TxtBestScore"));

        // The second run ends at once without beating 15, so the saved best is left alone.
        Host.Execute("click " + Options + " Play");
        for (int i = 0; i < 3; i++)
        {
            GamePlayCtrl.Instance.Player.OnHit(null, false);
        }
        Engine.Tick(1f / 60f);
        Assert.Equal(15, EndlessLevelModeCtrl.GetMaxRankScore());
    }

    [Fact]
    public void TheWaveFillsTheTimeBudgetUpToItsCap()
    {
        Play();
        ArcadeLevelPickConf conf = GamePlayCtrl.Instance.EndlessLevelConf.GetPickConf(21);
        // Narrowing the shared conf's pool to gorillas makes every spawned enemy countable as an
        // EnemyGorilla.
        conf.EnemyPool = conf.EnemyPool.Where(row => row.EnemyWrap.name == "Enemy027_wrap_Gorilla").ToArray();
        // Level 20 plus GoNextLevel runs level 21, whose pick conf was just changed.
        Mode.LevelNumber = 20;
        Mode.GoNextLevel();
        // 101 seconds covers the whole 100-second cap.
        Engine.Run(101f);
        // Level 21 lasts 4 x 21 + 18..40 s, capped at 100, 22 % of it free: 78 s of gorillas that
        // die in 1300 / (1050 x 0.9) s each; the conf keeps its own guessed DPS.
        Assert.Equal(20f, conf.GuessDPS);
        // 78 / (1300 / 945) ≈ 56.7, so 56 whole gorillas are spawned.
        Assert.Equal(56, GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<EnemyGorilla>().Length);
    }

    [Fact]
    public void TheBossIsPickedByTheEquippedGuns()
    {
        Play();
        Func<string> boss = () =>
        {
            // Builds level 8's controller directly and fills only its boss wave, so the choice can
            // be read without playing.
            EndlessLevelCtrl level = Mode.CreateLevel(8);
            level.FillBossWave();
            string name = level.Waves[0].name.Replace("(Clone)", "");
            // Destroying the level at once keeps each trial's level from staying in the scene for
            // the next one.
            UnityEngine.Object.DestroyImmediate(level.gameObject);
            return name;
        };
        Mode.NextToGoType = EndlessLevelModeCtrl.ENextToGoType.BossP1Lv1;
        // Guns accumulate across EquipGuns calls. The machine gun alone gives Lizard, adding the
        // shotgun gives Lizard or WolfKing, and ResetForRun comes before each later pair so
        // earlier guns do not count.
        EquipGuns("WIMachineGun");
        Assert.Equal("Lizard", boss());
        EquipGuns("WIShotGun");
        Assert.Contains(boss(), new[] { "Lizard", "WolfKing" });
        GamePlayCtrl.Instance.Player.ResetForRun();
        EquipGuns("WIShotGun", "WIFlameGun");
        Assert.Contains(boss(), new[] { "WolfKing", "Millipede" });
        GamePlayCtrl.Instance.Player.ResetForRun();
        EquipGuns("WIShotGun", "WIBazukaGun");
        Assert.Equal("Millipede", boss());
        // BossP2Lv2 yields Punk with the same guns that gave Millipede, so that type does not
        // follow the guns.
        Mode.NextToGoType = EndlessLevelModeCtrl.ENextToGoType.BossP2Lv2;
        Assert.Equal("Punk", boss());
        Mode.LevelNumber = 7;
        // Going on from level 7 sets the next type to BossP1Lv1 and builds a level holding the
        // Millipede wave alone, with no boss room.
        Mode.GoNextLevel();
        Assert.Equal(EndlessLevelModeCtrl.ENextToGoType.BossP1Lv1, Mode.NextToGoType);
        Assert.Equal("Millipede", Assert.Single(Mode.CurrentLevelCtrl.Waves).name.Replace("(Clone)", ""));
        Assert.False(Mode.ShouldEnterBossRoom());
        // Levels 8, 13 and 18 map to BossP1Lv1, BossP2Lv1 and BossP1Lv2, and level 9 maps to
        // Normal.
        Assert.Equal(EndlessLevelModeCtrl.ENextToGoType.BossP1Lv1, Mode.GetNextToGoTypeByLevel(8));
        Assert.Equal(EndlessLevelModeCtrl.ENextToGoType.BossP2Lv1, Mode.GetNextToGoTypeByLevel(13));
        Assert.Equal(EndlessLevelModeCtrl.ENextToGoType.BossP1Lv2, Mode.GetNextToGoTypeByLevel(18));
        Assert.Equal(EndlessLevelModeCtrl.ENextToGoType.Normal, Mode.GetNextToGoTypeByLevel(9));
    }

    [Fact]
    public void TheLevelScoresGrowWithTheLevelAndTheNoDamageCombo()
    {
        Play();
        int[] bases = new int[3], combos = new int[3];
        for (int level = 1; level <= 3; level++)
        {
            // The hit before level 2 finishes breaks the combo for that level only.
            if (level == 2)
            {
                GamePlayCtrl.Instance.Player.OnHit(null, false);
            }
            Mode.LevelNumber = level;
            // Finishing a level directly adds its scores to the run. Bases are 10 × level and
            // combos are 5, 0, 5, for a total of 10 + 20 + 30 + 5 + 0 + 5 = 70.
            Mode.CurrentLevelFinishDo();
            bases[level - 1] = Mode.BaseScoreThisLevel;
            combos[level - 1] = Mode.NoDamageComboScoreThisLevel;
        }
        Assert.Equal(new[] { 10, 20, 30 }, bases);
        Assert.Equal(new[] { 5, 0, 5 }, combos);
        Assert.Equal(70, (int)Mode.ScoreGotInRuntime);
    }

    [Fact]
    public void TheWaveRestoreAbilityHealsAHurtPlayerAtWaveStarts()
    {
        Play();
        Player player = GamePlayCtrl.Instance.Player;
        // The ability sets the mode's wave-start restore rate to its constant.
        DevCtrl.GetAbilityItemByNameString("AIWaveRestoreLv1").RunEffect();
        Assert.Equal(AbilityWaveRestoreLv1.RESTORE_HP_RATE, Mode.WaveStartRestoreHPRate);
        // At full HP, a wave start heals nothing and plays no effect.
        Mode.CurrentLevelCtrl.RunNextWaveOther();
        Assert.Empty(player.GetComponentsInChildren<SimpleAnimFX>());
        player.OnHit(null, false);
        player.OnHit(null, false);
        // After two hits, wave starts are repeated until HP is full, at most 60 times, since one
        // start need not heal all.
        for (int i = 0; i < 60 && player.CurrentHP < player.MaxHP; i++)
        {
            Mode.CurrentLevelCtrl.RunNextWaveOther();
        }
        Assert.Equal(player.MaxHP, player.CurrentHP);
        Assert.NotEmpty(player.GetComponentsInChildren<SimpleAnimFX>());
    }

    [Fact]
    public void TheQuickStartChargesOnlyWhatTheStarsCover()
    {
        GameGlobalData.AddStars(3999);
        UIEndlessModeCtrl options = OpenOptions(ArcadeLevelModeCtrl.ECharactor.Soldier);
        // 3999 is short of the 4000 price, so the button is disabled.
        Assert.False(options.QuickStartCtrl.BtnQuickStart.interactable);
        // The command calls the purchase even on a disabled button, so this checks that the
        // purchase itself refuses and charges nothing.
        Host.Execute("click " + Options + "/QuickStartCtrl BuyUseQuickStart");
        Assert.Equal(3999, GameGlobalData.StarAmount);
        Assert.Equal("", GameSave.GetString("ENDLESS_QI_GUN", ""));

        GameGlobalData.AddStars(2001);
        // 3999 + 2001 = 6000. The quick start takes 4000, and a refresh then takes 2000, leaving
        // 0.
        Host.Execute("click " + Options + "/QuickStartCtrl BuyUseQuickStart");
        Assert.Equal(2000, GameGlobalData.StarAmount);
        Host.Execute("click " + Options + "/QuickStartCtrl BuyRefreshItems");
        Assert.Equal(0, GameGlobalData.StarAmount);
        Assert.NotEqual("", GameSave.GetString("ENDLESS_QI_GUN", ""));
        // At 0 stars, refresh is disabled and a further call charges nothing.
        Assert.False(options.QuickStartCtrl.BtnRefresh.interactable);
        Host.Execute("click " + Options + "/QuickStartCtrl BuyRefreshItems");
        Assert.Equal(0, GameGlobalData.StarAmount);
    }
}
