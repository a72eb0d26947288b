using System;
using UnityEngine;

/// <summary>
/// Development options, and the items made from their class names.
/// </summary>
public class DevCtrl : MonoBehaviour
{
    /// <summary>
    /// Opens the reward choice on arriving at each level after the first.
    /// </summary>
    public bool LastLevelArcadeItemChoose;

    /// <summary>
    /// A new item of the named class, or null for an empty name or one that is no item.
    /// </summary>
    public static Item GetItemByNameString(string className)
    {
        if (string.IsNullOrEmpty(className))
        {
            return null;
        }
        Type type = typeof(Item).Assembly.GetType(className);
        if (type == null || !typeof(Item).IsAssignableFrom(type))
        {
            return null;
        }
        return (Item)Activator.CreateInstance(type);
    }

    public static WeaponItem GetWeaponItemByNameString(string className)
    {
        return GetItemByNameString(className) as WeaponItem;
    }

    public static SkillItem GetSkillItemByNameString(string className)
    {
        return GetItemByNameString(className) as SkillItem;
    }

    public static AbilityItem GetAbilityItemByNameString(string className)
    {
        return GetItemByNameString(className) as AbilityItem;
    }
}
