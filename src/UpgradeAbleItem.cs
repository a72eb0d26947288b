using UnityEngine;

/// <summary>
/// Items that come with an unlock. One that has been unlocked and never taken yet is new, and the
/// offers weigh it a hundred times.
/// </summary>
public class UpgradeAbleItem : Item
{
    private const string GOT_PREFIX = "ItemGot_";

    public static bool IsNewUnlockedItem(string itemClassName)
    {
        Item item = DevCtrl.GetItemByNameString(itemClassName);
        if (item == null || item.GetLock() == null)
        {
            return false;
        }
        return item.GetLock().HasUnlocked() && GameSave.GetInt(GOT_PREFIX + itemClassName, 0) == 0;
    }

    public static void SetHasGot(string itemClassName)
    {
        GameSave.SetInt(GOT_PREFIX + itemClassName, 1);
    }
}
