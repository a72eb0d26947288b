using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class EndlessLevelModeCtrl : MonoBehaviour
{
    public enum ENextToGoType
    {
        Normal,
        BossP1Lv1,
        BossP1Lv2,
        BossP2Lv1,
        BossP2Lv2
    }

    public EndlessRuntimeExtra RuntimeExtra = new EndlessRuntimeExtra();

    public ENextToGoType NextToGoType;

    public enum ESubMode
    {
        Arcade,
        RandomRun,
    }

    public enum EIllumination
    {
        Normal,
        Flare,
    }

    public ArcadeLevelModeCtrl.ECharactor Charactor = ArcadeLevelModeCtrl.ECharactor.Soldier;

    private const string MAX_RANK_SCORE_KEY = "ENDLESS_MAX_RANK_SCORE";

    public ESubMode SubMode = ESubMode.Arcade;

    /// <summary>
    /// Level number of the run in progress; 0 before the run starts.
    /// </summary>
    public ObscuredInt LevelNumber = 0;

    /// <summary>
    /// The scores of the level just played, shown by the level-complete panel; the run's total
    /// is ScoreGotInRuntime.
    /// </summary>
    public ObscuredInt BaseScoreThisLevel = 0;
    public ObscuredInt NoDamageComboScoreThisLevel = 0;
    public ObscuredInt BonusScoreThisLevel;

    public ObscuredInt ScoreGotInRuntime;

    public ObscuredInt StarGotInRuntime = 0;

    /// <summary>
    /// Re-picks of the offers left in the run.
    /// </summary>
    public ObscuredInt ChooseAgainLeft = 1;

    /// <summary>
    /// Heals the level-complete panel allows in a run, and the ones left.
    /// </summary>
    public int RestoreCanUseCnt = DEFAULT_RESTORE_CNT;
    protected int _restoreCanUseRuntime = DEFAULT_RESTORE_CNT;

    /// <summary>
    /// Percent chance of healing 1 HP when a wave starts.
    /// </summary>
    public int WaveStartRestoreHPRate = 0;

    public NotCalculateThingCtrl NotCalculateThingCtrl = new NotCalculateThingCtrl();

    /// <summary>
    /// The first boss level, and the levels between two bosses: 8, 13, 18, ...
    /// </summary>
    public int FirstBossLevel = 8;
    public int BossEveryLevels = 5;

    protected bool _needEnterBossRoom;

    /// <summary>
    /// The best run score saved on this device.
    /// </summary>
    public static int GetMaxRankScore()
    {
        return GameSave.GetInt(MAX_RANK_SCORE_KEY, 0);
    }

    /// <summary>
    /// Keeps the score as the best when it beats the saved one.
    /// </summary>
    public static void SaveMaxRankScore(int score)
    {
        if (score > GetMaxRankScore())
        {
            GameSave.SetInt(MAX_RANK_SCORE_KEY, score);
        }
    }

    /// <summary>
    /// Sets the limit and the uses left, e.g. 1 for a character with fewer heals.
    /// </summary>
    public void SetRestoreCnt(int cnt)
    {
        RestoreCanUseCnt = cnt;
        _restoreCanUseRuntime = cnt;
    }

    /// <summary>
    /// Never goes below zero.
    /// </summary>
    public void UseRestoreHP()
    {
        if (_restoreCanUseRuntime > 0)
        {
            _restoreCanUseRuntime--;
        }
    }

    public bool CanUseRestoreHP()
    {
        return _restoreCanUseRuntime > 0;
    }

    public int GetCanRestoreCnt()
    {
        return _restoreCanUseRuntime;
    }

    public bool ShouldEnterBossRoom()
    {
        return _needEnterBossRoom;
    }

    public void SetHasEnteredBossRoom()
    {
        _needEnterBossRoom = false;
    }

    /// <summary>
    /// The options of the next run, chosen on the option screen.
    /// </summary>
    protected static ESubMode _nextSubMode = ESubMode.Arcade;
    protected static EIllumination _nextIllumination = EIllumination.Normal;
    protected static ArcadeLevelModeCtrl.ECharactor _nextCharactor = ArcadeLevelModeCtrl.ECharactor.Soldier;

    public EIllumination Illumination = EIllumination.Normal;

    /// <summary>
    /// The level in play; its waves go with it.
    /// </summary>
    public EndlessLevelCtrl CurrentLevelCtrl { get; protected set; }

    /// <summary>
    /// Base score per level number (level 4 gives 40), and per level of the no-damage combo (a
    /// third level in a row without injury gives 15).
    /// </summary>
    public const int BASE_SCORE_PER_LEVEL = 10;
    public const int NO_DAMAGE_COMBO_SCORE = 5;
    public const int DEFAULT_RESTORE_CNT = 2;

    protected int _noDamageCombo;
    protected bool _hasStartEndless;

    /// <summary>
    /// The character's perks are the arcade's (SetCharactor has the endless cases), applied
    /// through a holder of this mode's own.
    /// </summary>
    protected ArcadeLevelModeCtrl _charactorRules;

    public static void SetNextToGoOptions(ESubMode subMode, EIllumination illumination, ArcadeLevelModeCtrl.ECharactor charactor)
    {
        _nextSubMode = subMode;
        _nextIllumination = illumination;
        _nextCharactor = charactor;
    }

    /// <summary>
    /// Starts a run with the options SetNextToGoOptions stored and the quick-start loadout bought
    /// for it: level 1 at once, each next level when the level-complete panel confirms.
    /// </summary>
    public void StartEndless()
    {
        SubMode = _nextSubMode;
        Illumination = _nextIllumination;
        LevelNumber = 0;
        ScoreGotInRuntime = 0;
        StarGotInRuntime = 0;
        ChooseAgainLeft = 1;
        _noDamageCombo = 0;
        SetRestoreCnt(DEFAULT_RESTORE_CNT);
        WaveStartRestoreHPRate = 0;
        RuntimeExtra = new EndlessRuntimeExtra();
        NotCalculateThingCtrl = new NotCalculateThingCtrl();
        _needEnterBossRoom = false;

        Charactor = _nextCharactor;
        if (_charactorRules == null)
        {
            _charactorRules = gameObject.AddComponent<ArcadeLevelModeCtrl>();
        }
        _charactorRules.SetCharactor(Charactor);
        UseQuickStartItems();

        MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.PlayTimes, 1);
        Time.timeScale = 1f;
        if (!_hasStartEndless)
        {
            MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.OnConfirmAction += GoNextLevel;
            _hasStartEndless = true;
        }
        GoNextLevel();
    }

    /// <summary>
    /// The loadout EndlessQuickStartCtrl sold serves one run: it is equipped, then cleared.
    /// </summary>
    protected void UseQuickStartItems()
    {
        EndlessQuickStartCtrl quickStart = MonoSingleton<UICanvas>.Instance.PanelGuardSubMode.EndlessModeCtrl.QuickStartCtrl;
        Item[] items = quickStart.GetQuickStartItem();
        if (items == null)
        {
            return;
        }
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i] != null)
            {
                items[i].RunEffect();
            }
        }
        quickStart.ClearQuickItems();
    }

    /// <summary>
    /// Leaves the level played and starts the next. The modifiers picked up for it are used by
    /// its build, then cleared.
    /// </summary>
    public void GoNextLevel()
    {
        if (CurrentLevelCtrl != null)
        {
            DestroyImmediate(CurrentLevelCtrl.gameObject);
        }
        LevelNumber++;
        BaseScoreThisLevel = 0;
        BonusScoreThisLevel = 0;
        NoDamageComboScoreThisLevel = 0;
        NextToGoType = GetNextToGoTypeByLevel(LevelNumber);
        _needEnterBossRoom = NextToGoType != ENextToGoType.Normal;
        NotCalculateThingCtrl.PlanLevel(LevelNumber, _needEnterBossRoom);

        CurrentLevelCtrl = CreateLevel(LevelNumber);
        CurrentLevelCtrl.StartLevel();
        RuntimeExtra.ClearNextLevelModifiers();

        if (NotCalculateThingCtrl.ShouldReleaseSekiro())
        {
            Transform sekiro = MonoSingleton<GamePlayCtrl>.Instance.EnemyList.transform.Find(NotCalculateThingCtrl.SEKIRO_WRAP_NAME);
            if (sekiro != null)
            {
                EnemySpawnerComputerStyle01.Spawn(sekiro.gameObject);
            }
        }
        if (NotCalculateThingCtrl.ShouldCreateChest())
        {
            MonoSingleton<UICanvas>.Instance.ForceReplaceTip.ShowAndDoReplace();
        }
    }

    public EndlessLevelCtrl CreateLevel(int levelNumber)
    {
        GameObject levelObj = new GameObject("EndlessLevelCtrl");
        levelObj.transform.SetParent(transform);
        EndlessLevelCtrl levelCtrl = levelObj.AddComponent<EndlessLevelCtrl>();
        levelCtrl.Level = levelNumber;
        levelCtrl.Waves = new WaveCtrl[GetWaveCntByLevelNumber(levelNumber)];
        return levelCtrl;
    }

    /// <summary>
    /// Every fifth level is a huge wave of three; the others have one.
    /// </summary>
    public int GetWaveCntByLevelNumber(int levelNumber)
    {
        if (levelNumber % 5 == 0)
        {
            return 3;
        }
        return 1;
    }

    /// <summary>
    /// The boss levels take turns: the first boss (8), Punk (13), then both at their second
    /// strength (18, 23, 28, ...).
    /// </summary>
    public ENextToGoType GetNextToGoTypeByLevel(int level)
    {
        if (level < FirstBossLevel || (level - FirstBossLevel) % BossEveryLevels != 0)
        {
            return ENextToGoType.Normal;
        }
        int bossIdx = (level - FirstBossLevel) / BossEveryLevels;
        bool isPunk = bossIdx % 2 == 1;
        if (bossIdx < 2)
        {
            return isPunk ? ENextToGoType.BossP2Lv1 : ENextToGoType.BossP1Lv1;
        }
        return isPunk ? ENextToGoType.BossP2Lv2 : ENextToGoType.BossP1Lv2;
    }

    /// <summary>
    /// The level is cleared: its scores are counted (a level without injury raises the no-damage
    /// combo, one with an injury ends it), the run's statistics saved, and the level-complete
    /// panel opens.
    /// </summary>
    public void CurrentLevelFinishDo()
    {
        RuntimeStatistic stat = MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat;
        if (stat.GetInCache(GameStatistic.EItem.InjuredCnt) > 0)
        {
            _noDamageCombo = 0;
        }
        else
        {
            _noDamageCombo++;
        }
        stat.SaveCaches();

        BaseScoreThisLevel = LevelNumber * BASE_SCORE_PER_LEVEL;
        NoDamageComboScoreThisLevel = _noDamageCombo * NO_DAMAGE_COMBO_SCORE;
        ScoreGotInRuntime = ScoreGotInRuntime + BaseScoreThisLevel + NoDamageComboScoreThisLevel;

        MonoSingleton<UICanvas>.Instance.PanelEndlessLevelComplete.OpenAdapt();
    }

    /// <summary>
    /// The run is over: its score becomes the best when it beats the saved one, and its level
    /// goes with its waves.
    /// </summary>
    public void EndEndless()
    {
        SaveMaxRankScore(ScoreGotInRuntime);
        if (CurrentLevelCtrl != null)
        {
            DestroyImmediate(CurrentLevelCtrl.gameObject);
        }
    }

    /// <summary>
    /// The re-pick price of the arcade's Normal difficulty.
    /// </summary>
    public int GetChooseAgainCost()
    {
        return _charactorRules.GetChooseAgainCost();
    }

    public Item[] GetGunCategoryItems(int cnt)
    {
        ArcadeLevelRewardConf conf = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelConf.GetLevelRewardConf(LevelNumber);
        GunPackage package = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage;
        return DrawItems(conf.Guns, cnt, name => (package.Slot0Item != null && package.Slot0Item.GetType().Name == name)
            || (package.Slot1Item != null && package.Slot1Item.GetType().Name == name));
    }

    public Item[] GetSkillCategoryItems(int cnt)
    {
        ArcadeLevelRewardConf conf = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelConf.GetLevelRewardConf(LevelNumber);
        SkillPackage package = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage;
        return DrawItems(conf.Skills, cnt, name => (package.Slot0Item != null && package.Slot0Item.GetType().Name == name)
            || (package.Slot1Item != null && package.Slot1Item.GetType().Name == name)
            || !DevCtrl.GetSkillItemByNameString(name).HasUnlocked());
    }

    /// <summary>
    /// Offers the next level of each ability of the conf ("MaxHP" gives AIMaxHPLv1, or AIMaxHPLv2
    /// when the first is held); maxed and locked ones drop out. Null when fewer than cnt are left.
    /// </summary>
    public Item[] GetAbilityCategoryItems(int cnt)
    {
        ArcadeLevelRewardConf conf = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelConf.GetLevelRewardConf(LevelNumber);
        AbilityPackage package = MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge;
        List<ArcadeLevelRewardConf.ItemRewardConf> nextLevels = new List<ArcadeLevelRewardConf.ItemRewardConf>();
        foreach (ArcadeLevelRewardConf.ItemRewardConf entry in conf.Abilities)
        {
            Ability usingOne = package.GetUsingByName(entry.ItemClassName);
            string lvName = usingOne == null ? AbilityRelationMgr.GetFirstLvNameByAbilityName(entry.ItemClassName)
                : AbilityRelationMgr.GetNextLvNameByAbilityName(usingOne.GetType().Name);
            AbilityItem item = string.IsNullOrEmpty(lvName) ? null : DevCtrl.GetAbilityItemByNameString("AI" + lvName.Substring("Ability".Length));
            if (item != null && item.HasUnlocked() && item.IsEnabled())
            {
                ArcadeLevelRewardConf.ItemRewardConf next = entry.Clone();
                next.ItemClassName = item.GetType().Name;
                nextLevels.Add(next);
            }
        }
        if (nextLevels.Count < cnt)
        {
            return null;
        }
        return DrawItems(nextLevels.ToArray(), cnt, name => false);
    }

    /// <summary>
    /// A weighted draw of cnt different items from the entries that are not left out.
    /// </summary>
    private static Item[] DrawItems(ArcadeLevelRewardConf.ItemRewardConf[] entries, int cnt, System.Predicate<string> leaveOut)
    {
        List<ArcadeLevelRewardConf.ItemRewardConf> pool = new List<ArcadeLevelRewardConf.ItemRewardConf>();
        foreach (ArcadeLevelRewardConf.ItemRewardConf entry in entries)
        {
            if (!string.IsNullOrEmpty(entry.ItemClassName) && !leaveOut(entry.ItemClassName))
            {
                pool.Add(entry);
            }
        }
        Item[] items = new Item[System.Math.Min(cnt, pool.Count)];
        for (int i = 0; i < items.Length; i++)
        {
            int[] weights = new int[pool.Count];
            for (int k = 0; k < pool.Count; k++)
            {
                weights[k] = pool[k].RandomWeight;
            }
            int idx = RandomUtil.RandomIdxUseWeight(weights);
            items[i] = DevCtrl.GetItemByNameString(pool[idx].ItemClassName);
            pool.RemoveAt(idx);
        }
        return items;
    }
}
