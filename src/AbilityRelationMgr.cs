using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The levels of each ability, in order: "MaxHP" has AbilityMaxHPLv1 to AbilityMaxHPLv3.
/// </summary>
public static class AbilityRelationMgr
{
    private static Dictionary<string, string[]> _levelNames;

    public static void Init()
    {
        if (_levelNames != null)
        {
            return;
        }
        _levelNames = new Dictionary<string, string[]>();
        Add("MaxHP", 3);
        Add("Vision", 2);
        Add("SkillCD", 1);
        Add("LightningStrike", 2);
        Add("DefenseBall", 1);
        Add("Milk", 1);
        Add("SilverBullet", 1);
        Add("RifleXCmpnt", 1);
        Add("MachinegunCmpnt", 1);
        Add("TriCrossbow", 1);
        Add("CrazyMissZ", 1);
        Add("FlareShock", 1);
        Add("BackLightDamage", 1);
        Add("ShadowAutoAim", 1);
        Add("GunFire", 1);
        Add("WaveRestore", 1);
    }

    private static void Add(string abilityName, int levelCount)
    {
        string[] names = new string[levelCount];
        for (int i = 0; i < levelCount; i++)
        {
            names[i] = "Ability" + abilityName + "Lv" + (i + 1);
        }
        _levelNames[abilityName] = names;
    }

    /// <summary>
    /// The level names of an ability, or an empty list for a name with no levels.
    /// </summary>
    public static string[] GetLvNamesByAbilityName(string abilityName)
    {
        Init();
        string[] names;
        if (abilityName == null || !_levelNames.TryGetValue(abilityName, out names))
        {
            return new string[0];
        }
        return names;
    }

    public static string GetFirstLvNameByAbilityName(string abilityName)
    {
        string[] names = GetLvNamesByAbilityName(abilityName);
        return names.Length > 0 ? names[0] : null;
    }

    /// <summary>
    /// The level after the given one, or null at the last level.
    /// </summary>
    public static string GetNextLvNameByAbilityName(string abilityLvName)
    {
        Init();
        foreach (string[] names in _levelNames.Values)
        {
            int idx = System.Array.IndexOf(names, abilityLvName);
            if (idx >= 0)
            {
                return idx + 1 < names.Length ? names[idx + 1] : null;
            }
        }
        return null;
    }
}
