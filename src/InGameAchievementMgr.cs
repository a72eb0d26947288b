/*
 * Sums integer additions per name in CacheAddition.
 */
using System.Collections.Generic;
using UnityEngine;

public class InGameAchievementMgr : MonoBehaviour
{
    public Dictionary<string, int> CacheAddition = new Dictionary<string, int>();

    public void Awake()
    {
    }

    public void ScanAndSaveCache()
    {
    }

    /// <summary>
    /// The first call for a name creates its entry and later calls add to it, e.g. 2 then 3 stores
    /// 5.
    /// </summary>
    public void AddToCache(string name, int addition)
    {
        if (CacheAddition.ContainsKey(name))
        {
            CacheAddition[name] += addition;
        }
        else
        {
            CacheAddition.Add(name, addition);
        }
    }
}
