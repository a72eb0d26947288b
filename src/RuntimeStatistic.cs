using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The statistics of one run. Additions wait in the cache until SaveCaches adds them into
/// GameStatistic, and each addition lets the run's achievements check the goal of that statistic.
/// </summary>
public class RuntimeStatistic
{
    protected Dictionary<GameStatistic.EItem, int> _cache = new Dictionary<GameStatistic.EItem, int>();

    protected Dictionary<GameStatistic.EItem, int> _gotInRun = new Dictionary<GameStatistic.EItem, int>();

    public void AddToCache(GameStatistic.EItem item, int amt = 1)
    {
        _cache[item] = GetInCache(item) + amt;
        int gotInRun = amt;
        if (_gotInRun.ContainsKey(item))
        {
            gotInRun += _gotInRun[item];
        }
        _gotInRun[item] = gotInRun;
        // The achievement manager was made with this run, so it takes what the run has added.
        MonoSingleton<GamePlayCtrl>.Instance.RuntimeAchMgr.CheckGoalFromStatRuntime(item, gotInRun);
    }

    public int GetInCache(GameStatistic.EItem item)
    {
        if (_cache.ContainsKey(item))
        {
            return _cache[item];
        }
        return 0;
    }

    public void SaveCaches()
    {
        foreach (KeyValuePair<GameStatistic.EItem, int> pair in _cache)
        {
            GameStatistic.AddStatNumber(pair.Key, pair.Value);
        }
        _cache.Clear();
    }
}
