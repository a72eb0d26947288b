using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class EndlessLevelModeCtrl : MonoBehaviour
{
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

    public EndlessRuntimeExtra RuntimeExtra = new EndlessRuntimeExtra();

    public ObscuredInt LevelNumber = 0;

    public ESubMode SubMode = ESubMode.Arcade;

    public ArcadeLevelModeCtrl.ECharactor Charactor = ArcadeLevelModeCtrl.ECharactor.Soldier;

    public ObscuredInt BaseScoreThisLevel = 0;

    public ObscuredInt BonusScoreThisLevel = 0;

    public ObscuredInt NoDamageComboScoreThisLevel = 0;

    public ObscuredInt ScoreGotInRuntime = 0;

    public ObscuredInt StarGotInRuntime = 0;

    public ObscuredInt ChooseAgainLeft = 1;

    public int RestoreCanUseCnt = 2;

    protected int _restoreCanUseRuntime = 2;

    /// <summary>
    /// Sets the heal limit and what is left of it, as a character's perk does.
    /// </summary>
    public void SetRestoreCnt(int cnt)
    {
        RestoreCanUseCnt = cnt;
        _restoreCanUseRuntime = cnt;
    }

    public bool CanUseRestoreHP()
    {
        return _restoreCanUseRuntime > 0;
    }

    public int GetCanRestoreCnt()
    {
        return _restoreCanUseRuntime;
    }

    public void UseRestoreHP()
    {
        if (_restoreCanUseRuntime > 0)
        {
            _restoreCanUseRuntime--;
        }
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
}
