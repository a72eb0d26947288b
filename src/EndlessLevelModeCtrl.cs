using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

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

    public ObscuredInt StarGotInRuntime = 0;

    /// <summary>
    /// Re-picks of the offers left in the run.
    /// </summary>
    public ObscuredInt ChooseAgainLeft = 1;

    /// <summary>
    /// Heals the level-complete panel allows in a run, and the ones left.
    /// </summary>
    public int RestoreCanUseCnt = 2;
    protected int _restoreCanUseRuntime = 2;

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

    public bool IsBossLevel(int level)
    {
        return level >= FirstBossLevel && (level - FirstBossLevel) % BossEveryLevels == 0;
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
    /// The re-pick price of the arcade's Normal difficulty: 500, times 1.6 with ads.
    /// </summary>
    public int GetChooseAgainCost()
    {
        int cost = 500;
        if (ADUtil.IsUsingAD())
        {
            cost = (int)(cost * 1.6f);
        }
        return cost;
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
    public ObscuredInt BonusScoreThisLevel;

    public ObscuredInt ScoreGotInRuntime;

    public ENextToGoType NextToGoType;
}
