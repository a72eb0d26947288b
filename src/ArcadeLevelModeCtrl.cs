/*
 * Runs an arcade run one level at a time and builds the item offers shown between levels.
 * StartArcade resets the restore budget, creates level 1 through GoNextLevel and subscribes
 * GoNextLevel to the item panel's confirm action, so each confirmed choice advances one level;
 * OnDestroy removes that subscription. GoNextLevel replaces the child ArcadeLevelCtrl, with a wave
 * count from GetWaveCntByLevelNumber, and records arrival statistics. CurrentLevelFinishDo records
 * pass statistics, then opens either the finish panel on the last level or category select. The
 * gun, skill and ability offer methods filter the level's reward config against what the player
 * holds and has unlocked, then draw GetRewardPrepareCound distinct entries by weight; Difficulty,
 * Charactor and LevelNumber steer all of these steps.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using CodeStage.AntiCheat.ObscuredTypes;

public class ArcadeLevelModeCtrl : MonoBehaviour
{
    /// <summary>
    /// Character chosen for the run. SetCharactor applies its starting effects and
    /// GetCostOfCharactor prices it; GetRewardPrepareCound and the ability pool also branch on it.
    /// </summary>
    public enum ECharactor
    {
        Soldier,  // 战士
        Hunk,     // 肌肉佬
        Gambler,  // 赌徒
        Barbarrian, // 野蛮人
        Passerby, //路人
        Hacker,   // 黑客
        Thug,     // 混混
        Destroyer, // 破坏者
        Hunter,   // 怪物猎人
        Engineer, // 跨界工程师
    }
    /// <summary>
    /// Chooses which level thresholds (boss, huge wave, last level) and which wave-count table
    /// apply. Hard also gives offered guns upgrade levels from level 6 and doubles the choose-again
    /// cost.
    /// </summary>
    public enum EDifficulty
    {
        Normal,
        Hard,
    }

    /// <summary>
    /// Number of the current level, counted from 1. It starts at 0 and GoNextLevel increments it
    /// before creating each level, so the first created level is 1.
    /// </summary>
    public ObscuredInt LevelNumber = 0;
    /// <summary>
    /// Level controller on a child GameObject of this component. GoNextLevel reads its wave count
    /// and then destroys it before creating the next one.
    /// </summary>
    public ArcadeLevelCtrl CurrentLevelCtrl;
    /// <summary>
    /// Set once StartArcade has subscribed GoNextLevel, so OnDestroy unsubscribes only when a
    /// subscription was actually made.
    /// </summary>
    protected bool _hasStartArcade;

    /// <summary>
    /// Reset to 0 by StartArcade at the beginning of each run.
    /// </summary>
    public ObscuredInt StarGotInRuntime = 0;

    public ObscuredInt WaveStartRestoreHPRate = 0;
    // restore的使用上限
    public ObscuredInt RestoreCanUseCnt = 2;
    /// <summary>
    /// Restores left in this run. StartArcade copies RestoreCanUseCnt into it and UseRestoreHP
    /// counts it down to 0. GoNextLevel compares it with RestoreCanUseCnt to tell whether any
    /// restore was used.
    /// </summary>
    protected ObscuredInt _restoreCanUseRuntime = 2;

    /// <summary>
    /// Pending boss-room flag: EnterBossRoom sets it, ShouldEnterBossRoom reads it and
    /// SetHasEnteredBossRoom clears it.
    /// </summary>
    public bool NeedEnterBossRoom = false;
    /// <summary>
    /// Pending huge-wave flag, driven the same way by FaceHugeWave, ShouldFaceHugeWave and
    /// SetHasFacedHugeWave.
    /// </summary>
    public bool NeedFaceHugeWave = false;

    /// <summary>
    /// Starts true. Once CurrentLevelFinishDo finds any cached InjuredCnt it turns false, and
    /// nothing here sets it back during the component's life.
    /// </summary>
    protected bool IsNoInjured = true;

    /// <summary>
    /// Normal-mode boss levels. CanEnterBossRoom is true on the level before each one, so with 8
    /// and 13 it passes on levels 7 and 12.
    /// </summary>
    public int Boss1Level = 8;
    public int Boss2Level = 13;

        /// <summary>
        /// Hard-mode boss levels, checked the same way: with 8, 14 and 19 the check passes on
        /// levels 7, 13 and 18.
        /// </summary>
        public int BossHard1Level = 8;
        public int BossHard2Level = 14;
        public int BossHard3Level = 19;
    
    // 召見怪獸的關卡數
    public int HugeWave1Level = 8;
        /// <summary>
        /// Hard-mode huge-wave levels. CanFaceHugeWave passes on the level before each (7 and 13 by
        /// default). GoNextLevel counts FinishHugeWave when the level just left equals one of them
        /// and had more than one wave.
        /// </summary>
        public int HugeHardWave1Level = 8;
        public int HugeHardWave2Level = 14;

    // 最后一关
    public int LastLevelNormal = 13;
        /// <summary>
        /// Final level on Hard. IsThisTheLastLevel compares LevelNumber with this value or with
        /// LastLevelNormal, depending on Difficulty.
        /// </summary>
        public int LastLevelHard = 19;

    public EDifficulty Difficulty = EDifficulty.Normal;

    public ECharactor Charactor = ECharactor.Soldier;
    /// <summary>
    /// Stays true until SetCharactor has granted Hacker's starting abilities. While it is true and
    /// the character is Hacker, GetRewardPrepareCound offers 3 items instead of 2.
    /// </summary>
    bool _hackerAbilityAtBegin = true;

    public int ChooseAgainLeft = 1;

    /// <summary>
    /// Tutorial runs use one wave per level, end at level 4, open the story panel at start and skip
    /// the normal run statistics.
    /// </summary>
    public bool IsTutorial = false;
    public bool HasShowedInjuredInTutorial = false;

    /// <summary>
    /// Order matters here. The restore budget is reset before GoNextLevel creates level 1, and
    /// GoNextLevel is subscribed to the confirm action only after that first direct call. Level 1
    /// therefore comes from this call, and each later level comes from a confirmed item choice.
    /// </summary>
    public void StartArcade() 
    {
        _restoreCanUseRuntime = RestoreCanUseCnt;
        StarGotInRuntime = 0;

        GoNextLevel();
        UIPanelChooseItem panelItem = MonoSingleton<UICanvas>.Instance.PanelChooseItem;
        // OnDestroy removes this handler, guarded by _hasStartArcade.
        panelItem.OnItemConfirmAction += GoNextLevel;

        _hasStartArcade = true;

        if (IsTutorial) 
        {
            MonoSingleton<UICanvas>.Instance.PanelStory.OpenPanel();
            MonoSingleton<UICanvas>.Instance.PanelStory.ShowBeginStory();
            MonoSingleton<UICanvas>.Instance.TutorialCtrl.CloseAll();
            // Invoke runs on scaled time and looks the method up by name. It depends on the
            // Time.timeScale = 1 set at the end of this method, and on DelayPlayBGM keeping its
            // name.
            Invoke("DelayPlayBGM", 0.3f);

        }
        else
        {
            if (ADUtil.IsUsingAD())
            {
                ADUtil.IsNoAdsPurchased();
            }
        }

        // Adds one play to the runtime statistics cache on each StartArcade.
        MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.PlayTimes, 1);

        Time.timeScale = 1f;
    }

    /// <summary>
    /// Reached only through the string-based Invoke in StartArcade, so renaming it breaks that call
    /// without any compile error.
    /// </summary>
    protected void DelayPlayBGM()
    {
        MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName("BattleNormal", true);
        Debug.Log("BattleNormal2");
    }

    /// <summary>
    /// Unsubscribes GoNextLevel only when StartArcade ran and the canvas, the panel and its
    /// delegate are all still non-null, so teardown goes ahead when the UI is already gone.
    /// ValidGamePlaying is cleared in every case.
    /// </summary>
    public void OnDestroy()
    {
        if (_hasStartArcade && (MonoSingleton<UICanvas>.Instance != null)
            && MonoSingleton<UICanvas>.Instance.PanelChooseItem != null
            && MonoSingleton<UICanvas>.Instance.PanelChooseItem.OnItemConfirmAction != null) 
        {
            UIPanelChooseItem panelItem = MonoSingleton<UICanvas>.Instance.PanelChooseItem;
            panelItem.OnItemConfirmAction -= GoNextLevel;
        }

        MonoSingleton<GamePlayCtrl>.Instance.ValidGamePlaying = false;
    }

    /// <summary>
    /// Decrements the run's restore budget and never goes below 0; a call at 0 does nothing and
    /// reports nothing.
    /// </summary>
    public void UseRestoreHP() 
    {
        if (_restoreCanUseRuntime > 0) 
        {
            _restoreCanUseRuntime--;
        }
    }

    /// <summary>
    /// True while at least one restore remains in this run. After Hunk is chosen the budget is 1,
    /// otherwise it is whatever StartArcade copied from RestoreCanUseCnt.
    /// </summary>
    public bool CanUseRestoreHP()
    {
        return (_restoreCanUseRuntime > 0);
    }

    public int GetCanRestoreCnt()
    {
        return _restoreCanUseRuntime;
    }

    /// <summary>
    /// Replaces the current level with the next one. It reads the old level's wave count, destroys
    /// it, increments LevelNumber, then creates and starts the new level. The statistics recorded
    /// afterwards look back at the level just left through LevelNumber - 1.
    /// </summary>
    public void GoNextLevel()
    {
        // Defaults to 1 so that the first call, with no previous level or a level without a Waves
        // array, never counts as a huge wave.
        int lastLevelWaveCnt = 1;
        if (CurrentLevelCtrl != null)
        {
            if (CurrentLevelCtrl.Waves != null) 
            {
                lastLevelWaveCnt = CurrentLevelCtrl.Waves.Length;
            }
            // DestroyImmediate removes the old controller at once, before the new ArcadeLevelCtrl
            // child is created in the same frame.
            DestroyImmediate(CurrentLevelCtrl.gameObject);
        }

        LevelNumber++;
        CurrentLevelCtrl = CreateLevel(LevelNumber);
        CurrentLevelCtrl.StartLevel();

        // With Dev.LastLevelArcadeItemChoose on, category select opens on every level after the
        // first. LevelNumber is set back to the level just left while OpenAsCategorySelect runs,
        // then restored.
        if(MonoSingleton<GamePlayCtrl>.Instance.Dev.LastLevelArcadeItemChoose && (LevelNumber > 1))
        {
            LevelNumber--;
            MonoSingleton<UICanvas>.Instance.PanelChooseItem.OpenAsCategorySelect();
            LevelNumber++;
        }

        if (Difficulty == EDifficulty.Normal) 
        {
            // Hard-coded 13 rather than LastLevelNormal. Each arrival at level 13 in Normal adds
            // one NLv13ArriveCnt.
            if (LevelNumber == 13)
            {
                MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.NLv13ArriveCnt, 1);

                // The drill gun tip shows only when GetStatNumber returns exactly 1.
                // GetGunCategoryItems adds WIDrillGun to the pool once this count reaches 2 or a
                // full Normal pass is recorded.
                if (GameStatistic.GetStatNumber(GameStatistic.EItem.NLv13ArriveCnt) == 1)
                {
                    MonoSingleton<UICanvas>.Instance.UnlockTips.ShowUnlockNoItem(
                        JsonLocalization.GetLanText("unlcktip_drill_gun"));
                }
            }
        }

        // Reaching the last level with the restore budget still full counts as reaching the end
        // without HP regen for the current difficulty. For example, default 2 with 2 left counts;
        // for Hunk, 1 with 1 left counts.
        if (IsThisTheLastLevel() && (RestoreCanUseCnt ==_restoreCanUseRuntime))
        {
            if (Difficulty == EDifficulty.Normal)
            {
                MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.NoHPRegenGotNormalEndLevelCnt, 1);
            }
            else if (Difficulty == EDifficulty.Hard)
            {
                MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.NoHpRegenGotDarkEndLevelCnt, 1);
            }
        }

        // 路上召唤怪兽统计
        if (Difficulty == EDifficulty.Normal)
        {
                
            // LevelNumber was already incremented, so LevelNumber - 1 is the level just left.
            // Leaving level 8, which has 3 waves under GetWaveCntByLevelNumber, with
            // HugeWave1Level 8 counts one FinishHugeWave.
            if (lastLevelWaveCnt > 1  // 上一关是怪兽关
                && (LevelNumber-1)  == HugeWave1Level)
            {
                MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.FinishHugeWave, 1); // 遇到的是一个怪兽
            }
        }
        else if (Difficulty == EDifficulty.Hard)
        {
                // Same check against both hard huge-wave levels. With the defaults, leaving level
                // 8 or level 14 (3 waves each) counts. Leaving level 12 (2 waves) does not,
                // because 12 is not a huge-wave level.
                if (lastLevelWaveCnt > 1)
                {
                    if ((LevelNumber - 1) == HugeHardWave1Level
                         || (LevelNumber - 1) == HugeHardWave2Level)
                    {
                        MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.FinishHugeWave, 1); // 遇到的是一个怪兽
                    }
                }
        }

    }

    /// <summary>
    /// Creates a child GameObject under this component holding a new ArcadeLevelCtrl. It sets Level
    /// and allocates a Waves array sized by GetWaveCntByLevelNumber, whose elements start null. The
    /// level is not started here; GoNextLevel calls StartLevel.
    /// </summary>
    public ArcadeLevelCtrl CreateLevel(int levelNumber)
    {
        GameObject tmpGobj = new GameObject("ArcadeLevelCtrl");
        tmpGobj.transform.SetParent(transform);
        ArcadeLevelCtrl tmpLevelCtrl = tmpGobj.AddComponent<ArcadeLevelCtrl>();
        tmpLevelCtrl.Level = levelNumber;
        int waveCnt = GetWaveCntByLevelNumber(levelNumber);
        tmpLevelCtrl.Waves = new WaveCtrl[waveCnt];

        return tmpLevelCtrl;
    }

    /// <summary>
    /// Tutorial levels always have one wave. Normal gives 3 waves at levels 8 and 13 and 1
    /// elsewhere. Hard gives 3 at 8 and 14, 2 at 12 and 16, and 1 elsewhere. These numbers are
    /// hard-coded and do not read the Boss or HugeWave fields, so changing those fields leaves wave
    /// counts unchanged.
    /// </summary>
    public int GetWaveCntByLevelNumber(int levelNumber) 
    {
        // 教學模式
        if (IsTutorial)
        {
            return 1;
        }
        else
        {
            // 标准模式
            if (Difficulty == EDifficulty.Normal)
            {
                if (levelNumber == 8)
                {
                    return 3;
                }
                else if (levelNumber == 13)
                {
                    return 3;
                }
                return 1;
            }
            else if (Difficulty == EDifficulty.Hard)
            {
                if (levelNumber == 8)
                {
                    return 3;
                }
                else if (levelNumber == 12)
                {
                    return 2;
                }
                else if (levelNumber == 14)
                {
                    return 3;
                }
                else if (levelNumber == 15)
                {
                    return 1;
                }
                else if (levelNumber == 16)
                {
                    return 2;
                }
                else if (levelNumber == 17)
                {
                    return 1;
                }
                return 1;
            }
            else
            {
                return 1;
            }
        }

    }

    /// <summary>
    /// In a tutorial, finishing level 4 records PassTutorialCnt, saves and shows the
    /// tutorial-finish panel; any other tutorial level opens category select. Either way the method
    /// returns before the last-level check. Otherwise it records pass statistics and saves, then
    /// shows the Normal or Hard finish panel on the last level, or opens category select for the
    /// next reward.
    /// </summary>
    public void CurrentLevelFinishDo()
    {
        if (IsTutorial)
        {
            if (LevelNumber == 4)
            {
                MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.PassTutorialCnt, 1);
                MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.SaveCaches();

                MonoSingleton<UICanvas>.Instance.PanelPass.OpenPanel();
                MonoSingleton<UICanvas>.Instance.PanelPass.ShowAsTutorailFinish();
            }
            else
            {
                MonoSingleton<UICanvas>.Instance.PanelChooseItem.OpenAsCategorySelect();
            }
            return;
        }
        else
        {
            // 统计小关过关情况
            MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.LevelPassCnt, 1);

            {
                // Normal-only milestone counters for levels 4, 8 and 13. The 13 is hard-coded and
                // matches LastLevelNormal's default.
                if (Difficulty == EDifficulty.Normal)
                {
                    if (LevelNumber == 4)
                    {
                        MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.NLv4PassCnt, 1);
                    }
                    else if (LevelNumber == 8)
                    {
                        MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.NLv8PassCnt, 1);
                    }
                    else if (LevelNumber == 13)
                    {
                        MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.NLvAllPassCnt, 1);
                    }
                }
            }

            // 统计无伤过关情况
            if (MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.GetInCache(GameStatistic.EItem.InjuredCnt) > 0)
            {
                // Any cached InjuredCnt switches IsNoInjured off for good. It is checked only
                // here, when a level ends.
                IsNoInjured = false;
            }

            // Unlike the milestone block above, these no-injury counters depend only on the level
            // number and not on difficulty, so finishing level 6, 10 or 13 uninjured on Hard adds
            // them too.
            if (IsNoInjured)
            {
                if (LevelNumber == 6)
                {
                    MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.NLvNoIj6PassCnt, 1);
                }
                else if (LevelNumber == 10)
                {
                    MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.NLvNoIj10PassCnt, 1);
                }
                else if (LevelNumber == 13)
                {
                    MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.NLvNoIjAllPassCnt, 1);
                }
            }

            // Saves the cached statistics before any finish panel opens.
            MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.SaveCaches();
        }

        if (IsThisTheLastLevel()) 
        {
            if (Difficulty == EDifficulty.Normal)
            {
                MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.PassNormalCnt, 1);
                MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.SaveCaches();

                MonoSingleton<UICanvas>.Instance.PanelPass.OpenPanel();
                MonoSingleton<UICanvas>.Instance.PanelPass.ShowAsNormalFinish();

                // A fresh HardDiffiicultyLock is checked on each Normal clear. The first clear
                // unlocks Hard, shows its unlock tip and saves difficulty index 1 through the
                // guard sub-mode's arcade controller; later clears skip this block.
                HardDiffiicultyLock hardLock = new HardDiffiicultyLock();
                if (!hardLock.HasUnlocked()) 
                {
                    hardLock.SetUnlocked();
                    MonoSingleton<UICanvas>.Instance.UnlockTips.ShowUnlockNoItem(hardLock.GetUnlockedTipLocalLan());

                    MonoSingleton<UICanvas>.Instance.PanelGuardSubMode.ArcadeModeCtrl.SaveLastDifficultyIdx(1);
                }
            }
            else if (Difficulty == EDifficulty.Hard)
            {
                MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.PassHardCnt, 1);
                MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.SaveCaches();

                MonoSingleton<UICanvas>.Instance.PanelPass.OpenPanel();
                MonoSingleton<UICanvas>.Instance.PanelPass.ShowAsHardFinish();
            }
        }
        else
        {
            // Not the last level, so category select opens. A confirmed choice then reaches
            // GoNextLevel through the subscription made in StartArcade.
            MonoSingleton<UICanvas>.Instance.PanelChooseItem.OpenAsCategorySelect();
        }
    }

    public void AllLevelPassDo() 
    {
        MonoSingleton<UICanvas>.Instance.PanelPass.OpenPanel();
    }

    public bool ShouldEnterBossRoom() 
    {
        return NeedEnterBossRoom;
    }

    public void SetHasEnteredBossRoom()
    {
        NeedEnterBossRoom = false;
    }

    public void EnterBossRoom()
    {
        NeedEnterBossRoom = true;
    }

    /// <summary>
    /// True on the level just before a boss level for the current difficulty; for example, Normal
    /// with Boss1Level 8 passes at LevelNumber 7. Every Normal call logs the level number.
    /// </summary>
    public bool CanEnterBossRoom()
    {
        if (Difficulty == EDifficulty.Normal)
        {
            Debug.Log(" LevelNumber:" + LevelNumber);
            if (LevelNumber == (Boss1Level - 1) || (LevelNumber == Boss2Level - 1))
            {
                Debug.Log("Boss LevelNumber:" + LevelNumber + " / " + Boss2Level);
                return true;
            }
        }
        else if (Difficulty == EDifficulty.Hard)
        {
                    if (LevelNumber == (BossHard1Level - 1)
                        || LevelNumber == (BossHard2Level - 1)
                        || LevelNumber == (BossHard3Level - 1)
                       )
                    {
                        return true;
                    }
        }

        return false;
    }

    public bool ShouldFaceHugeWave()
    {
        return NeedFaceHugeWave;
    }

    public void SetHasFacedHugeWave()
    {
        NeedFaceHugeWave = false;
    }

    /// <summary>
    /// Only sets the pending flag. The level number condition lives in CanFaceHugeWave.
    /// </summary>
    public void FaceHugeWave()
    {
        NeedFaceHugeWave = true;
    }

    /// <summary>
    /// Normal checks only HugeWave1Level - 1 (7 by default); Hard checks both hard huge-wave levels
    /// minus one. Any other difficulty returns false.
    /// </summary>
    public bool CanFaceHugeWave()
    {
        if (Difficulty == EDifficulty.Normal)
        {
            if (LevelNumber == (HugeWave1Level - 1))
            {
                return true;
            }
        }
        else if (Difficulty == EDifficulty.Hard)
        {
                    if (LevelNumber == (HugeHardWave1Level - 1)
                        || LevelNumber == (HugeHardWave2Level - 1))
                    {
                        return true;
                    }           
        }

        return false;
    }

    /// <summary>
    /// GoNextLevel calls this right after arriving and CurrentLevelFinishDo calls it at level end,
    /// so both see true for the whole final level. Any other difficulty value returns false.
    /// </summary>
    public bool IsThisTheLastLevel()
    {
        if (Difficulty == EDifficulty.Normal)
        {
            if (LevelNumber == LastLevelNormal)
            {
                return true;
            }
        }
        else if (Difficulty == EDifficulty.Hard)
        {
            if (LevelNumber == LastLevelHard)
            {
                return true;
            }
        }

        return false;
    }

    // 道具獎勵準備數量
    public int GetRewardPrepareCound() 
    {
        // Gambler always gets 3 choices. Hacker gets 3 only while _hackerAbilityAtBegin is true,
        // and SetCharactor clears it after the starting draw; everyone else gets 2. Each offer
        // method draws this many distinct entries, so its filtered pool needs at least this many
        // for every draw to find an entry.
        if (Charactor == ECharactor.Gambler) 
        {
            return 3;
        }

        if (Charactor == ECharactor.Hacker
            && _hackerAbilityAtBegin) 
        {
            return 3;
        }

        return 2;
    }

    /// <summary>
    /// Builds the gun offer. An active MilkLv1 ability that has not yet given its award
    /// short-circuits the rest: it takes the award and returns one fixed gun. Otherwise the method
    /// filters the level's gun config against the held guns, may add the drill gun, and draws
    /// GetRewardPrepareCound guns by weight. On Hard from level 6 it also sets their upgrade levels
    /// close to the player's best gun.
    /// </summary>
    public Item[] GetGunCategoryItems()
    {
        if (MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.MilkLv1.IsUsing()
            && (!MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.MilkLv1.HasTokenAward()))
        {
            MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.MilkLv1.TakeAward();

            // A single-element array, whatever GetRewardPrepareCound would return.
            return new Item[] { DevCtrl.GetWeaponItemByNameString(MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.MilkLv1.AwardGunItemName) };
        }

        // Exclusion works by setting ItemClassName to an empty string on these config entries. The
        // collection loop further down then drops every entry whose name is empty.
        ArcadeLevelRewardConf.ItemRewardConf[] tmpGunConfs = MonoSingleton<GamePlayCtrl>.Instance.WaveCategory.GetLevelRewardConf(LevelNumber).Guns;

        // Class names of the two held guns. An empty slot leaves null, which the IsNullOrEmpty
        // check skips.
        string[] currentBackupClassName = new string[2];
        if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null)
        {
            currentBackupClassName[0] = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item.GetType().Name;
        }
        if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null)
        {
            currentBackupClassName[1] = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetType().Name;
        }

        for (int i = 0; i < 2; i++) 
        {
            if (!string.IsNullOrEmpty(currentBackupClassName[i])) 
            {
                for (int ii = 0; ii < tmpGunConfs.Length; ii++) 
                {
                    // Only the first matching entry is blanked because of the break, so a config
                    // listing the same gun twice keeps one copy in the pool.
                    if (tmpGunConfs[ii].ItemClassName == currentBackupClassName[i]) 
                    {
                        tmpGunConfs[ii].ItemClassName = "";
                        break;
                    }
                }
            }
        }

        // Holding WISuperHeavyMachinegun also excludes WIMachineGun, and holding WITriCrossbow
        // also excludes WICrossbow. A list is used because both slots can add names.
        List<string> currentBackupOtherClassName = new List<string>();
        if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null)
        {
            if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item.GetType().Name == "WISuperHeavyMachinegun")
            {
                currentBackupOtherClassName.Add("WIMachineGun");
            }
            if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item.GetType().Name == "WITriCrossbow")
            {
                currentBackupOtherClassName.Add("WICrossbow");
            }
        }
        if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null)
        {
            if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetType().Name == "WISuperHeavyMachinegun")
            {
                currentBackupOtherClassName.Add("WIMachineGun");
            }
            if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetType().Name == "WITriCrossbow")
            {
                currentBackupOtherClassName.Add("WICrossbow");
            }
        }
        for (int i = 0; i < currentBackupOtherClassName.Count; i++)
        {
            if (!string.IsNullOrEmpty(currentBackupOtherClassName[i]))
            {
                for (int ii = 0; ii < tmpGunConfs.Length; ii++)
                {
                    if (tmpGunConfs[ii].ItemClassName == currentBackupOtherClassName[i])
                    {
                        tmpGunConfs[ii].ItemClassName = "";
                        break;
                    }
                }
            }
        }

        List<ArcadeLevelRewardConf.ItemRewardConf> readyConfList = new List<ArcadeLevelRewardConf.ItemRewardConf>();
        for (int i = 0; i < tmpGunConfs.Length; i++)
        {
            if (!string.IsNullOrEmpty(tmpGunConfs[i].ItemClassName)) 
            {
                readyConfList.Add(tmpGunConfs[i]);
            }
        }

        // The drill gun joins with weight 600 once NLv13ArriveCnt is at least 2 or a full Normal
        // pass exists. It is appended after the held-gun filtering above.
        if(GameStatistic.GetStatNumber(GameStatistic.EItem.NLv13ArriveCnt) >= 2
            || GameStatistic.GetStatNumber(GameStatistic.EItem.NLvAllPassCnt) > 0)
        {
            ArcadeLevelRewardConf.ItemRewardConf tmpDrillConf = new ArcadeLevelRewardConf.ItemRewardConf();
            tmpDrillConf.ItemClassName = "WIDrillGun";
            tmpDrillConf.RandomWeight = 600;
            readyConfList.Add(tmpDrillConf);
        }

            // Logs the filtered pool as a comma-separated list of class names.
            string wishResultStr = "";
        for (int i = 0; i < readyConfList.Count; i++) 
        {
            wishResultStr += readyConfList[i].ItemClassName + ", ";
        }
        Debug.Log("readyGuns = " + wishResultStr);

        // 给出奖励
        int rewardCount = GetRewardPrepareCound();
        string[] newgunClassName = new string[rewardCount]; 
        // Each pass rebuilds the weight array from the shrinking pool and removes the entry it
        // picks, so one offer never repeats an entry. For example, with weights [600, 300, 100]
        // and 2 rewards, the second draw uses only the two weights left.
        for (int i = 0; i < rewardCount; i++) 
        {
            int[] weight = new int[readyConfList.Count];
            for (int ii = 0; ii < readyConfList.Count; ii++) 
            {
                weight[ii] = readyConfList[ii].RandomWeight;
            }
            int newIdx = RandomUtil.RandomIdxUseWeight(weight);
            newgunClassName[i] = readyConfList[newIdx].ItemClassName;
            readyConfList.RemoveAt(newIdx);
        }

        // 隨機個高階武器
        int highestLv = 0;
        // highestLv becomes the larger UpgradeLevel of the two gun slots, or stays 0 when both
        // slots are empty.
        Gun gun0 = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0;
        Gun gun1 = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1;
        if (gun0 != null
            && gun0.UpgradeLevel > highestLv)
        {
            highestLv = gun0.UpgradeLevel;
        }
        if (gun1 != null
            && gun1.UpgradeLevel > highestLv)
        {
            highestLv = gun1.UpgradeLevel;
        }

        // The upgrade range is highestLv - 2 to highestLv, with both ends raised to at least 1. A
        // best gun at level 5 gives 3 to 5, one at level 2 gives 1 to 2, and no guns gives 1 to 1.
        // Random.Range with int arguments excludes its maximum, hence highestLv + 1 below.
        int lowerBound = highestLv - 2;
        if (lowerBound < 1)
        {
            lowerBound = 1;
        }
        if (highestLv < 1)
        {
            highestLv = 1;
        }

        // 返回武器列表
        Item[] createdItems = new Item[rewardCount];
        for (int i = 0; i < newgunClassName.Length; i++)
        {
            createdItems[i] = DevCtrl.GetWeaponItemByNameString(newgunClassName[i]);
            // Only Hard from level 6 gives offered guns upgrade levels. The cast requires the
            // created item to be a WeaponItem.
            if (Difficulty == EDifficulty.Hard  && LevelNumber >= 6)
            {
                ((WeaponItem)createdItems[i]).SetUpgradeLv(Random.Range(lowerBound, highestLv + 1));
            }
        }

        return createdItems;
    }

    /// <summary>
    /// Same pattern as the gun offer: blank the held skills, blank skills whose item is locked or
    /// disabled, keep entries with non-empty names, and draw GetRewardPrepareCound distinct skills
    /// by weight.
    /// </summary>
    public Item[] GetSkillCategoryItems()
    {
        ArcadeLevelRewardConf.ItemRewardConf[] tmpSkillConfs = MonoSingleton<GamePlayCtrl>.Instance.WaveCategory.GetLevelRewardConf(LevelNumber).Skills;

        // 不能特定装备的排除
        string[] currentBackupClassName = new string[2];
        if (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item != null)
        {
            currentBackupClassName[0] = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item.GetType().Name;
        }
        if (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item != null)
        {
            currentBackupClassName[1] = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item.GetType().Name;
        }
        for (int i = 0; i < 2; i++)
        {
            if (!string.IsNullOrEmpty(currentBackupClassName[i]))
            {
                for (int ii = 0; ii < tmpSkillConfs.Length; ii++)
                {
                    if (tmpSkillConfs[ii].ItemClassName == currentBackupClassName[i])
                    {
                        tmpSkillConfs[ii].ItemClassName = "";
                        break;
                    }
                }
            }
        }

        // 拿到所有物品然后通过看是否解锁来判断是否从游戏里排除出去
        List<SkillItem> tmpAllSkillItem = SkillItemMgr.GetAllSkillItem(false);
        // Matching is by runtime class name. Each locked or disabled SkillItem's type name blanks
        // the first config entry carrying that name.
        for (int i = 0; i < tmpAllSkillItem.Count; i++)
        {
            if ((!tmpAllSkillItem[i].HasUnlocked()) || (!tmpAllSkillItem[i].IsEnabled()))
            {
                string skillName = tmpAllSkillItem[i].GetType().Name;
                for (int ii = 0; ii < tmpSkillConfs.Length; ii++)
                {
                    if (tmpSkillConfs[ii].ItemClassName == skillName)
                    {
                        tmpSkillConfs[ii].ItemClassName = "";
                        break;
                    }
                }
            }
        }

        List<ArcadeLevelRewardConf.ItemRewardConf> readyConfList = new List<ArcadeLevelRewardConf.ItemRewardConf>();
        for (int i = 0; i < tmpSkillConfs.Length; i++)
        {
            if (!string.IsNullOrEmpty(tmpSkillConfs[i].ItemClassName))
            {
                readyConfList.Add(tmpSkillConfs[i]);
            }
        }

        // 给出奖励
        int rewardCount = GetRewardPrepareCound();
        string[] newSkillClassName = new string[rewardCount];
        for (int i = 0; i < rewardCount; i++)
        {
            int[] weight = new int[readyConfList.Count];
            for (int ii = 0; ii < readyConfList.Count; ii++)
            {
                weight[ii] = readyConfList[ii].RandomWeight;
                // A newly unlocked item gets 100 times its weight, so 50 becomes 5000 and that
                // item is far more likely to be offered. The boost starts again from RandomWeight
                // on every draw, so it never compounds.
                if (UpgradeAbleItem.IsNewUnlockedItem(readyConfList[ii].ItemClassName))
                {
                    weight[ii] = weight[ii] * 100;
                    Debug.Log("new item:" + readyConfList[ii].ItemClassName);
                }
            }
            int newIdx = RandomUtil.RandomIdxUseWeight(weight);
            newSkillClassName[i] = readyConfList[newIdx].ItemClassName;
            readyConfList.RemoveAt(newIdx);
        }

        // 返回武器列表
        Item[] createdItems = new Item[rewardCount];
        for (int i = 0; i < newSkillClassName.Length; i++)
        {
            createdItems[i] = DevCtrl.GetSkillItemByNameString(newSkillClassName[i]);
        }

        return createdItems;
    }

    /// <summary>
    /// Turns the level's ability config into concrete next steps. An ability the player is not
    /// using becomes its first-level item if that item is unlocked and enabled. One already in use
    /// becomes its next level, and one with no next level is dropped. FillSpAbilityToPool then adds
    /// special entries before the weighted draw.
    /// </summary>
    public Item[] GetAbilityCategoryItems()
    {
        // 根据角色处理
        ArcadeLevelRewardConf.ItemRewardConf[] tmpAbilityConfs = MonoSingleton<GamePlayCtrl>.Instance.WaveCategory.GetLevelRewardConf(LevelNumber).Abilities;
        // Engineer swaps DefenseBall entries for LightningStrike at double weight, so weight 300
        // becomes LightningStrike at 600. SetCharactor also runs AILightningStrikeLv1 for Engineer
        // at start.
        if (Charactor == ECharactor.Engineer)
        {
            for (int ii = 0; ii < tmpAbilityConfs.Length; ii++)
            {
                if (tmpAbilityConfs[ii].ItemClassName == "DefenseBall")
                {
                    tmpAbilityConfs[ii].ItemClassName = "LightningStrike";
                    tmpAbilityConfs[ii].RandomWeight = tmpAbilityConfs[ii].RandomWeight * 2;
                }
            }
        }
        // Initialized on every call, before the relation lookups below.
        AbilityRelationMgr.Init();

        // 处理成可以升级的及需要全新初始化的
        for (int i = 0; i < tmpAbilityConfs.Length; i++)
        {
            // Looks up the config's ability name among the player's abilities; null means the
            // player is not using it yet.
            Ability tmpUsingAbility = MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.GetUsingByName(tmpAbilityConfs[i].ItemClassName);
            if (tmpUsingAbility == null)
            {
                string firstLvName = AbilityRelationMgr.GetFirstLvNameByAbilityName(tmpAbilityConfs[i].ItemClassName);
                // An empty first-level name, or a null item, leaves the entry unchanged, so it
                // stays in the pool under its config name.
                if (!string.IsNullOrEmpty(firstLvName))
                {
                    // Replace turns every "Ability" in the relation name into "AI", which gives
                    // the item class name that DevCtrl looks up.
                    AbilityItem firstLvItem = DevCtrl.GetAbilityItemByNameString(firstLvName.Replace("Ability", "AI"));
                    if (firstLvItem != null)
                    {
                        if ((!firstLvItem.HasUnlocked()) || (!firstLvItem.IsEnabled()))
                        {
                            tmpAbilityConfs[i].ItemClassName = "";
                            continue;
                        }
                        else
                        {
                            string firstLvItemClassName = firstLvName.Replace("Ability", "AI");
                            // After the first-level name is set, Barbarrian loses AIMaxHPLv1 and
                            // Thug loses AISkillCDLv1. These checks apply only to abilities not
                            // yet in use.
                            tmpAbilityConfs[i].ItemClassName = firstLvItemClassName;

                            // 不能最大生命增加的一级不可能出现
                            if ((Charactor == ECharactor.Barbarrian)
                                && firstLvItemClassName == "AIMaxHPLv1")
                            {
                                tmpAbilityConfs[i].ItemClassName = "";
                            }

                            // 熟练的忍者不需要这个
                            if ((Charactor == ECharactor.Thug)
                                && firstLvItemClassName == "AISkillCDLv1")
                            {
                                tmpAbilityConfs[i].ItemClassName = "";
                            }
                        }
                    }
                }
            }
            else
            {
                // For an ability in use, the next level is looked up by its runtime type name. No
                // next level means it is maxed, so the entry is blanked and skipped.
                string nextLvName = AbilityRelationMgr.GetNextLvNameByAbilityName(tmpUsingAbility.GetType().Name);
                if (string.IsNullOrEmpty(nextLvName))
                {
                    tmpAbilityConfs[i].ItemClassName = "";
                    continue;
                }
                else
                {
                    string nextLvItemClassName = nextLvName.Replace("Ability", "AI");
                    tmpAbilityConfs[i].ItemClassName = nextLvItemClassName;
                }

            }
        }

        // 把没解锁的去掉
        List<ArcadeLevelRewardConf.ItemRewardConf> readyConfList = new List<ArcadeLevelRewardConf.ItemRewardConf>();
        for (int i = 0; i < tmpAbilityConfs.Length; i++)
        {
            if (!string.IsNullOrEmpty(tmpAbilityConfs[i].ItemClassName))
            {
                readyConfList.Add(tmpAbilityConfs[i]);
            }
        }

        // 额外为少数特殊技能注入名额
        FillSpAbilityToPool(readyConfList);

        string wishResultStr = "";
        for (int i = 0; i < readyConfList.Count; i++)
        {
            wishResultStr += readyConfList[i].ItemClassName + ", ";
        }
        Debug.Log("ready abilities = " + wishResultStr);

        // 给出奖励
        int rewardCount = GetRewardPrepareCound();
        string[] newAbilityClassName = new string[rewardCount];
        for (int i = 0; i < rewardCount; i++)
        {
            int[] weight = new int[readyConfList.Count];
            for (int ii = 0; ii < readyConfList.Count; ii++)
            {
                weight[ii] = readyConfList[ii].RandomWeight;
                // Same 100x boost for newly unlocked items, applied here to the converted AI class
                // names.
                if (UpgradeAbleItem.IsNewUnlockedItem(readyConfList[ii].ItemClassName))
                {
                    weight[ii] = weight[ii]  * 100;
                }
            }
            int newIdx = RandomUtil.RandomIdxUseWeight(weight);
            newAbilityClassName[i] = readyConfList[newIdx].ItemClassName;
            readyConfList.RemoveAt(newIdx);
        }

        // 返回武器列表
        Item[] createdItems = new Item[rewardCount];
        for (int i = 0; i < newAbilityClassName.Length; i++)
        {
            createdItems[i] = DevCtrl.GetAbilityItemByNameString(newAbilityClassName[i]);
        }

        return createdItems;
    }

    /// <summary>
    /// Appends extra pool entries, weighted 1000 to 2000, for abilities tied to the gun or skill
    /// the player holds. Each one needs its item to exist and be unlocked (all except
    /// AIRifleXCmpntLv1 also check enabled), a minimum level number, a matching equipped item, and
    /// the ability not already in use.
    /// </summary>
    public void FillSpAbilityToPool(List<ArcadeLevelRewardConf.ItemRewardConf> readyConfList)
    {
        AbilityItem tmpAbilityItem = null;

        // 推进器
        tmpAbilityItem = DevCtrl.GetAbilityItemByNameString("AISilverBulletLv1");
        if ((null != tmpAbilityItem)
            && tmpAbilityItem.HasUnlocked() && tmpAbilityItem.IsEnabled() 
            && LevelNumber >= 8)
        {
            // && binds tighter than ||, so each null check pairs with its own name test. The whole
            // condition is true when either gun slot holds WIRifleGun. Together with the outer
            // check, this needs level 8 or later.
            if ((MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item.GetType().Name == "WIRifleGun")
                ||
                (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetType().Name == "WIRifleGun")
                ||
                (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetType().Name == "WIRifleGun")
                )
            {
                // Requires the ability's State to be NoOne; the blocks below use IsUsing instead.
                if (MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.SilverBulletLv1.State == Ability.EState.NoOne)
                {
                    ArcadeLevelRewardConf.ItemRewardConf spConf = new ArcadeLevelRewardConf.ItemRewardConf();
                    spConf.ItemClassName = "AISilverBulletLv1";
                    spConf.RandomWeight = 2000;
                    readyConfList.Add(spConf);
                }
            }
        }

        // 联装枪
        tmpAbilityItem = DevCtrl.GetAbilityItemByNameString("AIRifleXCmpntLv1");
        // Needs both gun slots filled, level 4 or later, and a WIRifleGun in either slot. Added
        // with weight 1000 when its State is NoOne.
        if ((null != tmpAbilityItem) && tmpAbilityItem.HasUnlocked() && LevelNumber >= 4
            && (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null)
            && (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null))
        {
            if ((MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item.GetType().Name == "WIRifleGun")
                ||
                (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetType().Name == "WIRifleGun"))
            {
                if (MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.RifleXCmpntLv1.State == Ability.EState.NoOne)
                {
                    ArcadeLevelRewardConf.ItemRewardConf spConf = new ArcadeLevelRewardConf.ItemRewardConf();
                    spConf.ItemClassName = "AIRifleXCmpntLv1";
                    spConf.RandomWeight = 1000;
                    readyConfList.Add(spConf);
                }
            }
        }


        // 机关枪
        tmpAbilityItem = DevCtrl.GetAbilityItemByNameString("AIMachinegunCmpntLv1");
        // From level 4, offered with weight 1600 when either gun slot holds WIMachineGun and the
        // ability is not in use.
        if ((null != tmpAbilityItem)
            && tmpAbilityItem.HasUnlocked() && tmpAbilityItem.IsEnabled() && LevelNumber >= 4)
        {
            if ((MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item.GetType().Name == "WIMachineGun")
                ||
                (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetType().Name == "WIMachineGun"))
            {
                if (!MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.MachinegunCmpntLv1.IsUsing())
                {
                    ArcadeLevelRewardConf.ItemRewardConf spConf = new ArcadeLevelRewardConf.ItemRewardConf();
                    spConf.ItemClassName = "AIMachinegunCmpntLv1";
                    spConf.RandomWeight = 1600;
                    readyConfList.Add(spConf);
                }
            }
        }

        // 三连弩
        tmpAbilityItem = DevCtrl.GetAbilityItemByNameString("AITriCrossbowLv1");
        // From level 4, offered with weight 1600 when either gun slot holds WICrossbow and the
        // ability is not in use.
        if ((null != tmpAbilityItem)
            && tmpAbilityItem.HasUnlocked() && tmpAbilityItem.IsEnabled() && LevelNumber >= 4)
        {
            if ((MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item.GetType().Name == "WICrossbow")
                ||
                (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetType().Name == "WICrossbow"))
            {
                if (!MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.TriCrossbowLv1.IsUsing())
                {
                    ArcadeLevelRewardConf.ItemRewardConf spConf = new ArcadeLevelRewardConf.ItemRewardConf();
                    spConf.ItemClassName = "AITriCrossbowLv1";
                    spConf.RandomWeight = 1600;
                    readyConfList.Add(spConf);
                }
            }
        }

        // 雙射
        tmpAbilityItem = DevCtrl.GetAbilityItemByNameString("AICrazyMissZLv1");
        // From level 2, offered with weight 2000 when either gun slot holds WILandMine and the
        // ability is not in use.
        if ((null != tmpAbilityItem)
            && tmpAbilityItem.HasUnlocked() && tmpAbilityItem.IsEnabled() && LevelNumber >= 2)
        {
            if ((MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item.GetType().Name == "WILandMine")
                ||
                (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item.GetType().Name == "WILandMine"))
            {
                if (!MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.CrazyMissZLv1.IsUsing())
                {
                    ArcadeLevelRewardConf.ItemRewardConf spConf = new ArcadeLevelRewardConf.ItemRewardConf();
                    spConf.ItemClassName = "AICrazyMissZLv1";
                    spConf.RandomWeight = 2000;
                    readyConfList.Add(spConf);
                }
            }
        }

        // 闪光打雷
        tmpAbilityItem = DevCtrl.GetAbilityItemByNameString("AIFlareShockLv1");
        // From level 3, checks the skill slots instead of the gun slots: offered with weight 1600
        // when either holds SIFlashLight.
        if ((null != tmpAbilityItem)
            && tmpAbilityItem.HasUnlocked() && tmpAbilityItem.IsEnabled() && LevelNumber >= 3)
        {
            if ((MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item.GetType().Name == "SIFlashLight")
                ||
                (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item.GetType().Name == "SIFlashLight"))
            {
                if (!MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.FlareShockLv1.IsUsing())
                {
                    ArcadeLevelRewardConf.ItemRewardConf spConf = new ArcadeLevelRewardConf.ItemRewardConf();
                    spConf.ItemClassName = "AIFlareShockLv1";
                    spConf.RandomWeight = 1600;
                    readyConfList.Add(spConf);
                }
            }
        }

        // 暗处反击
        tmpAbilityItem = DevCtrl.GetAbilityItemByNameString("AIBackLightDamageLv1");
        // From level 3, offered with weight 1600 when either skill slot holds SIBackLight and the
        // ability is not in use.
        if ((null != tmpAbilityItem)
            && tmpAbilityItem.HasUnlocked() && tmpAbilityItem.IsEnabled() && LevelNumber >= 3)
        {
            if ((MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item.GetType().Name == "SIBackLight")
                ||
                (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item.GetType().Name == "SIBackLight"))
            {
                if (!MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.BackLightDamageLv1.IsUsing())
                {
                    ArcadeLevelRewardConf.ItemRewardConf spConf = new ArcadeLevelRewardConf.ItemRewardConf();
                    spConf.ItemClassName = "AIBackLightDamageLv1";
                    spConf.RandomWeight = 1600;
                    readyConfList.Add(spConf);
                }
            }
        }

        // 影子自动射击
        tmpAbilityItem = DevCtrl.GetAbilityItemByNameString("AIShadowAutoAimLv1");
        // From level 4, offered with weight 2000 when either skill slot holds SIShadowGun and the
        // ability is not in use.
        if ((null != tmpAbilityItem)
            && tmpAbilityItem.HasUnlocked() && tmpAbilityItem.IsEnabled() && LevelNumber >= 4)
        {
            if ((MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item.GetType().Name == "SIShadowGun")
                ||
                (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item != null)
                && (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item.GetType().Name == "SIShadowGun"))
            {
                if (!MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.ShadowAutoAimLv1.IsUsing())
                {
                    ArcadeLevelRewardConf.ItemRewardConf spConf = new ArcadeLevelRewardConf.ItemRewardConf();
                    spConf.ItemClassName = "AIShadowAutoAimLv1";
                    spConf.RandomWeight = 2000;
                    readyConfList.Add(spConf);
                }
            }
        }

        // 枪炎
        tmpAbilityItem = DevCtrl.GetAbilityItemByNameString("AIGunFireLv1");
        // From level 6, when not in use, this entry is offered only with both gun slots filled and
        // neither gun of fire type TypeForSkillTurret. Each failed check clears
        // abilityGunFireValid, and it is never set back to true.
        if ((null != tmpAbilityItem)
            && tmpAbilityItem.HasUnlocked() && tmpAbilityItem.IsEnabled() && (LevelNumber >= 6)
            && !MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.GunFireLv1.IsUsing())
        {
            bool abilityGunFireValid = true;

            // Slot0 and Slot1 are Gun objects, unlike the Slot0Item and Slot1Item checked in the
            // blocks above.
            if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0 == null
                || MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1 == null)
            {
                abilityGunFireValid = false;
            }

            // 炮塔增伤不算，altfire槍不算
            if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0 != null
                && MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0.GunFireType == WeaponItem.EGunFireType.TypeForSkillTurret)
            {
                abilityGunFireValid = false;
            }
            if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1 != null
                && MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1.GunFireType == WeaponItem.EGunFireType.TypeForSkillTurret)
            {
                abilityGunFireValid = false;
            }

            if (abilityGunFireValid)
            {
                ArcadeLevelRewardConf.ItemRewardConf spConf = new ArcadeLevelRewardConf.ItemRewardConf();
                spConf.ItemClassName = "AIGunFireLv1";
                spConf.RandomWeight = 2000;
                readyConfList.Add(spConf);
            }
        }
    }
    public void SetDifficulty(EDifficulty diff)
    {
        Difficulty = diff;
    }
    /// <summary>
    /// Static price table. With ads in use, Barbarrian, Thug, Destroyer and Engineer cost 3000,
    /// 2000, 4000 and 1000 instead of 1800, 800, 2000 and 800. Gambler, Hacker and Passerby cost
    /// the same either way, and Soldier, Hunk and Hunter fall through to 0.
    /// </summary>
    public static int GetCostOfCharactor(ECharactor chosen) 
    {
        if (ADUtil.IsUsingAD())
        {
            if (chosen == ECharactor.Gambler)
            {
                return 800;
            }
            else if (chosen == ECharactor.Barbarrian)
            {
                return 3000;
            }
            else if (chosen == ECharactor.Passerby)
            {
                return 1;
            }
            else if (chosen == ECharactor.Hacker)
            {
                return 800;
            }
            else if (chosen == ECharactor.Thug)
            {
                return 2000;
            }
            else if (chosen == ECharactor.Destroyer)
            {
                return 4000;
            }
            else if (chosen == ECharactor.Engineer)
            {
                return 1000;
            }
        }
        else
        {
            if (chosen == ECharactor.Gambler)
            {
                return 800;
            }
            else if (chosen == ECharactor.Barbarrian)
            {
                return 1800;
            }
            else if (chosen == ECharactor.Passerby)
            {
                return 1;
            }
            else if (chosen == ECharactor.Hacker)
            {
                return 800;
            }
            else if (chosen == ECharactor.Thug)
            {
                return 800;
            }
            else if (chosen == ECharactor.Destroyer)
            {
                return 2000;
            }
            else if (chosen == ECharactor.Engineer)
            {
                return 800;
            }
        }

        return 0;
    }
    /// <summary>
    /// Applies the chosen character's starting effects at once, through the player and UI
    /// singletons. Hunk gets MaxHPPlus twice and a restore budget of 1, Barbarrian and Passerby get
    /// fixed HP of 2 and 1, Hacker gets an immediate ability draw, and Engineer runs
    /// AILightningStrikeLv1.
    /// </summary>
    public void SetCharactor(ECharactor chosen)
    {
        Charactor = chosen;

        if (Charactor == ECharactor.Hunk)
        {
            MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHPPlus();
            MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHPPlus();
            MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshHPAsGameStart();

            // Both the configured and the runtime counts are set to 1. GoNextLevel's no-regen
            // check then compares 1 with 1, and a later StartArcade copies 1 again.
            RestoreCanUseCnt = 1;
            _restoreCanUseRuntime = 1;
            // 無尽模式下的自动用量
            if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
            {
                MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.SetRestoreCnt(1);
            }
        }
        else if (Charactor == ECharactor.Barbarrian)
        {
            // Max and current HP are set directly, replacing whatever max HP the player had
            // before.
            MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHP = 2;
            MonoSingleton<GamePlayCtrl>.Instance.Player.CurrentHP = 2;
            MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshHPAsGameStart();
        }
        else if (Charactor == ECharactor.Passerby)
        {
            MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHP = 1;
            MonoSingleton<GamePlayCtrl>.Instance.Player.CurrentHP = 1;
            MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshHPAsGameStart();
        }
        else if (Charactor == ECharactor.Hacker)
        {
            // Endless mode draws through the endless controller with an explicit count of 3.
            // Otherwise GetAbilityCategoryItems runs while _hackerAbilityAtBegin is still true, so
            // GetRewardPrepareCound also yields 3. Each drawn item's effect runs right away.
            if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
            {
                Item[] tmpCreatedItems = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.GetAbilityCategoryItems(3);
                foreach (Item tmpItem in tmpCreatedItems)
                {
                    tmpItem.RunEffect();
                }
                _hackerAbilityAtBegin = false;
            }
            else
            {
                Item[] tmpCreatedItems = GetAbilityCategoryItems();
                foreach (Item tmpItem in tmpCreatedItems)
                {
                    tmpItem.RunEffect();
                }
                // Clearing the flag after the draw drops later Hacker offers to 2 items.
                _hackerAbilityAtBegin = false;
            }
        }
        else if (Charactor == ECharactor.Engineer)
        {
            AILightningStrikeLv1 lightningAbility = new AILightningStrikeLv1();
            lightningAbility.RunEffect();
        }
    }

    /// <summary>
    /// 500 on Normal and 1000 on Hard, times 1.6 when ads are in use and truncated to int, giving
    /// 800 or 1600.
    /// </summary>
    public int GetChooseAgainCost()
    {
        int multiNum = 500;

        if (Difficulty == EDifficulty.Hard)
        { 
            multiNum = 1000;
        }

        if (ADUtil.IsUsingAD())
        {
            multiNum = (int)(multiNum * 1.6f);
        }

        return multiNum;
    }

}
