using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every skill of the game, one item of each.
/// </summary>
public static class SkillItemMgr
{
    public static List<SkillItem> GetAllSkillItem(bool onlyUnlocked)
    {
        List<SkillItem> items = new List<SkillItem>
        {
            new SIFlashLight(), new SIElectricFence(), new SICircularSaw(), new SIBackLight(), new SIShadowGun(),
        };
        if (onlyUnlocked)
        {
            items.RemoveAll(item => !item.HasUnlocked());
        }
        return items;
    }
}
