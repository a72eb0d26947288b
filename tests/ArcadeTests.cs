/*
 * Plays the arcade mode end to end by sending UI commands and stepping simulated frames, then
 * checks the game's singletons, saved statistics and on-screen text. ArcadePlay holds the shared
 * steps. SaveInts rebuilds the game from a prefs file, and StartRun picks options and presses
 * Play. ClearLevel kills enemies frame by frame until the level ends, and PlayToLevel repeats
 * that, leaving each reward choice on the way. The tests chain these helpers, so each step expects
 * the panel the previous step opened. Text is read back by scene path, so the paths must match the
 * UI hierarchy.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>An arcade run played through the option screen and the reward choice, as the example does.</summary>
public abstract class ArcadePlay : EnemyPlay
{
    protected const string Option = "UICanvas/PanelGuardSubMode/ArcadeModeCtrl";
    protected const string Choose = "UICanvas/PanelChooseItem";
    /// <summary>
    /// Heads are addressed as "UIItem(Clone)#n" counted from one: #1 is Offers()[0] and #2 is
    /// Offers()[1].
    /// </summary>
    protected const string Heads = Choose + "/ItemSelectArea/HeadItemParent/";

    /// <summary>
    /// Null until a run has started; the option test relies on that before Play succeeds.
    /// </summary>
    protected static ArcadeLevelModeCtrl Mode
    {
        get { return GamePlayCtrl.Instance.ArcadeLevelMode; }
    }

    protected static Player ThePlayer
    {
        get { return GamePlayCtrl.Instance.Player; }
    }

    protected static UIPanelChooseItem Panel
    {
        get { return UICanvas.Instance.PanelChooseItem; }
    }

    /// <summary>
    /// Replaces the saved prefs with only the given int entries and no strings, then rebuilds the
    /// engine and scene from that file, so anything done earlier in the test is lost. json is the
    /// inside of the Ints object, e.g. "\"StarAmount\":1000". The final tick lets the new scene run
    /// one frame before any command.
    /// </summary>
    protected static void SaveInts(string json)
    {
        File.WriteAllText(PrefsPath, "{\"Ints\":{" + json + "},\"Strings\":{}}");
        Engine.Reset(PrefsPath);
        Scene.Build();
        Engine.Tick(1f / 60f);
    }

    /// <summary>
    /// Only sets the focus on a character and a difficulty, both defaulting to the first; nothing
    /// is charged or started until Play is clicked.
    /// </summary>
    protected static void OpenOptions(int charactor = 0, int difficulty = 0)
    {
        Host.Execute("click UICanvas/PanelGuardSubMode OpenPanel");
        Host.Execute("click " + Option + "/CharactorFocus FocusTo " + charactor);
        Host.Execute("click " + Option + "/DifficultFocus FocusTo " + difficulty);
    }

    protected static void StartRun(int charactor = 0, int difficulty = 0)
    {
        OpenOptions(charactor, difficulty);
        Host.Execute("click " + Option + " Play");
        // One frame after Play, so the run's first frame has run before callers assert on it.
        Engine.Tick(1f / 60f);
    }

    protected static string Text(string path)
    {
        return Find<Text>(path).text;
    }

    /// <summary>Kills every enemy alive, each with one bullet of its HP, until the level's waves
    /// are all cleared.</summary>
    protected static void ClearLevel()
    {
        // The starting level is kept so the loop stops as soon as the level number moves on.
        int level = Mode.LevelNumber;
        // Stops when the choice panel opens, the level changes or the pass panel shows. 3000
        // frames of 1/60 s (50 simulated seconds) cap it if none of these happens. Later waves are
        // handled because every frame sweeps the enemies again.
        for (int i = 0; i < 3000 && !Panel.gameObject.activeSelf && Mode.LevelNumber == level && !UICanvas.Instance.PanelPass.gameObject.activeSelf; i++)
        {
            foreach (Enemy enemy in GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<Enemy>())
            {
                if (!enemy.HasDead())
                {
                    Bullet bullet = GamePlayCtrl.Instance.PlayObjMgr.GetBulletByName("Bullet", GamePlayCtrl.Instance.GamePlay.transform);
                    // Damage equal to full HP kills in one hit, however much the enemy has already
                    // lost.
                    bullet.Damage = enemy.HPMax;
                    // Sent straight to the trigger handler, so no physics step or bullet travel is
                    // involved.
                    Engine.Send(enemy, "OnTriggerEnter2D", bullet.GetComponent<Collider2D>());
                }
            }
            Engine.Tick(1f / 60f);
        }
    }

    /// <summary>
    /// Gives the first enemy not yet dead, or null when none is alive.
    /// </summary>
    protected static Enemy AliveEnemy()
    {
        return System.Array.Find(GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<Enemy>(), e => !e.HasDead());
    }

    /// <summary>A tap, then a frame, as a player's next tap comes in a later frame.</summary>
    protected static void Click(string path)
    {
        Host.Execute("click " + path + " OnPointerClick");
        Engine.Tick(1f / 60f);
    }

    /// <summary>
    /// The first click on a head selects it and shows its description; the second click takes it,
    /// as GunsAreOfferedTakenAndSwitched shows.
    /// </summary>
    protected static void TakeHead(int nth)
    {
        Click(Heads + "UIItem(Clone)#" + nth);
        Click(Heads + "UIItem(Clone)#" + nth);
    }

    protected static UIItem[] Offers()
    {
        return Panel.TabCtrl.HeadItemParent.GetComponentsInChildren<UIItem>();
    }

    /// <summary>Clears the level and leaves the choice with Give Up, up to the given level.</summary>
    protected static void PlayToLevel(int level)
    {
        // Each pass clears the current level and leaves its choice, which moves on one level; a
        // target at or below the current level does nothing.
        while (Mode.LevelNumber < level)
        {
            ClearLevel();
            // A boss-room level offers the boss or huge-wave button first, and huge wave wins when
            // both are shown. So under Normal, level 7 takes the huge wave and level 12 takes the
            // boss.
            if (Mode.CanEnterBossRoom() && Mode.CanFaceHugeWave())
            {
                Click(Choose + "/CategorySelectArea/BtnHugeWave");
            }
            else if (Mode.CanEnterBossRoom())
            {
                Click(Choose + "/CategorySelectArea/BtnBoss");
            }
            // Abilities opens the item area where Give Up lives; giving up takes no item.
            Click(Choose + "/CategorySelectArea/BtnAbilities");
            Click(Choose + "/ItemSelectArea/GiveUpBtn");
            Engine.Tick(1f / 60f);
        }
    }
}

/// <summary>
/// Covers the option screen: the shown price, the locks, the charge, free play after the video,
/// character perks and the price table.
/// </summary>
public class ArcadeOptionTests : ArcadePlay
{
    [Fact]
    public void OptionScreenChargesThePriceAndStartsTheRun()
    {
        // Character 2 shows a price of 800 and Play is refused with an alert.
        OpenOptions(2);
        Assert.Equal("800", Text(Option + "/HasCostPlay/CostNumber"));
        Host.Execute("click " + Option + " Play");
        Assert.Equal("Not enough stars", Text("UICanvas/TipAlert/TxtInfo"));
        // Difficulty 1 stays locked until Normal is passed, and neither refusal starts a run.
        OpenOptions(0, 1);
        Host.Execute("click " + Option + " Play");
        Assert.Equal("Pass Normal to unlock Hard", Text("UICanvas/TipAlert/TxtInfo"));
        Assert.Null(Mode);

        StartRun();
        Assert.Equal("Level 1", Text("UICanvas/TipLevelStart/LevelText"));
        Assert.Equal(0, GameSave.GetInt("LAST_DIFFICULT", -1));
        Assert.False(UICanvas.Instance.PanelGuardSubMode.gameObject.activeSelf);

        // Worked charge: 1000 saved stars minus the 800 price leaves 200.
        SaveInts("\"StarAmount\":1000");
        StartRun(2);
        Assert.Equal(ArcadeLevelModeCtrl.ECharactor.Gambler, Mode.Charactor);
        Assert.Equal(200, GameGlobalData.StarAmount);
    }

    [Fact]
    public void APaidCharacterPlaysFreeAfterTheVideo()
    {
        // Half a second lets the free-play area appear. Play then spends the last free play, and
        // the run starts only after the 35 seconds have run, with stars still at 0.
        OpenOptions(2);
        Engine.Run(0.5f);
        Assert.True(Find<Transform>(Option + "/FreePlayArea").gameObject.activeSelf);
        Host.Execute("click " + Option + " Play");
        Assert.Equal(0, FreeCharactorPlayLimitMgr.Instance.GetLeftPL());
        Assert.Null(Mode);
        Engine.Run(35f);
        Assert.Equal(ArcadeLevelModeCtrl.ECharactor.Gambler, Mode.Charactor);
        Assert.Equal(0, GameGlobalData.StarAmount);
    }

    [Fact]
    public void CharactersStartWithTheirPerks()
    {
        // Enough stars for every character; each StartRun begins a new run with that character
        // index.
        SaveInts("\"StarAmount\":20000");
        StartRun(1);
        Assert.Equal(5, (int)ThePlayer.MaxHP);
        Assert.Equal(1, Mode.GetCanRestoreCnt());
        StartRun(3);
        Assert.Equal(2, (int)ThePlayer.MaxHP);
        Assert.Equal(2, Mode.GetCanRestoreCnt());
        StartRun(4);
        Assert.Equal(1, (int)ThePlayer.CurrentHP);
        StartRun(5);
        Assert.Equal(3, ThePlayer.AbilityPacakge.GetAllUsing().Count);
        StartRun(9);
        Assert.Single(ThePlayer.AbilityPacakge.GetAllUsing());
        Assert.True(ThePlayer.AbilityPacakge.GetByClassName("AbilityLightningStrikeLv1").IsUsing());
        Assert.Equal("3/3", Text("UICanvas/PanelGamePlay/TxtHP"));
    }

    [Fact]
    public void PricesWithAds()
    {
        // Entry i is the price of the character whose enum value is i, so index 2 (Gambler) is the
        // 800 shown on the option screen.
        int[] prices = { 0, 0, 800, 3000, 1, 800, 2000, 4000, 0, 1000 };
        for (int i = 0; i < prices.Length; i++)
        {
            Assert.Equal(prices[i], ArcadeLevelModeCtrl.GetCostOfCharactor((ArcadeLevelModeCtrl.ECharactor)i));
        }
    }
}

/// <summary>
/// Covers level flow: the ways out of the reward choice, the boss room, the huge wave, passing
/// Normal, game over, and the wave and boss-room tables.
/// </summary>
public class ArcadeRunTests : ArcadePlay
{
    [Fact]
    public void LevelsClearIntoTheRewardChoiceAndEachWayOutGoesOn()
    {
        StartRun();
        // Normal level 1 begins with two enemies.
        Assert.Equal(2, GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<Enemy>().Length);
        ClearLevel();
        Assert.True(Panel.gameObject.activeSelf);
        Assert.Equal(1, GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes));
        Assert.Equal(1, GameStatistic.GetStatNumber(GameStatistic.EItem.LevelPassCnt));
        // The choice pauses the game with timeScale 0, and every way out must set it back to 1.
        Assert.Equal(0f, Time.timeScale);

        // Category buttons sit under CategorySelectArea and Give Up under ItemSelectArea. Give Up
        // is last so the loop ends without clearing the level it enters.
        string[] ways = { "BtnEscape", "BtnOverheat", "BtnGuns", "ItemSelectArea/GiveUpBtn" };
        foreach (string way in ways)
        {
            int level = Mode.LevelNumber;
            if (way.StartsWith("Btn"))
            {
                // Switched on by hand so each category can be clicked whether or not this level's
                // choice shows it.
                Panel.transform.Find("CategorySelectArea/" + way).gameObject.SetActive(true);
            }
            Click(Choose + "/" + (way.StartsWith("Btn") ? "CategorySelectArea/" : "") + way);
            if (way == "BtnGuns")
            {
                // Guns only opens the offers; taking the first head is what leaves the choice.
                TakeHead(1);
            }
            Assert.False(Panel.gameObject.activeSelf);
            Assert.Equal(level + 1, (int)Mode.LevelNumber);
            Assert.Equal(1f, Time.timeScale);
            Engine.Tick(1f / 60f);
            Assert.Equal("Level " + (level + 1), Text("UICanvas/TipLevelStart/LevelText"));
            // The last way leaves its new level running; the others clear it to reach the next
            // choice.
            if (way != ways[ways.Length - 1])
            {
                ClearLevel();
            }
            // The next way, Give Up, lives in the item area, so the guns list is opened first to
            // reach it.
            if (way == "BtnGuns")
            {
                Click(Choose + "/CategorySelectArea/BtnGuns");
            }
        }
    }

    [Fact]
    public void TheBossRoomMakesTheNextLevelOneBossWave()
    {
        StartRun();
        // Level 7 is the first boss-room level under Normal.
        PlayToLevel(7);
        ClearLevel();
        // Boss and huge wave are offered while the item categories wait; choosing the boss brings
        // Guns back.
        Assert.True(Panel.BtnBoss.activeSelf);
        Assert.True(Panel.BtnHugeWave.activeSelf);
        Assert.False(Panel.BtnGuns.activeSelf);
        Click(Choose + "/CategorySelectArea/BtnBoss");
        Assert.True(Panel.BtnGuns.activeSelf);
        Click(Choose + "/CategorySelectArea/BtnGuns");
        Click(Choose + "/ItemSelectArea/GiveUpBtn");
        // After the boss choice, level 8 is a single wave whose first enemy is a boss, and the
        // room is not offered again.
        Assert.Single(Mode.CurrentLevelCtrl.Waves);
        Assert.IsAssignableFrom<EnemyBoss>(GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<Enemy>()[0]);
        Assert.False(Mode.ShouldEnterBossRoom());
    }

    [Fact]
    public void AHugeWaveLevelTellsEachWave()
    {
        // PlayToLevel takes the huge wave at level 7, and level 8 then has three waves, matching
        // the table in WavesPerLevelAndBossRoomLevels.
        StartRun();
        PlayToLevel(8);
        Assert.Equal(3, Mode.CurrentLevelCtrl.Waves.Length);
        Engine.Tick(1f / 60f);
        // Each wave start is announced; killing every enemy of wave 1 brings Wave 2 on the next
        // frame.
        Assert.Equal("Wave 1", Text("UICanvas/TipWaveStart/WaveText"));
        foreach (Enemy enemy in GamePlayCtrl.Instance.EnemyParent.GetComponentsInChildren<Enemy>())
        {
            Hit(enemy, 3);
        }
        Engine.Tick(1f / 60f);
        Assert.Equal("Wave 2", Text("UICanvas/TipWaveStart/WaveText"));
        ClearLevel();
        Assert.Equal(1, GameStatistic.GetStatNumber(GameStatistic.EItem.NLv8PassCnt));
        Click(Choose + "/CategorySelectArea/BtnGuns");
        Click(Choose + "/ItemSelectArea/GiveUpBtn");
        // FinishHugeWave reaches the run's cache once the huge-wave level has been cleared and its
        // choice left.
        Assert.Equal(1, GamePlayCtrl.Instance.RuntimeStat.GetInCache(GameStatistic.EItem.FinishHugeWave));
    }

    [Fact]
    public void ClearingNormalOpensThePassPanelAndUnlocksHard()
    {
        StartRun();
        // Level 13 is Normal's last level; on the way, PlayToLevel takes the huge wave at 7 and
        // the boss at 12.
        PlayToLevel(13);
        ClearLevel();
        Assert.True(UICanvas.Instance.PanelPass.gameObject.activeSelf);
        Assert.Equal(1, GameStatistic.GetStatNumber(GameStatistic.EItem.PassNormalCnt));
        Assert.Equal(1, GameStatistic.GetStatNumber(GameStatistic.EItem.NLvAllPassCnt));
        Assert.True(new HardDiffiicultyLock().HasUnlocked());
        Assert.Equal("Hard difficulty unlocked", Text("UICanvas/UnlockTips/TxtTip"));
        // Starting the run stored 0; passing Normal moves LAST_DIFFICULT to 1.
        Assert.Equal(1, GameSave.GetInt("LAST_DIFFICULT", 0));
        Assert.True(new AchLvNPassLv3().HasGotAch());
        Assert.True(new AchLvNNoIjPassLv3().HasGotAch());
        // All 13 levels count as passed, boss and huge-wave levels included.
        Assert.Equal(13, GameStatistic.GetStatNumber(GameStatistic.EItem.LevelPassCnt));
    }

    [Fact]
    public void EnemiesReachingThePlayerEndTheRun()
    {
        // STAT_ keys seed saved statistics, so this run starts with PlayTimes already at 9.
        SaveInts("\"STAT_PlayTimes\":9");
        StartRun();
        // Worked HP: 3 minus one per touch. The first touch leaves 2 and no game over.
        Touch(ThePlayer, AliveEnemy());
        Assert.Equal(2, (int)ThePlayer.CurrentHP);
        Assert.Equal("2/3", Text("UICanvas/PanelGamePlay/TxtHP"));
        Engine.Tick(1f / 60f);
        Assert.False(UICanvas.Instance.PanelGameOver.gameObject.activeSelf);
        Touch(ThePlayer, AliveEnemy());
        // The spawn makes sure AliveEnemy has an enemy for the third touch, which takes HP from 1
        // to 0.
        Spawn("Enemy001_wrap");
        Touch(ThePlayer, AliveEnemy());
        Assert.Equal(0, (int)ThePlayer.CurrentHP);
        Engine.Tick(1f / 60f);
        Assert.True(UICanvas.Instance.PanelGameOver.gameObject.activeSelf);
        Assert.Equal(new AchPlayLv1().GetAwardMoneyAmt().ToString(), Text("UICanvas/PanelGameOver/TxtGot"));
        Assert.False(GamePlayCtrl.Instance.ValidGamePlaying);
        Assert.True(Mode.CurrentLevelCtrl == null);
        // Three touches count three injuries.
        Assert.Equal(3, GameStatistic.GetStatNumber(GameStatistic.EItem.InjuredCnt));
    }

    [Fact]
    public void WavesPerLevelAndBossRoomLevels()
    {
        // StartRun only makes Mode exist; the loop sets level and difficulty by hand and reads the
        // tables without playing.
        StartRun();
        // Indexed by level minus one; Normal has 13 levels and Hard has 19.
        int[] normalWaves = { 1, 1, 1, 1, 1, 1, 1, 3, 1, 1, 1, 1, 3 };
        int[] hardWaves = { 1, 1, 1, 1, 1, 1, 1, 3, 1, 1, 1, 2, 1, 3, 1, 2, 1, 1, 1 };
        for (int level = 1; level <= 19; level++)
        {
            Mode.LevelNumber = level;
            Mode.SetDifficulty(ArcadeLevelModeCtrl.EDifficulty.Normal);
            if (level <= 13)
            {
                Assert.Equal(normalWaves[level - 1], Mode.GetWaveCntByLevelNumber(level));
            }
            // Boss-room answers are checked for all 19 levels under Normal too, so they must stay
            // false past 13.
            Assert.Equal(level == 7 || level == 12, Mode.CanEnterBossRoom());
            Assert.Equal(level == 7, Mode.CanFaceHugeWave());
            Mode.SetDifficulty(ArcadeLevelModeCtrl.EDifficulty.Hard);
            Assert.Equal(hardWaves[level - 1], Mode.GetWaveCntByLevelNumber(level));
            Assert.Equal(level == 7 || level == 13 || level == 18, Mode.CanEnterBossRoom());
            Assert.Equal(level == 7 || level == 13, Mode.CanFaceHugeWave());
        }
    }
}

/// <summary>
/// Covers the reward choice: taking and switching guns, restoring HP, rerolls, the Gambler, gun
/// upgrades, the backpack and reward-conf copies.
/// </summary>
public class ArcadeChoiceTests : ArcadePlay
{
    [Fact]
    public void GunsAreOfferedTakenAndSwitched()
    {
        StartRun();
        ClearLevel();
        Click(Choose + "/CategorySelectArea/BtnGuns");
        // Each gun offer holds two guns of different types.
        UIItem[] offers = Offers();
        Assert.Equal(2, offers.Length);
        Assert.NotEqual(offers[0].theItem.GetType(), offers[1].theItem.GetType());
        // The first click on #2 shows offers[1]'s name; the second puts it in slot 0 and moves on
        // to level 2.
        Click(Heads + "UIItem(Clone)#2");
        Assert.Equal(offers[1].theItem.GetLocalizedName(), Text(Choose + "/TxtDescTitle"));
        Click(Heads + "UIItem(Clone)#2");
        Assert.Same(offers[1].theItem, ThePlayer.GunPackage.Slot0Item);
        Assert.Equal(2, (int)Mode.LevelNumber);

        ClearLevel();
        Click(Choose + "/CategorySelectArea/BtnGuns");
        Engine.Tick(1f / 60f);
        // A second gun fills the other slot without stopping on the switch panel.
        TakeHead(1);
        ClearLevel();
        Click(Choose + "/CategorySelectArea/BtnGuns");
        Engine.Tick(1f / 60f);
        WeaponItem first = ThePlayer.GunPackage.Slot0Item;
        Item chosen = Offers()[0].theItem;
        // With both slots full, the third gun opens the switch panel and the level stays 3 until a
        // slot is picked. Slot #1 puts the new gun in slot 0, and the gun it held does not move to
        // slot 1.
        TakeHead(1);
        Assert.True(Panel.PanelChooseItemGunSwitch.gameObject.activeSelf);
        Assert.Equal(3, (int)Mode.LevelNumber);
        Click(Choose + "/PanelChooseItemGunSwitch/TabCtrl/HeadItemParent/UIItem(Clone)#1");
        Assert.Same(chosen, ThePlayer.GunPackage.Slot0Item);
        Assert.NotSame(first, ThePlayer.GunPackage.Slot1Item);
        Assert.False(Panel.gameObject.activeSelf);
        Assert.Equal(4, (int)Mode.LevelNumber);
    }

    [Fact]
    public void RestoringHPFillsItWithinTheLimit()
    {
        StartRun();
        // One touch takes HP to 2 of 3, so there is HP to restore.
        Touch(ThePlayer, AliveEnemy());
        ClearLevel();
        // The label reads uses left over the limit, and restoring also leaves the choice.
        Assert.Equal("Restore HP (2/2)", Text(Choose + "/CategorySelectArea/BtnRestoreHP/RestoreHPTxt"));
        Assert.True(Panel.BtnRestoreHP.GetComponent<Button>().interactable);
        Click(Choose + "/CategorySelectArea/BtnRestoreHP");
        Assert.Equal(3, (int)ThePlayer.CurrentHP);
        Assert.Equal(2, (int)Mode.LevelNumber);
        ClearLevel();
        // One use is left, but HP is full at 3 of 3 and the button is off.
        Assert.Equal("Restore HP (1/2)", Text(Choose + "/CategorySelectArea/BtnRestoreHP/RestoreHPTxt"));
        Assert.False(Panel.BtnRestoreHP.GetComponent<Button>().interactable);
    }

    [Fact]
    public void TheRestoreLimitOfHunkIsOneAndSpentUsesGreyTheButton()
    {
        // Character 1 has 5 max HP and a restore limit of 1.
        StartRun(1);
        Assert.Equal(5, (int)ThePlayer.MaxHP);
        // Worked HP: 5 touched to 4 and restored to 5, then touched to 4 again. The second restore
        // has no use left, so 4 remains.
        for (int i = 0; i < 2; i++)
        {
            Touch(ThePlayer, AliveEnemy());
            ClearLevel();
            Click(Choose + "/CategorySelectArea/BtnRestoreHP");
        }
        Assert.Equal(4, (int)ThePlayer.CurrentHP);
        Assert.Equal("Restore HP (0/1)", Text(Choose + "/CategorySelectArea/BtnRestoreHP/RestoreHPTxt"));
        Assert.False(Panel.BtnRestoreHP.GetComponent<Button>().interactable);
        Assert.Equal(1, GameStatistic.GetStatNumber(GameStatistic.EItem.UseHPRestoreCnt));
    }

    [Fact]
    public void ARerollCostsStarsOnce()
    {
        // Worked cost: 1000 saved stars minus the 800 reroll leaves 200 and no rerolls.
        SaveInts("\"StarAmount\":1000");
        StartRun();
        ClearLevel();
        Click(Choose + "/CategorySelectArea/BtnGuns");
        Assert.Equal("800", Text(Choose + "/ItemSelectArea/RechooseBtn/BackToChooseAgainBtn/ChooseAgainUsable/TxtBackCost"));
        Click(Choose + "/ItemSelectArea/RechooseBtn/BackToChooseAgainBtn");
        Assert.Equal(200, GameGlobalData.StarAmount);
        Assert.Equal(0, Mode.ChooseAgainLeft);
        // The reroll returns to the categories. After choosing again the button is off, and
        // calling GoBackChooseAgain directly neither charges nor returns.
        Assert.True(Panel.CategorySelectArea.activeSelf);
        Click(Choose + "/CategorySelectArea/BtnSkills");
        Assert.False(Panel.BackToChooseAgainBtn.interactable);
        Panel.GoBackChooseAgain();
        Assert.Equal(200, GameGlobalData.StarAmount);
        Assert.False(Panel.CategorySelectArea.activeSelf);
    }

    [Fact]
    public void ARerollIsPaidFromTheRunsStarsFirstAndNeedsEnough()
    {
        // 500 saved stars and no run stars cannot meet 800, so the reroll is refused and stays
        // available.
        SaveInts("\"StarAmount\":500");
        StartRun();
        ClearLevel();
        Click(Choose + "/CategorySelectArea/BtnGuns");
        Click(Choose + "/ItemSelectArea/RechooseBtn/BackToChooseAgainBtn");
        Assert.Equal("Not enough stars", Text("UICanvas/TipAlert/TxtInfo"));
        Assert.Equal(1, Mode.ChooseAgainLeft);
        // Run stars pay first: 900 − 800 leaves 100, and the saved 500 is untouched.
        Mode.StarGotInRuntime = 900;
        Click(Choose + "/ItemSelectArea/RechooseBtn/BackToChooseAgainBtn");
        Assert.Equal(500, GameGlobalData.StarAmount);
        Assert.Equal(100, (int)Mode.StarGotInRuntime);
        // Run stars short of the cost are all spent, and the saved stars pay the rest.
        Mode.StarGotInRuntime = 300;
        // Worked: 300 run stars plus 500 saved make 800, which leaves both at 0. The reroll count
        // is reset by hand so a second reroll is allowed.
        Mode.ChooseAgainLeft = 1;
        Click(Choose + "/CategorySelectArea/BtnGuns");
        Click(Choose + "/ItemSelectArea/RechooseBtn/BackToChooseAgainBtn");
        Assert.Equal(0, GameGlobalData.StarAmount);
        Assert.Equal(0, (int)Mode.StarGotInRuntime);
    }

    [Fact]
    public void TheGamblerOnlyGambles()
    {
        // The Gambler (character 2) takes 800 of the 1000 stars.
        SaveInts("\"StarAmount\":1000");
        StartRun(2);
        ClearLevel();
        // Its choice shows only Gamble, which lists three items.
        Assert.True(Panel.BtnGamble.activeSelf);
        Assert.False(Panel.BtnGuns.activeSelf);
        Assert.False(Panel.BtnSkills.activeSelf);
        Assert.False(Panel.BtnAbilities.activeSelf);
        Click(Choose + "/CategorySelectArea/BtnGamble");
        Assert.Equal(3, Offers().Length);
    }

    [Fact]
    public void HardOffersTheGunUpgradeFromLevelFour()
    {
        // The LCK2_ entry saves Hard as unlocked, so difficulty 1 can start.
        SaveInts("\"LCK2_HardDiffiicultyLock\":1");
        StartRun(0, 1);
        ClearLevel();
        // No upgrade is offered at level 1; it appears once level 4 is cleared.
        Assert.False(Panel.BtnGunUpgrade.activeSelf);
        PlayToLevel(4);
        ClearLevel();
        Assert.True(Panel.BtnGunUpgrade.activeSelf);
        // Upgrading raises the current gun to 1 and moves on to level 5, and a new arcade game
        // puts it back to 0.
        Click(Choose + "/CategorySelectArea/BtnGunUpgrade");
        Assert.Equal(1, ThePlayer.CurrGun.UpgradeLevel);
        Assert.Equal(5, (int)Mode.LevelNumber);
        Assert.Equal(1, GamePlayCtrl.Instance.RuntimeStat.GetInCache(GameStatistic.EItem.UseGunUpgradeCnt));
        Host.Execute("click GamePlayCtrl StartGame Arcade");
        Assert.Equal(0, ThePlayer.CurrGun.UpgradeLevel);
    }

    [Fact]
    public void TheBackpackShowsTheLevelHPAndEquipment()
    {
        // A skill is taken at level 1 and level 2 is cleared, so the backpack shows level 2, full
        // HP, no gun in slot 0 and the skill's icon.
        StartRun();
        ClearLevel();
        Click(Choose + "/CategorySelectArea/BtnSkills");
        TakeHead(1);
        ClearLevel();
        Assert.Equal("2", Text(Choose + "/Backpack/LevelNoTxt"));
        Assert.Equal("3/3", Text(Choose + "/Backpack/HpDispTxt"));
        Assert.False(Panel.Backpack.GunIcon0.gameObject.activeSelf);
        Assert.True(Panel.Backpack.SkillIcon0.gameObject.activeSelf);
        Assert.Equal(ThePlayer.SkillPackage.Slot0Item.GetIconPath(), Panel.Backpack.SkillIcon0.sprite.name);
    }

    [Fact]
    public void EachOfferGetsAFreshCopyOfTheRewardConf()
    {
        // The shared conf's gun class names are recorded before play.
        StartRun();
        ArcadeLevelRewardConf conf = GamePlayCtrl.Instance.WaveCategory.LevelRewardConfs[0];
        string[] guns = System.Array.ConvertAll(conf.Guns, g => g.ItemClassName);
        ClearLevel();
        Click(Choose + "/CategorySelectArea/BtnGuns");
        TakeHead(1);
        ClearLevel();
        Click(Choose + "/CategorySelectArea/BtnGuns");
        // The held gun's type is left out of the next offer while the shared conf's list stays
        // unchanged, and GetLevelRewardConf returns a different object each time.
        Assert.DoesNotContain(Offers(), o => o.theItem.GetType() == ThePlayer.GunPackage.Slot0Item.GetType());
        Assert.Equal(guns, System.Array.ConvertAll(conf.Guns, g => g.ItemClassName));
        Assert.NotSame(conf, GamePlayCtrl.Instance.WaveCategory.GetLevelRewardConf(1));
    }
}

public class ArcadeTutorialTests : ArcadePlay
{
    [Fact]
    public void TheTutorialRunOffersFixedItemsAndEndsAfterLevelFour()
    {
        // With the flag set, StartGame runs the tutorial, which opens on the story panel.
        Host.Execute("set GamePlayCtrl ArcadeShouldGoTutorial true");
        Host.Execute("click GamePlayCtrl StartGame Arcade");
        Assert.True(UICanvas.Instance.PanelStory.gameObject.activeSelf);
        // Entry level minus one pairs each tutorial level with its mask, its category button and
        // its fixed first offer.
        string[] masks = { "ChooseGun", "ChooseSkill", "ChooseAbility" };
        string[] buttons = { "BtnGuns", "BtnSkills", "BtnAbilities" };
        System.Type[] offered = { typeof(WIMachineGun), typeof(SIElectricFence), typeof(AIMaxHPLv1) };
        for (int level = 1; level <= 3; level++)
        {
            ClearLevel();
            Assert.True(UICanvas.Instance.TutorialCtrl.transform.Find(masks[level - 1]).gameObject.activeSelf);
            Click(Choose + "/CategorySelectArea/" + buttons[level - 1]);
            Assert.IsType(offered[level - 1], Offers()[0].theItem);
            // The tutorial has no Give Up, so the head must be taken; the masks are then closed
            // for the next level.
            Assert.False(Panel.GiveUpBtn.activeSelf);
            TakeHead(1);
            UICanvas.Instance.TutorialCtrl.CloseAll();
        }
        // The max-HP ability taken at level 3 raises 3 HP to 4.
        Assert.Equal(4, (int)ThePlayer.MaxHP);
        ClearLevel();
        Assert.True(UICanvas.Instance.PanelPass.gameObject.activeSelf);
        Assert.Equal("Tutorial complete!", Text("UICanvas/PanelPass/TxtTitle"));
        Assert.True(new AchTutorial().HasGotAch());
        // Passing the tutorial's fourth level opens the pass panel but adds nothing to
        // LevelPassCnt.
        Assert.Equal(0, GameStatistic.GetStatNumber(GameStatistic.EItem.LevelPassCnt));
    }
}
